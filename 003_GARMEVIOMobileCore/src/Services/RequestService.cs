/*
 * Calls the service-request endpoints: a paged search, lookups for priority levels and paged
 * request descriptions, and saving a request. Search results are mapped from DTOs to summary
 * models through DataMapper, while the lookups and the save return the server's deserialized types
 * as they are. Each method returns null when the call or its Response is null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.Mapper;
using GARMEVIO.Mobile.Shared.Dto.ServiceRequest;
using GARMEVIO.Mobile.Shared.Model;

namespace GARMEVIO.Mobile.Core.Services
{
    public class RequestService: BaseService
    {
        public async Task<PagedResultSet<ServiceRequestSummaryModel>> GetServiceRequests(string searchText = null, byte? statusId = null,
                                                                      int page = 1, int pageSize = 25)
        {
            // Filters go in the POST body in the same shape as the purchase order search, and the
            // paging values are echoed back from the server's result.
            var request = new ServiceRequestOrderSearchRequest
            {
                SearchText = searchText,
                StatusId = statusId,
                Page = page,
                PageSize = pageSize
            };
            var response = (await PostHttp<PagedResultSet<ServiceRequestSummaryDto>>("servicerequests/search", null, request))?.Response;
            if (response == null) return null;

            return new PagedResultSet<ServiceRequestSummaryModel>
            {
                Page = response.Page,
                PageSize = response.PageSize,
                TotalRecordCount = response.TotalRecordCount,
                Results = DataMapper.Map(response.Results)
            };
        }
        public async Task<List<PriorityLevelModel>>GetPrioritylevel()
        {
            string endpoint = "servicerequests/GetPriorityLevels";
            // Involves no paging and no mapping: the reply is deserialized straight into a list of
            // PriorityLevelModel.
            var result = await GetHttp<List<PriorityLevelModel>>(endpoint);

            if (result?.Response == null) return null;

            var list = result.Response;
            return list;
        }
        public async Task<PagedResultSet<DescriptionRequests>> GetServiceKVPList(int page = 1, int pageSize = 25)
        {
            // Paging is sent as query parameters built by CreateParams, unlike the search, which
            // puts paging in the body.
            var querryString = CreateParams(page, pageSize);
            var endpoint = "servicerequests/GetRequestDescriptions";


            var result = await GetHttp<PagedResultSet<DescriptionRequests>>(endpoint, querryString);

            if (result?.Response == null) return null;

            return result.Response;
        }
        public async Task<string>SaveServiceRequest(ServiceRequestModel model)
        {
            var endpoint = "servicerequests/SaveServiceRequest";
            // The model is posted without mapping, and the server's string reply is returned. A
            // null reply becomes null.
            var response = await PostHttp<string>(endpoint, null, model);
            if (response?.Response == null) return null;
            return response.Response;
        }
    }
}
