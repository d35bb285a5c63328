/*
 * Declares item responsibility reads, saves and checks, keyed by an org id string rather than a
 * Principal, each paired with an async twin.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    public interface IResponsibilityService
    {
        void SaveResponsibility(string orgId, List<ResponsibilityDto> request);
        Task SaveResponsibilityAsync(string orgId, List<ResponsibilityDto> request);
        ResponsibilityDto GetItemResponsibility(string orgId, Guid itemId);
        Task<ResponsibilityDto> GetItemResponsibilityAsync(string orgId, Guid itemId);
        /// <summary>
        /// The result maps item ids to strings, and as a dictionary it holds each id at most once.
        /// </summary>
        Dictionary<Guid, string> Check(string orgId, List<Guid> itemIds);
        Task<Dictionary<Guid, string>> CheckAsync(string orgId, List<Guid> itemIds);
        bool IsStockpoint(string orgId, Guid entityId);
        Task<bool> IsStockpointAsync(string orgId, Guid entityId);
    }
}
