/*
 * Declares category lookup and save. GetCategories filters by an id list, a number, a description
 * and whether deleted entries are included. SaveCategory takes one CategoryDto.
 */
namespace GARMEVIO.Lists.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;
    using GARMEVIO.Mobile.Shared.Dto;

    public interface ICategoriesService
    {
        List<CategoryDto> GetCategories(GARMEVIO.Users.Client.Principal p, List<Guid> ids, string number, string description, bool includeDeleted);

        Task<List<CategoryDto>> GetCategoriesAsync(GARMEVIO.Users.Client.Principal p, List<Guid> ids, string number, string description, bool includeDeleted);

        void SaveCategory(GARMEVIO.Users.Client.Principal principal, CategoryDto dto);

        Task SaveCategoryAsync(GARMEVIO.Users.Client.Principal principal, CategoryDto dto);
    }
}
