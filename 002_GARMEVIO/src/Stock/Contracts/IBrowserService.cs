using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Browser service used to fetch lists of items, entities, and other related objects.
    /// </summary>
    public interface IBrowserService
    {
        /// <summary>
        /// Returns browser rows that match the criteria within one organization.
        /// </summary>
        List<BrowserView> Get(BrowserCriteria c, string orgId);

        Task<List<BrowserView>> GetAsync(BrowserCriteria c, string orgId);

        /// <summary>
        /// Checks whether the master is in stock at the given stock point.
        /// </summary>
        bool IsInStock(Guid masterId,Guid stockPointId,string orgId);

        Task<bool> IsInStockAsync(Guid masterId, Guid stockPointId, string orgId);

        /// <summary>
        /// The category and type are nullable, so either filter can be left out.
        /// </summary>
        List<BrowserView> GetAssets(string orgId, List<Asset> assets, Guid? category, AssetType? type);

        Task<List<BrowserView>> GetAssetsAsync(string orgId, List<Asset> assets, Guid? category, AssetType? type);
    }
}
