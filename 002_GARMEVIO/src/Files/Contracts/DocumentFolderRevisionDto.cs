/*
 * Records one revision event on a document folder: the kind of change as text, when it happened,
 * and who made it by id and name.
 */
using System;

namespace GARMEVIO.Files.Contracts
{
    public class DocumentFolderRevisionDto
    {
        public Guid DocumentFolderId { get; set; }

        public string OrgId { get; set; }

        public string RevisionType { get; set; }

        public DateTime RevisedOn { get; set; }

        public Guid RevisedById { get; set; }

        public string RevisedBy { get; set; }
    }
}
