/*
 * Implements the items contract as a remote client. Every operation asks GetContents for a
 * container and adds each argument under a fixed string key with AppendContent, or with
 * AppendDataSet for a DataSet. It then hands the container and an operation name to the inherited
 * SendRequest, or to SendRequestAsync in the async form. Each operation comes as a blocking method
 * and an awaitable method that build identical requests, so a change to one must be copied to its
 * twin. The class holds no fields of its own; the constructor only sets the service name after
 * passing the URL and token to the base.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Jobs.Contracts;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Most operation names sent are the C# method name written as a string. Both GetItemNumber
    /// overloads are the exception: they go out as "GetItemNumberById" and "GetItemNumbersById", so
    /// the name on the request and the C# name differ for them.
    /// </summary>
    public class ItemsServiceRemote : ApiClientBase, IItemsService
    {
        /// <summary>
        /// The expression body runs only after the base constructor has finished with the URL and
        /// token, so the base constructor runs before ServiceName holds "ItemsService".
        /// </summary>
        public ItemsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken) => ServiceName = "ItemsService";

        /// <summary>
        /// A single text value is sent as either a number or a barcode, and the result is read back
        /// as a list of ids. Nothing here checks for empty or null input before it is appended.
        /// </summary>
        public List<Guid> Find(String orgId, String numberOrbarcode)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            // Each value is identified in the request only by these key strings. Renaming a C#
            // parameter leaves the request unchanged, but editing a string changes what is sent.
            AppendContent(contents, "numberOrbarcode", numberOrbarcode); var method = "Find";
            // The trailing true is passed the same way by every request in these clients, so keep
            // it consistent if any call is changed.
            return SendRequest<List<Guid>>(method, contents,  true);
        }
        /// <summary>
        /// Awaitable twin of Find, with the same keys, operation name and flag.
        /// </summary>
        public async Task<List<Guid>> FindAsync(String orgId, String numberOrbarcode)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "numberOrbarcode", numberOrbarcode); var method = "Find";
            return await SendRequestAsync<List<Guid>>(method, contents,  true);
        }
        /// <summary>
        /// itemId is appended before orgId. This follows this method's parameter order, not the
        /// orgId-first order that most operations here use.
        /// </summary>
        public ItemDto GetItem(System.Guid itemId, String orgId)
        {
            var contents = GetContents();
            AppendContent(contents, "itemId", itemId);
            AppendContent(contents, "orgId", orgId); var method = "GetItem";
            return SendRequest<ItemDto>(method, contents,  true);
        }
        public async Task<ItemDto> GetItemAsync(System.Guid itemId, String orgId)
        {
            var contents = GetContents();
            AppendContent(contents, "itemId", itemId);
            AppendContent(contents, "orgId", orgId); var method = "GetItem";
            return await SendRequestAsync<ItemDto>(method, contents,  true);
        }
        /// <summary>
        /// No result is read back, so the non-generic SendRequest overload is called. Any failure
        /// can only surface from that call.
        /// </summary>
        public void SaveBulkItemInfo(String orgId, BulkItemRequestDto bulkItemRequest)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "bulkItemRequest", bulkItemRequest); var method = "SaveBulkItemInfo";
            SendRequest(method, contents,  true);
        }
        public async Task SaveBulkItemInfoAsync(String orgId, BulkItemRequestDto bulkItemRequest)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "bulkItemRequest", bulkItemRequest); var method = "SaveBulkItemInfo";
            await SendRequestAsync(method, contents,  true);
        }
        /// <summary>
        /// The reply is read as a map from item id to a string per item. No local filtering is done
        /// on itemIds, so a null or empty list goes to AppendContent as given.
        /// </summary>
        public Dictionary<Guid,String> GetMeterLevels(String orgId, List<Guid> itemIds)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemIds", itemIds); var method = "GetMeterLevels";
            return SendRequest<Dictionary<Guid,String>>(method, contents,  true);
        }
        public async Task<Dictionary<Guid,String>> GetMeterLevelsAsync(String orgId, List<Guid> itemIds)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemIds", itemIds); var method = "GetMeterLevels";
            return await SendRequestAsync<Dictionary<Guid,String>>(method, contents,  true);
        }
        /// <summary>
        /// Batch form of GetItem: one request carries the whole id list, and the reply is read as a
        /// list of ItemDto rather than a map, so results are not keyed by id here.
        /// </summary>
        public List<ItemDto> GetItems(String orgId, List<Guid> itemIds)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemIds", itemIds); var method = "GetItems";
            return SendRequest<List<ItemDto>>(method, contents,  true);
        }
        public async Task<List<ItemDto>> GetItemsAsync(String orgId, List<Guid> itemIds)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemIds", itemIds); var method = "GetItems";
            return await SendRequestAsync<List<ItemDto>>(method, contents,  true);
        }
        /// <summary>
        /// The wire name "GetItemNumberById" differs from the C# name. Search for that string, not
        /// for GetItemNumber, when you trace this call.
        /// </summary>
        public String GetItemNumber(String orgId, System.Guid itemId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemId", itemId); var method = "GetItemNumberById";
            return SendRequest<String>(method, contents,  true);
        }
        public async Task<String> GetItemNumberAsync(String orgId, System.Guid itemId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemId", itemId); var method = "GetItemNumberById";
            return await SendRequestAsync<String>(method, contents,  true);
        }
        /// <summary>
        /// This list overload of GetItemNumber targets the separate plural operation
        /// "GetItemNumbersById" and reads back a map from id to number. A single id and a
        /// one-element list therefore travel as two different requests.
        /// </summary>
        public Dictionary<Guid,String> GetItemNumber(String orgId, List<Guid> itemIds)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemIds", itemIds); var method = "GetItemNumbersById";
            return SendRequest<Dictionary<Guid,String>>(method, contents,  true);
        }
        public async Task<Dictionary<Guid,String>> GetItemNumberAsync(String orgId, List<Guid> itemIds)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemIds", itemIds); var method = "GetItemNumbersById";
            return await SendRequestAsync<Dictionary<Guid,String>>(method, contents,  true);
        }
        /// <summary>
        /// Sends one master id and reads back a list of ItemDto. The list type allows any number of
        /// items, including none.
        /// </summary>
        public List<ItemDto> GetByMasterId(String orgId, System.Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId); var method = "GetByMasterId";
            return SendRequest<List<ItemDto>>(method, contents,  true);
        }
        public async Task<List<ItemDto>> GetByMasterIdAsync(String orgId, System.Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId); var method = "GetByMasterId";
            return await SendRequestAsync<List<ItemDto>>(method, contents,  true);
        }
        /// <summary>
        /// itemIds is any IEnumerable and is passed to AppendContent unchanged. A lazy query is
        /// therefore enumerated, if at all, inside that call rather than here. Three values are
        /// sent: orgId, the ids, and the target masterId.
        /// </summary>
        public void ChangeMasters(String orgId, IEnumerable<System.Guid> itemIds, System.Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemIds", itemIds);
            AppendContent(contents, "masterId", masterId); var method = "ChangeMasters";
            SendRequest(method, contents,  true);
        }
        public async Task ChangeMastersAsync(String orgId, IEnumerable<System.Guid> itemIds, System.Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemIds", itemIds);
            AppendContent(contents, "masterId", masterId); var method = "ChangeMasters";
            await SendRequestAsync(method, contents,  true);
        }
        /// <summary>
        /// The reply is read directly as a Boolean, so the result of the check travels as a single
        /// value.
        /// </summary>
        public Boolean ItemAddendumExists(String orgId, System.Guid itemId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemId", itemId); var method = "ItemAddendumExists";
            return SendRequest<Boolean>(method, contents,  true);
        }
        public async Task<Boolean> ItemAddendumExistsAsync(String orgId, System.Guid itemId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemId", itemId); var method = "ItemAddendumExists";
            return await SendRequestAsync<Boolean>(method, contents,  true);
        }
        /// <summary>
        /// Unlike the org-scoped operations, this one sends the Principal under key "p" and no
        /// orgId string. The whole list of ItemDto goes in one request.
        /// </summary>
        public void SaveItems(Principal p, List<ItemDto> items)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "items", items); var method = "SaveItems";
            SendRequest(method, contents,  true);
        }
        public async Task SaveItemsAsync(Principal p, List<ItemDto> items)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "items", items); var method = "SaveItems";
            await SendRequestAsync(method, contents,  true);
        }
        /// <summary>
        /// Reads a single ItemAddendumDto for one item. Pair it with ItemAddendumExists when a
        /// caller needs to know whether the item has an addendum.
        /// </summary>
        public ItemAddendumDto GetItemAddendumData(String orgId, System.Guid itemId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemId", itemId); var method = "GetItemAddendumData";
            return SendRequest<ItemAddendumDto>(method, contents,  true);
        }
        public async Task<ItemAddendumDto> GetItemAddendumDataAsync(String orgId, System.Guid itemId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemId", itemId); var method = "GetItemAddendumData";
            return await SendRequestAsync<ItemAddendumDto>(method, contents,  true);
        }
        /// <summary>
        /// The set of ids goes out under the singular key "itemId", the same key
        /// GetItemAddendumData uses for one Guid, so keep that string if the parameter is renamed.
        /// Because it is a HashSet, duplicate ids are already collapsed before the request is
        /// built.
        /// </summary>
        public List<ItemAddendumDto> GetItemAddendumDataList(String orgId, HashSet<Guid> itemId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemId", itemId); var method = "GetItemAddendumDataList";
            return SendRequest<List<ItemAddendumDto>>(method, contents,  true);
        }
        public async Task<List<ItemAddendumDto>> GetItemAddendumDataListAsync(String orgId, HashSet<Guid> itemId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemId", itemId); var method = "GetItemAddendumDataList";
            return await SendRequestAsync<List<ItemAddendumDto>>(method, contents,  true);
        }
        /// <summary>
        /// Insert and Update send the same two keys, "orgId" and "addendum", and differ only in
        /// operation name. Calling the wrong one changes which operation is requested, not the
        /// payload.
        /// </summary>
        public void InsertItemAddendumData(String orgId, ItemAddendumDto addendum)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "addendum", addendum); var method = "InsertItemAddendumData";
            SendRequest(method, contents,  true);
        }
        public async Task InsertItemAddendumDataAsync(String orgId, ItemAddendumDto addendum)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "addendum", addendum); var method = "InsertItemAddendumData";
            await SendRequestAsync(method, contents,  true);
        }
        /// <summary>
        /// Same payload as InsertItemAddendumData; only the operation name "UpdateItemAddendumData"
        /// tells the two requests apart.
        /// </summary>
        public void UpdateItemAddendumData(String orgId, ItemAddendumDto addendum)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "addendum", addendum); var method = "UpdateItemAddendumData";
            SendRequest(method, contents,  true);
        }
        public async Task UpdateItemAddendumDataAsync(String orgId, ItemAddendumDto addendum)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "addendum", addendum); var method = "UpdateItemAddendumData";
            await SendRequestAsync(method, contents,  true);
        }
        /// <summary>
        /// The reply is read as an int count for the given masterId.
        /// </summary>
        public int GetMasterDependencyCount(String orgId, System.Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId); var method = "GetMasterDependencyCount";
            return SendRequest<int>(method, contents,  true);
        }
        public async Task<int> GetMasterDependencyCountAsync(String orgId, System.Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId); var method = "GetMasterDependencyCount";
            return await SendRequestAsync<int>(method, contents,  true);
        }
        /// <summary>
        /// The DataSet is packed through AppendDataSet rather than AppendContent, and it is the
        /// only argument in these clients packed that way. The Principal still goes through
        /// AppendContent under "p".
        /// </summary>
        public void Update(Principal p, DataSet ds)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendDataSet(contents, "ds", ds); var method = "Update";
            SendRequest(method, contents,  true);
        }
        public async Task UpdateAsync(Principal p, DataSet ds)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendDataSet(contents, "ds", ds); var method = "Update";
            await SendRequestAsync(method, contents,  true);
        }
        /// <summary>
        /// The reply is read as a map from each id to a tuple of two flags, named exists and alert.
        /// entityIds is appended before orgId, following the parameter order.
        /// </summary>
        public Dictionary<Guid,(Boolean exists, Boolean alert)> CheckForExistingItems(List<Guid> entityIds, String orgId)
        {
            var contents = GetContents();
            AppendContent(contents, "entityIds", entityIds);
            AppendContent(contents, "orgId", orgId); var method = "CheckForExistingItems";
            return SendRequest<Dictionary<Guid,(Boolean exists, Boolean alert)>>(method, contents,  true);
        }
        public async Task<Dictionary<Guid,(Boolean exists, Boolean alert)>> CheckForExistingItemsAsync(List<Guid> entityIds, String orgId)
        {
            var contents = GetContents();
            AppendContent(contents, "entityIds", entityIds);
            AppendContent(contents, "orgId", orgId); var method = "CheckForExistingItems";
            return await SendRequestAsync<Dictionary<Guid,(Boolean exists, Boolean alert)>>(method, contents,  true);
        }
    }
}
