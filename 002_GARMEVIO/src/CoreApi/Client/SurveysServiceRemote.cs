/*
 * Gives access to the surveys service's single action, GetBetaFeedbackLink, in synchronous and
 * asynchronous form. Like the other remote clients, it builds a payload with GetContents and
 * AppendContent. The payload is handed to the inherited send helpers with the flag true.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Authentication;
using System.Threading.Tasks;
using GARMEVIO.Metrics.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class SurveysServiceRemote : ApiClientBase, ISurveysService
    {
        public SurveysServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "SurveysService";
        }

        /// <summary>
        /// Returns the string exactly as the send helper yields it. feature and sessionId go under
        /// their own keys alongside p.
        /// </summary>
        public String GetBetaFeedbackLink(Principal p, String feature, System.Guid sessionId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<String>(content, "feature", feature);
            AppendContent<System.Guid>(content, "sessionId", sessionId);

            var actionName = "GetBetaFeedbackLink";
            return SendRequest<String>(actionName, content, true);
        }

        public async Task<String> GetBetaFeedbackLinkAsync(Principal p, String feature, System.Guid sessionId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<String>(content, "feature", feature);
            AppendContent<System.Guid>(content, "sessionId", sessionId);

            var actionName = "GetBetaFeedbackLink";
            return await SendRequestAsync<String>(actionName, content, true);
        }
    }
}
