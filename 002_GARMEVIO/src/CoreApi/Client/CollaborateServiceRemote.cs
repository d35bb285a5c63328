/*
 * Exposes the CollaborateService operations on messages and their recipients as paired blocking
 * and awaitable calls. Each call builds a content object, appends its arguments keyed by parameter
 * name and sends them under a fixed method name. The calls that change state (Save,
 * UpdateMessagesRecipients, Delete, UpdateMessageStatus, InsertRecipientMessageRead) use the
 * untyped send and return nothing. The lookups pass their expected result type to the generic
 * send. No method in this class depends on an earlier call having been made.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;
using GARMEVIO.Collaborate.Contracts;
using System.Collections.Generic;

namespace GARMEVIO.CoreApi.Client
{
	public class CollaborateServiceRemote : ApiClientBase, ICollaborateService
	{
        #region constructor
        public CollaborateServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // The base class receives the URL and token first; ServiceName is only assigned
            // afterwards, so it is not yet set while the base constructor runs.
            ServiceName = "CollaborateService";
        }
        #endregion

        #region Save
        public void Save(Principal p, MessagesDto messagesDto)
        {
            var content = GetContents();
            // The principal is appended before the message, following the parameter order;
            // SaveAsync keeps the same order.
            this.AppendContent<Principal>(content, nameof(p), p);
            this.AppendContent<MessagesDto>(content, nameof(messagesDto), messagesDto);
            string methodName = "Save";
            SendRequest(methodName, content);
        }
        public async Task SaveAsync(Principal p, MessagesDto messagesDto)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            this.AppendContent<MessagesDto>(content, nameof(messagesDto), messagesDto);
            string methodName = "Save";
            // The method name is "Save" in this async form too, so both forms name one operation.
            await SendRequestAsync(methodName, content);
        }
        #endregion

        #region UpdateMessagesRecipients
        public void UpdateMessagesRecipients(Principal p, List<RecipientDto> RecipientsDto)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            // The key is nameof(RecipientsDto), so it is sent with a capital R exactly as the
            // parameter is spelled; lowercasing the parameter would change the key to
            // "recipientsDto".
            this.AppendContent<List<RecipientDto>>(content, nameof(RecipientsDto), RecipientsDto);
            string methodName = "UpdateMessagesRecipients";
            SendRequest(methodName, content);
        }
        public async Task UpdateMessagesRecipientsAsync(Principal p, List<RecipientDto> RecipientsDto)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            this.AppendContent<List<RecipientDto>>(content, nameof(RecipientsDto), RecipientsDto);
            string methodName = "UpdateMessagesRecipients";
            // An exception from SendRequestAsync reaches the caller through the returned Task,
            // because the call is awaited.
            await SendRequestAsync(methodName, content);
        }
        #endregion

        #region Delete
        public void Delete(Principal p, Guid messageId)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            // messageId is a non-nullable Guid, so a value is always appended; nothing here checks
            // it before sending.
            this.AppendContent<Guid>(content, nameof(messageId), messageId);
            string methodName = "Delete";
            SendRequest(methodName, content);
        }
        public async Task DeleteAsync(Principal p, Guid messageId)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            this.AppendContent<Guid>(content, nameof(messageId), messageId);
            string methodName = "Delete";
            await SendRequestAsync(methodName, content);
        }
        #endregion

        #region GetCollaborationByMessageId
        public MessagesDto GetCollaborationByMessageId(Principal p, Guid messageId)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            this.AppendContent<Guid>(content, nameof(messageId), messageId);
            string methodName = "GetCollaborationByMessageId";
            // MessagesDto is the type the blocking call returns to its caller; the async twin asks
            // for the same method name and type.
            return this.SendRequest<MessagesDto>(methodName, content);
        }
        public async Task<MessagesDto> GetCollaborationByMessageIdAsync(Principal p, Guid messageId)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            this.AppendContent<Guid>(content, nameof(messageId), messageId);
            string methodName = "GetCollaborationByMessageId";
            return await this.SendRequestAsync<MessagesDto>(methodName, content);
        }
        #endregion

        #region GetCollaborationByRecord
        public List<MessagesDto> GetCollaborationByRecord(Principal p, Guid recordId)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            this.AppendContent<Guid>(content, nameof(recordId), recordId);
            string methodName = "GetCollaborationByRecord";
            // The key here is "recordId", and the result is a List<MessagesDto> rather than the
            // single MessagesDto of GetCollaborationByMessageId.
            return this.SendRequest<List<MessagesDto>>(methodName, content);
        }
        public async Task<List<MessagesDto>> GetCollaborationByRecordAsync(Principal p, Guid recordId)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            this.AppendContent<Guid>(content, nameof(recordId), recordId);
            string methodName = "GetCollaborationByRecord";
            return await this.SendRequestAsync<List<MessagesDto>>(methodName, content);
        }
        #endregion

        #region GetMessageCount
        public int GetMessageCount(string orgId, Guid recordId)
        {
            // Unlike every other call in this class, no Principal is appended; the caller is
            // identified only by the orgId string, which is not checked here.
            var content = GetContents();
            this.AppendContent<string>(content, nameof(orgId), orgId);
            this.AppendContent<Guid>(content, nameof(recordId), recordId);
            string methodName = "GetMessageCount";
            // The result type is int, a value type, so this call cannot hand null back to its
            // caller.
            return this.SendRequest<int>(methodName, content);
        }
        public async Task<int> GetMessageCountAsync(string orgId, Guid recordId)
        {
            var content = GetContents();
            this.AppendContent<string>(content, nameof(orgId), orgId);
            this.AppendContent<Guid>(content, nameof(recordId), recordId);
            string methodName = "GetMessageCount";
            return await this.SendRequestAsync<int>(methodName, content);
        }
        #endregion

        #region UpdateMessageStatus
        public void UpdateMessageStatus(Principal p, Guid RecipientId, Guid MessageId)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            // Both ids are keyed by their capitalised parameter names, "RecipientId" and
            // "MessageId", and the recipient is appended before the message.
            this.AppendContent<Guid>(content, nameof(RecipientId), RecipientId);
            this.AppendContent<Guid>(content, nameof(MessageId), MessageId);
            string methodName = "UpdateMessageStatus";
            SendRequest(methodName, content);
        }
        public async Task UpdateMessageStatusAsync(Principal p, Guid RecipientId, Guid MessageId)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            this.AppendContent<Guid>(content, nameof(RecipientId), RecipientId);
            this.AppendContent<Guid>(content, nameof(MessageId), MessageId);
            string methodName = "UpdateMessageStatus";
            await SendRequestAsync(methodName, content);
        }
        #endregion

        #region InsertRecipientMessageRead
        public void InsertRecipientMessageRead(Principal p, List<Guid> messageIds)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            // All ids go in as one List<Guid> entry, so marking several messages read takes a
            // single request rather than one per id.
            this.AppendContent<List<Guid>>(content, nameof(messageIds), messageIds);
            string methodName = "InsertRecipientMessageRead";
            SendRequest(methodName, content);
        }
        public async Task InsertRecipientMessageReadAsync(Principal p, List<Guid> messageIds)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            this.AppendContent<List<Guid>>(content, nameof(messageIds), messageIds);
            string methodName = "InsertRecipientMessageRead";
            // Same method name as the blocking form, so both reach the same operation.
            await SendRequestAsync(methodName, content);
        }
        #endregion
	}
}
