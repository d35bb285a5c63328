/*
 * Forwards reads, creates, updates and deletes of task categories to a remote service named by
 * ServiceName. Every method sends the caller's Principal under the key p, then any category data
 * or id. It builds the payload with GetContents and AppendContent and sends it through SendRequest
 * or SendRequestAsync with the flag true. Each synchronous method has an asynchronous twin using
 * the same keys and action name.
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
    public class TasksCategoriesServiceRemote : ApiClientBase, ITasksCategoriesService
    {
        public TasksCategoriesServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // Fixed at construction. The action names Save and Update are also used by the
            // stockpoint and priorities clients, and only this value differs between them.
            ServiceName = "TasksCategoriesService";
        }

        /// <summary>
        /// Only the principal is sent, so the list returned depends on nothing but who is asking.
        /// </summary>
        public List<TasksCategoriesDto> GetAllCategories(Principal p)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);

            var actionName = "GetAllCategories";
            return SendRequest<List<TasksCategoriesDto>>(actionName, content, true);
        }

        public async Task<List<TasksCategoriesDto>> GetAllCategoriesAsync(Principal p)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);

            var actionName = "GetAllCategories";
            return await SendRequestAsync<List<TasksCategoriesDto>>(actionName, content, true);
        }

        /// <summary>
        /// Save and Update send an identical payload, keys p and tasksCategoriesDto, and differ
        /// only in the action name. Calling the wrong one still sends a well-formed request.
        /// </summary>
        public void Save(Principal p, TasksCategoriesDto tasksCategoriesDto)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<TasksCategoriesDto>(content, "tasksCategoriesDto", tasksCategoriesDto);

            var actionName = "Save";
            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async form of Save; the task carries no result.
        /// </summary>
        public async Task SaveAsync(Principal p, TasksCategoriesDto tasksCategoriesDto)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<TasksCategoriesDto>(content, "tasksCategoriesDto", tasksCategoriesDto);

            var actionName = "Save";
            await SendRequestAsync(actionName, content, true);
        }

        /// <summary>
        /// Same payload as Save, sent under the action Update.
        /// </summary>
        public void Update(Principal p, TasksCategoriesDto tasksCategoriesDto)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<TasksCategoriesDto>(content, "tasksCategoriesDto", tasksCategoriesDto);

            var actionName = "Update";
            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async form of Update.
        /// </summary>
        public async Task UpdateAsync(Principal p, TasksCategoriesDto tasksCategoriesDto)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<TasksCategoriesDto>(content, "tasksCategoriesDto", tasksCategoriesDto);

            var actionName = "Update";
            await SendRequestAsync(actionName, content, true);
        }

        /// <summary>
        /// The id goes under the key categoryId. The same key is used by DeleteTasksCategories
        /// below.
        /// </summary>
        public TasksCategoriesDto GetCategoryById(Principal p, Guid categoryId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<Guid>(content, "categoryId", categoryId);

            var actionName = "GetCategoryById";
            return SendRequest<TasksCategoriesDto>(actionName, content, true);
        }

        /// <summary>
        /// Async form of GetCategoryById.
        /// </summary>
        public async Task<TasksCategoriesDto> GetCategoryByIdAsync(Principal p, Guid categoryId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<Guid>(content, "categoryId", categoryId);

            var actionName = "GetCategoryById";
            return await SendRequestAsync<TasksCategoriesDto>(actionName, content, true);
        }

        /// <summary>
        /// Unlike Save and Update, this asks for a typed bool result. The caller receives whatever
        /// flag the service returns for the delete.
        /// </summary>
        public bool DeleteTasksCategories(Principal p, Guid categoryId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<Guid>(content, "categoryId", categoryId);

            var actionName = "DeleteTasksCategories";
            return SendRequest<bool>(actionName, content, true);
        }

        /// <summary>
        /// Async form of DeleteTasksCategories, returning the same bool.
        /// </summary>
        public async Task<bool> DeleteTasksCategoriesAsync(Principal p, Guid categoryId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<Guid>(content, "categoryId", categoryId);

            var actionName = "DeleteTasksCategories";
            return await SendRequestAsync<bool>(actionName, content, true);
        }
    }
}
