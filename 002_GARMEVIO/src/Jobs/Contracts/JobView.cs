/*
 * Describes one job in more depth than JobRow: it adds org, description, creator, created and
 * modified times, elapsed milliseconds, job type and data text, and it types State as JobState
 * instead of a raw byte.
 */
using System;

namespace GARMEVIO.Jobs.Contracts
{
    public class JobView
    {
        public Guid Id { get; set; }
        public string OrgId { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
        public int PercentComplete { get; set; }
        public bool HasResult { get; set; }
        public string ResultUri { get; set; }
        public JobState State { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime ModifiedOn { get; set; }
        public double ElapsedMilliseconds { get; set; }
        public string JobType { get; set; }
        public string JobData { get; set; }
    }
}
