/*
 * Declares importing a catalog model and finding one by name.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Catalog.Contracts
{
    public interface ICatalogModelService
    {
        /// <summary>
        /// C# applies interface defaults only when the call goes through this interface type.
        /// Through an implementing class, that class's own defaults apply.
        /// </summary>
        CatalogModel ImportModel(Principal p, ImportModelDto importModelDto, bool? allowBarcodeBlank = false, Guid? masterId = null);
        Task<CatalogModel> ImportModelAsync(Principal p, ImportModelDto importModelDto, bool? allowBarcodeBlank = false, Guid? masterId = null);

        CatalogModel GetModelByName(Principal p, string modelName);
        Task<CatalogModel> GetModelByNameAsync(Principal p, string modelName);
    }
}
