/*
 * Implements IEmployeeApiKeysService as a client that sends each call as a remote request instead
 * of doing the work locally. Every method follows the same pattern from ApiClientBase. It takes a
 * dictionary of string values from GetContents and adds each argument under a literal key with
 * AppendContent. It then passes the operation name, that dictionary and the flag true to
 * SendRequest or SendRequestAsync. Each synchronous method has an asynchronous twin that builds
 * identical contents, so any change to keys or arguments has to be made in both.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GARMEVIO.Entities.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class EmployeeApiKeysServiceRemote : ApiClientBase, IEmployeeApiKeysService
    {
        /// <summary>
        /// ServiceName is set in the constructor, so it is in place before any request method on
        /// the instance can run.
        /// </summary>
        public EmployeeApiKeysServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "EmployeeApiKeysService";
        }

        /// <summary>
        /// The result is whatever SendRequest deserializes as CreateEmployeeApiKeyResult. Neither
        /// the principal nor the employee id is checked here before sending.
        /// </summary>
        public CreateEmployeeApiKeyResult CreateEmployeeApiKey(Principal p, Guid employeeId)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<Guid>(contents, "employeeId", employeeId);
            string method = "CreateEmployeeApiKey";
            return this.SendRequest<CreateEmployeeApiKeyResult>(method, contents, true);
        }

        /// <summary>
        /// Builds the same request as CreateEmployeeApiKey and awaits it. The keys "p" and
        /// "employeeId" are literal strings, so renaming the parameters does not change what is
        /// sent.
        /// </summary>
        public async Task<CreateEmployeeApiKeyResult> CreateEmployeeApiKeyAsync(Principal p, Guid employeeId)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<Guid>(contents, "employeeId", employeeId);
            string method = "CreateEmployeeApiKey";
            return await this.SendRequestAsync<CreateEmployeeApiKeyResult>(method, contents, true);
        }

        /// <summary>
        /// isEnabled travels as its own boolean entry beside the key id. The void SendRequest
        /// overload is used, so no value comes back to the caller.
        /// </summary>
        public void SetEmployeeApiKeyEnabled(Principal p, Guid employeeApiKeyId, bool isEnabled)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<Guid>(contents, "employeeApiKeyId", employeeApiKeyId);
            this.AppendContent<bool>(contents, "isEnabled", isEnabled);
            string method = "SetEmployeeApiKeyEnabled";
            SendRequest(method, contents, true);
        }

        public async Task SetEmployeeApiKeyEnabledAsync(Principal p, Guid employeeApiKeyId, bool isEnabled)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<Guid>(contents, "employeeApiKeyId", employeeApiKeyId);
            this.AppendContent<bool>(contents, "isEnabled", isEnabled);
            string method = "SetEmployeeApiKeyEnabled";
            await SendRequestAsync(method, contents, true);
        }

        /// <summary>
        /// Deletion is keyed by the API key id, not the employee id. It uses the same
        /// "employeeApiKeyId" entry that SetEmployeeApiKeyEnabled sends.
        /// </summary>
        public void DeleteEmployeeApiKey(Principal p, Guid employeeApiKeyId)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<Guid>(contents, "employeeApiKeyId", employeeApiKeyId);
            string method = "DeleteEmployeeApiKey";
            SendRequest(method, contents, true);
        }

        public async Task DeleteEmployeeApiKeyAsync(Principal p, Guid employeeApiKeyId)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<Guid>(contents, "employeeApiKeyId", employeeApiKeyId);
            string method = "DeleteEmployeeApiKey";
            await SendRequestAsync(method, contents, true);
        }

        /// <summary>
        /// Only the principal is sent, so the list returned depends entirely on the remote side. It
        /// is deserialized as List&lt;EmployeeApiKeyDto&gt;.
        /// </summary>
        public List<EmployeeApiKeyDto> GetEmployeeApiKeys(Principal p)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            string method = "GetEmployeeApiKeys";
            return this.SendRequest<List<EmployeeApiKeyDto>>(method, contents, true);
        }

        public async Task<List<EmployeeApiKeyDto>> GetEmployeeApiKeysAsync(Principal p)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            string method = "GetEmployeeApiKeys";
            return await this.SendRequestAsync<List<EmployeeApiKeyDto>>(method, contents, true);
        }
    }
}
