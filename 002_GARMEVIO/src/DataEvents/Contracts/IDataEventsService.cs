/*
 * Declares Cdc status checks: per-topic status for named instances, a true/false check against a
 * maximum delay in seconds, the monitor's status, and its delay as a nullable double. None of
 * these take a Principal, and each has a Task-returning twin.
 */
namespace GARMEVIO.DataEvents.Contracts
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface IDataEventsService
    {
        List<TopicStatus> GetCdcStatus(string[] instanceNames);

        Task<List<TopicStatus>> GetCdcStatusAsync(string[] instanceNames);

        bool IsCdcRunning(double maxDelayInSeconds);

        Task<bool> IsCdcRunningAsync(double maxDelayInSeconds);

        CdcMonitorStatus GetCdcMonitorStatus();

        Task<CdcMonitorStatus> GetCdcMonitorStatusAsync();

        double? GetCdcMonitorDelay();

        Task<double?> GetCdcMonitorDelayAsync();
    }
}
