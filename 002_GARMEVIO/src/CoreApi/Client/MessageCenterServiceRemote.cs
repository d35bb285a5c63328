/*
 * Calls the remote "MessageCenterService" to read a user's current messages and unread count, and
 * to mark messages acknowledged, either one at a time or all at once. Each method builds its
 * request with GetContents and AppendContent, then sends it with an operation name and true,
 * either synchronously or through the awaited asynchronous twin. The key strings copy the
 * parameter names exactly, including the capitalised OrgId, RecipientId and MessageId of the
 * single-message update.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.MessageCenter.Contracts;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;

namespace GARMEVIO.CoreApi.Client
{
    public class MessageCenterServiceRemote : ApiClientBase, IMessageCenterService
    {
        public MessageCenterServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = @"MessageCenterService";
        }

        public List<MessageCenterMessageDto> GetCurrentMessages(Principal p, bool isAcknowledgedOnly)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "p", p);
            // isAcknowledgedOnly is sent as a plain flag. Which messages it selects is decided by
            // the remote side, not here.
            AppendContent(content, "isAcknowledgedOnly", isAcknowledgedOnly);
            const string method = "GetCurrentMessages";
            return SendRequest<List<MessageCenterMessageDto>>(method, content, true);
        }

        public async Task<List<MessageCenterMessageDto>> GetCurrentMessagesAsync(Principal p, bool isAcknowledgedOnly)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "isAcknowledgedOnly", isAcknowledgedOnly);
            const string method = "GetCurrentMessages";
            return await SendRequestAsync<List<MessageCenterMessageDto>>(method, content, true);
        }

        public int GetUnreadMessageCount(Principal p)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "p", p);
            // The class keeps no fields, so the count is fetched from the remote side on every
            // call and never cached.
            const string method = "GetUnreadMessageCount";
            return SendRequest<int>(method, content, true);
        }

        public async Task<int> GetUnreadMessageCountAsync(Principal p)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "p", p);
            const string method = "GetUnreadMessageCount";
            return await SendRequestAsync<int>(method, content, true);
        }

        /// <summary>
        /// Unlike the other methods here, this marks one message by organisation, recipient and
        /// message id without a Principal.
        /// </summary>
        public void UpdateIsAcknowledgedMessageCenterMessage(string OrgId, Guid RecipientId, Guid MessageId)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "OrgId", OrgId);
            AppendContent(content, "RecipientId", RecipientId);
            // These keys keep their capital first letters. Changing their case changes the names
            // under which the values are sent.
            AppendContent(content, "MessageId", MessageId);
            const string method = "UpdateIsAcknowledgedMessageCenterMessage";
            SendRequest(method, content, true);
        }

        public async Task UpdateIsAcknowledgedMessageCenterMessageAsync(string OrgId, Guid RecipientId, Guid MessageId)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "OrgId", OrgId);
            AppendContent(content, "RecipientId", RecipientId);
            AppendContent(content, "MessageId", MessageId);
            const string method = "UpdateIsAcknowledgedMessageCenterMessage";
            await SendRequestAsync(method, content, true);
        }

        public void UpdateIsAcknowledgedMarkAllRead(Principal p, Guid recipientId)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "p", p);
            // The recipient id is its own key next to p. The caller supplies it, and this method
            // does not read it from the principal.
            AppendContent(content, "recipientId", recipientId);
            const string method = "UpdateIsAcknowledgedMarkAllRead";
            SendRequest(method, content, true);
        }

        public async Task UpdateIsAcknowledgedMarkAllReadAsync(Principal p, Guid recipientId)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "recipientId", recipientId);
            const string method = "UpdateIsAcknowledgedMarkAllRead";
            await SendRequestAsync(method, content, true);
        }
    }
}
