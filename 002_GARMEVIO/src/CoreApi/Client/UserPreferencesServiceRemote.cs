/*
 * Client-side proxy for the user preferences operations, each offered as a blocking method and as
 * an awaited Task method. Every method follows one sequence: it takes a fresh contents collection
 * from GetContents, appends its arguments under fixed string keys, and passes the remote method
 * name and contents to SendRequest or SendRequestAsync with true as the last argument. The two
 * members of each pair build identical contents, so any change to one must be made in the other.
 */
using System;
using GARMEVIO.Users.Client;
using GARMEVIO.Users.Contracts;

namespace GARMEVIO.CoreApi.Client
{
    public class UserPreferencesServiceRemote : ApiClientBase, IUserPreferencesService
    {
        public UserPreferencesServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // ServiceName is assigned only after the base constructor has run, so that constructor
            // does not see this value.
            this.ServiceName = "UserPreferencesService";
        }
        public UserPreferences Get(Principal principal)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            var methodName = "Get";
            // The preferences object is returned as SendRequest produces it; this method adds no
            // null check or default.
            return SendRequest<UserPreferences>(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task<UserPreferences> GetAsync(Principal principal)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            var methodName = "Get";
            return await SendRequestAsync<UserPreferences>(methodName, contents, true);
        }
        public void Save(Principal principal, UserPreferences userPreferences)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            // The preferences go in as a single entry beside the Principal, and Save returns
            // nothing to the caller.
            AppendContent(contents, "userPreferences", userPreferences);
            var methodName = "Save";
            SendRequest(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task SaveAsync(Principal principal, UserPreferences userPreferences)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "userPreferences", userPreferences);
            var methodName = "Save";
            await SendRequestAsync(methodName, contents, true);
        }
    }
}
