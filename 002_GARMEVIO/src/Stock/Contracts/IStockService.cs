/*
 * Declares stock quantity lookups and the merging of quantity items under one model, with an async
 * twin for every method.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    public interface IStockService
    {
        int GetQuantity(string orgId, Asset a);
        Task<int> GetQuantityAsync(string orgId, Asset a);
        /// <summary>
        /// The result is keyed by Asset, so a caller's lookups depend on how Asset compares for
        /// equality.
        /// </summary>
        Dictionary<Asset, int> GetQuantitiesForAssets(Principal p, List<Asset> assets);
        Task<Dictionary<Asset, int>> GetQuantitiesForAssetsAsync(Principal p, List<Asset> assets);
        List<BrowserView> ListQuantityItemsToMerge(Principal principal, Guid modelId);
        Task<List<BrowserView>> ListQuantityItemsToMergeAsync(Principal principal, Guid modelId);
        /// <summary>
        /// Returns a Guid when the merge starts, and survivingItemId may be left null.
        /// </summary>
        Guid BeginMergeQuantityItems(Principal principal, Guid modelId, Guid? survivingItemId);
        Task<Guid> BeginMergeQuantityItemsAsync(Principal principal, Guid modelId, Guid? survivingItemId);
    }
}
