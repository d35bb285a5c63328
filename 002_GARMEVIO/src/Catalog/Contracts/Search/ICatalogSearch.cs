/*
 * Declares catalog text suggestions, catalog search, and fetching one model by string ids plus
 * csp.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Catalog.Contracts.Search
{
    public interface ICatalogSearch
    {
        /// <summary>
        /// Suggest takes no Principal, unlike the other methods; max caps how many suggestions
        /// return.
        /// </summary>
        List<string> Suggest(string text, int max);
        Task<List<string>> SuggestAsync(string text, int max);
        CatalogSearchResponseDto SearchCatalog(Principal p, CatalogSearchRequestDto catalogSearchRequestDto);
        Task<CatalogSearchResponseDto> SearchCatalogAsync(Principal p, CatalogSearchRequestDto catalogSearchRequestDto);
        CatalogModel Get(Principal principal, string masterId, string catalogModelId, string csp);
        Task<CatalogModel> GetAsync(Principal principal, string masterId, string catalogModelId, string csp);
    }
}
