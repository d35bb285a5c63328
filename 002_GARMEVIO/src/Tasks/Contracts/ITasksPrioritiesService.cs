/*
 * Declares task priority management: listing, saving, updating, deleting and fetching by id, each
 * scoped by a Principal and paired with an async twin.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;

namespace GARMEVIO.Tasks.Contracts
{
    public interface ITasksPrioritiesService
    {
        List<TasksPrioritiesDto> GetAllPriorities(Principal p);
        Task<List<TasksPrioritiesDto>> GetAllPrioritiesAsync(Principal p);
        void Save(Principal p, TasksPrioritiesDto tasksPrioritiesDto);
        Task SaveAsync(Principal p, TasksPrioritiesDto tasksPrioritiesDto);
        void Update(Principal p, TasksPrioritiesDto tasksPrioritiesDto);
        Task UpdateAsync(Principal p, TasksPrioritiesDto tasksPrioritiesDto);
        /// <summary>
        /// Delete returns a bool, whereas Save and Update return nothing.
        /// </summary>
        bool DeleteTasksPriorities(Principal p, Guid priorityId);
        Task<bool> DeleteTasksPrioritiesAsync(Principal p, Guid priorityId);
        TasksPrioritiesDto GetPrioritiesById(Principal p, Guid priorityId);
        Task<TasksPrioritiesDto> GetPrioritiesByIdAsync(Principal p, Guid priorityId);
    }
}
