/*
 * Carries IBrowserService queries to ApiClientBase. Every method fills the GetContents dictionary
 * with its arguments through AppendContent, sends it with a constant method name and returns the
 * reply read as the declared type. These methods take orgId as a plain string rather than a
 * Principal, and each has an awaitable twin that uses the same keys in the same order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GARMEVIO.Stock.Contracts;

namespace GARMEVIO.CoreApi.Client
{
    public class BrowserServiceRemote : ApiClientBase, IBrowserService
  {
        public BrowserServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "BrowserService";
        }

        /// <summary>
        /// The criteria object travels under the one-letter key "c" beside orgId. A BrowserCriteria
        /// returned by BrowserCriteriaFactoryRemote.CreateScanbox has the matching type and can be
        /// passed straight in.
        /// </summary>
        public System.Collections.Generic.List<GARMEVIO.Stock.Contracts.BrowserView> Get(GARMEVIO.Stock.Contracts.BrowserCriteria c, string orgId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "c", c);
            this.AppendContent(items, "orgId", orgId);
            const string methodName = "Get";
            return this.SendRequest<System.Collections.Generic.List<GARMEVIO.Stock.Contracts.BrowserView>>(methodName, items, true);
        }

        public async Task<System.Collections.Generic.List<GARMEVIO.Stock.Contracts.BrowserView>> GetAsync(GARMEVIO.Stock.Contracts.BrowserCriteria c, string orgId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "c", c);
            this.AppendContent(items, "orgId", orgId);
            const string methodName = "Get";
            return await this.SendRequestAsync<System.Collections.Generic.List<GARMEVIO.Stock.Contracts.BrowserView>>(methodName, items, true);
        }

        /// <summary>
        /// Checks one master against one stock point. The two Guids and orgId go out as three
        /// separate keys, and a single bool is read back.
        /// </summary>
        public bool IsInStock(System.Guid masterId, System.Guid stockPointId, string orgId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "masterId", masterId);
            this.AppendContent(items, "stockPointId", stockPointId);
            this.AppendContent(items, "orgId", orgId);
            const string methodName = "IsInStock";
            return this.SendRequest<bool>(methodName, items, true);
        }

        public async Task<bool> IsInStockAsync(System.Guid masterId, System.Guid stockPointId, string orgId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "masterId", masterId);
            this.AppendContent(items, "stockPointId", stockPointId);
            this.AppendContent(items, "orgId", orgId);
            const string methodName = "IsInStock";
            return await this.SendRequestAsync<bool>(methodName, items, true);
        }

        /// <summary>
        /// category and type are nullable, and both are passed to AppendContent even when they hold
        /// no value; this method does no null check of its own on them or on assets.
        /// </summary>
        public System.Collections.Generic.List<GARMEVIO.Stock.Contracts.BrowserView> GetAssets(string orgId, System.Collections.Generic.List<GARMEVIO.Stock.Contracts.Asset> assets, System.Nullable<System.Guid> category, System.Nullable<GARMEVIO.Stock.Contracts.AssetType> type) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "orgId", orgId);
            this.AppendContent(items, "assets", assets);
            this.AppendContent(items, "category", category);
            this.AppendContent(items, "type", type);
            const string methodName = "GetAssets";
            return this.SendRequest<System.Collections.Generic.List<GARMEVIO.Stock.Contracts.BrowserView>>(methodName, items, true);
        }

        /// <summary>
        /// Uses the same four keys in the same order as GetAssets, so keep the two in step when
        /// adding a filter.
        /// </summary>
        public async Task<System.Collections.Generic.List<GARMEVIO.Stock.Contracts.BrowserView>> GetAssetsAsync(string orgId, System.Collections.Generic.List<GARMEVIO.Stock.Contracts.Asset> assets, System.Nullable<System.Guid> category, System.Nullable<GARMEVIO.Stock.Contracts.AssetType> type) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "orgId", orgId);
            this.AppendContent(items, "assets", assets);
            this.AppendContent(items, "category", category);
            this.AppendContent(items, "type", type);
            const string methodName = "GetAssets";
            return await this.SendRequestAsync<System.Collections.Generic.List<GARMEVIO.Stock.Contracts.BrowserView>>(methodName, items, true);
        }
    }
}
