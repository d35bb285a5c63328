/*
 * A struct, so every assignment copies it, holding a job's id, status text, progress percent,
 * result flag and state byte.
 */
using System;

namespace GARMEVIO.Jobs.Contracts
{
    public struct JobRow
    {
        public Guid Id { get; set; }
        public string Status { get; set; }

        public int PercentComplete { get; set; }

        public bool HasResult { get; set; }

        public byte AsyncJobStateId { get; set; }
    }
}
