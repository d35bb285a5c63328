/*
 * Places one approver on a workflow step, with an Order number and audit fields for who added them
 * and when.
 */
using System;

namespace GARMEVIO.Workflows.Contracts
{
    public class WorkflowApprover
    {
        public Guid StepId { get; set; }
        public string OrgId { get; set; }
        public string Approver { get; set; }
        public Guid ApproverId { get; set; }
        public int Order { get; set; }
        public Guid CreatedById { get; set; }
        public string CreatedBy { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
    }
}
