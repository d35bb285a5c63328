/*
 * Declares reads of service schedule data scoped to an organization ID: a criteria-filtered view
 * and one work order's event history, each as a blocking call plus a Task-returning twin.
 */
#region using

using System;
using System.Threading.Tasks;

#endregion

namespace GARMEVIO.Service.Contracts
{
    public interface IServiceScheduleService
    {
        /// <summary>
        /// Results come wrapped in a paging envelope; the async twin below takes the same
        /// arguments.
        /// </summary>
        ServiceScheduleViewPagingEnvelope GetPagedServiceScheduleView(string orgId, ServiceScheduleSearchCriteria criteria);

        Task<ServiceScheduleViewPagingEnvelope> GetPagedServiceScheduleViewAsync(string orgId, ServiceScheduleSearchCriteria criteria);

        /// <summary>
        ///     Gets Service Events History
        /// </summary>
        ServiceEventsHistoryDto GetServiceEventHistory(string orgId, Guid workOrderId);

        /// <summary>
        ///     Gets Service Events History
        /// </summary>
        Task<ServiceEventsHistoryDto> GetServiceEventHistoryAsync(string orgId, Guid workOrderId);
    }
}
