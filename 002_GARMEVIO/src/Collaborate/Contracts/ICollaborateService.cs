/*
 * Declares saving, reading and deleting collaboration messages, their recipients and read marks,
 * each as a blocking and Task-returning pair.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Collaborate.Contracts
{
	public interface ICollaborateService
	{
		void Save(Principal p, MessagesDto messagesDto);
		Task SaveAsync(Principal p, MessagesDto messagesDto);

		/// <summary>
		/// Recipient changes go through this separate call, apart from saving the message itself.
		/// </summary>
		void UpdateMessagesRecipients(Principal p, List<RecipientDto> RecipientsDto);
		Task UpdateMessagesRecipientsAsync(Principal p, List<RecipientDto> RecipientsDto);

		void Delete(Principal p, Guid messageId);
		Task DeleteAsync(Principal p, Guid messageId);

		MessagesDto GetCollaborationByMessageId(Principal p, Guid messageId);
		Task<MessagesDto> GetCollaborationByMessageIdAsync(Principal p, Guid messageId);

		List<MessagesDto> GetCollaborationByRecord(Principal p, Guid recordId);
		Task<List<MessagesDto>> GetCollaborationByRecordAsync(Principal p, Guid recordId);

		/// <summary>
		/// Takes an organization id string instead of a Principal, unlike every other method here.
		/// </summary>
		int GetMessageCount(string orgId, Guid recordId);
		Task<int> GetMessageCountAsync(string orgId, Guid recordId);

		void UpdateMessageStatus(Principal p, Guid RecipientId, Guid MessageId);
		Task UpdateMessageStatusAsync(Principal p, Guid RecipientId, Guid MessageId);

		/// <summary>
		/// Takes a batch of message ids, while UpdateMessageStatus takes one recipient and one
		/// message.
		/// </summary>
		void InsertRecipientMessageRead(Principal p, List<Guid> messageIds);
		Task InsertRecipientMessageReadAsync(Principal p, List<Guid> messageIds);
	}
}
