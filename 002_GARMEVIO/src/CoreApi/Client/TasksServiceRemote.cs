/*
 * Implements the task and recurrence-schedule operations of ITasksService by passing each call to
 * the send helpers inherited from ApiClientBase; no work on the data is done here. Every method
 * follows one pattern: take a content object from GetContents, append the principal and then each
 * other argument under its parameter's name, and hand the content to a send helper with the
 * operation's name. Synchronous and asynchronous members come in pairs. Each pair builds identical
 * content and passes the same operation name; the two differ only in which helper they call and
 * whether they await it. Replies come back typed through the helper's generic argument, except in
 * GetTasksByTaskIds, which uses a helper that returns a DataTable.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Threading.Tasks;
using GARMEVIO.Tasks.Contracts;
using GARMEVIO.Users.Client;
using GARMEVIO.Worker.Core.Helpers;

namespace GARMEVIO.CoreApi.Client
{
    /// <inheritdoc />
    /// <summary>
    /// Remote Client to the /GARMEVIO/Service CoreApi to Tasks
    /// </summary>
    public class TasksServiceRemote
        : ApiClientBase, ITasksService
    {
        /// <inheritdoc />
        public TasksServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) 
            : base(apiUrl, authToken) => ServiceName = nameof(TasksService);


        /// <inheritdoc />
        /// <summary>
        /// Different listings of task for a user
        /// </summary>
        /// <param name="p">User Principal</param>
        /// <param name="includeApprovals">include approval tasks</param>
        /// <param name="myTasksOnly">only my tasks</param>
        /// <param name="isOpen">only open tasks</param>
        /// <returns>List of TasksDto</returns>
        public List<TasksDto> GetAllTasks(Principal p, bool includeApprovals, bool myTasksOnly, bool? isOpen)
        {
            // The content lives only in this local for the length of the call, and the class keeps
            // no request state in fields between calls.
            var content = GetContents();
            // The key comes from nameof, so renaming the parameter p changes the name the
            // principal is appended under. The same holds for every argument in this file, and for
            // the operation names taken from method names.
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(includeApprovals), includeApprovals);
            this.AppendContent(content, nameof(myTasksOnly), myTasksOnly);
            // isOpen is nullable and is appended even when it is null, so the helper receives the
            // null as is. The two bool flags always carry true or false.
            this.AppendContent(content, nameof(isOpen), isOpen);

            // The operation name is this method's own name, so renaming GetAllTasks changes the
            // string handed to SendRequest.
            var methodName = nameof(GetAllTasks);
            // The generic argument asks the helper to return the reply as a List of TasksDto. This
            // method adds no handling of its own for an empty or failed reply.
            return SendRequest<List<TasksDto>>(methodName, content);
        }

        /// <inheritdoc />
        /// <summary>
        /// Different listings of task for a user
        /// </summary>
        /// <param name="p">User Principal</param>
        /// <param name="includeApprovals">include approval tasks</param>
        /// <param name="myTasksOnly">only my tasks</param>
        /// <param name="isOpen">only open tasks</param>
        /// <returns>List of TasksDto</returns>
        public async Task<List<TasksDto>> GetAllTasksAsync(Principal p, bool includeApprovals, bool myTasksOnly, bool? isOpen)
        {
            // Builds the same content, in the same order, as the synchronous GetAllTasks.
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(includeApprovals), includeApprovals);
            this.AppendContent(content, nameof(myTasksOnly), myTasksOnly);
            this.AppendContent(content, nameof(isOpen), isOpen);

            // Uses nameof(GetAllTasks), not GetAllTasksAsync, so both variants name the same
            // operation, and the Async suffix never appears in the name passed on.
            var methodName = nameof(GetAllTasks);
            // Any exception from the helper surfaces at this await, and the result is the same
            // typed list that the synchronous path returns.
            return await SendRequestAsync<List<TasksDto>>(methodName, content);
        }


        /// <inheritdoc />
        public void Save(Principal p, TasksDto tasksDto)
        {
            // Save appends the principal and then one task. SaveTasks covers a whole list in a
            // single request.
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(tasksDto), tasksDto);

            var methodName = nameof(Save);
            // The untyped SendRequest is used because Save returns nothing; whatever the call
            // yields, if anything, is not used.
            SendRequest(methodName, content);
        }

        /// <inheritdoc />
        public async Task SaveAsync(Principal p, TasksDto tasksDto)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(tasksDto), tasksDto);

            var methodName = nameof(Save);
            // SaveAsync completes when the awaited send completes, and it shares the operation
            // name Save with the synchronous variant.
            await SendRequestAsync(methodName, content);
        }


        /// <inheritdoc />
        /// <summary>
        /// Get all the tasks given a list of TaskIds
        /// </summary>
        /// <param name="p">Principal</param>
        /// <param name="tasksIds">List of TaskId</param>
        /// <returns>DataTable of tasks</returns>
        public DataTable GetTasksByTaskIds(Principal p, List<Guid> tasksIds)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            // The whole list of ids is appended as one value under tasksIds, not one entry per id.
            // A null or empty list is passed on without any check here.
            this.AppendContent(content, nameof(tasksIds), tasksIds);

            var methodName = nameof(GetTasksByTaskIds);
            // Unlike the other reads in this file, the reply is turned into a DataTable by a
            // dedicated helper rather than a generic typed call.
            return SendRequestReturnDataTable(methodName, content);
        }

        /// <inheritdoc />
        /// <summary>
        /// Get all the tasks given a list of TaskIds
        /// </summary>
        /// <param name="p">Principal</param>
        /// <param name="tasksIds">List of TaskId</param>
        /// <returns>DataTable of tasks</returns>
        public async Task<DataTable> GetTasksByTaskIdsAsync(Principal p, List<Guid> tasksIds)
        {
            // Asynchronous counterpart of the DataTable read. The operation name stays
            // GetTasksByTaskIds.
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(tasksIds), tasksIds);

            var methodName = nameof(GetTasksByTaskIds);
            return await SendRequestReturnDataTableAsync(methodName, content);
        }


        /// <inheritdoc />
        public void SaveRecurrenceSchedule(Principal p, RecurrenceScheduleDto recurrence)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            // The recurrence DTO is appended whole; this method checks none of its fields before
            // sending.
            this.AppendContent(content, nameof(recurrence), recurrence);

            var methodName = nameof(SaveRecurrenceSchedule);
            SendRequest(methodName, content);
        }

        /// <inheritdoc />
        public async Task SaveRecurrenceScheduleAsync(Principal p, RecurrenceScheduleDto recurrence)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(recurrence), recurrence);

            var methodName = nameof(SaveRecurrenceSchedule);
            await SendRequestAsync(methodName, content);
        }


        /// <inheritdoc />
        public List<RecurrenceScheduleDto> GetAllRecurrenceSchedule(Principal p)
        {
            // Only the principal is appended, so no filter from this client narrows the list of
            // schedules.
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);

            var methodName = nameof(GetAllRecurrenceSchedule);
            return SendRequest<List<RecurrenceScheduleDto>>(methodName, content);
        }

        /// <inheritdoc />
        public async Task<List<RecurrenceScheduleDto>> GetAllRecurrenceScheduleAsync(Principal p)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);

            var methodName = nameof(GetAllRecurrenceSchedule);
            return await SendRequestAsync<List<RecurrenceScheduleDto>>(methodName, content);
        }


        /// <inheritdoc />
        public RecurrenceScheduleDto GetRecurrenceScheduleByRecurrenceScheduleId(Principal p, Guid recurrenceId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            // recurrenceId is a non-nullable Guid, so it always carries a value; Guid.Empty would
            // be sent as is.
            this.AppendContent(content, nameof(recurrenceId), recurrenceId);

            var methodName = nameof(GetRecurrenceScheduleByRecurrenceScheduleId);
            // A single RecurrenceScheduleDto is requested from the typed helper. How a missing
            // schedule comes back is decided by SendRequest, not here.
            return SendRequest<RecurrenceScheduleDto>(methodName, content);
        }

        /// <inheritdoc />
        public async Task<RecurrenceScheduleDto> GetRecurrenceScheduleByRecurrenceScheduleIdAsync(Principal p, Guid recurrenceId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(recurrenceId), recurrenceId);

            var methodName = nameof(GetRecurrenceScheduleByRecurrenceScheduleId);
            return await SendRequestAsync<RecurrenceScheduleDto>(methodName, content);
        }


        /// <inheritdoc />
        public RecurrenceScheduleDto GetRecurrenceScheduleByTaskId(Principal p, Guid taskId)
        {
            // Same shape as the lookup by schedule id, but keyed by the task's id. The two differ
            // only in the appended name and the operation name.
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(taskId), taskId);

            var methodName = nameof(GetRecurrenceScheduleByTaskId);
            return SendRequest<RecurrenceScheduleDto>(methodName, content);
        }

        /// <inheritdoc />
        public async Task<RecurrenceScheduleDto> GetRecurrenceScheduleByTaskIdAsync(Principal p, Guid taskId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(taskId), taskId);

            var methodName = nameof(GetRecurrenceScheduleByTaskId);
            return await SendRequestAsync<RecurrenceScheduleDto>(methodName, content);
        }


        /// <inheritdoc />
        public void DeleteRecurrenceByRecurrenceScheduleId(Principal p, Guid recurrenceId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(recurrenceId), recurrenceId);

            var methodName = nameof(DeleteRecurrenceByRecurrenceScheduleId);
            // Nothing from the send is returned, so the caller gets no count or flag telling
            // whether a schedule was removed.
            SendRequest(methodName, content);
        }

        /// <inheritdoc />
        public async Task DeleteRecurrenceByRecurrenceScheduleIdAsync(Principal p, Guid recurrenceId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(recurrenceId), recurrenceId);

            var methodName = nameof(DeleteRecurrenceByRecurrenceScheduleId);
            await SendRequestAsync(methodName, content);
        }


        /// <inheritdoc />
        public DateTime GetNextScheduledAppointments(Principal p, RecurrenceScheduleDto recurrence)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            // Appends the full schedule object rather than an id.
            this.AppendContent(content, nameof(recurrence), recurrence);

            var methodName = nameof(GetNextScheduledAppointments);
            // DateTime is a value type, so this signature has no null case, and the helper has to
            // yield a concrete date.
            return SendRequest<DateTime>(methodName, content);
        }

        /// <inheritdoc />
        public async Task<DateTime> GetNextScheduledAppointmentsAsync(Principal p, RecurrenceScheduleDto recurrence)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(recurrence), recurrence);

            var methodName = nameof(GetNextScheduledAppointments);
            // The asynchronous path returns the same DateTime type under the same operation name.
            return await SendRequestAsync<DateTime>(methodName, content);
        }


        /// <inheritdoc />
        public void SaveTasks(Principal p, List<TasksDto> tasksDtos)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            // The whole list goes under the single key tasksDtos in one request, rather than one
            // Save call per task.
            this.AppendContent(content, nameof(tasksDtos), tasksDtos);

            var methodName = nameof(SaveTasks);
            SendRequest(methodName, content);
        }

        /// <inheritdoc />
        public async Task SaveTasksAsync(Principal p, List<TasksDto> tasksDtos)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(tasksDtos), tasksDtos);

            var methodName = nameof(SaveTasks);
            await SendRequestAsync(methodName, content);
        }


        /// <inheritdoc />
        public List<TasksDto> GetTasksByTaskIdsList(Principal p, List<Guid> tasksIds)
        {
            // Takes the same inputs as GetTasksByTaskIds, but it uses its own operation name and
            // returns typed TasksDto objects instead of table rows.
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(tasksIds), tasksIds);

            var methodName = nameof(GetTasksByTaskIdsList);
            return SendRequest<List<TasksDto>>(methodName, content);
        }

        /// <inheritdoc />
        public async Task<List<TasksDto>> GetTasksByTaskIdsListAsync(Principal p, List<Guid> tasksIds)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(tasksIds), tasksIds);

            var methodName = nameof(GetTasksByTaskIdsList);
            // Like every async member here, it awaits the generic helper and passes the
            // synchronous method's name.
            return await SendRequestAsync<List<TasksDto>>(methodName, content);
        }
    }
}
