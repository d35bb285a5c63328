/*
 * Implements ITasksStatusesService by sending each call through the ApiClientBase send helpers,
 * using the same build, append and send pattern as the other clients here. Each method appends the
 * principal first and then its one other argument. It names the operation after the synchronous
 * method and lets the helper decode the reply into the declared return type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Tasks.Contracts;
using GARMEVIO.Users.Client;
using GARMEVIO.Worker.Core.Helpers;

namespace GARMEVIO.CoreApi.Client
{
    /// <inheritdoc />
    /// <summary>
    /// Remote Client to the /GARMEVIO/Service CoreApi to TasksStatuses
    /// </summary>
    public class TasksStatusesServiceRemote
        : ApiClientBase, ITasksStatusesService
    {
        /// <inheritdoc />
        public TasksStatusesServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) 
            : base(apiUrl, authToken) => ServiceName = nameof(TasksStatusesService);


        /// <inheritdoc />
        public List<TasksStatusesDto> GetAllStatuses(Principal p)
        {
            // Listing statuses needs only the principal; nothing narrows the result on this side.
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);

            var methodName = nameof(GetAllStatuses);
            return SendRequest<List<TasksStatusesDto>>(methodName, content);
        }

        /// <inheritdoc />
        public async Task<List<TasksStatusesDto>> GetAllStatusesAsync(Principal p)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);

            var methodName = nameof(GetAllStatuses);
            return await SendRequestAsync<List<TasksStatusesDto>>(methodName, content);
        }


        /// <inheritdoc />
        public void Save(Principal p, TasksStatusesDto tasksStatusesDto)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            // Save and Update append identical content. The only thing that tells them apart is
            // the operation name, Save or Update.
            this.AppendContent(content, nameof(tasksStatusesDto), tasksStatusesDto);

            var methodName = nameof(Save);
            SendRequest(methodName, content);
        }

        /// <inheritdoc />
        public async Task SaveAsync(Principal p, TasksStatusesDto tasksStatusesDto)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(tasksStatusesDto), tasksStatusesDto);

            var methodName = nameof(Save);
            await SendRequestAsync(methodName, content);
        }


        /// <inheritdoc />
        public void Update(Principal p, TasksStatusesDto tasksStatusesDto)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(tasksStatusesDto), tasksStatusesDto);

            // Both methods send the same DTO under the same key, so swapping this name would turn
            // an update into a save with no other visible change in the request.
            var methodName = nameof(Update);
            SendRequest(methodName, content);
        }

        /// <inheritdoc />
        public async Task UpdateAsync(Principal p, TasksStatusesDto tasksStatusesDto)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(tasksStatusesDto), tasksStatusesDto);

            var methodName = nameof(Update);
            await SendRequestAsync(methodName, content);
        }


        /// <inheritdoc />
        public TasksStatusesDto GetStatusById(Principal p, Guid statusId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            // statusId is appended under the key statusId, the same key that DeleteTasksStatus
            // uses.
            this.AppendContent(content, nameof(statusId), statusId);

            var methodName = nameof(GetStatusById);
            return SendRequest<TasksStatusesDto>(methodName, content);
        }

        /// <inheritdoc />
        public async Task<TasksStatusesDto> GetStatusByIdAsync(Principal p, Guid statusId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(statusId), statusId);

            var methodName = nameof(GetStatusById);
            return await SendRequestAsync<TasksStatusesDto>(methodName, content);
        }


        /// <inheritdoc />
        public bool DeleteTasksStatus(Principal p, Guid statusId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(statusId), statusId);

            var methodName = nameof(DeleteTasksStatus);
            // The bool from the helper is returned unchanged; this client gives true or false no
            // meaning of its own.
            return SendRequest<bool>(methodName, content);
        }

        /// <inheritdoc />
        public async Task<bool> DeleteTasksStatusAsync(Principal p, Guid statusId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(statusId), statusId);

            var methodName = nameof(DeleteTasksStatus);
            // The async delete returns the same bool, awaited, under the shared DeleteTasksStatus
            // name.
            return await SendRequestAsync<bool>(methodName, content);
        }
    }
}
