/*
 * Plain data shape for one message tied to a record by RecordId and RecordType, with its author,
 * its recipients and a draft flag.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Collaborate.Contracts
{
    public class MessagesDto
    {
        public Guid MessageId { get; set; }
        public Guid RecordId { get; set; }
        public string RecordType { get; set; }
        public string Message { get; set; }
        public string OrgId { get; set; }
        /// <summary>
        /// MessageParentId is a Guid that is not nullable, so a message with no parent cannot hold
        /// null here.
        /// </summary>
        public Guid MessageParentId { get; set; }
        public Guid AuthorId { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        public DateTimeOffset ModifiedOn { get; set; }
        public Guid ModifiedById { get; set; }
        public string ModifiedBy { get; set; }
        /// <summary>
        /// Each RecipientDto also has a MessageId field that links it back to this message's
        /// MessageId.
        /// </summary>
        public List<RecipientDto> RecipientsDto { get; set; }
        public string AuthorName { get; set; }
        public Guid NavigationId { get; set; }
        public string RecordNumber { get; set; }
        public bool IsDraftMessage { get; set; }
    }
}
