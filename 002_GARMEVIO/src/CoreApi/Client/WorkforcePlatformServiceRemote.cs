/*
 * Proxy for the workforce platform token calls, each offered as a sync method and an async method.
 * One call exchanges a JWT for a CreateWorkforceTokenResponse, and the other deletes a workforce
 * user token. Both send the caller's Principal under "p" and a token string, built with
 * GetContents and AppendContent and sent through SendRequest or SendRequestAsync with true as the
 * final argument.
 */
using System;
using GARMEVIO.Users.Client;
using GARMEVIO.Workforce.Contracts;
using GARMEVIO.CoreApi.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class WorkforcePlatformServiceRemote : ApiClientBase, IWorkforcePlatformService
    {
        public WorkforcePlatformServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // Set after the base constructor has run, so that constructor does not see this name.
            this.ServiceName = "WorkforcePlatformService";
        }
        public CreateWorkforceTokenResponse CreateWorkforceTokenFromJwt(Principal p, string jwt)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            // The JWT string is appended as given, with no parsing or validation here, so a null
            // or empty string is sent unchanged.
            AppendContent(contents, "jwt", jwt);
            var methodName = "CreateWorkforceTokenFromJwt";
            return SendRequest<CreateWorkforceTokenResponse>(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task<CreateWorkforceTokenResponse> CreateWorkforceTokenFromJwtAsync(Principal p, string jwt)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "jwt", jwt);
            var methodName = "CreateWorkforceTokenFromJwt";
            return await SendRequestAsync<CreateWorkforceTokenResponse>(methodName, contents, true);
        }
        public void DeleteWorkforceUserToken(Principal p, string base64Token)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            // base64Token is passed on as an opaque string, and nothing here decodes or checks it.
            // The method returns nothing to the caller.
            AppendContent(contents, "base64Token", base64Token);
            var methodName = "DeleteWorkforceUserToken";
            SendRequest(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task DeleteWorkforceUserTokenAsync(Principal p, string base64Token)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "base64Token", base64Token);
            var methodName = "DeleteWorkforceUserToken";
            await SendRequestAsync(methodName, contents, true);
        }
    }
}
