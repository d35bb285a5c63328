/*
 * Declares reading, saving and deleting billing hourly usage records, each as a blocking and
 * Task-returning pair.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Billing.Contracts.DataSets;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Billing.Contracts
{
    public interface IBillingHourlyUsageService
    {
        /// <summary>
        /// The view takes only the Principal, while the list below is narrowed to one cost center.
        /// </summary>
        dsBillingHourlyUsageView GetBillingHourlyUsageView(Principal p);
        Task<dsBillingHourlyUsageView> GetBillingHourlyUsageViewAsync(Principal p);

        List<BillingHourlyUsageDto> GetBillingHourlyUsageList(Principal p, Guid costCenterId);
        Task<List<BillingHourlyUsageDto>> GetBillingHourlyUsageListAsync(Principal p, Guid costCenterId);

        /// <summary>
        /// Takes an untyped DataSet, whereas SaveList takes DTOs.
        /// </summary>
        void Save(Principal p, DataSet dsView);
        Task SaveAsync(Principal p, DataSet dsView);

        void SaveList(Principal p, List<BillingHourlyUsageDto> billingHourlyUsageDto);
        Task SaveListAsync(Principal p, List<BillingHourlyUsageDto> billingHourlyUsageDto);

        void DeleteBillingHourlyUsage(Principal p, Guid recordId);
        Task DeleteBillingHourlyUsageAsync(Principal p, Guid recordId);
    }
}
