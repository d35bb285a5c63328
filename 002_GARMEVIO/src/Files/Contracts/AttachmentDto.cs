/*
 * Describes a file or link attached to a record, with audit fields, a MIME type and optionally the
 * file content as Base64 text.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Files.Contracts
{
    public class AttachmentDto
    {
        public Guid AttachmentId { get; set; }

        public string OrganizationId { get; set; }

        public Guid RecordId { get; set; }

        public string ResourcePath { get; set; }

        public bool IsLink { get; set; }

        public string Description { get; set; }

        public Guid CreatedById { get; set; }

        public string CreatedBy { get; set; }

        public DateTime CreatedOn { get; set; }

        public Guid ModifiedById { get; set; }

        public string ModifiedBy { get; set; }

        public DateTime ModifiedOn { get; set; }

        public string MimeType { get; set; }

        public string Base64File { get; set; }

        /// <summary>
        /// Sits beside the single RecordId; both exist and nothing in this type keeps them
        /// consistent.
        /// </summary>
        public List<System.Guid> RecordIds { get; set; }
    }
}
