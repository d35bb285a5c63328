/*
 * Looks up external id mappings for one twId through a remote API as IExternalIdsService. Both
 * methods put the principal and twId into the dictionary from GetContents and send the
 * GetExternalIdMappingsByTWId action with true, reading a list back.
 */
using System.Collections.Generic;
using GARMEVIO.Integration.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class ExternalIdsServiceRemote : ApiClientBase, IExternalIdsService
    {
        public ExternalIdsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "ExternalIdsService";
        }

        /// <summary>
        /// The principal is sent under the key "principal", not the "p" the other clients here use,
        /// so the two spellings are not interchangeable when editing this request.
        /// </summary>
        public List<ExternalIdMapping> GetExternalIdMappingsByTWId(Principal principal, System.Guid twId)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "twId", twId);
            string action = "GetExternalIdMappingsByTWId";
            return SendRequest<List<ExternalIdMapping>>(action, contents, true);
        }
        public async System.Threading.Tasks.Task<List<ExternalIdMapping>> GetExternalIdMappingsByTWIdAsync(Principal principal, System.Guid twId)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "twId", twId);
            string action = "GetExternalIdMappingsByTWId";
            return await SendRequestAsync<List<ExternalIdMapping>>(action, contents, true);
        }
    }
}
