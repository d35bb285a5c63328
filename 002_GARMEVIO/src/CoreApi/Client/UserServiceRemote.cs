/*
 * Proxy for two user service queries, each offered as a blocking method and as an awaited Task
 * method, built on the shared pattern of GetContents, AppendContent and SendRequest.
 * GetUserAccountEmployees identifies its target by a plain account id string, while
 * GetAdminUserViews sends a Principal.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using GARMEVIO.Users.Contracts;

namespace GARMEVIO.CoreApi.Client
{
    public class UserServiceRemote : ApiClientBase, IUserService
    {
        public UserServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // This is set after the base constructor has finished, so the base constructor cannot
            // rely on it.
            this.ServiceName = "UserService";
        }

        public List<UserAccountEmployee> GetUserAccountEmployees(string userAccountId)
        {
            var contents = GetContents();
            AppendContent(contents, "userAccountId", userAccountId);
            var methodName = "GetUserAccountEmployees";
            // This pair is the only one in the class that passes false as SendRequest's last
            // argument. The effect of that flag is defined in ApiClientBase, so keep the sync and
            // async calls matching.
            return SendRequest<List<UserAccountEmployee>>(methodName, contents, false);
        }
        public async System.Threading.Tasks.Task<List<UserAccountEmployee>> GetUserAccountEmployeesAsync(string userAccountId)
        {
            var contents = GetContents();
            AppendContent(contents, "userAccountId", userAccountId);
            var methodName = "GetUserAccountEmployees";
            return await SendRequestAsync<List<UserAccountEmployee>>(methodName, contents, false);
        }
        public List<AdminUserViewDto> GetAdminUserViews(Principal p)
        {
            var contents = GetContents();
            // The key is the literal "p". AppendContent receives this string literal, not the C#
            // parameter name, so renaming the parameter alone leaves the request unchanged.
            AppendContent(contents, "p", p);
            var methodName = "GetAdminUserViews";
            return SendRequest<List<AdminUserViewDto>>(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task<List<AdminUserViewDto>> GetAdminUserViewsAsync(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var methodName = "GetAdminUserViews";
            return await SendRequestAsync<List<AdminUserViewDto>>(methodName, contents, true);
        }
    }
}
