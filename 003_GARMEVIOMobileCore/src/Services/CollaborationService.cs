/*
 * Loads and saves collaboration messages attached to a record, converting between API DTOs and app
 * models with DataMapper. A null return means the call produced no payload.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Mapper;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.Mobile.Core.Services
{
    public class CollaborationService : BaseService
    {
        /// <summary>
        /// The record id and type both go into the URL path. A failure comes back as null; HTTP
        /// errors are reported only through BaseService's OnApiErrorMessage event.
        /// </summary>
        public async Task<List<CollaborationMessagesModel>> GetCollaborationsByRecord(Guid recordId, string recordType)
        {
            var results = await GetHttp<List<CollaborationMessagesDto>>($"collaborate/{recordId}/{recordType}");

            if (results?.Response == null)
            {
                return null;
            }

            return DataMapper.Map(results.Response);

        }

        public async Task<CollaborationMessagesModel> SaveCollaboration(CollaborationMessagesModel message)
        {
            var messageDto = DataMapper.Map(message);

            HttpMessageModel<CollaborationMessagesDto> results;
            // A non-empty MessageId means an existing message, updated by PUT to its own path.
            // Guid.Empty means a new message, created by POST.
            if (message.MessageId != Guid.Empty)
            {
                results = await PutHttp<CollaborationMessagesDto>($"collaborate/{message.MessageId}", null, messageDto);
            }
            else
            {
                results = await PostHttp<CollaborationMessagesDto>("collaborate", null, messageDto);
            }

            if (results?.Response == null)
            {
                return null;
            }

            return DataMapper.Map(results.Response);
        }
    }
}
