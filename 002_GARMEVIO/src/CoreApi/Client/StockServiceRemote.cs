/*
 * Forwards stock-quantity queries and quantity-item merge requests to a remote service, with the
 * transport inherited from ApiClientBase. Every method follows one pattern. GetContents starts a
 * payload, and AppendContent adds each argument under a string key. SendRequest or
 * SendRequestAsync then sends it under an action name with the flag true and returns the requested
 * type. Each synchronous method has an asynchronous twin that sends the same keys and action name.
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
    public class StockServiceRemote : ApiClientBase, IStockService
    {
        public StockServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // Set once after the base constructor runs, and no method in this class changes it, so
            // every call from an instance shares this value.
            ServiceName = "StockService";
        }

        /// <summary>
        /// The action name sent is GetQuantityByAsset rather than the method's own name, and the
        /// asset travels under the one-letter key a.
        /// </summary>
        public Int32 GetQuantity(string orgId, Asset a)
        {
            var content = GetContents();
            AppendContent<string>(content, "orgId", orgId);
            AppendContent<Asset>(content, "a", a);

            var actionName = "GetQuantityByAsset";
            return SendRequest<Int32>(actionName, content, true);
        }

        /// <summary>
        /// Mirrors GetQuantity key for key. Changing an action name or key in one twin but not the
        /// other makes the two paths send different requests.
        /// </summary>
        public async Task<Int32> GetQuantityAsync(string orgId, Asset a)
        {
            var content = GetContents();
            AppendContent<string>(content, "orgId", orgId);
            AppendContent<Asset>(content, "a", a);

            var actionName = "GetQuantityByAsset";
            return await SendRequestAsync<Int32>(actionName, content, true);
        }

        /// <summary>
        /// The result type requested is Dictionary&lt;Asset, int&gt;, so callers look up each
        /// asset's quantity by its Asset key.
        /// </summary>
        public Dictionary<Asset, int> GetQuantitiesForAssets(Principal p, List<Asset> assets)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<List<Asset>>(content, "assets", assets);

            var actionName = "GetQuantitiesForAssets";
            return SendRequest<Dictionary<Asset, int>>(actionName, content, true);
        }

        public async Task<Dictionary<Asset, int>> GetQuantitiesForAssetsAsync(Principal p, List<Asset> assets)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "p", p);
            AppendContent<List<Asset>>(content, "assets", assets);

            var actionName = "GetQuantitiesForAssets";
            return await SendRequestAsync<Dictionary<Asset, int>>(actionName, content, true);
        }

        /// <summary>
        /// Only the principal and the model id are sent; the list of BrowserView items comes back
        /// as the typed result.
        /// </summary>
        public List<BrowserView> ListQuantityItemsToMerge(Principal principal, Guid modelId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "principal", principal);
            AppendContent<Guid>(content, "modelId", modelId);

            var actionName = "ListQuantityItemsToMerge";
            return SendRequest<List<BrowserView>>(actionName, content, true);
        }

        public async Task<List<BrowserView>> ListQuantityItemsToMergeAsync(Principal principal, Guid modelId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "principal", principal);
            AppendContent<Guid>(content, "modelId", modelId);

            var actionName = "ListQuantityItemsToMerge";
            return await SendRequestAsync<List<BrowserView>>(actionName, content, true);
        }

        /// <summary>
        /// survivingItemId is appended as Guid?, so a null value goes to AppendContent unchanged
        /// and is not replaced by Guid.Empty. The returned Guid is whatever the
        /// BeginMergeQuantityItems action sends back.
        /// </summary>
        public Guid BeginMergeQuantityItems(Principal principal, Guid modelId, Guid? survivingItemId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "principal", principal);
            AppendContent<Guid>(content, "modelId", modelId);
            AppendContent<Guid?>(content, "survivingItemId", survivingItemId);

            var actionName = "BeginMergeQuantityItems";
            return SendRequest<Guid>(actionName, content, true);
        }

        /// <summary>
        /// Same three keys and action as BeginMergeQuantityItems, including the nullable
        /// survivingItemId.
        /// </summary>
        public async Task<Guid> BeginMergeQuantityItemsAsync(Principal principal, Guid modelId, Guid? survivingItemId)
        {
            var content = GetContents();
            AppendContent<Principal>(content, "principal", principal);
            AppendContent<Guid>(content, "modelId", modelId);
            AppendContent<Guid?>(content, "survivingItemId", survivingItemId);

            var actionName = "BeginMergeQuantityItems";
            return await SendRequestAsync<Guid>(actionName, content, true);
        }
    }
}
