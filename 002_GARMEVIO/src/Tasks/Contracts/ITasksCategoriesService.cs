/*
 * Declares task category management: listing, saving, updating, fetching by id and deleting, each
 * scoped by a Principal and paired with an async twin.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;

namespace GARMEVIO.Tasks.Contracts
{
    public interface ITasksCategoriesService
    {
        List<TasksCategoriesDto> GetAllCategories(Principal p);
        Task<List<TasksCategoriesDto>> GetAllCategoriesAsync(Principal p);
        void Save(Principal p, TasksCategoriesDto tasksCategoriesDto);
        Task SaveAsync(Principal p, TasksCategoriesDto tasksCategoriesDto);
        void Update(Principal p, TasksCategoriesDto tasksCategoriesDto);
        Task UpdateAsync(Principal p, TasksCategoriesDto tasksCategoriesDto);
        TasksCategoriesDto GetCategoryById(Principal p, Guid categoryId);
        Task<TasksCategoriesDto> GetCategoryByIdAsync(Principal p, Guid categoryId);
        /// <summary>
        /// Delete reports its outcome as a bool, whereas Save and Update return nothing.
        /// </summary>
        bool DeleteTasksCategories(Principal p, Guid categoryId);
        Task<bool> DeleteTasksCategoriesAsync(Principal p, Guid categoryId);
    }
}
