/*
 * Forwards reads, saves and deletes of per-stockpoint StockpointData records, along with low-stock
 * queries, to a remote service named by ServiceName. Each method builds its payload the same way:
 * GetContents first, then one AppendContent call per argument under a string key. The payload goes
 * out through SendRequest or SendRequestAsync with an action name and the flag true. Methods with
 * a result pass their return type as the generic argument. Save and delete methods use the
 * non-generic send and return nothing. Each synchronous method has an asynchronous twin sending
 * identical keys and action names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Authentication;
using System.Threading.Tasks;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class StockpointDataServiceRemote : ApiClientBase, IStockpointDataService
    {
        public StockpointDataServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // Fixed at construction. The action names below, such as Save and Exists, are paired
            // with this value on every call from the instance.
            ServiceName = "StockpointDataService";
        }

        /// <summary>
        /// This overload sends the action GetOne. The other Get overload has the same C# name but
        /// sends GetDictionary, so the action string tells the two apart. returnNull is forwarded
        /// as-is; this client does not act on it.
        /// </summary>
        public StockpointData Get(string orgId, System.Guid masterId, System.Guid stockpointId, Boolean returnNull)
        {
            var content = GetContents();
            AppendContent<string>(content, "orgId", orgId);
            AppendContent<System.Guid>(content, "masterId", masterId);
            AppendContent<System.Guid>(content, "stockpointId", stockpointId);
            AppendContent<Boolean>(content, "returnNull", returnNull);

            var actionName = "GetOne";
            return SendRequest<StockpointData>(actionName, content, true);
        }

        /// <summary>
        /// Async form of the GetOne overload; the keys are appended in the same order: orgId,
        /// masterId, stockpointId, returnNull.
        /// </summary>
        public async Task<StockpointData> GetAsync(string orgId, System.Guid masterId, System.Guid stockpointId, Boolean returnNull)
        {
            var content = GetContents();
            AppendContent<string>(content, "orgId", orgId);
            AppendContent<System.Guid>(content, "masterId", masterId);
            AppendContent<System.Guid>(content, "stockpointId", stockpointId);
            AppendContent<Boolean>(content, "returnNull", returnNull);

            var actionName = "GetOne";
            return await SendRequestAsync<StockpointData>(actionName, content, true);
        }

        /// <summary>
        /// Sends a list of master ids with a single stockpoint id and asks for a
        /// Dictionary&lt;Guid, StockpointData&gt;, so callers look results up by master id. Nothing
        /// here checks the list, so an empty or null list is appended as given.
        /// </summary>
        public Dictionary<System.Guid, StockpointData> Get(string orgId, List<System.Guid> masterIds, System.Guid stockpointId)
        {
            var content = GetContents();
            AppendContent<string>(content, "orgId", orgId);
            AppendContent<List<System.Guid>>(content, "masterIds", masterIds);
            AppendContent<System.Guid>(content, "stockpointId", stockpointId);

            var actionName = "GetDictionary";
            return SendRequest<Dictionary<System.Guid, StockpointData>>(actionName, content, true);
        }

        /// <summary>
        /// Async form of the GetDictionary overload, with the same three keys.
        /// </summary>
        public async Task<Dictionary<System.Guid, StockpointData>> GetAsync(string orgId, List<System.Guid> masterIds, System.Guid stockpointId)
        {
            var content = GetContents();
            AppendContent<string>(content, "orgId", orgId);
            AppendContent<List<System.Guid>>(content, "masterIds", masterIds);
            AppendContent<System.Guid>(content, "stockpointId", stockpointId);

            var actionName = "GetDictionary";
            return await SendRequestAsync<Dictionary<System.Guid, StockpointData>>(actionName, content, true);
        }

        /// <summary>
        /// Uses the non-generic SendRequest, so the caller gets no result value. userId travels
        /// under its own key, separate from the data object.
        /// </summary>
        public void Save(string orgId, StockpointData data, System.Guid userId)
        {
            var content = GetContents();
            AppendContent<string>(content, "orgId", orgId);
            AppendContent<StockpointData>(content, "data", data);
            AppendContent<System.Guid>(content, "userId", userId);

            var actionName = "Save";
            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Awaits the non-generic SendRequestAsync. The task completes with no value once the send
        /// finishes.
        /// </summary>
        public async Task SaveAsync(string orgId, StockpointData data, System.Guid userId)
        {
            var content = GetContents();
            AppendContent<string>(content, "orgId", orgId);
            AppendContent<StockpointData>(content, "data", data);
            AppendContent<System.Guid>(content, "userId", userId);

            var actionName = "Save";
            await SendRequestAsync(actionName, content, true);
        }

        /// <summary>
        /// This method takes stockpointId before masterId, which is the reverse of the first Get
        /// overload. Both are Guid, so swapping them at a call site compiles without complaint.
        /// </summary>
        public Boolean Exists(string orgId, System.Guid stockpointId, System.Guid masterId)
        {
            var content = GetContents();
            AppendContent<string>(content, "orgId", orgId);
            AppendContent<System.Guid>(content, "stockpointId", stockpointId);
            AppendContent<System.Guid>(content, "masterId", masterId);

            var actionName = "Exists";
            return SendRequest<Boolean>(actionName, content, true);
        }

        /// <summary>
        /// Async form of Exists, with the same Guid order: stockpointId, then masterId.
        /// </summary>
        public async Task<Boolean> ExistsAsync(string orgId, System.Guid stockpointId, System.Guid masterId)
        {
            var content = GetContents();
            AppendContent<string>(content, "orgId", orgId);
            AppendContent<System.Guid>(content, "stockpointId", stockpointId);
            AppendContent<System.Guid>(content, "masterId", masterId);

            var actionName = "Exists";
            return await SendRequestAsync<Boolean>(actionName, content, true);
        }

        /// <summary>
        /// Filters only by orgId and stockpointId, so the list returned covers every record the
        /// service holds for that stockpoint.
        /// </summary>
        public List<StockpointData> GetByStockpoint(string orgId, System.Guid stockpointId)
        {
            var content = GetContents();
            AppendContent<string>(content, "orgId", orgId);
            AppendContent<System.Guid>(content, "stockpointId", stockpointId);

            var actionName = "GetByStockpoint";
            return SendRequest<List<StockpointData>>(actionName, content, true);
        }

        /// <summary>
        /// Async form of GetByStockpoint.
        /// </summary>
        public async Task<List<StockpointData>> GetByStockpointAsync(string orgId, System.Guid stockpointId)
        {
            var content = GetContents();
            AppendContent<string>(content, "orgId", orgId);
            AppendContent<System.Guid>(content, "stockpointId", stockpointId);

            var actionName = "GetByStockpoint";
            return await SendRequestAsync<List<StockpointData>>(actionName, content, true);
        }

        /// <summary>
        /// stockpointId comes before orgId here, the opposite of most methods in this class.
        /// Because one is a Guid and the other a string, a swapped call would not compile.
        /// </summary>
        public List<StockLevelsViewDto> GetLow(System.Guid stockpointId, string orgId)
        {
            var content = GetContents();
            AppendContent<System.Guid>(content, "stockpointId", stockpointId);
            AppendContent<string>(content, "orgId", orgId);

            var actionName = "GetLow";
            return SendRequest<List<StockLevelsViewDto>>(actionName, content, true);
        }

        /// <summary>
        /// Async form of GetLow, with the same key order.
        /// </summary>
        public async Task<List<StockLevelsViewDto>> GetLowAsync(System.Guid stockpointId, string orgId)
        {
            var content = GetContents();
            AppendContent<System.Guid>(content, "stockpointId", stockpointId);
            AppendContent<string>(content, "orgId", orgId);

            var actionName = "GetLow";
            return await SendRequestAsync<List<StockLevelsViewDto>>(actionName, content, true);
        }

        /// <summary>
        /// Sends the same two keys as GetLow but asks only for a bool. A caller that needs just a
        /// yes or no does not have to fetch the list of StockLevelsViewDto.
        /// </summary>
        public bool HasLowItems(Guid stockpointId, string orgId)
        {
            var content = GetContents();
            AppendContent<System.Guid>(content, "stockpointId", stockpointId);
            AppendContent<string>(content, "orgId", orgId);

            var actionName = "HasLowItems";
            return SendRequest<bool>(actionName, content, true);
        }

        /// <summary>
        /// Async form of HasLowItems.
        /// </summary>
        public async Task<bool> HasLowItemsAsync(Guid stockpointId, string orgId)
        {
            var content = GetContents();
            AppendContent<System.Guid>(content, "stockpointId", stockpointId);
            AppendContent<string>(content, "orgId", orgId);

            var actionName = "HasLowItems";
            return await SendRequestAsync<bool>(actionName, content, true);
        }

        /// <summary>
        /// The generic argument is int?, so a null result can reach the caller. Callers must handle
        /// that case, unlike the Int32 results elsewhere.
        /// </summary>
        public int? GetQuantityToOrder(Principal p, Guid masterId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<Guid>(content, "masterId", masterId);

            var actionName = "GetQuantityToOrder";
            return SendRequest<int?>(actionName, content, true);
        }

        /// <summary>
        /// Async form of GetQuantityToOrder; the awaited value may be null.
        /// </summary>
        public async Task<int?> GetQuantityToOrderAsync(Principal p, Guid masterId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<Guid>(content, "masterId", masterId);

            var actionName = "GetQuantityToOrder";
            return await SendRequestAsync<int?>(actionName, content, true);
        }

        /// <summary>
        /// Keyed by a locationId rather than a stockpointId. The principal goes under the key
        /// principal, not p.
        /// </summary>
        public List<StockInfo> GetStockInfo(Principal principal, Guid locationId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "principal", principal);
            AppendContent<Guid>(content, "locationId", locationId);

            var actionName = "GetStockInfo";
            return SendRequest<List<StockInfo>>(actionName, content, true);
        }

        /// <summary>
        /// Async form of GetStockInfo.
        /// </summary>
        public async Task<List<StockInfo>> GetStockInfoAsync(Principal principal, Guid locationId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "principal", principal);
            AppendContent<Guid>(content, "locationId", locationId);

            var actionName = "GetStockInfo";
            return await SendRequestAsync<List<StockInfo>>(actionName, content, true);
        }

        /// <summary>
        /// Batch counterpart of Save. It sends a whole list under the key data, and a Principal p
        /// takes the place of the bare orgId.
        /// </summary>
        public void SaveStockPointData(Principal p, List<StockpointData> data, Guid userId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<List<StockpointData>>(content, "data", data);
            AppendContent<Guid>(content, "userId", userId);

            var actionName = "SaveStockPointData";
            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async form of SaveStockPointData; it returns no value.
        /// </summary>
        public async Task SaveStockPointDataAsync(Principal p, List<StockpointData> data, Guid userId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<List<StockpointData>>(content, "data", data);
            AppendContent<Guid>(content, "userId", userId);

            var actionName = "SaveStockPointData";
            await SendRequestAsync(actionName, content, true);
        }

        /// <summary>
        /// Takes whole StockpointData objects rather than ids and sends the list under the key
        /// data. No result value is returned.
        /// </summary>
        public void DeleteStockpoint(string orgId, List<StockpointData> data)
        {
            var content = GetContents();
            AppendContent<string>(content, "orgId", orgId);
            AppendContent<List<StockpointData>>(content, "data", data);

            var actionName = "DeleteStockpoint";
            SendRequest(actionName, content, true);
        }

        /// <summary>
        /// Async form of DeleteStockpoint.
        /// </summary>
        public async Task DeleteStockpointAsync(string orgId, List<StockpointData> data)
        {
            var content = GetContents();
            AppendContent<string>(content, "orgId", orgId);
            AppendContent<List<StockpointData>>(content, "data", data);

            var actionName = "DeleteStockpoint";
            await SendRequestAsync(actionName, content, true);
        }
    }
}
