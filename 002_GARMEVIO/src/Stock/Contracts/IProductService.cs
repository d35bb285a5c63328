using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GARMEVIO.Library.Entities;
using GARMEVIO.Users.Client;


namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Product service used in mobile application to get product level information
    /// about stock point, reorder, and cost info.
    /// </summary>
    /// <remarks>In general, most logic required to determine cost and stock point business rules reside
    /// in this service except when business logic is localized to a different part of the code base.</remarks>
    public interface IProductService
    {
        /// <summary>
        /// Get a list of stockinfo models associated with the master id and the passed in stockpoint
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="masterId">Master id of the model we want to find stock information for.</param>
        /// <param name="currentStockpointId">The stockpoint id that the user has in his focus.</param>
        List<StockInfo> GetStockInfoList(Principal principal, Guid masterId, Guid currentStockpointId);

        /// <summary>
        /// Get a list of stockinfo models associated with the master id and the passed in stockpoint
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="masterId">Master id of the model we want to find stock information for.</param>
        /// <param name="currentStockpointId">The stockpoint id that the user has in his focus.</param>
        Task<List<StockInfo>> GetStockInfoListAsync(Principal principal, Guid masterId, Guid currentStockpointId);

        /// <summary>
        /// Executed the urlSaveStockPointStockInfo get webservice.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="stockInfoList">Stock info list to save. This value should not be null and a valid
        /// count if zero items passed in will result in an error message.</param>
        void SaveStockInfoList(Principal principal, List<StockInfo> stockInfoList);

        /// <summary>
        /// Executed the urlSaveStockPointStockInfo get webservice.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="stockInfoList">Stock info list to save. This value should not be null and a valid
        /// count if zero items passed in will result in an error message.</param>
        Task SaveStockInfoListAsync(Principal principal, List<StockInfo> stockInfoList);

        /// <summary>
        /// Get the <see cref="CostInfo"/> model associated with a particular master id.
        /// This method wraps urlGetCostInfo web service method.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="masterId">Master id of the model we want to find cost information for.</param>
        /// <param name="currentStockpointId">The stockpoint id that the user has in his focus.</param>
        CostInfo GetCostInfo(Principal principal, Guid masterId, Guid currentStockpointId);

        /// <summary>
        /// Get the <see cref="CostInfo"/> model associated with a particular master id.
        /// This method wraps urlGetCostInfo web service method.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="masterId">Master id of the model we want to find cost information for.</param>
        /// <param name="currentStockpointId">The stockpoint id that the user has in his focus.</param>
        Task<CostInfo> GetCostInfoAsync(Principal principal, Guid masterId, Guid currentStockpointId);

        /// <summary>
        /// Saves the <see cref="CostInfo"/> model for a particular master.
        /// This method wraps urlSaveMasterCostInfo web service method.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="costInfo">Cost info object. Db generated field are disregarded so they do not need
        /// to be set in this model (will added back in after save complete).</param>
        void SaveCostInfo(Principal principal, CostInfo costInfo);

        /// <summary>
        /// Saves the <see cref="CostInfo"/> model for a particular master.
        /// This method wraps urlSaveMasterCostInfo web service method.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="costInfo">Cost info object. Db generated field are disregarded so they do not need
        /// to be set in this model (will added back in after save complete).</param>
        Task SaveCostInfoAsync(Principal principal, CostInfo costInfo);

        /// <summary>
        /// Get the <see cref="PurchaseInfo"/> model for a collection of vendors.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="masterId">Master id of the model we want to find cost/stockpoint information for.</param>
        /// <param name="currentStockpointId">The stockpoint id that the user has in his focus.</param>
        List<PurchaseInfo> GetPurchaseInfoList(Principal principal, Guid masterId, Guid currentStockpointId);

        /// <summary>
        /// Get the <see cref="PurchaseInfo"/> model for a collection of vendors.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="masterId">Master id of the model we want to find cost/stockpoint information for.</param>
        /// <param name="currentStockpointId">The stockpoint id that the user has in his focus.</param>
        Task<List<PurchaseInfo>> GetPurchaseInfoListAsync(Principal principal, Guid masterId, Guid currentStockpointId);

        /// <summary>
        /// Save the stockpoint vendor drop down selections
        /// </summary>
        void SaveStockpointVendors(Principal principal,Guid masterId, Dictionary<Guid, Guid?> stockpointVendors);

        /// <summary>
        /// Save the stockpoint vendor drop down selections
        /// </summary>
        Task SaveStockpointVendorsAsync(Principal principal, Guid masterId, Dictionary<Guid, Guid?> stockpointVendors);
    }
}
