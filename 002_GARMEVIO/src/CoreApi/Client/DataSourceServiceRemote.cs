/*
 * Fetches data-source browsing results from a remote service as DataSet objects: a filtered
 * browser view, the master categories for one manufacturer, and the manufacturer list. Each method
 * fills a contents dictionary with the principal and its filters. It then calls
 * SendRequestReturnDataSet or SendRequestReturnDataSetAsync, which return a DataSet directly
 * instead of going through the generic SendRequest<T> that the other clients here use. Blocking
 * and Async forms send identical contents, and all six methods pass UseToken: true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Datasource.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class DataSourceServiceRemote : ApiClientBase, IDataSourceService
    {
        public DataSourceServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "DataSourceService";
        }

        /// <summary>
        /// Six filters follow the principal: three Guids, then three strings. AppendContent is
        /// called for each one whatever its value, and nothing here treats Guid.Empty or a null
        /// string as "no filter"; any such meaning is left to the receiver.
        /// </summary>
        public System.Data.DataSet GetDataSourceBrowserView(GARMEVIO.Users.Client.Principal p, System.Guid masterId, System.Guid manufacturerId, System.Guid categoryId, System.String upc, System.String description, System.String model)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<System.Guid>(contents, "masterId", masterId);
            AppendContent<System.Guid>(contents, "manufacturerId", manufacturerId);
            AppendContent<System.Guid>(contents, "categoryId", categoryId);
            AppendContent<System.String>(contents, "upc", upc);
            AppendContent<System.String>(contents, "description", description);
            AppendContent<System.String>(contents, "model", model);
            string url = "GetDataSourceBrowserView";

            // SendRequestReturnDataSet is used instead of SendRequest<DataSet>, so the DataSet
            // result takes a dedicated method in the base class rather than the generic one.
            return SendRequestReturnDataSet(url, contents, UseToken: true);
        }

        public async Task<System.Data.DataSet> GetDataSourceBrowserViewAsync(GARMEVIO.Users.Client.Principal p, System.Guid masterId, System.Guid manufacturerId, System.Guid categoryId, System.String upc, System.String description, System.String model)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<System.Guid>(contents, "masterId", masterId);
            AppendContent<System.Guid>(contents, "manufacturerId", manufacturerId);
            AppendContent<System.Guid>(contents, "categoryId", categoryId);
            AppendContent<System.String>(contents, "upc", upc);
            AppendContent<System.String>(contents, "description", description);
            AppendContent<System.String>(contents, "model", model);
            string url = "GetDataSourceBrowserView";

            // Same seven entries and operation name as the blocking form; the DataSet is available
            // once the awaited task completes.
            return await SendRequestReturnDataSetAsync(url, contents, UseToken: true);
        }

        /// <summary>
        /// Same shape as GetDataSourceManufacturers plus one "manufacturerId" entry that narrows
        /// the request to a single manufacturer.
        /// </summary>
        public System.Data.DataSet GetDataSourceMasterCategoriesByManufacturerId(GARMEVIO.Users.Client.Principal p, System.Guid manufacturerId)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<System.Guid>(contents, "manufacturerId", manufacturerId);
            string url = "GetDataSourceMasterCategoriesByManufacturerId";

            return SendRequestReturnDataSet(url, contents, UseToken: true);
        }

        public async Task<System.Data.DataSet> GetDataSourceMasterCategoriesByManufacturerIdAsync(GARMEVIO.Users.Client.Principal p, System.Guid manufacturerId)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<System.Guid>(contents, "manufacturerId", manufacturerId);
            string url = "GetDataSourceMasterCategoriesByManufacturerId";

            return await SendRequestReturnDataSetAsync(url, contents, UseToken: true);
        }

        /// <summary>
        /// Only the principal is sent, so from this side the request varies only with who is
        /// calling.
        /// </summary>
        public System.Data.DataSet GetDataSourceManufacturers(GARMEVIO.Users.Client.Principal p)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            string url = "GetDataSourceManufacturers";

            return SendRequestReturnDataSet(url, contents, UseToken: true);
        }

        public async Task<System.Data.DataSet> GetDataSourceManufacturersAsync(GARMEVIO.Users.Client.Principal p)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            string url = "GetDataSourceManufacturers";

            return await SendRequestReturnDataSetAsync(url, contents, UseToken: true);
        }
    }
}
