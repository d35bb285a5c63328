/*
 * Declares a search-suggestion lookup that takes a Principal and ModelSearchParameters and returns
 * suggestion strings, with an async twin.
 */
using System.Collections.Generic;
using GARMEVIO.Stock.Contracts.ModelSearch.Dtos;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts.ModelSearch
{
    public interface IModelSearchService
    {
        List<string> GetSearchSuggestions(Principal principal, ModelSearchParameters searchParams);
        Task<List<string>> GetSearchSuggestionsAsync(Principal principal, ModelSearchParameters searchParams);
    }
}
