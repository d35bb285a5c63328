using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Entity tree service for browsing stockpoints.
    /// </summary>
    public interface IEntityTreeService
    {
        /// <summary> 
        /// Signals the service to repopulate the entity tree.
        /// </summary>
        void Run(List<string> orgIds);

        /// <summary>
        /// Asynchronous form of Run, taking the same list of organization ids.
        /// </summary>
        Task RunAsync(List<string> orgIds);

        /// <summary>
        /// includeCurrentStockpoint decides whether the stock point named by pinnedLocationId is
        /// included in the returned ids.
        /// </summary>
        List<Guid> VisibleStockpoints(string orgId, Guid pinnedLocationId, bool includeCurrentStockpoint);

        Task<List<Guid>> VisibleStockpointsAsync(string orgId, Guid pinnedLocationId, bool includeCurrentStockpoint);
    }
}
