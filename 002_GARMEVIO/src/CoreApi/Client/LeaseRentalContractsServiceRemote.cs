/*
 * Reads and saves lease or rental contract records through the remote LeaseRentalContractsService.
 * GetLeaseInfo sends only an item id and expects a list of contracts. SaveLeaseInfo sends one
 * contract object through the send overload that has no result type. Each has a synchronous and an
 * awaitable form sharing the same operation name and key.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Stock.Contracts;

namespace GARMEVIO.CoreApi.Client
{
    public class LeaseRentalContractsServiceRemote : ApiClientBase, ILeaseRentalContractsService
    {
        public LeaseRentalContractsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "LeaseRentalContractsService";
        }
        /// <summary>
        /// No principal is sent with this lookup; the item id is the only argument.
        /// </summary>
        public List<LeaseRentalContractDto> GetLeaseInfo(Guid itemId)
        {
            var dict = GetContents();
            AppendContent(dict, "itemId", itemId);
            var methodName = "GetLeaseInfo";
            return SendRequest<List<LeaseRentalContractDto>>(methodName, dict, true);
        }
        public async Task<List<LeaseRentalContractDto>> GetLeaseInfoAsync(Guid itemId)
        {
            var dict = GetContents();
            AppendContent(dict, "itemId", itemId);
            var methodName = "GetLeaseInfo";
            return await SendRequestAsync<List<LeaseRentalContractDto>>(methodName, dict, true);
        }
        /// <summary>
        /// The whole contract is appended under lease, and nothing is read back, so the caller gets
        /// no saved copy or id.
        /// </summary>
        public void SaveLeaseInfo(LeaseRentalContractDto lease)
        {
            var dict = GetContents();
            AppendContent(dict, "lease", lease);
            var methodName = "SaveLeaseInfo";
            SendRequest(methodName, dict, true);
        }
        /// <summary>
        /// Awaits the untyped async helper, so the returned Task carries no value, only completion
        /// or failure.
        /// </summary>
        public async Task SaveLeaseInfoAsync(LeaseRentalContractDto lease)
        {
            var dict = GetContents();
            AppendContent(dict, "lease", lease);
            var methodName = "SaveLeaseInfo";
            await SendRequestAsync(methodName, dict, true);
        }
    }
}
