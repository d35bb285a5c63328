/*
 * Maps an external id of a given type to a TWId within one org, with creation time and creator.
 */
using System;

namespace GARMEVIO.Integration.Contracts
{
    public class ExternalIdMapping
    {
        public Guid RecordId { get; set; }

        public string OrgId { get; set; }

        public string Type { get; set; }

        public string ExternalId { get; set; }

        public Guid TWId { get; set; }

        public DateTime CreatedOn { get; set; }

        public Guid CreatedById { get; set; }
    }
}
