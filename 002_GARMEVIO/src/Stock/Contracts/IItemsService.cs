using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

using GARMEVIO.Users.Client;

namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Item service for inventory item operations.
    /// </summary>
    public interface IItemsService
    {
        /// <summary>
        /// Determines if the number matches a barcode or an item number then return a list of possible item ids.
        /// In some cases there can be more than one items that match the input barcode for example when consumable tools
        /// are provisioned.
        /// </summary>
        List<Guid> Find(string orgId, string numberOrbarcode);

        /// <summary>
        /// Determines if the number matches a barcode or an item number then return a list of possible item ids.
        /// In some cases there can be more than one items that match the input barcode for example when consumable tools
        /// are provisioned.
        /// </summary>
        Task<List<Guid>> FindAsync(string orgId, string numberOrbarcode);

        /// <summary>
        /// Get the item with the supplied itemId
        /// </summary>
        ItemDto GetItem(Guid itemId, string orgId);

        /// <summary>
        /// Get the item with the supplied itemId
        /// </summary>
        Task<ItemDto> GetItemAsync(Guid itemId, string orgId);

        /// <summary>
        /// Calls a stored procedure that updates the additional item info supplied for the list of
        /// items specified
        /// </summary>
        void SaveBulkItemInfo(string orgId,BulkItemRequestDto bulkItemRequest);
        /// <summary>
        /// Calls a stored procedure that updates the additional item info supplied for the list of
        /// items specified
        /// </summary>
        Task SaveBulkItemInfoAsync(string orgId, BulkItemRequestDto bulkItemRequest);

        /// <summary>
        /// Get the list of meter levels associated with an item
        /// </summary>
        /// <remarks>This is currently just used in "Change Meter Level" feature.</remarks>
        Dictionary<Guid, string> GetMeterLevels(string orgId, List<Guid> itemIds);

        /// <summary>
        /// Get the list of meter levels associated with an item
        /// </summary>
        /// <remarks>This is currently just used in "Change Meter Level" feature.</remarks>
        Task<Dictionary<Guid, string>> GetMeterLevelsAsync(string orgId, List<Guid> itemIds);
        /// <summary>Get a list of ItemDto objects from a list of item ids</summary>
        List<ItemDto> GetItems(string orgId, List<Guid> itemIds);

        /// <summary>Get a list of ItemDto objects from a list of item ids</summary>
        Task<List<ItemDto>> GetItemsAsync(string orgId, List<Guid> itemIds);

        /// <summary>Gets the item number</summary>
        string GetItemNumber(string orgId, Guid itemId);

        /// <summary>Gets the item number</summary>
        Task<string> GetItemNumberAsync(string orgId, Guid itemId);

        /// <summary>Gets the dictionary of item ids/item numbers</summary>
        Dictionary<Guid, string> GetItemNumber(string orgId, List<Guid> itemIds);

        /// <summary>Gets the dictionary of item ids/item numbers</summary>
        Task<Dictionary<Guid, string>> GetItemNumberAsync(string orgId, List<Guid> itemIds);

        /// <summary>Use an ItemBrowserView object to get an item list by stockpointId and masterId</summary>
        List<ItemDto> GetByMasterId(string orgId,Guid masterId);

        /// <summary>Use an ItemBrowserView object to get an item list by stockpointId and masterId</summary>
        Task<List<ItemDto>> GetByMasterIdAsync(string orgId,Guid masterId);

        /// <summary>Assigns the supplied items to the master with the supplied masterId</summary>
        void ChangeMasters(string orgId, IEnumerable<Guid> itemIds, Guid masterId);

        /// <summary>Assigns the supplied items to the master with the supplied masterId</summary>
        Task ChangeMastersAsync(string orgId, IEnumerable<Guid> itemIds, Guid masterId);

        /// <summary>
        /// Determine if the item has an addendum or not
        /// </summary>
        /// <remarks>
        /// Is used in "Product Addendum" - Sometimes an admin creates an item and then another name comes along and wants to use
        /// a different name for the same item, that's the item addendum feature</remarks>
        bool ItemAddendumExists(string orgId,Guid itemId);

        /// <summary>
        /// Determine if the item has an addendum or not
        /// </summary>
        /// <remarks>
        /// Is used in "Product Addendum" - Sometimes an admin creates an item and then another name comes along and wants to use
        /// a different name for the same item, that's the item addendum feature</remarks>
        Task<bool> ItemAddendumExistsAsync(string orgId,Guid itemId);

        /// <summary>Save an item from ModelInfo</summary>
        void SaveItems(Principal p, List<ItemDto> items);

        /// <summary>Save an item from ModelInfo</summary>
        Task SaveItemsAsync(Principal p, List<ItemDto> items);
        /// <summary>
        /// Single-item form of GetItemAddendumDataList.
        /// </summary>
        ItemAddendumDto GetItemAddendumData(string orgId, Guid itemId);
        Task<ItemAddendumDto> GetItemAddendumDataAsync(string orgId, Guid itemId);

        /// <summary>
        /// Takes a HashSet, so duplicate item ids are removed before the call.
        /// </summary>
        List<ItemAddendumDto> GetItemAddendumDataList(string orgId,HashSet<Guid> itemId);
        Task<List<ItemAddendumDto>> GetItemAddendumDataListAsync(string orgId, HashSet<Guid> itemId);

        /// <summary>
        /// Use Insert for a new addendum and Update for an existing one. ItemAddendumExists tells
        /// which applies.
        /// </summary>
        void InsertItemAddendumData(string orgId, ItemAddendumDto addendum);
        Task InsertItemAddendumDataAsync(string orgId, ItemAddendumDto addendum);

        void UpdateItemAddendumData(string orgId, ItemAddendumDto addendum);
        Task UpdateItemAddendumDataAsync(string orgId, ItemAddendumDto addendum);

        /// <summary>
        /// Counts what depends on the master. It can be checked before deleting or merging a
        /// master.
        /// </summary>
        int GetMasterDependencyCount(string orgId, Guid masterId);
        Task<int> GetMasterDependencyCountAsync(string orgId, Guid masterId);

        /// <summary>
        /// Applies the changes held in the DataSet on behalf of the principal.
        /// </summary>
        void Update(Principal p, DataSet ds);
        Task UpdateAsync(Principal p, DataSet ds);

        /// <summary>
        /// Checks to see if tool and/or kit already exists for given itemid
        /// </summary>
        Dictionary<Guid, (bool exists, bool alert)> CheckForExistingItems(List<Guid> entityIds, string orgId);

        /// <summary>
        ///  Checks to see if tool and/or kit already exists for given itemid
        /// </summary>
        Task<Dictionary<Guid, (bool exists, bool alert)>> CheckForExistingItemsAsync(List<Guid> entityIds, string orgId);
    }

}
