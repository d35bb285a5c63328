/*
 * Wraps the three IScanBoxService search operations as remote calls through ApiClientBase, each in
 * a blocking and a Task-returning form. Every method starts a payload with GetContents, appends
 * the Principal, the search text and the filter arguments under keys matching their parameter
 * names, and sends the payload to a path named after the operation. The reply comes back as the
 * list type given in the generic argument. ScanModels and ScanModelsOrItems send the same five
 * keys and differ only in path and result type. ScanItems filters by assignedToId in place of
 * includeItemScan.
 */
namespace GARMEVIO.CoreApi.Client
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading.Tasks;
    using GARMEVIO.Stock.Contracts;
    using GARMEVIO.Users.Client;
    using GARMEVIO.Mobile.Shared.Dto;

    public class ScanBoxServiceRemote : ApiClientBase, IScanBoxService
    {
        /// <summary>
        /// ServiceName is set here before any search can run, so all three paths are sent under the
        /// ScanBoxService name.
        /// </summary>
        public ScanBoxServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            this.ServiceName = "ScanBoxService";
        }

        #region <IScanBoxService Methods>

        /// <summary>
        /// The nullable filters assetType, stockpointId and assignedToId are appended even when
        /// they have no value, so each request makes all five AppendContent calls. How a null
        /// filter is encoded is up to AppendContent.
        /// </summary>
        public List<BrowserView> ScanItems(Principal p, string search, AssetType? assetType, Guid? stockpointId, Guid? assignedToId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "search", search);
            this.AppendContent(contents, "assetType", assetType);
            this.AppendContent(contents, "stockpointId", stockpointId);
            this.AppendContent(contents, "assignedToId", assignedToId);
            var path = "ScanItems";
            return this.SendRequest<List<BrowserView>>(path, contents);
        }

        /// <summary>
        /// Builds the same five-key payload as ScanItems for the same path. It returns a Task the
        /// caller awaits instead of a finished list.
        /// </summary>
        public async Task<List<BrowserView>> ScanItemsAsync(Principal p, string search, AssetType? assetType, Guid? stockpointId, Guid? assignedToId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "search", search);
            this.AppendContent(contents, "assetType", assetType);
            this.AppendContent(contents, "stockpointId", stockpointId);
            this.AppendContent(contents, "assignedToId", assignedToId);
            var path = "ScanItems";
            return await this.SendRequestAsync<List<BrowserView>>(path, contents);
        }

        /// <summary>
        /// includeItemScan is a plain bool, so it always carries a value; it sits between search
        /// and the nullable filters. The reply is read as a List&lt;ModelDto&gt;.
        /// </summary>
        public List<ModelDto> ScanModels(Principal p, string search, bool includeItemScan, AssetType? assetType, Guid? stockpointId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "search", search);
            this.AppendContent(contents, "includeItemScan", includeItemScan);
            this.AppendContent(contents, "assetType", assetType);
            this.AppendContent(contents, "stockpointId", stockpointId);
            var path = "ScanModels";
            return this.SendRequest<List<ModelDto>>(path, contents);
        }

        public async Task<List<ModelDto>> ScanModelsAsync(Principal p, string search, bool includeItemScan, AssetType? assetType, Guid? stockpointId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "search", search);
            this.AppendContent(contents, "includeItemScan", includeItemScan);
            this.AppendContent(contents, "assetType", assetType);
            this.AppendContent(contents, "stockpointId", stockpointId);
            var path = "ScanModels";
            return await this.SendRequestAsync<List<ModelDto>>(path, contents);
        }

        /// <summary>
        /// Sends exactly the same keys in the same order as ScanModels; only the path and the
        /// ModelItemSearchResult element type differ. Adding a filter to one scan does not add it
        /// to the other or to either async form.
        /// </summary>
        public List<ModelItemSearchResult> ScanModelsOrItems(Principal p, string search, bool includeItemScan, AssetType? assetType, Guid? stockpointId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "search", search);
            this.AppendContent(contents, "includeItemScan", includeItemScan);
            this.AppendContent(contents, "assetType", assetType);
            this.AppendContent(contents, "stockpointId", stockpointId);
            var path = "ScanModelsOrItems";
            return this.SendRequest<List<ModelItemSearchResult>>(path, contents);
        }

        /// <summary>
        /// Awaits SendRequestAsync with the same payload and path as ScanModelsOrItems, so the two
        /// must be kept in step.
        /// </summary>
        public async Task<List<ModelItemSearchResult>> ScanModelsOrItemsAsync(Principal p, string search, bool includeItemScan, AssetType? assetType, Guid? stockpointId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "search", search);
            this.AppendContent(contents, "includeItemScan", includeItemScan);
            this.AppendContent(contents, "assetType", assetType);
            this.AppendContent(contents, "stockpointId", stockpointId);
            var path = "ScanModelsOrItems";
            return await this.SendRequestAsync<List<ModelItemSearchResult>>(path, contents);
        }

        #endregion
    }
}
