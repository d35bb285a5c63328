/*
 * Reaches the remote ListsService for list lookups and visibility work, with each operation in a
 * synchronous form and an awaitable form under the same name. KeyValue lookups go through the
 * generic helper, item tables through SendRequestReturnDataTable, and calls prefixed Begin return
 * only a Guid rather than list data. Every method follows the same steps: take a dictionary from
 * GetContents, append each argument under its parameter name, then send it with the operation-name
 * string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Dto;
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class ListsServiceRemote : ApiClientBase, IListsService
    {
        public ListsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "ListsService";
        }
        /// <summary>
        /// Looks up one entry by id within the given list type and returns it as a single KeyValue.
        /// </summary>
        public KeyValue GetKvpById(Principal p, Guid id, ListTypes type)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "id", id);
            AppendContent(dict, "type", type);
            var methodName = "GetKvpById";
            return SendRequest<KeyValue>(methodName, dict, true);
        }
        public async Task<KeyValue> GetKvpByIdAsync(Principal p, Guid id, ListTypes type)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "id", id);
            AppendContent(dict, "type", type);
            var methodName = "GetKvpById";
            return await SendRequestAsync<KeyValue>(methodName, dict, true);
        }
        /// <summary>
        /// Five values are sent, including the free-text query and inputSource. The query string
        /// goes through unchanged, so an empty or null query reaches AppendContent as is.
        /// </summary>
        public List<KeyValue> GetKVPList(Principal p, string query, ListTypes type, Guid stockpointId, InputSource inputSource)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "query", query);
            AppendContent(dict, "type", type);
            AppendContent(dict, "stockpointId", stockpointId);
            AppendContent(dict, "inputSource", inputSource);
            var methodName = "GetKVPList";
            return SendRequest<List<KeyValue>>(methodName, dict, true);
        }
        public async Task<List<KeyValue>> GetKVPListAsync(Principal p, string query, ListTypes type, Guid stockpointId, InputSource inputSource)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "query", query);
            AppendContent(dict, "type", type);
            AppendContent(dict, "stockpointId", stockpointId);
            AppendContent(dict, "inputSource", inputSource);
            var methodName = "GetKVPList";
            return await SendRequestAsync<List<KeyValue>>(methodName, dict, true);
        }
        /// <summary>
        /// The three nullable filters are sent even when null. Because they are bool? and Guid?, a
        /// null stays distinct from false or an empty Guid at this level.
        /// </summary>
        public DataTable GetListItems(Principal p, ListTypes type, Guid? listVisStockpointId, bool? inactive, bool? deleted)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "type", type);
            AppendContent(dict, "listVisStockpointId", listVisStockpointId);
            AppendContent(dict, "inactive", inactive);
            AppendContent(dict, "deleted", deleted);
            var methodName = "GetListItems";
            return SendRequestReturnDataTable(methodName, dict, true);
        }
        /// <summary>
        /// Awaits the DataTable async helper with the same five keys as GetListItems.
        /// </summary>
        public async Task<DataTable> GetListItemsAsync(Principal p, ListTypes type, Guid? listVisStockpointId, bool? inactive, bool? deleted)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "type", type);
            AppendContent(dict, "listVisStockpointId", listVisStockpointId);
            AppendContent(dict, "inactive", inactive);
            AppendContent(dict, "deleted", deleted);
            var methodName = "GetListItems";
            return await SendRequestReturnDataTableAsync(methodName, dict, true);
        }
        /// <summary>
        /// Identical arguments and keys to GetListItems; only the operation-name string tells the
        /// two apart.
        /// </summary>
        public DataTable GetListLiteItems(Principal p, ListTypes type, Guid? listVisStockpointId, bool? inactive, bool? deleted)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "type", type);
            AppendContent(dict, "listVisStockpointId", listVisStockpointId);
            AppendContent(dict, "inactive", inactive);
            AppendContent(dict, "deleted", deleted);
            var methodName = "GetListLiteItems";
            return SendRequestReturnDataTable(methodName, dict, true);
        }
        public async Task<DataTable> GetListLiteItemsAsync(Principal p, ListTypes type, Guid? listVisStockpointId, bool? inactive, bool? deleted)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "type", type);
            AppendContent(dict, "listVisStockpointId", listVisStockpointId);
            AppendContent(dict, "inactive", inactive);
            AppendContent(dict, "deleted", deleted);
            var methodName = "GetListLiteItems";
            return await SendRequestReturnDataTableAsync(methodName, dict, true);
        }
        /// <summary>
        /// stockpointId may be null here. The only result is a Guid produced by
        /// SendRequest&lt;Guid&gt;, not the items or visibility the name mentions.
        /// </summary>
        public Guid BeginGetListItemsAndVisibility(Principal p, Guid? stockpointId, ListTypes type)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "stockpointId", stockpointId);
            AppendContent(dict, "type", type);
            var methodName = "BeginGetListItemsAndVisibility";
            return SendRequest<Guid>(methodName, dict, true);
        }
        public async Task<Guid> BeginGetListItemsAndVisibilityAsync(Principal p, Guid? stockpointId, ListTypes type)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "stockpointId", stockpointId);
            AppendContent(dict, "type", type);
            var methodName = "BeginGetListItemsAndVisibility";
            return await SendRequestAsync<Guid>(methodName, dict, true);
        }
        /// <summary>
        /// Takes the same three arguments as BeginGetListItemsAndVisibility but returns the list of
        /// ids directly rather than a Guid.
        /// </summary>
        public List<Guid> GetVisibleItemIdsForStockpoint(Principal p, Guid? stockpointId, ListTypes type)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "stockpointId", stockpointId);
            AppendContent(dict, "type", type);
            var methodName = "GetVisibleItemIdsForStockpoint";
            return SendRequest<List<Guid>>(methodName, dict, true);
        }
        public async Task<List<Guid>> GetVisibleItemIdsForStockpointAsync(Principal p, Guid? stockpointId, ListTypes type)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "stockpointId", stockpointId);
            AppendContent(dict, "type", type);
            var methodName = "GetVisibleItemIdsForStockpoint";
            return await SendRequestAsync<List<Guid>>(methodName, dict, true);
        }
        /// <summary>
        /// The whole ModifyVisibilityDto goes under the key updates, and the call yields only a
        /// Guid.
        /// </summary>
        public Guid BeginGetUpdateVisibilityItemCounts(Principal p, ModifyVisibilityDto updates)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "updates", updates);
            var methodName = "BeginGetUpdateVisibilityItemCounts";
            return SendRequest<Guid>(methodName, dict, true);
        }
        public async Task<Guid> BeginGetUpdateVisibilityItemCountsAsync(Principal p, ModifyVisibilityDto updates)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "updates", updates);
            var methodName = "BeginGetUpdateVisibilityItemCounts";
            return await SendRequestAsync<Guid>(methodName, dict, true);
        }
        /// <summary>
        /// Sends exactly the same payload as BeginGetUpdateVisibilityItemCounts; the operation name
        /// alone decides which of the two is invoked, so the literals must not be swapped.
        /// </summary>
        public Guid BeginSetGlobalListVisibility(Principal p, ModifyVisibilityDto updates)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "updates", updates);
            var methodName = "BeginSetGlobalListVisibility";
            return SendRequest<Guid>(methodName, dict, true);
        }
        /// <summary>
        /// Awaits the generic helper typed as Guid, with the same two keys as the synchronous form.
        /// </summary>
        public async Task<Guid> BeginSetGlobalListVisibilityAsync(Principal p, ModifyVisibilityDto updates)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "updates", updates);
            var methodName = "BeginSetGlobalListVisibility";
            return await SendRequestAsync<Guid>(methodName, dict, true);
        }
    }
}
