/*
 * Describes one step of a workflow: subject, location, assignee, estimate and notes. Category,
 * status and priority are each an optional Guid paired with a name. It also holds the step number,
 * audit fields, approval and template flags, and lists of approvers and assignees.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Workflows.Contracts
{
    public class WorkflowStep
    {
        public Guid StepId { get; set; }
        public string OrgId { get; set; }
        public Guid WorkflowId { get; set; }
        public string Subject { get; set; }
        public Guid? LocationId { get; set; }
        public string LocationName { get; set; }
        public string OtherLocation { get; set; }
        public Guid? AssignedToId { get; set; }
        public string AssignedTo { get; set; }
        /// <summary>
        /// Estimate in whole minutes, null when none is given.
        /// </summary>
        public int? EstimatedTimeInMinutes { get; set; }
        public string Notes { get; set; }
        public Guid? CategoryId { get; set; }
        public string CategoryName { get; set; }
        public Guid? StatusId { get; set; }
        public string StatusName { get; set; }
        public Guid? PriorityId { get; set; }
        public string PrioritiesName { get; set; }
        /// <summary>
        /// A short, so step numbers run no higher than 32767.
        /// </summary>
        public short StepNumber { get; set; }
        public Guid CreatedById { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public Guid ModifiedById { get; set; }
        public DateTimeOffset ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public bool Deleted { get; set; }
        public bool IsApproval { get; set; }
        public bool IsTemplate { get; set; }
        /// <summary>
        /// Null when no approval type is set; IsApproval is a separate flag.
        /// </summary>
        public ApprovalType? ApprovalType { get; set; }
        public List<WorkflowApprover> WorkflowApprovers { get; set; }
        public List<WorkflowStepAssignee> WorkflowStepAssignees { get; set; }
    }
}
