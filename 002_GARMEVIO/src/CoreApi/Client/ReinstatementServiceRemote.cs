/*
 * Calls the remote reinstatement service for lost-and-found items. It can reinstate a set of items
 * at a given date, ask which entity one item or a list of items would be reinstated to, and fetch
 * one lost-found detail. Each method fills a base-class content dictionary with its arguments and
 * sends it under the method's name, with an Async twin that awaits the same request. Unlike the
 * other clients shown, the caller's principal goes under the key "principal", and
 * GetLostFoundDetail sends an orgId instead of a principal.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GARMEVIO.Entities.Contracts;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class ReinstatementServiceRemote : ApiClientBase, IReinstatementService
    {
        public ReinstatementServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            // Set once here, so every request in this class goes to "ReinstatementService".
            ServiceName = "ReinstatementService";
        }
        
        
        #region Methods
        
        #region ReinstateAll
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public void ReinstateAll(Principal principal, IEnumerable<LostFoundReinstatementDto> lostFoundReinstatementDtos, DateTime reinstateDate)
        {
            var _dic = GetContents();
            // The key string is written out separately from the parameter name, so renaming the
            // parameter does not change the "principal" key that is sent.
            AppendContent(_dic, "principal", principal);
            AppendContent(_dic, "lostFoundReinstatementDtos", lostFoundReinstatementDtos);
            // reinstateDate is a plain DateTime, so unlike the nullable dates in other clients, a
            // date value is always sent with the batch.
            AppendContent(_dic, "reinstateDate", reinstateDate);
            SendRequest("ReinstateAll", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task ReinstateAllAsync(Principal principal, IEnumerable<LostFoundReinstatementDto> lostFoundReinstatementDtos, DateTime reinstateDate)
        {
            var _dic = GetContents();
            AppendContent(_dic, "principal", principal);
            AppendContent(_dic, "lostFoundReinstatementDtos", lostFoundReinstatementDtos);
            AppendContent(_dic, "reinstateDate", reinstateDate);
            await SendRequestAsync("ReinstateAll", _dic);
        }
        #endregion
        
        #region GetReinstateToEntity
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public EntityDto GetReinstateToEntity(Principal principal, Guid lostFoundId)
        {
            var _dic = GetContents();
            AppendContent(_dic, "principal", principal);
            AppendContent(_dic, "lostFoundId", lostFoundId);
            // Asks for one EntityDto for a single lost-found id, while GetReinstateToEntities
            // sends a list of ids and gets a list of EntityDto back in one request.
            return SendRequest<EntityDto>("GetReinstateToEntity", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task<EntityDto> GetReinstateToEntityAsync(Principal principal, Guid lostFoundId)
        {
            var _dic = GetContents();
            AppendContent(_dic, "principal", principal);
            AppendContent(_dic, "lostFoundId", lostFoundId);
            return await SendRequestAsync<EntityDto>("GetReinstateToEntity", _dic);
        }
        #endregion
        
        #region GetLostFoundDetail
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public LostFoundDetailDto GetLostFoundDetail(string orgId, Guid reinstatementId)
        {
            var _dic = GetContents();
            // No principal is appended here; the request carries only orgId and reinstatementId.
            AppendContent(_dic, "orgId", orgId);
            AppendContent(_dic, "reinstatementId", reinstatementId);
            return SendRequest<LostFoundDetailDto>("GetLostFoundDetail", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task<LostFoundDetailDto> GetLostFoundDetailAsync(string orgId, Guid reinstatementId)
        {
            var _dic = GetContents();
            AppendContent(_dic, "orgId", orgId);
            AppendContent(_dic, "reinstatementId", reinstatementId);
            return await SendRequestAsync<LostFoundDetailDto>("GetLostFoundDetail", _dic);
        }
        #endregion
        
        #region GetReinstateToEntities
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public List<EntityDto> GetReinstateToEntities(Principal principal, List<Guid> lostFoundIds)
        {
            var _dic = GetContents();
            AppendContent(_dic, "principal", principal);
            AppendContent(_dic, "lostFoundIds", lostFoundIds);
            // The ids go out as one "lostFoundIds" entry, and the generic argument makes the send
            // return a List of EntityDto.
            return SendRequest<List<EntityDto>>("GetReinstateToEntities", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task<List<EntityDto>> GetReinstateToEntitiesAsync(Principal principal, List<Guid> lostFoundIds)
        {
            var _dic = GetContents();
            AppendContent(_dic, "principal", principal);
            AppendContent(_dic, "lostFoundIds", lostFoundIds);
            // The awaitable form uses the same operation name and the same keys as the blocking
            // version, so both reach one remote operation.
            return await SendRequestAsync<List<EntityDto>>("GetReinstateToEntities", _dic);
        }
        #endregion
        
        #endregion

    }
}
