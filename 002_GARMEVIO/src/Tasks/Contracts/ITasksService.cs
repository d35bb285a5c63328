/*
 * Declares the task contract, which reads and saves tasks and manages recurrence schedules tied to
 * tasks. Tasks are saved one at a time or as a list, and fetched by id either as a DataTable or as
 * TasksDto objects. Every method takes a Principal and has an async twin.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using System.Data;
using System.Threading.Tasks;

namespace GARMEVIO.Tasks.Contracts
{
    public interface ITasksService
    {
        /// <summary>
        /// isOpen is nullable and so has three states, unlike the two plain bool filters.
        /// </summary>
        List<TasksDto> GetAllTasks(Principal p, bool includeApprovals, bool myTasksOnly, bool? isOpen);
        Task<List<TasksDto>> GetAllTasksAsync(Principal p, bool includeApprovals, bool myTasksOnly, bool? isOpen);
        void Save(Principal p, TasksDto tasksDto);
        Task SaveAsync(Principal p, TasksDto tasksDto);
        /// <summary>
        /// Returns an untyped System.Data.DataTable, while GetTasksByTaskIdsList takes the same ids
        /// and returns TasksDto objects.
        /// </summary>
        DataTable GetTasksByTaskIds(Principal p, List<Guid> tasksIds);
        Task<DataTable> GetTasksByTaskIdsAsync(Principal p, List<Guid> tasksIds);
        void SaveRecurrenceSchedule(Principal p, RecurrenceScheduleDto recurrence);
        Task SaveRecurrenceScheduleAsync(Principal p, RecurrenceScheduleDto recurrence);
        List<RecurrenceScheduleDto> GetAllRecurrenceSchedule(Principal p);
        Task<List<RecurrenceScheduleDto>> GetAllRecurrenceScheduleAsync(Principal p);
        /// <summary>
        /// Recurrence schedules can be fetched by their own id or by the id of the task they belong
        /// to.
        /// </summary>
        RecurrenceScheduleDto GetRecurrenceScheduleByRecurrenceScheduleId(Principal p, Guid recurrenceId);
        Task<RecurrenceScheduleDto> GetRecurrenceScheduleByRecurrenceScheduleIdAsync(Principal p, Guid recurrenceId);
        RecurrenceScheduleDto GetRecurrenceScheduleByTaskId(Principal p, Guid taskId);
        Task<RecurrenceScheduleDto> GetRecurrenceScheduleByTaskIdAsync(Principal p, Guid taskId);
        void DeleteRecurrenceByRecurrenceScheduleId(Principal p, Guid recurrenceId);
        Task DeleteRecurrenceByRecurrenceScheduleIdAsync(Principal p, Guid recurrenceId);
        /// <summary>
        /// Returns one DateTime for the given schedule.
        /// </summary>
        DateTime GetNextScheduledAppointments(Principal p, RecurrenceScheduleDto recurrence);
        Task<DateTime> GetNextScheduledAppointmentsAsync(Principal p, RecurrenceScheduleDto recurrence);
        void SaveTasks(Principal p, List<TasksDto> tasksDtos);
        Task SaveTasksAsync(Principal p, List<TasksDto> tasksDtos);
        List<TasksDto> GetTasksByTaskIdsList(Principal p, List<Guid> tasksIds);
        Task<List<TasksDto>> GetTasksByTaskIdsListAsync(Principal p, List<Guid> tasksIds);
    }
}
