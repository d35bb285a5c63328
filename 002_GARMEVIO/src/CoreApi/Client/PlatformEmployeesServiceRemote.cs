/*
 * Wraps one employee lookup behind IPlatformEmployeesService in a blocking and an awaitable form
 * that build the same request. Each form gets content from GetContents, adds the principal under
 * "p" and the workforce user id under its own key, and passes the operation name to the inherited
 * send call, returning the resulting PlatformEmployeeDto.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Entities.Contracts;
using GARMEVIO.Orgs.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    //generated
    public class PlatformEmployeesServiceRemote : ApiClientBase, IPlatformEmployeesService
    {
        public PlatformEmployeesServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) :
            base(apiUrl, authToken)
        {
            // Set once here and shared by both overloads, which each send only the operation name.
            ServiceName = "PlatformEmployeesService";
        }

        /// <summary>
        /// The id is sent without validation, and whatever the base call returns is handed back
        /// unchanged.
        /// </summary>
        public PlatformEmployeeDto GetPlatformEmployeeByWorkforceUserId(Principal p, Guid workforceUserId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "workforceUserId", workforceUserId);
            string methodName = "GetPlatformEmployeeByWorkforceUserId";
            return SendRequest<PlatformEmployeeDto>(methodName, content);
        }

        public async Task<PlatformEmployeeDto> GetPlatformEmployeeByWorkforceUserIdAsync(Principal p, Guid workforceUserId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "workforceUserId", workforceUserId);
            string methodName = "GetPlatformEmployeeByWorkforceUserId";
            return await SendRequestAsync<PlatformEmployeeDto>(methodName, content);
        }
    }
}
