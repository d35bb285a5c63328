/*
 * Exposes each ISafetyReportsInstance operation as a remote call through ApiClientBase, with a
 * blocking form and a Task-returning Async form for each. Every method follows the same three
 * steps. GetContents starts a request payload, AppendContent adds each argument under a key
 * spelled like its parameter name, and SendRequest or SendRequestAsync sends the payload to a path
 * equal to the operation name. Calls that return a value get the reply as the type given in the
 * generic argument. The constructor fixes ServiceName once, so every call on an instance is made
 * under the same service name.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Integration.Contracts.SafetyReports;

namespace GARMEVIO.CoreApi.Client
{
    public class SafetyReportsInstanceRemote : ApiClientBase, ISafetyReportsInstance
    {
        /// <summary>
        /// ServiceName is assigned right after the base constructor has taken the URL and token, so
        /// it is in place before any request method below can run.
        /// </summary>
        public SafetyReportsInstanceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            this.ServiceName = "SafetyReportsInstance";
        }

        /// <summary>
        /// Sends only the jwt, under the key "jwt", and returns the reply as a
        /// CreateSessionResponse. CreateSafetySessionAsync repeats the same key and path. Every
        /// sync/async pair in this class works this way, so a key or path changed in one method has
        /// to be changed in its twin too.
        /// </summary>
        public CreateSessionResponse CreateSafetySession(string jwt)
        {
            var contents = GetContents();
            AppendContent(contents, "jwt", jwt);
            var path = "CreateSafetySession";
            return SendRequest<CreateSessionResponse>(path, contents);
        }

        public async Task<CreateSessionResponse> CreateSafetySessionAsync(string jwt)
        {
            var contents = GetContents();
            AppendContent(contents, "jwt", jwt);
            var path = "CreateSafetySession";
            return await SendRequestAsync<CreateSessionResponse>(path, contents);
        }

        /// <summary>
        /// Calls the non-generic SendRequest, so nothing from the reply reaches the caller. The
        /// token, under the key "token", is the only value sent.
        /// </summary>
        public void DeleteSafetySession(string token)
        {
            var contents = GetContents();
            AppendContent(contents, "token", token);
            var path = "DeleteSafetySession";
            SendRequest(path, contents);
        }

        public async Task DeleteSafetySessionAsync(string token)
        {
            var contents = GetContents();
            AppendContent(contents, "token", token);
            var path = "DeleteSafetySession";
            await SendRequestAsync(path, contents);
        }

        /// <summary>
        /// Sends username and domain as two separate keys rather than one combined value, and
        /// returns the reply from the ResetAdminPassword path as a string.
        /// </summary>
        public string ResetAdminPassword(string username, string domain)
        {
            var contents = GetContents();
            AppendContent(contents, "username", username);
            AppendContent(contents, "domain", domain);
            var path = "ResetAdminPassword";
            return SendRequest<string>(path, contents);
        }

        public async Task<string> ResetAdminPasswordAsync(string username, string domain)
        {
            var contents = GetContents();
            AppendContent(contents, "username", username);
            AppendContent(contents, "domain", domain);
            var path = "ResetAdminPassword";
            return await SendRequestAsync<string>(path, contents);
        }

        /// <summary>
        /// Differs from ValidateLogin only in two ways: it sends no clientType key and it targets
        /// the ValidateWebLogin path. Both return a ValidateLoginResponse. The application enum is
        /// handed to AppendContent as a typed value, so its encoding is left to the base class.
        /// </summary>
        public ValidateLoginResponse ValidateWebLogin(Applications application, string username, string password)
        {
            var contents = GetContents();
            AppendContent(contents, "application", application);
            AppendContent(contents, "username", username);
            AppendContent(contents, "password", password);
            var path = "ValidateWebLogin";
            return SendRequest<ValidateLoginResponse>(path, contents);
        }

        public async Task<ValidateLoginResponse> ValidateWebLoginAsync(Applications application, string username, string password)
        {
            var contents = GetContents();
            AppendContent(contents, "application", application);
            AppendContent(contents, "username", username);
            AppendContent(contents, "password", password);
            var path = "ValidateWebLogin";
            return await SendRequestAsync<ValidateLoginResponse>(path, contents);
        }

        /// <summary>
        /// Appends application and clientType before username and password. ValidateLoginAsync uses
        /// the same order. The blank lines only group the two pairs.
        /// </summary>
        public ValidateLoginResponse ValidateLogin(Applications application, ClientType clientType, string username, string password)
        {
            var contents = GetContents();
            AppendContent(contents, "application", application);
            AppendContent(contents, "clientType", clientType);

            AppendContent(contents, "username", username);
            AppendContent(contents, "password", password);

            var path = "ValidateLogin";
            return SendRequest<ValidateLoginResponse>(path, contents);
        }

        public async Task<ValidateLoginResponse> ValidateLoginAsync(Applications application, ClientType clientType, string username, string password)
        {
            var contents = GetContents();
            AppendContent(contents, "application", application);
            AppendContent(contents, "clientType", clientType);

            AppendContent(contents, "username", username);
            AppendContent(contents, "password", password);

            var path = "ValidateLogin";
            return await SendRequestAsync<ValidateLoginResponse>(path, contents);
        }

        /// <summary>
        /// Takes the same application and clientType pair as ValidateLogin but sends domain in
        /// place of password. It returns a Result from the ResetPassword path rather than a
        /// ValidateLoginResponse.
        /// </summary>
        public Result ResetPassword(Applications application, ClientType clientType, string username, string domain)
        {
            var contents = GetContents();
            AppendContent(contents, "application", application);
            AppendContent(contents, "clientType", clientType);

            AppendContent(contents, "username", username);
            AppendContent(contents, "domain", domain);

            var path = "ResetPassword";
            return SendRequest<Result>(path, contents);
        }

        public async Task<Result> ResetPasswordAsync(Applications application, ClientType clientType, string username, string domain)
        {
            var contents = GetContents();
            AppendContent(contents, "application", application);
            AppendContent(contents, "clientType", clientType);

            AppendContent(contents, "username", username);
            AppendContent(contents, "domain", domain);

            var path = "ResetPassword";
            return await SendRequestAsync<Result>(path, contents);
        }
       

        /// <summary>
        /// AppendContent is called for firstName, lastName and email whatever their values, so how
        /// a null or empty string is sent depends entirely on AppendContent.
        /// </summary>
        public GetL9SafetyUserResponse GetL9SafetyUser(string firstName, string lastName, string email)
        {
            var contents = GetContents();
            AppendContent(contents, "firstName", firstName);
            AppendContent(contents, "lastName", lastName);
            AppendContent(contents, "email", email);
            var path = "GetL9SafetyUser";
            return SendRequest<GetL9SafetyUserResponse>(path, contents);
        }        

        public async Task<GetL9SafetyUserResponse> GetL9SafetyUserAsync(string firstName, string lastName, string email)
        {
            var contents = GetContents();
            AppendContent(contents, "firstName", firstName);
            AppendContent(contents, "lastName", lastName);
            AppendContent(contents, "email", email);
            var path = "GetL9SafetyUser";
            return await SendRequestAsync<GetL9SafetyUserResponse>(path, contents);
        }        

    }
}
