/*
 * One recipient of a message, with read state; MessageReadOn is non-nullable, so an unread entry
 * still holds the default DateTimeOffset.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class RecipientsDto
    {
        public Guid RecipientId { get; set; }
        public Guid MessageId { get; set; }
        public Guid UserId { get; set; }
        public string UserName { get; set; }
        public string OrgId { get; set; }
        public bool IsMessageRead { get; set; }
        public DateTimeOffset MessageReadOn { get; set; }
    }
}
