using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.CoreApi.Client;
using GARMEVIO.Stock.Contracts.ModelSearch.Dtos;
using GARMEVIO.Stock.Contracts.ModelSearch;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
   public class ModelSearchServiceRemote : ApiClientBase, GARMEVIO.Stock.Contracts.ModelSearch.IModelSearchService
   {
      public ModelSearchServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
         : base(apiUrl, authToken)
      {
         ServiceName = "ModelSearchService";
      }

        public List<String> GetSearchSuggestions(Principal principal, ModelSearchParameters searchParams)
        {
          var parameters = GetContents();
          AppendContent(parameters, "principal", principal);
AppendContent(parameters, "searchParams", searchParams);
            string operationName = "GetSearchSuggestions";
            return SendRequest<List<String>>(operationName, parameters, true);
        }

        public async Task<List<String>> GetSearchSuggestionsAsync(Principal principal, ModelSearchParameters searchParams)
        {
          var parameters = GetContents();
          AppendContent(parameters, "principal", principal);
AppendContent(parameters, "searchParams", searchParams);
            string operationName = "GetSearchSuggestions";
            return await SendRequestAsync<List<String>>(operationName, parameters, true);
        }
    }
}
