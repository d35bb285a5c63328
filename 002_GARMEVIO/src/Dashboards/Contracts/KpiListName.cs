/*
 * Selects which KpiDto list IKpiCloudService.GetKpis returns.
 */
namespace GARMEVIO.Dashboards.Contracts
{
    public enum KpiListName
    {
        Tools = 0,
        Materials = 1,
        TransferCount = 2,
        Service = 3,
        Purchasing = 4,
        System = 5
    }
}
