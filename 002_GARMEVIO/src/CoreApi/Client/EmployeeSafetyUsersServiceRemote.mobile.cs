/*
 * Implements IEmployeeSafetyUsersService as a remote client, where each method packs its arguments
 * into a dictionary and sends it under a named operation. Its operations read, create, link and
 * unlink safety users and set their status flags, each for one employee given by twEmployeeId.
 * There are two calling styles. The GetEmployeeSafetyUsers pair takes a plain orgId string and
 * passes false as the last SendRequest argument. Every other method sends a Principal under "p"
 * and passes true. Each synchronous method has an asynchronous twin with the same keys and
 * operation name, and the two must be kept in step.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GARMEVIO.Entities.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class EmployeeSafetyUsersServiceRemote : ApiClientBase, IEmployeeSafetyUsersService
    {
        public EmployeeSafetyUsersServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // ServiceName is assigned before any request can be built from this instance.
            ServiceName = "EmployeeSafetyUsersService";
        }

        /// <summary>
        /// This is the only pair in the class that identifies the caller by an orgId string instead
        /// of a Principal. It is also the only pair that passes false to SendRequest.
        /// </summary>
        public EmployeeSafetyUsers GetEmployeeSafetyUsers(string orgId, Guid twEmployeeId)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<string>(contents, "orgId", orgId);
            this.AppendContent<Guid>(contents, "twEmployeeId", twEmployeeId);
            string method = "GetEmployeeSafetyUsers";
            return this.SendRequest<EmployeeSafetyUsers>(method, contents, false);
        }

        /// <summary>
        /// Awaited twin of GetEmployeeSafetyUsers, with the same "orgId" and "twEmployeeId" entries
        /// and the same false flag.
        /// </summary>
        public async Task<EmployeeSafetyUsers> GetEmployeeSafetyUsersAsync(string orgId, Guid twEmployeeId)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<string>(contents, "orgId", orgId);
            this.AppendContent<Guid>(contents, "twEmployeeId", twEmployeeId);
            string method = "GetEmployeeSafetyUsers";
            return await this.SendRequestAsync<EmployeeSafetyUsers>(method, contents, false);
        }

        /// <summary>
        /// GetEmployeeSafetyUsersDetails and CreateEmployeeSafetyUsers send exactly the same two
        /// entries and both deserialize EmployeeSafetyUsersDetails. Only the method name string
        /// tells the two operations apart.
        /// </summary>
        public EmployeeSafetyUsersDetails GetEmployeeSafetyUsersDetails(Principal p, Guid twEmployeeId)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<Guid>(contents, "twEmployeeId", twEmployeeId);
            string method = "GetEmployeeSafetyUsersDetails";
            return this.SendRequest<EmployeeSafetyUsersDetails>(method, contents, true);
        }

        public async Task<EmployeeSafetyUsersDetails> GetEmployeeSafetyUsersDetailsAsync(Principal p, Guid twEmployeeId)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<Guid>(contents, "twEmployeeId", twEmployeeId);
            string method = "GetEmployeeSafetyUsersDetails";
            return await this.SendRequestAsync<EmployeeSafetyUsersDetails>(method, contents, true);
        }

        /// <summary>
        /// Returns the same details type as the get call. The caller receives the created record's
        /// details straight from the response, with no separate lookup.
        /// </summary>
        public EmployeeSafetyUsersDetails CreateEmployeeSafetyUsers(Principal p, Guid twEmployeeId)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<Guid>(contents, "twEmployeeId", twEmployeeId);
            string method = "CreateEmployeeSafetyUsers";
            return this.SendRequest<EmployeeSafetyUsersDetails>(method, contents, true);
        }

        public async Task<EmployeeSafetyUsersDetails> CreateEmployeeSafetyUsersAsync(Principal p, Guid twEmployeeId)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<Guid>(contents, "twEmployeeId", twEmployeeId);
            string method = "CreateEmployeeSafetyUsers";
            return await this.SendRequestAsync<EmployeeSafetyUsersDetails>(method, contents, true);
        }

        /// <summary>
        /// application goes out as a raw int with no range check here. username and password are
        /// added as plain string entries in the same dictionary as the other arguments. The return
        /// type is int?, so the deserialized value can be null and callers have to allow for that.
        /// </summary>
        public int? LinkSafetyUser(Principal p, Guid twEmployeeId, int application, string username, string password)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<Guid>(contents, "twEmployeeId", twEmployeeId);
            this.AppendContent<int>(contents, "application", application);
            this.AppendContent<string>(contents, "username", username);
            this.AppendContent<string>(contents, "password", password);
            string method = "LinkSafetyUser";
            return this.SendRequest<int?>(method, contents, true);
        }

        /// <summary>
        /// Awaited twin of LinkSafetyUser. It must append the same five keys and use the same
        /// "LinkSafetyUser" operation name.
        /// </summary>
        public async Task<int?> LinkSafetyUserAsync(Principal p, Guid twEmployeeId, int application, string username, string password)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<Guid>(contents, "twEmployeeId", twEmployeeId);
            this.AppendContent<int>(contents, "application", application);
            this.AppendContent<string>(contents, "username", username);
            this.AppendContent<string>(contents, "password", password);
            string method = "LinkSafetyUser";
            return await this.SendRequestAsync<int?>(method, contents, true);
        }

        /// <summary>
        /// Takes the same twEmployeeId and application pair as LinkSafetyUser but no credentials.
        /// It returns the bool that SendRequest&lt;bool&gt; deserializes.
        /// </summary>
        public bool UnlinkSafetyUser(Principal p, Guid twEmployeeId, int application)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<Guid>(contents, "twEmployeeId", twEmployeeId);
            this.AppendContent<int>(contents, "application", application);
            string method = "UnlinkSafetyUser";
            return this.SendRequest<bool>(method, contents, true);
        }

        public async Task<bool> UnlinkSafetyUserAsync(Principal p, Guid twEmployeeId, int application)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<Guid>(contents, "twEmployeeId", twEmployeeId);
            this.AppendContent<int>(contents, "application", application);
            string method = "UnlinkSafetyUser";
            return await this.SendRequestAsync<bool>(method, contents, true);
        }

        /// <summary>
        /// All eight flags are always sent, each under its own key, and there is no way to send
        /// only some of them. A caller that wants to change one flag must still pass the values it
        /// wants for the other seven. The positional bool parameters are easy to swap, so each key
        /// is written beside the parameter it carries.
        /// </summary>
        public void UpdateSafetyUserStatuses(Principal p, Guid twEmployeeId, bool inspectionUserIsActive, bool formsUserIsActive, bool incidentUserIsActive, bool jsaUserIsActive, bool observationsUserIsActive, bool safetyScanUserIsActive, bool adminUserIsActive, bool trainingUserIsActive)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<Guid>(contents, "twEmployeeId", twEmployeeId);
            this.AppendContent<bool>(contents, "inspectionUserIsActive", inspectionUserIsActive);
            this.AppendContent<bool>(contents, "formsUserIsActive", formsUserIsActive);
            this.AppendContent<bool>(contents, "incidentUserIsActive", incidentUserIsActive);
            this.AppendContent<bool>(contents, "jsaUserIsActive", jsaUserIsActive);
            this.AppendContent<bool>(contents, "observationsUserIsActive", observationsUserIsActive);
            this.AppendContent<bool>(contents, "safetyScanUserIsActive", safetyScanUserIsActive);
            this.AppendContent<bool>(contents, "adminUserIsActive", adminUserIsActive);
            this.AppendContent<bool>(contents, "trainingUserIsActive", trainingUserIsActive);
            string method = "UpdateSafetyUserStatuses";
            SendRequest(method, contents, true);
        }

        /// <summary>
        /// Async twin of UpdateSafetyUserStatuses. It must list the same eight flag keys, or the
        /// two versions would send different requests.
        /// </summary>
        public async Task UpdateSafetyUserStatusesAsync(Principal p, Guid twEmployeeId, bool inspectionUserIsActive, bool formsUserIsActive, bool incidentUserIsActive, bool jsaUserIsActive, bool observationsUserIsActive, bool safetyScanUserIsActive, bool adminUserIsActive, bool trainingUserIsActive)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<Guid>(contents, "twEmployeeId", twEmployeeId);
            this.AppendContent<bool>(contents, "inspectionUserIsActive", inspectionUserIsActive);
            this.AppendContent<bool>(contents, "formsUserIsActive", formsUserIsActive);
            this.AppendContent<bool>(contents, "incidentUserIsActive", incidentUserIsActive);
            this.AppendContent<bool>(contents, "jsaUserIsActive", jsaUserIsActive);
            this.AppendContent<bool>(contents, "observationsUserIsActive", observationsUserIsActive);
            this.AppendContent<bool>(contents, "safetyScanUserIsActive", safetyScanUserIsActive);
            this.AppendContent<bool>(contents, "adminUserIsActive", adminUserIsActive);
            this.AppendContent<bool>(contents, "trainingUserIsActive", trainingUserIsActive);
            string method = "UpdateSafetyUserStatuses";
            await SendRequestAsync(method, contents, true);
        }
    }
}
