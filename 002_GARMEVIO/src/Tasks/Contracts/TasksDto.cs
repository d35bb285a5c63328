/*
 * Carries one task with its location, assignment, due and completion times, category, status and
 * priority, workflow and approval details, and its list of TaskAssignee entries. Lookups appear
 * both as nullable ids and as separate name strings, such as CategoryName beside CategoryId, and
 * nothing here keeps the two in step. Every timestamp is a DateTimeOffset, so its offset travels
 * with the value.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Entities.Contracts;

namespace GARMEVIO.Tasks.Contracts
{
    public class TasksDto
    {
        public Guid TaskId { get; set; }
        public string OrgId { get; set; }
        public string Subject { get; set; }
        public Guid? LocationId { get; set; }
        public string OtherLocation { get; set; }
        public Guid? AssignedToId { get; set; }        // AssignedToId is the WorkerId not the WorkgroupId - to create/modify Tasks-Workgroup association use Workflow (as opposed to Task Manager)
        public string AssignedTo { get; set; }         // AssignedTo is the  Worker name or  Workgroup Description
        public DateTimeOffset? DueBy { get; set; }
        public string Notes { get; set; }
        public Guid CreatedById { get; set; }
        public string LocationName { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public Guid ModifiedById { get; set; }
        public DateTimeOffset ModifiedOn { get; set; }
        public bool Deleted { get; set; }
        public bool IsCompleted { get; set; }
        public Guid? CategoryId { get; set; }
        public string CategoryName { get; set; }
        public Guid? StatusId { get; set; }
        public string StatusName { get; set; }
        public Guid? PriorityId { get; set; }
        public string PrioritiesName { get; set; }
        public DateTimeOffset? CompletedOn { get; set; }
        /// <summary>
        /// Recurrence is a plain Guid, unlike the nullable ids around it, so it cannot be null and
        /// has no built-in way to mark absence.
        /// </summary>
        public Guid Recurrence { get; set; }
        public Sources Source { get; set; }
        public Guid? StepId { get; set; }
        public Guid? ReferenceId { get; set; }
        public ApprovalStatus? ApprovalStatus { get; set; }
        public Guid? TriggeredById { get; set; }
        public DateTimeOffset? TriggeredOn { get; set; }
        public Guid? ApprovalApprovedById { get; set; }
        public string WorkflowNumber { get; set; }


        /// <summary>
        /// TaskAssignees starts out null unless it is set, so code reading it must handle both a
        /// null list and an empty one.
        /// </summary>
        public List<TaskAssignee> TaskAssignees { get; set; }
    }
}
