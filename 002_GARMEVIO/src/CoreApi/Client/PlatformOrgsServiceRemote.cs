/*
 * Wraps one organisation lookup behind IPlatformOrgsService in a blocking and an awaitable form.
 * Each form builds content from GetContents, adds the principal under "p" and the workforce org id
 * under its own key, and returns the PlatformOrgDto produced by the inherited send call for the
 * named operation.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Orgs.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    //generated
    public class PlatformOrgsServiceRemote : ApiClientBase, IPlatformOrgsService
    {
        public PlatformOrgsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) :
            base(apiUrl, authToken)
        {
            // Set once here and shared by both overloads, which each send only the operation name.
            ServiceName = "PlatformOrgsService";
        }

        /// <summary>
        /// The id is sent without validation, and the base call's result is returned unchanged.
        /// </summary>
        public PlatformOrgDto GetPlatformOrgByWorkforceOrgId(Principal p, Guid workforceOrgId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "workforceOrgId", workforceOrgId);
            string methodName = "GetPlatformOrgByWorkforceOrgId";
            return SendRequest<PlatformOrgDto>(methodName, content);
        }

        public async Task<PlatformOrgDto> GetPlatformOrgByWorkforceOrgIdAsync(Principal p, Guid workforceOrgId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "workforceOrgId", workforceOrgId);
            string methodName = "GetPlatformOrgByWorkforceOrgId";
            return await SendRequestAsync<PlatformOrgDto>(methodName, content);
        }
    }
}
