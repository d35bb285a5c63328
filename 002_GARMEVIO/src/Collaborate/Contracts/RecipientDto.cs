/*
 * Plain data shape for one recipient of a message, keyed by RecipientId and linked to its message
 * by MessageId, with whether that recipient has read it.
 */
using System;

namespace GARMEVIO.Collaborate.Contracts
{
    public class RecipientDto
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
