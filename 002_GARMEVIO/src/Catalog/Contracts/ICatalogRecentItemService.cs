/*
 * Declares listing recently viewed and recently added catalog models, and recording a model view
 * for the Principal.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Catalog.Contracts
{
    public interface ICatalogRecentItemService
    {
        List<CatalogModel> GetRecentlyViewed(Principal principal);
        Task<List<CatalogModel>> GetRecentlyViewedAsync(Principal principal);

        void RecordView(Principal principal, Guid modelId);
        Task RecordViewAsync(Principal principal, Guid modelId);

        List<CatalogModel> GetRecentlyAdded(Principal principal);
        Task<List<CatalogModel>> GetRecentlyAddedAsync(Principal principal);
    }
}
