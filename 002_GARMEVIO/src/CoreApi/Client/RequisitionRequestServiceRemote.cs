/*
 * Exposes the requisition-request operations of IRequisitionRequestService as remote calls, with
 * one blocking method and one Async method per operation. Every method follows the same path: take
 * content from GetContents, append each argument under a string key, name an endpoint after the
 * operation, and hand both to SendRequest or SendRequestAsync with isPost set to true. Methods
 * that have a result pass the expected type as the generic argument and return whatever the send
 * gives back. The void methods use the non-generic send and return nothing. The only state this
 * class touches is ServiceName, which it inherits and sets once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using GARMEVIO.Requisitions.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Client side api, modern code in partial class of IRequisitionRequestService, use keyword ModernCodeRequiredForClient:
    /// 	List<RequisitionRequestDto> GetRequisitionRequests(Principal p, RequisitionRequestState? state, Guid? requestFromId);
    ///
    ///		void DeleteRequisitionRequestedHeader(Principal p, IList<Guid> requestHeaderIds);
    ///
    ///		void SaveRequisitionRequest(RequisitionRequestHeaderDto header, string orgId, List<RequisitionRequestItemDto> requestedItems);
    ///
    ///		RequisitionRequestDto GetRequisitionRequestByHeaderId(Principal p, Guid requestHeaderId);
    ///
    ///		void DeleteRequisitionRequestItemsById(Principal p, IList<Guid> requestItemIds);
    ///
    ///		Guid RequisitionAction(Principal p, RequisitionRequestDto requisitionRequest, Contracts.ActionType type);
    ///
    ///		List<RequistionRequestItemsHistory> GetHistoryByItemIds(Principal p, List<Guid> itemId);
    ///
    ///		List<RequisitionRequestItemReadDto> GetRequisitionRequestItems(Principal p, Guid requestHeaderId);
    ///
    ///		List<RequisitionRequestItemDto> PopulateCartItemStock(Principal p, List<RequisitionRequestItemDto> RequisitionRequestItems);
    /// </summary>
    public class RequisitionRequestServiceRemote : ApiClientBase, IRequisitionRequestService
    {
        /// <summary>
        /// The URL source and auth token go straight to ApiClientBase. ServiceName is assigned in
        /// the constructor body, so it is set only after the base constructor has finished, and
        /// every call made on this instance afterwards sees that value.
        /// </summary>
        public RequisitionRequestServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken) { ServiceName = "RequisitionRequestService"; }
        /// <summary>
        /// A null state or requestFromId is still passed to AppendContent under its key; nothing in
        /// this method drops or checks it.
        /// </summary>
        public List<RequisitionRequestDto> GetRequisitionRequests(Principal p, RequisitionRequestState? state, Guid? requestFromId)
        {
            var content = GetContents();
            // Keys are string literals, so renaming a C# parameter does not change the name it is
            // sent under, while editing a literal does.
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "state", state);
            this.AppendContent(content, "requestFromId", requestFromId);
            // The endpoint string equals the method name and is repeated verbatim in the Async
            // twin, so a rename has to change both places.
            var url = "GetRequisitionRequests";
            // The generic argument fixes the type SendRequest hands back, and that value is
            // returned to the caller unchanged.
            var returnVar = SendRequest<List<RequisitionRequestDto>>(url, content, isPost:true); 
            return returnVar;
        }
        /// <summary>
        /// Builds the same keys, in the same order, and the same endpoint as the blocking version,
        /// then awaits SendRequestAsync. The two stay equivalent only as long as they are edited
        /// together.
        /// </summary>
        public async Task<List<RequisitionRequestDto>> GetRequisitionRequestsAsync(Principal p, RequisitionRequestState? state, Guid? requestFromId)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "state", state);
            this.AppendContent(content, "requestFromId", requestFromId);
            var url = "GetRequisitionRequests";
            var returnVar = await SendRequestAsync<List<RequisitionRequestDto>>(url, content, isPost:true); 
            return returnVar;
        }
        /// <summary>
        /// This uses the non-generic SendRequest, so no response value is read or returned to the
        /// caller.
        /// </summary>
        public void DeleteRequisitionRequestedHeader(Principal p, IList<Guid> requestHeaderIds)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            // The whole id list goes under one key in a single request, rather than one request
            // per id.
            this.AppendContent(content, "requestHeaderIds", requestHeaderIds);
            var url = "DeleteRequisitionRequestedHeader";
            SendRequest(url, content, isPost:true); 
        }
        public async Task DeleteRequisitionRequestedHeaderAsync(Principal p, IList<Guid> requestHeaderIds)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "requestHeaderIds", requestHeaderIds);
            var url = "DeleteRequisitionRequestedHeader";
            await SendRequestAsync(url, content, isPost:true); 
        }
        /// <summary>
        /// Unlike the other operations in this class, no Principal is appended here; the request
        /// carries only header, orgId and requestedItems, in that order.
        /// </summary>
        public void SaveRequisitionRequest(RequisitionRequestHeaderDto header, string orgId, List<RequisitionRequestItemDto> requestedItems)
        {
            var content = GetContents();
            this.AppendContent(content, "header", header);
            this.AppendContent(content, "orgId", orgId);
            this.AppendContent(content, "requestedItems", requestedItems);
            var url = "SaveRequisitionRequest";
            SendRequest(url, content, isPost:true); 
        }
        public async Task SaveRequisitionRequestAsync(RequisitionRequestHeaderDto header, string orgId, List<RequisitionRequestItemDto> requestedItems)
        {
            var content = GetContents();
            this.AppendContent(content, "header", header);
            this.AppendContent(content, "orgId", orgId);
            this.AppendContent(content, "requestedItems", requestedItems);
            var url = "SaveRequisitionRequest";
            await SendRequestAsync(url, content, isPost:true); 
        }
        public RequisitionRequestDto GetRequisitionRequestByHeaderId(Principal p, Guid requestHeaderId)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            // requestHeaderId is a non-nullable Guid, so a value is always appended, including
            // Guid.Empty.
            this.AppendContent(content, "requestHeaderId", requestHeaderId);
            var url = "GetRequisitionRequestByHeaderId";
            var returnVar = SendRequest<RequisitionRequestDto>(url, content, isPost:true); 
            return returnVar;
        }
        public async Task<RequisitionRequestDto> GetRequisitionRequestByHeaderIdAsync(Principal p, Guid requestHeaderId)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "requestHeaderId", requestHeaderId);
            var url = "GetRequisitionRequestByHeaderId";
            var returnVar = await SendRequestAsync<RequisitionRequestDto>(url, content, isPost:true); 
            return returnVar;
        }
        /// <summary>
        /// This works like DeleteRequisitionRequestedHeader, but it sends item ids under
        /// requestItemIds to its own endpoint.
        /// </summary>
        public void DeleteRequisitionRequestItemsById(Principal p, IList<Guid> requestItemIds)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "requestItemIds", requestItemIds);
            var url = "DeleteRequisitionRequestItemsById";
            SendRequest(url, content, isPost:true); 
        }
        public async Task DeleteRequisitionRequestItemsByIdAsync(Principal p, IList<Guid> requestItemIds)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "requestItemIds", requestItemIds);
            var url = "DeleteRequisitionRequestItemsById";
            await SendRequestAsync(url, content, isPost:true); 
        }
        /// <summary>
        /// ActionType is written with its full namespace,
        /// GARMEVIO.Requisitions.Contracts.ActionType. The three arguments are appended in
        /// parameter order.
        /// </summary>
        public Guid RequisitionAction(Principal p, RequisitionRequestDto requisitionRequest, GARMEVIO.Requisitions.Contracts.ActionType type)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "requisitionRequest", requisitionRequest);
            this.AppendContent(content, "type", type);
            var url = "RequisitionAction";
            // Because the result type is the non-nullable Guid, this method cannot return null; it
            // returns whatever Guid SendRequest produces.
            var returnVar = SendRequest<Guid>(url, content, isPost:true); 
            return returnVar;
        }
        public async Task<Guid> RequisitionActionAsync(Principal p, RequisitionRequestDto requisitionRequest, GARMEVIO.Requisitions.Contracts.ActionType type)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "requisitionRequest", requisitionRequest);
            this.AppendContent(content, "type", type);
            var url = "RequisitionAction";
            var returnVar = await SendRequestAsync<Guid>(url, content, isPost:true); 
            return returnVar;
        }
        public List<RequistionRequestItemsHistory> GetHistoryByItemIds(Principal p, List<Guid> itemId)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            // The list is sent under the singular key itemId, which copies the parameter name
            // rather than the plural method name.
            this.AppendContent(content, "itemId", itemId);
            var url = "GetHistoryByItemIds";
            var returnVar = SendRequest<List<RequistionRequestItemsHistory>>(url, content, isPost:true); 
            return returnVar;
        }
        public async Task<List<RequistionRequestItemsHistory>> GetHistoryByItemIdsAsync(Principal p, List<Guid> itemId)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "itemId", itemId);
            var url = "GetHistoryByItemIds";
            var returnVar = await SendRequestAsync<List<RequistionRequestItemsHistory>>(url, content, isPost:true); 
            return returnVar;
        }
        /// <summary>
        /// This takes a single header id and returns a list of RequisitionRequestItemReadDto, a
        /// different type from the RequisitionRequestItemDto used by SaveRequisitionRequest.
        /// </summary>
        public List<RequisitionRequestItemReadDto> GetRequisitionRequestItems(Principal p, Guid requestHeaderId)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "requestHeaderId", requestHeaderId);
            var url = "GetRequisitionRequestItems";
            var returnVar = SendRequest<List<RequisitionRequestItemReadDto>>(url, content, isPost:true); 
            return returnVar;
        }
        public async Task<List<RequisitionRequestItemReadDto>> GetRequisitionRequestItemsAsync(Principal p, Guid requestHeaderId)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "requestHeaderId", requestHeaderId);
            var url = "GetRequisitionRequestItems";
            var returnVar = await SendRequestAsync<List<RequisitionRequestItemReadDto>>(url, content, isPost:true); 
            return returnVar;
        }
        public List<RequisitionRequestItemDto> PopulateCartItemStock(Principal p, List<RequisitionRequestItemDto> RequisitionRequestItems)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            // The key RequisitionRequestItems starts with a capital letter because it copies the
            // parameter name, whereas every other key in this class is camelCase. Changing its
            // casing changes the key that is sent.
            this.AppendContent(content, "RequisitionRequestItems", RequisitionRequestItems);
            var url = "PopulateCartItemStock";
            // The result is typed as the same item DTO list that was passed in, and it is returned
            // as SendRequest yields it.
            var returnVar = SendRequest<List<RequisitionRequestItemDto>>(url, content, isPost:true); 
            return returnVar;
        }
        /// <summary>
        /// This mirrors PopulateCartItemStock key for key and awaits the send instead of blocking
        /// on it.
        /// </summary>
        public async Task<List<RequisitionRequestItemDto>> PopulateCartItemStockAsync(Principal p, List<RequisitionRequestItemDto> RequisitionRequestItems)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "RequisitionRequestItems", RequisitionRequestItems);
            var url = "PopulateCartItemStock";
            var returnVar = await SendRequestAsync<List<RequisitionRequestItemDto>>(url, content, isPost:true); 
            return returnVar;
        }
    }
}
