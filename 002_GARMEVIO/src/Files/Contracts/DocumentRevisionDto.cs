/*
 * Same shape as the folder revision record, keyed by document id instead of folder id.
 */
using System;

namespace GARMEVIO.Files.Contracts
{
    public class DocumentRevisionDto
    {
        public Guid DocumentId { get; set; }

        public string OrgId { get; set; }

        public string RevisionType { get; set; }

        public DateTime RevisedOn { get; set; }

        public Guid RevisedById { get; set; }

        public string RevisedBy { get; set; }
    }
}
