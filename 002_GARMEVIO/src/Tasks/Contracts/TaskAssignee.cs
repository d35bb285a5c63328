/*
 * Links one assignee to a task by TaskId, storing both the assignee's id and name, an int Order,
 * and who created the link and when.
 */
using System;

namespace GARMEVIO.Tasks.Contracts
{
    public class TaskAssignee
    {
        public Guid TaskId { get; set; }
        public string OrgId { get; set; }
        public string Assignee { get; set; }
        public Guid AssigneeId { get; set; }
        public int Order { get; set; }
        public Guid CreatedById { get; set; }
        public string CreatedBy { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
    }
}
