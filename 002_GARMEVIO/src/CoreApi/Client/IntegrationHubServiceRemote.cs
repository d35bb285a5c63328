/*
 * Client for the integration hub contract with one operation, offered as a sync and an Async
 * method. Both methods build the same two-key payload and send it under "AddIntegration" with no
 * result type.
 */
namespace GARMEVIO.CoreApi.Client
{
    public class IntegrationHubServiceRemote : GARMEVIO.CoreApi.Client.ApiClientBase, GARMEVIO.Integration.Contracts.IIntegrationHubService
    {
        public IntegrationHubServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "IntegrationHubService";
        }

        public void AddIntegration(GARMEVIO.Users.Client.Principal p, System.String integration)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "integration", integration);
            string fnName = "AddIntegration";
            // The non-generic SendRequest is used, so no value is read back from the reply.
            SendRequest(fnName, postContents);
        }

        public async System.Threading.Tasks.Task AddIntegrationAsync(GARMEVIO.Users.Client.Principal p, System.String integration)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "integration", integration);
            string fnName = "AddIntegration";
            await SendRequestAsync(fnName, postContents);
        }
    }
}
