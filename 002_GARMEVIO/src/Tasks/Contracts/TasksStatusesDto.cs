/*
 * Holds one task status that TasksDto.StatusId refers to, with a number, a description, an org id,
 * a Deleted flag, and created and modified stamps that carry time-zone offsets.
 */
using System;
using GARMEVIO.Entities.Contracts;

namespace GARMEVIO.Tasks.Contracts
{
    public class TasksStatusesDto
    {
        public Guid StatusId { get; set; }
        public string Number { get; set; }
        public string Description { get; set; }
        public string OrgId { get; set; }
        public bool Deleted { get; set; }
        public Guid CreatedById { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        public Guid ModifiedById { get; set; }
        public DateTimeOffset ModifiedOn { get; set; }

    }
}
