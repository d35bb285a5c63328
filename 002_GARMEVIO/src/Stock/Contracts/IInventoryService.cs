using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Inventory service. Used for inventory specific operations. Right now mainly used to
    /// reassign the department or itemclasses for a set of items.
    /// </summary>
    /// <remarks>Eventually this will be split up.</remarks>
    public interface IInventoryService
    {
        /// <summary>
        /// Get <see cref="InventoryDto"/> based on itemId.
        /// </summary>
        InventoryDto GetItemById(GARMEVIO.Users.Client.Principal p ,Guid itemId);

        /// <summary>
        /// Get <see cref="InventoryDto"/> based on itemId.
        /// </summary>
        Task<InventoryDto> GetItemByIdAsync(GARMEVIO.Users.Client.Principal p ,Guid itemId);

        /// <summary>
        /// Get <see cref="InventoryDto"/> associated with item.
        /// </summary>
        InventoryDto GetItem(string orgId,Guid itemId);

        /// <summary>
        /// Get <see cref="InventoryDto"/> associated with item.
        /// </summary>
        Task<InventoryDto> GetItemAsync(string orgId, Guid itemId);

        /// <summary>
        /// Cherry picks new values from passed in dto and adds them to 
        /// database.
        /// </summary>
        void Save(string orgId, InventoryDto[] items);

        /// <summary>
        /// Cherry picks new values from passed in dto and adds them to 
        /// database.
        /// </summary>
        Task SaveAsync(string orgId, InventoryDto[] items);

        /// <summary>
        /// Given a list of ids and a new department id, update all of the itmes associated with that id.
        /// </summary>
        /// <remarks>If newDepartmentId is null then we just execute the SP with just the orgId and the excepted items.</remarks>
        void UpdateDepartments(List<Guid> changeIds, Guid? newDepartmentId,string orgId);

        /// <summary>
        /// Given a list of ids and a new department id, update all of the itmes associated with that id.
        /// </summary>
        /// <remarks>If newDepartmentId is null then we just execute the SP with just the orgId and the excepted items.</remarks>
        Task UpdateDepartmentsAsync(List<Guid> changeIds, Guid? newDepartmentId,string orgId);

        /// <summary>
        /// Update the items under the specified items based on the specified <see cref="ItemClassId"/>
        /// </summary>
        void UpdateItemClass(List<Guid> changeIds, Guid? newItemClassId, string orgId);

        /// <summary>
        /// Update the items under the specified items based on the specified <see cref="ItemClassId"/>
        /// </summary>
        Task UpdateItemClassAsync(List<Guid> changeIds, Guid? newItemClassId, string orgId);

        /// <summary>
        /// Saves an update to the item purchase info
        /// </summary>
        void SaveItemPurchaseInfo(GARMEVIO.Users.Client.Principal p, ToolInfoItemPurchaseRequestDto itemPurchaseRequest);
        /// <summary>
        /// Saves an update to the item purchase info
        /// </summary>
        Task SaveItemPurchaseInfoAsync(GARMEVIO.Users.Client.Principal p, ToolInfoItemPurchaseRequestDto itemPurchaseRequest);
    }

}
