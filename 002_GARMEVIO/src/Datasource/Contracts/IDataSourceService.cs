    /*
     * Declares data source lookups for a Principal, all of which return untyped DataSets. The
     * first is a browser view filtered by master, manufacturer and category Guids plus upc,
     * description and model text. The others are the master categories of one manufacturer and the
     * manufacturer list. Each has a Task-returning twin.
     */
    using System.Threading.Tasks;

    using GARMEVIO.Users.Client;

    using System;
    using System.Data;

    namespace GARMEVIO.Datasource.Contracts
    {
        public interface IDataSourceService
        {
            DataSet GetDataSourceBrowserView(Principal p, Guid masterId, Guid manufacturerId, Guid categoryId, string upc, string description, string model);

            Task<DataSet> GetDataSourceBrowserViewAsync(Principal p, Guid masterId, Guid manufacturerId, Guid categoryId, string upc, string description, string model);

            DataSet GetDataSourceMasterCategoriesByManufacturerId(Principal p, Guid manufacturerId);

            Task<DataSet> GetDataSourceMasterCategoriesByManufacturerIdAsync(Principal p, Guid manufacturerId);

            DataSet GetDataSourceManufacturers(Principal p);

            Task<DataSet> GetDataSourceManufacturersAsync(Principal p);
        }
    }
