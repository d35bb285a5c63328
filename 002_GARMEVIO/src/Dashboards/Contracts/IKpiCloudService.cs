/*
 * Declares retrieval of a KpiDto list for a Principal, chosen by a KpiListName value, in
 * synchronous and Task-returning forms.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Dashboards.Contracts
{
    public interface IKpiCloudService
    {
        List<KpiDto> GetKpis(Principal p, KpiListName kpiListName);

        Task<List<KpiDto>> GetKpisAsync(Principal p, KpiListName kpiListName);
    }
}
