/*
 * Sends catalog model requests through ApiClientBase. ImportModel sends an ImportModelDto with two
 * optional settings, and GetModelByName looks a model up by name; both return a CatalogModel read
 * from the reply. Every method fills the GetContents dictionary by AppendContent and names its
 * operation with a constant, in a blocking and an awaitable form.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GARMEVIO.Catalog.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class CatalogModelServiceRemote : ApiClientBase, ICatalogModelService
  {
        public CatalogModelServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "CatalogModelService";
        }

        /// <summary>
        /// allowBarcodeBlank and masterId are nullable and are passed to AppendContent even when
        /// they hold no value, so this method makes no choice between null and a set value. The
        /// CatalogModel returned is whatever SendRequest reads back for the import.
        /// </summary>
        public GARMEVIO.Catalog.Contracts.CatalogModel ImportModel(GARMEVIO.Users.Client.Principal p, GARMEVIO.Catalog.Contracts.ImportModelDto importModelDto, System.Nullable<bool> allowBarcodeBlank, System.Nullable<System.Guid> masterId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "importModelDto", importModelDto);
            this.AppendContent(items, "allowBarcodeBlank", allowBarcodeBlank);
            this.AppendContent(items, "masterId", masterId);
            const string methodName = "ImportModel";
            return this.SendRequest<GARMEVIO.Catalog.Contracts.CatalogModel>(methodName, items, true);
        }

        /// <summary>
        /// Awaitable twin of ImportModel, with the same four keys in the same order.
        /// </summary>
        public async Task<GARMEVIO.Catalog.Contracts.CatalogModel> ImportModelAsync(GARMEVIO.Users.Client.Principal p, GARMEVIO.Catalog.Contracts.ImportModelDto importModelDto, System.Nullable<bool> allowBarcodeBlank, System.Nullable<System.Guid> masterId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "importModelDto", importModelDto);
            this.AppendContent(items, "allowBarcodeBlank", allowBarcodeBlank);
            this.AppendContent(items, "masterId", masterId);
            const string methodName = "ImportModel";
            return await this.SendRequestAsync<GARMEVIO.Catalog.Contracts.CatalogModel>(methodName, items, true);
        }

        /// <summary>
        /// Only the principal and the name string are sent; this method applies no matching,
        /// trimming or case rule to modelName.
        /// </summary>
        public GARMEVIO.Catalog.Contracts.CatalogModel GetModelByName(GARMEVIO.Users.Client.Principal p, string modelName) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "modelName", modelName);
            const string methodName = "GetModelByName";
            return this.SendRequest<GARMEVIO.Catalog.Contracts.CatalogModel>(methodName, items, true);
        }

        public async Task<GARMEVIO.Catalog.Contracts.CatalogModel> GetModelByNameAsync(GARMEVIO.Users.Client.Principal p, string modelName) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "modelName", modelName);
            const string methodName = "GetModelByName";
            return await this.SendRequestAsync<GARMEVIO.Catalog.Contracts.CatalogModel>(methodName, items, true);
        }
    }
}
