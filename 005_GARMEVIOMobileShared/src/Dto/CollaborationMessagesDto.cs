/*
 * Describes one collaboration message tied to a record, with its author, audit timestamps, draft
 * flag and recipient list, all as plain settable properties.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class CollaborationMessagesDto
    {
        public Guid MessageId { get; set; }
        public Guid RecordId { get; set; }
        public string RecordType { get; set; }
        public string Message { get; set; }
        public string OrgId { get; set; }
        /// <summary>
        /// Nullable, so a message can carry no parent id; otherwise it holds another message's id.
        /// </summary>
        public Guid? MessageParentId { get; set; }
        public Guid AuthorId { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        public DateTimeOffset ModifiedOn { get; set; }
        public Guid ModifiedById { get; set; }
        /// <summary>
        /// Not initialised here, so it stays null until a caller or deserializer assigns a list.
        /// </summary>
        public List<RecipientsDto> RecipientsDto { get; set; } 
        public string AuthorName { get; set; }
        public Guid NavigationId { get; set; }
        public string RecordNumber { get; set; }
        public bool IsDraftMessage { get; set; }
    }
}
