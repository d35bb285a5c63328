/*
 * Reads dashboard messages from a remote service. GetMessages returns a list of MessageViewDto and
 * GetMessageSummary returns a single MessageSummaryDto, each in a blocking and an Async form. Both
 * operations send only the principal under key "p" and pass UseToken: true.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Dashboards.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class DashboardsServiceRemote : ApiClientBase, IDashboardsService
    {
        public DashboardsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // ServiceName is assigned after the base constructor returns, so it is already set
            // when any request method here runs.
            ServiceName = "DashboardsService";
        }

        public System.Collections.Generic.List<GARMEVIO.Dashboards.Contracts.MessageViewDto> GetMessages(GARMEVIO.Users.Client.Principal p)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            string url = "GetMessages";

            return SendRequest<System.Collections.Generic.List<GARMEVIO.Dashboards.Contracts.MessageViewDto>>(url, contents, UseToken: true);
        }

        public async Task<System.Collections.Generic.List<GARMEVIO.Dashboards.Contracts.MessageViewDto>> GetMessagesAsync(GARMEVIO.Users.Client.Principal p)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            string url = "GetMessages";

            return await SendRequestAsync<System.Collections.Generic.List<GARMEVIO.Dashboards.Contracts.MessageViewDto>>(url, contents, UseToken: true);
        }

        /// <summary>
        /// Sends exactly the same contents as GetMessages. Only the operation-name string and the
        /// requested result type decide that one MessageSummaryDto comes back instead of a list.
        /// </summary>
        public GARMEVIO.Dashboards.Contracts.MessageSummaryDto GetMessageSummary(GARMEVIO.Users.Client.Principal p)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            string url = "GetMessageSummary";

            return SendRequest<GARMEVIO.Dashboards.Contracts.MessageSummaryDto>(url, contents, UseToken: true);
        }

        public async Task<GARMEVIO.Dashboards.Contracts.MessageSummaryDto> GetMessageSummaryAsync(GARMEVIO.Users.Client.Principal p)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            string url = "GetMessageSummary";

            return await SendRequestAsync<GARMEVIO.Dashboards.Contracts.MessageSummaryDto>(url, contents, UseToken: true);
        }
    }
}
