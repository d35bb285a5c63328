/*
 * Forwards reads, creates, updates and deletes of task priorities to a remote service named by
 * ServiceName. Each method sends the caller's Principal under the key p, plus a priority DTO or
 * id. It uses GetContents and AppendContent to build the payload and SendRequest or
 * SendRequestAsync with the flag true to send it. Synchronous and asynchronous twins share keys
 * and action names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Authentication;
using System.Threading.Tasks;
using GARMEVIO.Tasks.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class TasksPrioritiesServiceRemote : ApiClientBase, ITasksPrioritiesService
    {
        public TasksPrioritiesServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // Fixed at construction. It is the only value that separates this client's Save,
            // Update and other calls from the categories client's same-named actions.
            ServiceName = "TasksPrioritiesService";
        }

        /// <summary>
        /// Sends only the principal and returns the full list of TasksPrioritiesDto for that
        /// caller.
        /// </summary>
        public List<TasksPrioritiesDto> GetAllPriorities(Principal p)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);

            var actionName = "GetAllPriorities";
            return SendRequest<List<TasksPrioritiesDto>>(actionName, content, true);
        }

        public async Task<List<TasksPrioritiesDto>> GetAllPrioritiesAsync(Principal p)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);

            var actionName = "GetAllPriorities";
            return await SendRequestAsync<List<TasksPrioritiesDto>>(actionName, content, true);
        }

        /// <summary>
        /// Same payload shape as Update, keys p and tasksPrioritiesDto; only the action name Save
        /// differs. Nothing comes back to the caller.
        /// </summary>
        public void Save(Principal p, TasksPrioritiesDto tasksPrioritiesDto)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<TasksPrioritiesDto>(content, "tasksPrioritiesDto", tasksPrioritiesDto);

            var actionName = "Save";
            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async form of Save.
        /// </summary>
        public async Task SaveAsync(Principal p, TasksPrioritiesDto tasksPrioritiesDto)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<TasksPrioritiesDto>(content, "tasksPrioritiesDto", tasksPrioritiesDto);

            var actionName = "Save";
            await SendRequestAsync(actionName, content, true);
        }

        /// <summary>
        /// Sends the identical two keys as Save under the action Update.
        /// </summary>
        public void Update(Principal p, TasksPrioritiesDto tasksPrioritiesDto)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<TasksPrioritiesDto>(content, "tasksPrioritiesDto", tasksPrioritiesDto);

            var actionName = "Update";
            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async form of Update.
        /// </summary>
        public async Task UpdateAsync(Principal p, TasksPrioritiesDto tasksPrioritiesDto)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<TasksPrioritiesDto>(content, "tasksPrioritiesDto", tasksPrioritiesDto);

            var actionName = "Update";
            await SendRequestAsync(actionName, content, true);
        }

        /// <summary>
        /// The id travels under the key priorityId, which GetPrioritiesById also uses. The bool
        /// result is returned as the service sends it.
        /// </summary>
        public bool DeleteTasksPriorities(Principal p, Guid priorityId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<Guid>(content, "priorityId", priorityId);

            var actionName = "DeleteTasksPriorities";
            return SendRequest<bool>(actionName, content, true);
        }

        /// <summary>
        /// Async form of DeleteTasksPriorities.
        /// </summary>
        public async Task<bool> DeleteTasksPrioritiesAsync(Principal p, Guid priorityId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<Guid>(content, "priorityId", priorityId);

            var actionName = "DeleteTasksPriorities";
            return await SendRequestAsync<bool>(actionName, content, true);
        }

        /// <summary>
        /// Asks for a single TasksPrioritiesDto for the given id. Callers must be ready for
        /// whatever the send helper yields when no such priority exists.
        /// </summary>
        public TasksPrioritiesDto GetPrioritiesById(Principal p, Guid priorityId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<Guid>(content, "priorityId", priorityId);

            var actionName = "GetPrioritiesById";
            return SendRequest<TasksPrioritiesDto>(actionName, content, true);
        }

        /// <summary>
        /// Async form of GetPrioritiesById, with the same key and action.
        /// </summary>
        public async Task<TasksPrioritiesDto> GetPrioritiesByIdAsync(Principal p, Guid priorityId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<Guid>(content, "priorityId", priorityId);

            var actionName = "GetPrioritiesById";
            return await SendRequestAsync<TasksPrioritiesDto>(actionName, content, true);
        }
    }
}
