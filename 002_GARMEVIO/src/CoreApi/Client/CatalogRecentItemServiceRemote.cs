/*
 * Passes catalog recent-item calls to ApiClientBase. RecordView sends a principal and one model id
 * and reads nothing back, while GetRecentlyViewed and GetRecentlyAdded send only the principal and
 * read a list of CatalogModel. Each method has a blocking and an awaitable form, built the same
 * way from the GetContents dictionary filled by AppendContent. Nothing in this class links the
 * calls to one another; each request is built on its own.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GARMEVIO.Catalog.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class CatalogRecentItemServiceRemote : ApiClientBase, ICatalogRecentItemService
  {
        public CatalogRecentItemServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "CatalogRecentItemService";
        }

        /// <summary>
        /// Sends the principal under "principal", not "p", and reads a CatalogModel list, which is
        /// returned to the caller as read, even when empty.
        /// </summary>
        public System.Collections.Generic.List<GARMEVIO.Catalog.Contracts.CatalogModel> GetRecentlyViewed(GARMEVIO.Users.Client.Principal principal) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "principal", principal);
            const string methodName = "GetRecentlyViewed";
            return this.SendRequest<System.Collections.Generic.List<GARMEVIO.Catalog.Contracts.CatalogModel>>(methodName, items, true);
        }

        public async Task<System.Collections.Generic.List<GARMEVIO.Catalog.Contracts.CatalogModel>> GetRecentlyViewedAsync(GARMEVIO.Users.Client.Principal principal) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "principal", principal);
            const string methodName = "GetRecentlyViewed";
            return await this.SendRequestAsync<System.Collections.Generic.List<GARMEVIO.Catalog.Contracts.CatalogModel>>(methodName, items, true);
        }

        /// <summary>
        /// Reports a single modelId through the non-generic SendRequest, so nothing comes back.
        /// Calling it twice for the same model builds two identical requests, because nothing here
        /// removes duplicates.
        /// </summary>
        public void RecordView(GARMEVIO.Users.Client.Principal principal, System.Guid modelId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "principal", principal);
            this.AppendContent(items, "modelId", modelId);
            const string methodName = "RecordView";
            this.SendRequest(methodName, items, true);
        }

        public async Task RecordViewAsync(GARMEVIO.Users.Client.Principal principal, System.Guid modelId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "principal", principal);
            this.AppendContent(items, "modelId", modelId);
            const string methodName = "RecordView";
            await this.SendRequestAsync(methodName, items, true);
        }

        /// <summary>
        /// Differs from GetRecentlyViewed only in its method-name string, so keeping these two
        /// constants distinct is the only thing here that tells the two requests apart.
        /// </summary>
        public System.Collections.Generic.List<GARMEVIO.Catalog.Contracts.CatalogModel> GetRecentlyAdded(GARMEVIO.Users.Client.Principal principal) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "principal", principal);
            const string methodName = "GetRecentlyAdded";
            return this.SendRequest<System.Collections.Generic.List<GARMEVIO.Catalog.Contracts.CatalogModel>>(methodName, items, true);
        }

        public async Task<System.Collections.Generic.List<GARMEVIO.Catalog.Contracts.CatalogModel>> GetRecentlyAddedAsync(GARMEVIO.Users.Client.Principal principal) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "principal", principal);
            const string methodName = "GetRecentlyAdded";
            return await this.SendRequestAsync<System.Collections.Generic.List<GARMEVIO.Catalog.Contracts.CatalogModel>>(methodName, items, true);
        }
    }
}
