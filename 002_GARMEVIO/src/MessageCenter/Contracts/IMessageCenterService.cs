/*
 * Declares message center operations: list the current messages, count the unread ones, and mark
 * one or all as acknowledged. Each blocking method has a Task-returning twin with identical
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.MessageCenter.Contracts
{
    public interface IMessageCenterService
    {
        List<MessageCenterMessageDto> GetCurrentMessages(GARMEVIO.Users.Client.Principal p, bool isAcknowledgedOnly);

        Task<List<MessageCenterMessageDto>> GetCurrentMessagesAsync(GARMEVIO.Users.Client.Principal p, bool isAcknowledgedOnly);

        int GetUnreadMessageCount(GARMEVIO.Users.Client.Principal p);

        Task<int> GetUnreadMessageCountAsync(GARMEVIO.Users.Client.Principal p);

        /// <summary>
        /// Unlike the other members, this one takes an org id string and a recipient id instead of
        /// a Principal, so no Principal is needed to call it.
        /// </summary>
        void UpdateIsAcknowledgedMessageCenterMessage(string OrgId, Guid RecipientId, Guid MessageId);

        Task UpdateIsAcknowledgedMessageCenterMessageAsync(string OrgId, Guid RecipientId, Guid MessageId);

        void UpdateIsAcknowledgedMarkAllRead(GARMEVIO.Users.Client.Principal p, Guid recipientId);

        Task UpdateIsAcknowledgedMarkAllReadAsync(GARMEVIO.Users.Client.Principal p, Guid recipientId);
    }
}
