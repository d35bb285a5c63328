#region using

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

#endregion

namespace GARMEVIO.Scheduling.Contracts
{
    /// <summary>
    /// Contract for creating, reading, approving, rejecting and deleting schedules on behalf of a
    /// signed-in Principal. Every operation has a blocking form and a Task-returning form with the
    /// same parameters, so an implementation must keep each pair behaving alike.
    /// ApproveScheduleLines takes browser rows rather than ScheduleLinesDto, unlike
    /// RejectScheduleLines, and returns a single Guid for the whole list.
    /// </summary>
    public interface ISchedulingService
    {
        /// <summary>
        /// For CE only
        /// </summary>
        void Save(Principal p, ScheduleHeadersDto schedule);

        /// <summary>
        /// For CE only
        /// </summary>
        Task SaveAsync(Principal p, ScheduleHeadersDto schedule);

        /// <summary>
        /// For CE only
        /// </summary>
        ScheduleHeadersDto GetScheduleByScheduleId(Principal p, Guid scheduleHeaderId);

        /// <summary>
        /// For CE only
        /// </summary>
        Task<ScheduleHeadersDto> GetScheduleByScheduleIdAsync(Principal p, Guid scheduleHeaderId);

        /// <summary>
        /// For CE only
        /// </summary>
        List<ScheduleHeadersDto> GetAllSchedules(Principal p);

        /// <summary>
        /// For CE only
        /// </summary>
        Task<List<ScheduleHeadersDto>> GetAllSchedulesAsync(Principal p);

        /// <summary>
        /// For CE only
        /// </summary>
        List<SchedulingLineBrowserDto> GetViewSchedulingBrowserData(Principal p);

        /// <summary>
        /// For CE only
        /// </summary>
        Task<List<SchedulingLineBrowserDto>> GetViewSchedulingBrowserDataAsync(Principal p);

        /// <summary>
        /// For CE only
        /// </summary>
        void DeleteScheduleLine(Principal p, Guid scheduleLineId);

        /// <summary>
        /// For CE only
        /// </summary>
        Task DeleteScheduleLineAsync(Principal p, Guid scheduleLineId);

        /// <summary>
        /// For CE only
        /// </summary>
        void DeleteScheduleHeader(Principal p, Guid scheduleHeaderId);

        /// <summary>
        /// For CE only
        /// </summary>
        Task DeleteScheduleHeaderAsync(Principal p, Guid scheduleHeaderId);

        /// <summary>
        /// For CE only
        /// </summary>
        void RejectScheduleLines(Principal p, List<ScheduleLinesDto> schedulingLines);

        /// <summary>
        /// For CE only
        /// </summary>
        Task RejectScheduleLinesAsync(Principal p, List<ScheduleLinesDto> schedulingLines);

        /// <summary>
        /// For CE only
        /// </summary>
        Guid ApproveScheduleLines(Principal p, List<SchedulingLineBrowserDto> schedulingCartItems);

        /// <summary>
        /// For CE only
        /// </summary>
        Task<Guid> ApproveScheduleLinesAsync(Principal p, List<SchedulingLineBrowserDto> schedulingCartItems);
    }
}
