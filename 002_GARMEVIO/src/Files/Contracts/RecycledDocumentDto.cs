/*
 * One row of a recycle bin listing, covering documents and folders alike, told apart by IsFolder.
 */
using System;

namespace GARMEVIO.Files.Contracts
{
    public class RecycledDocumentDto
    {
        public Guid RecordId { get; set; }

        public string Name { get; set; }

        public bool IsFolder { get; set; }

        public string RecycledFromFolder { get; set; }

        /// <summary>
        /// A string rather than a Guid, so nothing here parses or checks it.
        /// </summary>
        public string RecycledFromFolderId { get; set; }

        public DateTimeOffset RecycledOn { get; set; }

        public string RecycledBy { get; set; }

        public string OrgId { get; set; }

        public string MimeType { get; set; }
    }
}
