/*
 * Declares getting item classes by an array of Guids and saving one ItemClassDto, each in blocking
 * and Async forms.
 */
namespace GARMEVIO.Lists.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;

    public interface IClassService
    {
        List<ItemClassDto> Get(GARMEVIO.Users.Client.Principal p, Guid[] ids);

        Task<List<ItemClassDto>> GetAsync(GARMEVIO.Users.Client.Principal p, Guid[] ids);

        void Save(GARMEVIO.Users.Client.Principal principal, ItemClassDto itemClass);

        Task SaveAsync(GARMEVIO.Users.Client.Principal principal, ItemClassDto itemClass);
    }
}
