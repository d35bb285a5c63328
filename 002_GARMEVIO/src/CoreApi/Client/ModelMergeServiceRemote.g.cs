using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.CoreApi.Client;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
   public class ModelMergeServiceRemote : ApiClientBase, GARMEVIO.Stock.Contracts.IModelMergeService
   {
      public ModelMergeServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
         : base(apiUrl, authToken)
      {
         ServiceName = "ModelMergeService";
      }

        public void Merge(Principal principal, Guid masterIdToMergeInto, IEnumerable<Guid> masterIdsToMergeFrom)
        {
          var parameters = GetContents();
          AppendContent(parameters, "principal", principal);
AppendContent(parameters, "masterIdToMergeInto", masterIdToMergeInto);
AppendContent(parameters, "masterIdsToMergeFrom", masterIdsToMergeFrom);
            string operationName = "Merge";
            SendRequest(operationName, parameters, true);
        }

        public async Task MergeAsync(Principal principal, Guid masterIdToMergeInto, IEnumerable<Guid> masterIdsToMergeFrom)
        {
          var parameters = GetContents();
          AppendContent(parameters, "principal", principal);
AppendContent(parameters, "masterIdToMergeInto", masterIdToMergeInto);
AppendContent(parameters, "masterIdsToMergeFrom", masterIdsToMergeFrom);
            string operationName = "Merge";
            await SendRequestAsync(operationName, parameters, true);
        }
    }
}
