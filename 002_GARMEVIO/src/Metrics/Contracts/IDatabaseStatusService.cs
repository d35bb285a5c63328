/*
 * Declares three parameterless database checks, for upsized, downsized and nightly index job
 * success, each returning a bool and each with a Task-returning twin.
 */
using System.Threading.Tasks;

namespace GARMEVIO.Metrics.Contracts
{
    public interface IDatabaseStatusService
    {
        bool IsDatabaseUpsized();

        Task<bool> IsDatabaseUpsizedAsync();

        bool IsDatabaseDownsized();

        Task<bool> IsDatabaseDownsizedAsync();

        bool DidNightlyIndexJobSucceed();

        Task<bool> DidNightlyIndexJobSucceedAsync();
    }
}
