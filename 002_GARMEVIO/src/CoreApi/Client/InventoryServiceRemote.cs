/*
 * Client for inventory items. It covers two single-item reads, a bulk save, two bulk reassignments
 * and saving purchase info. Each operation has a sync and an Async method that build the same
 * payload and use the same operation name. Some calls are scoped by a principal and others by an
 * orgId string. The bulk reassignments send orgId last, after the id list and the new value.
 */
namespace GARMEVIO.CoreApi.Client
{
    public class InventoryServiceRemote : GARMEVIO.CoreApi.Client.ApiClientBase, GARMEVIO.Stock.Contracts.IInventoryService
    {
        public InventoryServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "InventoryService";
        }

        /// <summary>
        /// Looks up an item by id with a principal for scope; GetItem below does the same with an
        /// orgId string. The two are separate remote operations, "GetItemById" and "GetItem", that
        /// return the same InventoryDto type.
        /// </summary>
        public GARMEVIO.Stock.Contracts.InventoryDto GetItemById(GARMEVIO.Users.Client.Principal p, System.Guid itemId)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "itemId", itemId);
            string fnName = "GetItemById";
            return SendRequest<GARMEVIO.Stock.Contracts.InventoryDto>(fnName, postContents);
        }

        public async System.Threading.Tasks.Task<GARMEVIO.Stock.Contracts.InventoryDto> GetItemByIdAsync(GARMEVIO.Users.Client.Principal p, System.Guid itemId)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "itemId", itemId);
            string fnName = "GetItemById";
            return await SendRequestAsync<GARMEVIO.Stock.Contracts.InventoryDto>(fnName, postContents);
        }

        public GARMEVIO.Stock.Contracts.InventoryDto GetItem(System.String orgId, System.Guid itemId)
        {
            var postContents = GetContents();
            AppendContent(postContents, "orgId", orgId);
            AppendContent(postContents, "itemId", itemId);
            string fnName = "GetItem";
            return SendRequest<GARMEVIO.Stock.Contracts.InventoryDto>(fnName, postContents);
        }

        public async System.Threading.Tasks.Task<GARMEVIO.Stock.Contracts.InventoryDto> GetItemAsync(System.String orgId, System.Guid itemId)
        {
            var postContents = GetContents();
            AppendContent(postContents, "orgId", orgId);
            AppendContent(postContents, "itemId", itemId);
            string fnName = "GetItem";
            return await SendRequestAsync<GARMEVIO.Stock.Contracts.InventoryDto>(fnName, postContents);
        }

        /// <summary>
        /// The items array is sent whole under one key, so an array of n items is a single request.
        /// No value comes back.
        /// </summary>
        public void Save(System.String orgId, GARMEVIO.Stock.Contracts.InventoryDto[] items)
        {
            var postContents = GetContents();
            AppendContent(postContents, "orgId", orgId);
            AppendContent(postContents, "items", items);
            string fnName = "Save";
            SendRequest(fnName, postContents);
        }

        public async System.Threading.Tasks.Task SaveAsync(System.String orgId, GARMEVIO.Stock.Contracts.InventoryDto[] items)
        {
            var postContents = GetContents();
            AppendContent(postContents, "orgId", orgId);
            AppendContent(postContents, "items", items);
            string fnName = "Save";
            await SendRequestAsync(fnName, postContents);
        }

        /// <summary>
        /// newDepartmentId is nullable and is handed to AppendContent as-is, so a null value is
        /// sent under "newDepartmentId" like any other. The same new value applies to every id in
        /// changeIds.
        /// </summary>
        public void UpdateDepartments(System.Collections.Generic.List<System.Guid> changeIds, System.Nullable<System.Guid> newDepartmentId, System.String orgId)
        {
            var postContents = GetContents();
            AppendContent(postContents, "changeIds", changeIds);
            AppendContent(postContents, "newDepartmentId", newDepartmentId);
            // orgId is appended last to match the parameter order. Keys are named, so the order is
            // kept for consistency with the signature.
            AppendContent(postContents, "orgId", orgId);
            string fnName = "UpdateDepartments";
            SendRequest(fnName, postContents);
        }

        public async System.Threading.Tasks.Task UpdateDepartmentsAsync(System.Collections.Generic.List<System.Guid> changeIds, System.Nullable<System.Guid> newDepartmentId, System.String orgId)
        {
            var postContents = GetContents();
            AppendContent(postContents, "changeIds", changeIds);
            AppendContent(postContents, "newDepartmentId", newDepartmentId);
            AppendContent(postContents, "orgId", orgId);
            string fnName = "UpdateDepartments";
            await SendRequestAsync(fnName, postContents);
        }

        /// <summary>
        /// Same shape as UpdateDepartments: the list of ids, one nullable new value and orgId. Only
        /// the key "newItemClassId" and the operation name differ.
        /// </summary>
        public void UpdateItemClass(System.Collections.Generic.List<System.Guid> changeIds, System.Nullable<System.Guid> newItemClassId, System.String orgId)
        {
            var postContents = GetContents();
            AppendContent(postContents, "changeIds", changeIds);
            AppendContent(postContents, "newItemClassId", newItemClassId);
            AppendContent(postContents, "orgId", orgId);
            string fnName = "UpdateItemClass";
            SendRequest(fnName, postContents);
        }

        public async System.Threading.Tasks.Task UpdateItemClassAsync(System.Collections.Generic.List<System.Guid> changeIds, System.Nullable<System.Guid> newItemClassId, System.String orgId)
        {
            var postContents = GetContents();
            AppendContent(postContents, "changeIds", changeIds);
            AppendContent(postContents, "newItemClassId", newItemClassId);
            AppendContent(postContents, "orgId", orgId);
            string fnName = "UpdateItemClass";
            await SendRequestAsync(fnName, postContents);
        }

        /// <summary>
        /// Sends a principal and a single request object, and reads nothing back.
        /// </summary>
        public void SaveItemPurchaseInfo(GARMEVIO.Users.Client.Principal p, GARMEVIO.Stock.Contracts.ToolInfoItemPurchaseRequestDto itemPurchaseRequest)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "itemPurchaseRequest", itemPurchaseRequest);
            string fnName = "SaveItemPurchaseInfo";
            SendRequest(fnName, postContents);
        }

        public async System.Threading.Tasks.Task SaveItemPurchaseInfoAsync(GARMEVIO.Users.Client.Principal p, GARMEVIO.Stock.Contracts.ToolInfoItemPurchaseRequestDto itemPurchaseRequest)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "itemPurchaseRequest", itemPurchaseRequest);
            string fnName = "SaveItemPurchaseInfo";
            await SendRequestAsync(fnName, postContents);
        }
    }
}
