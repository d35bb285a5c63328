/*
 * Declares tool creation and owner-change jobs, each with an async twin.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    public interface IToolsService
    {
        void AddItem(Principal p, NewToolDto newTool, Guid? itemId);
        Task AddItemAsync(Principal p, NewToolDto newTool, Guid? itemId);
        /// <summary>
        /// Takes the whole list of ChangeOwnerDto in one call and returns a single Guid.
        /// </summary>
        Guid BeginChangeOwnersJobs(Principal p, List<ChangeOwnerDto> changeOwners);
        Task<Guid> BeginChangeOwnersJobsAsync(Principal p, List<ChangeOwnerDto> changeOwners);
    }
}
