/*
 * Declares task status management: listing, saving, updating, fetching by id and deleting, each
 * scoped by a Principal and paired with an async twin.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;

namespace GARMEVIO.Tasks.Contracts
{
    public interface ITasksStatusesService
    {
        List<TasksStatusesDto> GetAllStatuses(Principal p);
        Task<List<TasksStatusesDto>> GetAllStatusesAsync(Principal p);
        void Save(Principal p, TasksStatusesDto tasksStatusesDto);
        Task SaveAsync(Principal p, TasksStatusesDto tasksStatusesDto);
        void Update(Principal p, TasksStatusesDto tasksStatusesDto);
        Task UpdateAsync(Principal p, TasksStatusesDto tasksStatusesDto);
        TasksStatusesDto GetStatusById(Principal p, Guid statusId);
        Task<TasksStatusesDto> GetStatusByIdAsync(Principal p, Guid statusId);
        /// <summary>
        /// Delete reports its outcome as a bool, whereas Save and Update return nothing.
        /// </summary>
        bool DeleteTasksStatus(Principal p, Guid statusId);
        Task<bool> DeleteTasksStatusAsync(Principal p, Guid statusId);
    }
}
