/*
 * Exposes the requisition read and search operations of IRequisitionsService as remote calls, each
 * in a blocking form and an Async form. Each method gathers its arguments into content from
 * GetContents under string keys, names an endpoint after the operation, and posts both through
 * SendRequest or SendRequestAsync with isPost set to true. The generic argument on each send sets
 * the returned type, which ranges from plain lists to Tuple pairs of a list and an int. The class
 * keeps no fields of its own. Its only setup is the ServiceName assignment in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using GARMEVIO.Requisitions.Contracts;
using GARMEVIO.Users.Client;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Client side api, modern code in partial class of IRequisitionsService, use keyword ModernCodeRequiredForClient:
    /// 	List<RequisitionViewDto> GetOpenRequests(Principal p, Guid? shipToEntityId, int recordsToReturn);
    ///
    ///		List<RequisitionViewDto> GetDeliveredRequests(Principal p, Guid? shipToEntityId, int recordsToReturn);
    ///
    ///		Tuple<List<RequisitionItemDto>, int> GetRequisitionsByItems(Principal principal, string orgId, int page, int pageSize, Guid? userId, int status, short timeFrameFilterId, string searchTerm, Guid? shipToEntityId);
    ///
    ///		List<RequisitionItemViewDto> GetRecentItemsByOrg(Principal p, Guid? shipToEntityId, int recordsToReturn);
    ///
    ///		Tuple<List<RequisitionWithItemsDto>, int> SearchRequisitionsData(Principal principal, string orgId, int status, short timeFrameFilterId, int? page, int? pageSize, string searchTerm, string sortColumn, bool sortAscending, Guid? shipToEntityId, Guid? pickTicketId);
    /// </summary>
    public class RequisitionsServiceRemote : ApiClientBase, IRequisitionsService
    {
        /// <summary>
        /// ServiceName is assigned after the base constructor has received the URL and token, so
        /// all calls on this instance share the RequisitionsService value.
        /// </summary>
        public RequisitionsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken) { ServiceName = "RequisitionsService"; }
        /// <summary>
        /// A null shipToEntityId is appended as is. recordsToReturn is a plain int, so zero or a
        /// negative count is sent unchanged, since nothing here checks it.
        /// </summary>
        public List<RequisitionViewDto> GetOpenRequests(Principal p, Guid? shipToEntityId, int recordsToReturn)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "shipToEntityId", shipToEntityId);
            this.AppendContent(content, "recordsToReturn", recordsToReturn);
            var url = "GetOpenRequests";
            // The result is read as a list of RequisitionViewDto and returned directly.
            var returnVar = SendRequest<List<RequisitionViewDto>>(url, content, isPost:true); 
            return returnVar;
        }
        public async Task<List<RequisitionViewDto>> GetOpenRequestsAsync(Principal p, Guid? shipToEntityId, int recordsToReturn)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "shipToEntityId", shipToEntityId);
            this.AppendContent(content, "recordsToReturn", recordsToReturn);
            var url = "GetOpenRequests";
            var returnVar = await SendRequestAsync<List<RequisitionViewDto>>(url, content, isPost:true); 
            return returnVar;
        }
        /// <summary>
        /// The keys and argument types are identical to GetOpenRequests; only the endpoint string
        /// differs. A change to the parameters of one usually has to be copied to the other and to
        /// both Async twins.
        /// </summary>
        public List<RequisitionViewDto> GetDeliveredRequests(Principal p, Guid? shipToEntityId, int recordsToReturn)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "shipToEntityId", shipToEntityId);
            this.AppendContent(content, "recordsToReturn", recordsToReturn);
            var url = "GetDeliveredRequests";
            var returnVar = SendRequest<List<RequisitionViewDto>>(url, content, isPost:true); 
            return returnVar;
        }
        public async Task<List<RequisitionViewDto>> GetDeliveredRequestsAsync(Principal p, Guid? shipToEntityId, int recordsToReturn)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "shipToEntityId", shipToEntityId);
            this.AppendContent(content, "recordsToReturn", recordsToReturn);
            var url = "GetDeliveredRequests";
            var returnVar = await SendRequestAsync<List<RequisitionViewDto>>(url, content, isPost:true); 
            return returnVar;
        }
        /// <summary>
        /// Nine arguments are sent, all under keys equal to their parameter names. Note that the
        /// principal goes under principal here, not under the p key used by the other methods in
        /// this class.
        /// </summary>
        public Tuple<List<RequisitionItemDto>, int> GetRequisitionsByItems(Principal principal, string orgId, int page, int pageSize, Guid? userId, int status, short timeFrameFilterId, string searchTerm, Guid? shipToEntityId)
        {
            var content = GetContents();
            this.AppendContent(content, "principal", principal);
            this.AppendContent(content, "orgId", orgId);
            // page and pageSize are non-nullable ints in this operation, so a value is always
            // sent. SearchRequisitionsData below takes them as nullable.
            this.AppendContent(content, "page", page);
            this.AppendContent(content, "pageSize", pageSize);
            this.AppendContent(content, "userId", userId);
            this.AppendContent(content, "status", status);
            // timeFrameFilterId is a short, and status is an int passed as is, not an enum.
            this.AppendContent(content, "timeFrameFilterId", timeFrameFilterId);
            this.AppendContent(content, "searchTerm", searchTerm);
            this.AppendContent(content, "shipToEntityId", shipToEntityId);
            var url = "GetRequisitionsByItems";
            // The response is read as a Tuple whose first item is the list of RequisitionItemDto
            // and whose second item is an int.
            var returnVar = SendRequest<Tuple<List<RequisitionItemDto>, int>>(url, content, isPost:true); 
            return returnVar;
        }
        /// <summary>
        /// This repeats the nine appends in the same order and with the same keys as
        /// GetRequisitionsByItems, then awaits the send.
        /// </summary>
        public async Task<Tuple<List<RequisitionItemDto>, int>> GetRequisitionsByItemsAsync(Principal principal, string orgId, int page, int pageSize, Guid? userId, int status, short timeFrameFilterId, string searchTerm, Guid? shipToEntityId)
        {
            var content = GetContents();
            this.AppendContent(content, "principal", principal);
            this.AppendContent(content, "orgId", orgId);
            this.AppendContent(content, "page", page);
            this.AppendContent(content, "pageSize", pageSize);
            this.AppendContent(content, "userId", userId);
            this.AppendContent(content, "status", status);
            this.AppendContent(content, "timeFrameFilterId", timeFrameFilterId);
            this.AppendContent(content, "searchTerm", searchTerm);
            this.AppendContent(content, "shipToEntityId", shipToEntityId);
            var url = "GetRequisitionsByItems";
            var returnVar = await SendRequestAsync<Tuple<List<RequisitionItemDto>, int>>(url, content, isPost:true); 
            return returnVar;
        }
        /// <summary>
        /// This has the same argument shape as GetOpenRequests, but it returns
        /// RequisitionItemViewDto rows rather than RequisitionViewDto.
        /// </summary>
        public List<RequisitionItemViewDto> GetRecentItemsByOrg(Principal p, Guid? shipToEntityId, int recordsToReturn)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "shipToEntityId", shipToEntityId);
            this.AppendContent(content, "recordsToReturn", recordsToReturn);
            var url = "GetRecentItemsByOrg";
            var returnVar = SendRequest<List<RequisitionItemViewDto>>(url, content, isPost:true); 
            return returnVar;
        }
        public async Task<List<RequisitionItemViewDto>> GetRecentItemsByOrgAsync(Principal p, Guid? shipToEntityId, int recordsToReturn)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "shipToEntityId", shipToEntityId);
            this.AppendContent(content, "recordsToReturn", recordsToReturn);
            var url = "GetRecentItemsByOrg";
            var returnVar = await SendRequestAsync<List<RequisitionItemViewDto>>(url, content, isPost:true); 
            return returnVar;
        }
        /// <summary>
        /// The return type is written fully qualified, which names the Contracts
        /// RequisitionWithItemsDto explicitly. The keys follow parameter order, so status and
        /// timeFrameFilterId come before page here, unlike GetRequisitionsByItems.
        /// </summary>
        public System.Tuple<System.Collections.Generic.List<GARMEVIO.Requisitions.Contracts.RequisitionWithItemsDto>, int> SearchRequisitionsData(Principal principal, string orgId, int status, short timeFrameFilterId, int? page, int? pageSize, string searchTerm, string sortColumn, bool sortAscending, Guid? shipToEntityId, Guid? pickTicketId)
        {
            var content = GetContents();
            this.AppendContent(content, "principal", principal);
            this.AppendContent(content, "orgId", orgId);
            this.AppendContent(content, "status", status);
            this.AppendContent(content, "timeFrameFilterId", timeFrameFilterId);
            // page and pageSize are nullable in this operation, so null can be appended for either
            // of them.
            this.AppendContent(content, "page", page);
            this.AppendContent(content, "pageSize", pageSize);
            this.AppendContent(content, "searchTerm", searchTerm);
            this.AppendContent(content, "sortColumn", sortColumn);
            // sortAscending is a plain bool, so a direction is always sent, even when sortColumn
            // is null or empty.
            this.AppendContent(content, "sortAscending", sortAscending);
            this.AppendContent(content, "shipToEntityId", shipToEntityId);
            // pickTicketId is the one argument that no other operation in this class sends.
            this.AppendContent(content, "pickTicketId", pickTicketId);
            var url = "SearchRequisitionsData";
            var returnVar = SendRequest<System.Tuple<System.Collections.Generic.List<GARMEVIO.Requisitions.Contracts.RequisitionWithItemsDto>, int>>(url, content, isPost:true); 
            return returnVar;
        }
        /// <summary>
        /// This matches SearchRequisitionsData key for key, including the fully qualified Tuple
        /// result type, and awaits SendRequestAsync.
        /// </summary>
        public async Task<System.Tuple<System.Collections.Generic.List<GARMEVIO.Requisitions.Contracts.RequisitionWithItemsDto>, int>> SearchRequisitionsDataAsync(Principal principal, string orgId, int status, short timeFrameFilterId, int? page, int? pageSize, string searchTerm, string sortColumn, bool sortAscending, Guid? shipToEntityId, Guid? pickTicketId)
        {
            var content = GetContents();
            this.AppendContent(content, "principal", principal);
            this.AppendContent(content, "orgId", orgId);
            this.AppendContent(content, "status", status);
            this.AppendContent(content, "timeFrameFilterId", timeFrameFilterId);
            this.AppendContent(content, "page", page);
            this.AppendContent(content, "pageSize", pageSize);
            this.AppendContent(content, "searchTerm", searchTerm);
            this.AppendContent(content, "sortColumn", sortColumn);
            this.AppendContent(content, "sortAscending", sortAscending);
            this.AppendContent(content, "shipToEntityId", shipToEntityId);
            this.AppendContent(content, "pickTicketId", pickTicketId);
            var url = "SearchRequisitionsData";
            var returnVar = await SendRequestAsync<System.Tuple<System.Collections.Generic.List<GARMEVIO.Requisitions.Contracts.RequisitionWithItemsDto>, int>>(url, content, isPost:true); 
            return returnVar;
        }
    }
}
