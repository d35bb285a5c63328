/*
 * Gathers the fields for a notice to one workflow approver: task id, workflow name and number,
 * subject, and the approver's names and id. It also carries their order and creation and record
 * timestamps.
 */
using System;

namespace GARMEVIO.Workflows.Contracts
{
    public class WorkflowApproverNotificationDto
    {
        public Guid TaskId { get; set; }
        public string OrgId { get; set; }
        public string WorkflowName { get; set; }
        public string ApproverFirstName { get; set; }
        public string ApproverLastName { get; set; }
        public string Subject { get; set; }
        public string WorkflowNumber { get; set; }
        public Guid ApproverId { get; set; }
        public int Order { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        public DateTimeOffset RecordTimestamp { get; set; }
    }
}
