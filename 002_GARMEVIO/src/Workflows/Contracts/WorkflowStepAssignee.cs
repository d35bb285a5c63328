/*
 * Places one assignee on a workflow step, with an Order number and audit fields recording who
 * added them and when.
 */
using System;

namespace GARMEVIO.Workflows.Contracts
{
    public class WorkflowStepAssignee
    {
        public Guid StepId { get; set; }
        public string OrgId { get; set; }
        public string Assignee { get; set; }
        public Guid AssignedToId { get; set; }
        public int Order { get; set; }
        public Guid CreatedById { get; set; }
        public string CreatedBy { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
    }
}
