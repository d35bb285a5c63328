/*
 * Asks a remote image catalog for an image of a model. FindImageForModel sends make, model and
 * revision under keys of the same names, with no principal, and returns the Uri that the call
 * yields.
 */
using GARMEVIO.Datasource.Contracts.ImageCatalog;
using System;
using System.Threading.Tasks;

namespace GARMEVIO.CoreApi.Client
{
    public class ImageCatalogCacheRemote : ApiClientBase, IImageCatalogCache
    {
        public ImageCatalogCacheRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "ImageCatalogCache";
        }

        /// <summary>
        /// None of the three strings is checked here for null or empty before it is appended.
        /// </summary>
        public Uri FindImageForModel(string make, string model, string revision)
        {
            var contents = GetContents();
            AppendContent(contents, "make", make); AppendContent(contents, "model", model); AppendContent(contents, "revision", revision);
            const string UriPath = "FindImageForModel";

            return SendRequest<Uri>(UriPath, contents,true);
        }
        /// <summary>
        /// Sends the same contents to the same path as FindImageForModel, and awaits the typed Uri
        /// result.
        /// </summary>
        public async Task<Uri> FindImageForModelAsync(string make, string model, string revision)
        {
            var contents = GetContents();
            AppendContent(contents, "make", make); AppendContent(contents, "model", model); AppendContent(contents, "revision", revision);
            const string UriPath = "FindImageForModel";

            return await SendRequestAsync<Uri>(UriPath, contents,true);
        }
     }
}
