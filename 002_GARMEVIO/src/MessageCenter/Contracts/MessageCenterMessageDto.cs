/*
 * Pairs one message with one recipient. It carries both a per-recipient id and a message id, the
 * author and the recipient as both a Guid and text, an acknowledged flag with its optional time,
 * and an integer message type.
 */
using System;

namespace GARMEVIO.MessageCenter.Contracts
{
    public class MessageCenterMessageDto
    {
        public Guid MessageCenterMessageId { get; set; }
        public Guid MessageId { get; set; }
        public string OrgId { get; set; }
        public string Message { get; set; }
        public Guid RecipientId { get; set; }
        public string Recipient { get; set; }
        public bool IsAcknowledged { get; set; }
        public DateTime? AcknowledgedOn { get; set; }
        public DateTime createdOn { get; set; }
        public string Author { get; set; }
        public Guid AuthorId { get; set; }
        public int MessageType { get; set; }
    }
}
