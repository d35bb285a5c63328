/*
 * Reads and saves lease or rental contract records keyed by item id, each operation in a blocking
 * and a Task-returning form.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    public interface ILeaseRentalContractsService
    {
        List<LeaseRentalContractDto> GetLeaseInfo(Guid itemId);

        Task<List<LeaseRentalContractDto>> GetLeaseInfoAsync(Guid itemId);

        void SaveLeaseInfo(LeaseRentalContractDto lease);

        Task SaveLeaseInfoAsync(LeaseRentalContractDto lease);
    }
}
