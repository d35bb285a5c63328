/*
 * Declares storage for data about each master record at a stockpoint. Records are read singly, in
 * batches or per stockpoint, and the contract also covers saves, deletes and low-stock queries.
 * Most methods take orgId as a string, while GetQuantityToOrder, GetStockInfo and
 * SaveStockPointData take a Principal. Every method has an async twin.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    public interface IStockpointDataService
    {
        /// <summary>
        /// The single-record Get takes a returnNull flag that the batch overload does not have.
        /// </summary>
        StockpointData Get(string orgId, Guid masterId, Guid stockpointId, bool returnNull);
        Task<StockpointData> GetAsync(string orgId, Guid masterId, Guid stockpointId, bool returnNull);
        /// <summary>
        /// The batch overload reads many master ids at one stockpoint and keys the result by master
        /// id.
        /// </summary>
        Dictionary<Guid, StockpointData> Get(string orgId, List<Guid> masterIds, Guid stockpointId);
        Task<Dictionary<Guid, StockpointData>> GetAsync(string orgId, List<Guid> masterIds, Guid stockpointId);
        void Save(string orgId, StockpointData data, Guid userId);
        Task SaveAsync(string orgId, StockpointData data, Guid userId);
        /// <summary>
        /// Exists takes stockpointId before masterId, the reverse of Get; both are Guids, so a
        /// swapped positional call still compiles.
        /// </summary>
        bool Exists(string orgId, Guid stockpointId, Guid masterId);
        Task<bool> ExistsAsync(string orgId, Guid stockpointId, Guid masterId);
        List<StockpointData> GetByStockpoint(string orgId, Guid stockpointId);
        Task<List<StockpointData>> GetByStockpointAsync(string orgId, Guid stockpointId);
        /// <summary>
        /// GetLow and HasLowItems take stockpointId before orgId, unlike the other orgId methods
        /// here.
        /// </summary>
        List<StockLevelsViewDto> GetLow(Guid stockpointId, string orgId);
        Task<List<StockLevelsViewDto>> GetLowAsync(Guid stockpointId, string orgId);
        bool HasLowItems(Guid stockpointId, string orgId);
        Task<bool> HasLowItemsAsync(Guid stockpointId, string orgId);
        /// <summary>
        /// Returns int?, so callers must handle a null quantity.
        /// </summary>
        int? GetQuantityToOrder(Principal p, Guid masterId);
        Task<int?> GetQuantityToOrderAsync(Principal p, Guid masterId);
        List<StockInfo> GetStockInfo(Principal principal, Guid locationId);
        Task<List<StockInfo>> GetStockInfoAsync(Principal principal, Guid locationId);
        /// <summary>
        /// Saves a whole list in one call under the caller's Principal, whereas Save writes one
        /// record under an orgId.
        /// </summary>
        void SaveStockPointData(Principal p, List<StockpointData> data, Guid userId);
        Task SaveStockPointDataAsync(Principal p, List<StockpointData> data, Guid userId);
        void DeleteStockpoint(string orgId, List<StockpointData> data);
        Task DeleteStockpointAsync(string orgId, List<StockpointData> data);
    }
}
