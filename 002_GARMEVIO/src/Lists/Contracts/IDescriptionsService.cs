/*
 * Declares description operations: lookup by text or by id, filtered reads, saves of one
 * description or a list, deletes of a list or by id, and a DataTable update. Each blocking method
 * has a Task-returning twin with identical parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.Lists.Contracts
{
    public interface IDescriptionsService
    {
        string GetDescription(GARMEVIO.Users.Client.Principal p, Guid descriptionId);

        Task<string> GetDescriptionAsync(GARMEVIO.Users.Client.Principal p, Guid descriptionId);

        /// <summary>
        /// Combines a text filter, an id array and an excludeDeleted flag in one call, and returns
        /// a list of DescriptionDto.
        /// </summary>
        List<DescriptionDto> Get(GARMEVIO.Users.Client.Principal p, string desc, Guid[] ids, bool excludeDeleted);

        Task<List<DescriptionDto>> GetAsync(GARMEVIO.Users.Client.Principal p, string desc, Guid[] ids, bool excludeDeleted);

        /// <summary>
        /// Accepts any IEnumerable, whereas SaveList requires a List.
        /// </summary>
        void DeleteList(GARMEVIO.Users.Client.Principal p, IEnumerable<DescriptionDto> descriptions);

        Task DeleteListAsync(GARMEVIO.Users.Client.Principal p, IEnumerable<DescriptionDto> descriptions);

        void UpdateDescriptions(GARMEVIO.Users.Client.Principal p, DataTable table);

        Task UpdateDescriptionsAsync(GARMEVIO.Users.Client.Principal p, DataTable table);

        void Save(GARMEVIO.Users.Client.Principal principal, DescriptionDto description);

        Task SaveAsync(GARMEVIO.Users.Client.Principal principal, DescriptionDto description);

        void SaveList(GARMEVIO.Users.Client.Principal principal, List<DescriptionDto> descriptions);

        Task SaveListAsync(GARMEVIO.Users.Client.Principal principal, List<DescriptionDto> descriptions);

        /// <summary>
        /// Returns a nullable Guid, so callers must handle the case where no id comes back.
        /// </summary>
        Guid? GetDescriptionIdByString(GARMEVIO.Users.Client.Principal p, string description, string type);

        Task<Guid?> GetDescriptionIdByStringAsync(GARMEVIO.Users.Client.Principal p, string description, string type);

        /// <summary>
        /// Returns a bool, unlike DeleteList, which returns nothing.
        /// </summary>
        bool DeleteDesciptionById(GARMEVIO.Users.Client.Principal p, Guid Id);

        Task<bool> DeleteDesciptionByIdAsync(GARMEVIO.Users.Client.Principal p, Guid Id);
    }
}
