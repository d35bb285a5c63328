/*
 * Reports one approval raised by a workflow trigger: who triggered it and when, its status and
 * disposition, the assigned approver and whoever approved it. It also carries the approval task
 * id, the creation time and the workflow number.
 */
using System;
using GARMEVIO.Tasks.Contracts;

namespace GARMEVIO.Workflows.Contracts
{
    public class WorkflowApprovalDto
    {
        public Guid TriggerId { get; set; }
        public string Trigger { get; set; }
        public string OrgId { get; set; }
        public Guid TriggeredById { get; set; }
        public string TriggeredBy { get; set; }
        public DateTimeOffset TriggeredOn { get; set; }
        public ApprovalStatus ApprovalStatus { get; set; }
        public string Disposition { get; set; }
        /// <summary>
        /// DecisionDate, ApprovalApprovedById and ReferenceId are nullable and read null when no
        /// value is present; AssignedApproverId is not nullable.
        /// </summary>
        public DateTimeOffset? DecisionDate { get; set; }
        public string AssignedApprover { get; set; }
        public Guid AssignedApproverId { get; set; }
        public string ApprovalApprovedBy { get; set; }
        public Guid? ApprovalApprovedById { get; set; }
        public Guid WorkflowApprovalTaskId { get; set; }
        public string ApprovalStatusType { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        public string WorkflowNumber { get; set; }
        public Guid? ReferenceId { get; set; }
    }
}
