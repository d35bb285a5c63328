/*
 * Looks up a catalog image address for a make, model and revision. It passes them, with the
 * principal, through AppendContent into the GetContents dictionary and asks ApiClientBase for a
 * System.Uri under the method name FindImageForModel, in a blocking or an awaitable form.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GARMEVIO.Catalog.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class CatalogImageCacheRemote : ApiClientBase, ICatalogImageCache
  {
        public CatalogImageCacheRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "CatalogImageCache";
        }

        /// <summary>
        /// All three strings go out as separate keys with no trimming or null check here, so an
        /// empty string or null reaches AppendContent exactly as given. The reply is read as a Uri.
        /// </summary>
        public System.Uri FindImageForModel(GARMEVIO.Users.Client.Principal p, string make, string model, string revision) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "make", make);
            this.AppendContent(items, "model", model);
            this.AppendContent(items, "revision", revision);
            const string methodName = "FindImageForModel";
            return this.SendRequest<System.Uri>(methodName, items, true);
        }

        public async Task<System.Uri> FindImageForModelAsync(GARMEVIO.Users.Client.Principal p, string make, string model, string revision) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "make", make);
            this.AppendContent(items, "model", model);
            this.AppendContent(items, "revision", revision);
            const string methodName = "FindImageForModel";
            return await this.SendRequestAsync<System.Uri>(methodName, items, true);
        }
    }
}
