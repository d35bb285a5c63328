/*
 * Describes a document folder with its optional parent, author, recycle state and counts of child
 * folders and documents.
 */
using System;

namespace GARMEVIO.Files.Contracts
{
    public class DocumentFolderDto
    {
        public Guid DocumentFolderId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string OrgId { get; set; }

        public Guid? ParentFolderId { get; set; }

        public Guid AuthorId { get; set; }

        public DateTimeOffset CreatedOn { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsRecycled { get; set; }

        public string AuthorName { get; set; }

        /// <summary>
        /// Plain ints this type does not compute; they hold whatever the source supplied.
        /// </summary>
        public int FolderCount { get; set; }

        public int DocumentCount { get; set; }

        public DateTimeOffset? RecycledOn { get; set; }
    }
}
