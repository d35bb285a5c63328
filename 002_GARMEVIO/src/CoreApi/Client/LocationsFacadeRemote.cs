/*
 * Fetches decommission records from the remote LocationsFacade by sending the principal and a
 * ListCriteria under keys p and criteria, in synchronous and awaitable forms that share the
 * operation name GetDecommissions.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Entities.Contracts;
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class LocationsFacadeRemote : ApiClientBase, ILocationsFacade
    {
        public LocationsFacadeRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "LocationsFacade";
        }
        /// <summary>
        /// The whole ListCriteria object is appended as one value, so its fields travel together
        /// under criteria rather than as separate keys. The reply is read as a list of
        /// DecommissionDto.
        /// </summary>
        public List<DecommissionDto> GetDecommissions(Principal p, ListCriteria criteria)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "criteria", criteria);
            var methodName = "GetDecommissions";
            return SendRequest<List<DecommissionDto>>(methodName, dict, true);
        }
        /// <summary>
        /// Builds the same two-key content as GetDecommissions and awaits the generic helper;
        /// exceptions surface when the task is awaited.
        /// </summary>
        public async Task<List<DecommissionDto>> GetDecommissionsAsync(Principal p, ListCriteria criteria)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "criteria", criteria);
            var methodName = "GetDecommissions";
            return await SendRequestAsync<List<DecommissionDto>>(methodName, dict, true);
        }
    }
}
