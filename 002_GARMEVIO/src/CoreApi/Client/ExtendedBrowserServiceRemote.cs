/*
 * Fetches stock browser views from a remote API as IExtendedBrowserService. Each method collects
 * its arguments into the dictionary from GetContents under literal keys with AppendContent. It
 * then calls the base class's SendRequest or SendRequestAsync with an action name and true, and
 * reads the reply as a list of view objects. Unlike the clients that take a Principal, both
 * operations here identify the organisation only by the orgId string sent with the other
 * arguments.
 */
using System.Collections.Generic;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class ExtendedBrowserServiceRemote : ApiClientBase, IExtendedBrowserService
    {
        public ExtendedBrowserServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "ExtendedBrowserService"; 
        }

        /// <summary>
        /// The whole BrowserCriteria object goes to AppendContent as one "criteria" entry next to
        /// orgId, and no principal is sent.
        /// </summary>
        public List<ExtendedBrowserView> GetExtended(BrowserCriteria criteria, string orgId)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "criteria", criteria);
            AppendContent(contents, "orgId", orgId);
            string action = "GetExtended";
            return SendRequest<List<ExtendedBrowserView>>(action, contents, true);
        }
        public async System.Threading.Tasks.Task<List<ExtendedBrowserView>> GetExtendedAsync(BrowserCriteria criteria, string orgId)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "criteria", criteria);
            AppendContent(contents, "orgId", orgId);
            string action = "GetExtended";
            return await SendRequestAsync<List<ExtendedBrowserView>>(action, contents, true);
        }

        /// <summary>
        /// Sends twelve entries, one per parameter. stockpointId and includeReinstatement are
        /// non-nullable, so they always carry a value. The other Guid and date filters are nullable
        /// and go to AppendContent even when null, which leaves their encoding to the base class.
        /// beginDate and endDate are sent as given, with no check here that begin comes before end.
        /// </summary>
        public List<LostFoundBrowserViewDto> GetLostFoundBrowserViews(string orgId, System.Guid stockpointId, System.Guid? categoryId, System.Guid? assignToId, string itemNumberOrBarCode, System.Guid? itemId, System.Guid? supervisorId, System.DateTime? beginDate, System.DateTime? endDate, System.Guid? reasonToId, System.Guid? statusToId, bool includeReinstatement)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "stockpointId", stockpointId);
            AppendContent(contents, "categoryId", categoryId);
            AppendContent(contents, "assignToId", assignToId);
            AppendContent(contents, "itemNumberOrBarCode", itemNumberOrBarCode);
            AppendContent(contents, "itemId", itemId);
            AppendContent(contents, "supervisorId", supervisorId);
            AppendContent(contents, "beginDate", beginDate);
            AppendContent(contents, "endDate", endDate);
            AppendContent(contents, "reasonToId", reasonToId);
            AppendContent(contents, "statusToId", statusToId);
            AppendContent(contents, "includeReinstatement", includeReinstatement);
            string action = "GetLostFoundBrowserViews";
            return SendRequest<List<LostFoundBrowserViewDto>>(action, contents, true);
        }
        /// <summary>
        /// Keeps the same twelve keys and action as GetLostFoundBrowserViews; adding a filter means
        /// editing both methods and the interface they implement.
        /// </summary>
        public async System.Threading.Tasks.Task<List<LostFoundBrowserViewDto>> GetLostFoundBrowserViewsAsync(string orgId, System.Guid stockpointId, System.Guid? categoryId, System.Guid? assignToId, string itemNumberOrBarCode, System.Guid? itemId, System.Guid? supervisorId, System.DateTime? beginDate, System.DateTime? endDate, System.Guid? reasonToId, System.Guid? statusToId, bool includeReinstatement)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "stockpointId", stockpointId);
            AppendContent(contents, "categoryId", categoryId);
            AppendContent(contents, "assignToId", assignToId);
            AppendContent(contents, "itemNumberOrBarCode", itemNumberOrBarCode);
            AppendContent(contents, "itemId", itemId);
            AppendContent(contents, "supervisorId", supervisorId);
            AppendContent(contents, "beginDate", beginDate);
            AppendContent(contents, "endDate", endDate);
            AppendContent(contents, "reasonToId", reasonToId);
            AppendContent(contents, "statusToId", statusToId);
            AppendContent(contents, "includeReinstatement", includeReinstatement);
            string action = "GetLostFoundBrowserViews";
            return await SendRequestAsync<List<LostFoundBrowserViewDto>>(action, contents, true);
        }
    }
}
