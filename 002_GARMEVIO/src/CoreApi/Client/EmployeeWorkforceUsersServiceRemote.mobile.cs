/*
 * Implements IEmployeeWorkforceUsersService as a remote client with a single lookup and its async
 * twin. Both add an orgId string and twEmployeeId to the contents and send
 * "GetEmployeeWorkforceUser" with the flag false. They deserialize the response as
 * EmployeeWorkforceUser.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GARMEVIO.Entities.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class EmployeeWorkforceUsersServiceRemote : ApiClientBase, IEmployeeWorkforceUsersService
    {
        public EmployeeWorkforceUsersServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "EmployeeWorkforceUsersService";
        }

        /// <summary>
        /// Identifies the caller by orgId rather than a Principal, in the same way as
        /// GetEmployeeSafetyUsers. Like that method, it passes false instead of true.
        /// </summary>
        public EmployeeWorkforceUser GetEmployeeWorkforceUser(string orgId, Guid twEmployeeId)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<string>(contents, "orgId", orgId);
            this.AppendContent<Guid>(contents, "twEmployeeId", twEmployeeId);
            string method = "GetEmployeeWorkforceUser";
            return this.SendRequest<EmployeeWorkforceUser>(method, contents, false);
        }

        public async Task<EmployeeWorkforceUser> GetEmployeeWorkforceUserAsync(string orgId, Guid twEmployeeId)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<string>(contents, "orgId", orgId);
            this.AppendContent<Guid>(contents, "twEmployeeId", twEmployeeId);
            string method = "GetEmployeeWorkforceUser";
            return await this.SendRequestAsync<EmployeeWorkforceUser>(method, contents, false);
        }
    }
}
