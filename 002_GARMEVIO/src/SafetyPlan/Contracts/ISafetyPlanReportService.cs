/*
 * Two reports are built for one plan header, each with a Task-returning twin. One returns the
 * report data as a DTO; the other returns a Guid rather than file content.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.SafetyPlan.Contracts
{
    public interface ISafetyPlanReportService
    {
        SafetyPlanReportDto GetSafetyPlanReportData(Principal p, Guid safetyPlanHeaderId);
        Task<SafetyPlanReportDto> GetSafetyPlanReportDataAsync(Principal p, Guid safetyPlanHeaderId);
        Guid DownloadSiteSafetyPlanReport(Principal p, Guid safetyPlanHeaderId);
        Task<Guid> DownloadSiteSafetyPlanReportAsync(Principal p, Guid safetyPlanHeaderId);
    }
}
