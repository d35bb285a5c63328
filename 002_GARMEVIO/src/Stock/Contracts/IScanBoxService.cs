/*
 * Declares scan lookups that turn a search string into items, models or a combined result, each
 * with an async twin. Optional AssetType and stockpoint filters narrow the search.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.Stock.Contracts
{
    public interface IScanBoxService
    {
        /// <summary>
        /// Only the item scan takes an assignedToId filter, and the model scans take
        /// includeItemScan instead.
        /// </summary>
        List<BrowserView> ScanItems(Principal p, string search, AssetType? assetType, Guid? stockpointId, Guid? assignedToId);
        Task<List<BrowserView>> ScanItemsAsync(Principal p, string search, AssetType? assetType, Guid? stockpointId, Guid? assignedToId);
        List<ModelDto> ScanModels(Principal p, string search, bool includeItemScan, AssetType? assetType, Guid? stockpointId);
        Task<List<ModelDto>> ScanModelsAsync(Principal p, string search, bool includeItemScan, AssetType? assetType, Guid? stockpointId);
        /// <summary>
        /// Takes the same parameters as ScanModels but returns ModelItemSearchResult entries
        /// instead of ModelDto.
        /// </summary>
        List<ModelItemSearchResult> ScanModelsOrItems(Principal p, string search, bool includeItemScan, AssetType? assetType, Guid? stockpointId);
        Task<List<ModelItemSearchResult>> ScanModelsOrItemsAsync(Principal p, string search, bool includeItemScan, AssetType? assetType, Guid? stockpointId);
    }
}
