/*
 * Describes one stored document: name, blob location, optional folder, MIME type, author, org, and
 * deletion and recycle state.
 */
using System;

namespace GARMEVIO.Files.Contracts
{
    public class DocumentDto
    {
        public Guid DocumentId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string BlobUrl { get; set; }

        public Guid? DocumentFolderId { get; set; }

        public string MimeType { get; set; }

        public Guid AuthorId { get; set; }

        public string OrgId { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsRecycled { get; set; }

        public DateTimeOffset CreatedOn { get; set; }

        public string AuthorName { get; set; }

        /// <summary>
        /// Nullable, and nothing in this type ties it to IsRecycled.
        /// </summary>
        public DateTimeOffset? RecycledOn { get; set; }
    }
}
