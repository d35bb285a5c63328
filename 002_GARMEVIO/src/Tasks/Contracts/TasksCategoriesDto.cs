/*
 * Holds one task category that TasksDto.CategoryId refers to; Deleted is a plain flag on the
 * record, and the audit stamps are DateTimeOffset values that keep their offset.
 */
using System;
using GARMEVIO.Entities.Contracts;

namespace GARMEVIO.Tasks.Contracts
{
    public class TasksCategoriesDto
    {
        public Guid CategoryId { get; set; }
        public string OrgId { get; set; }
        public string Number { get; set; }
        public string Description { get; set; }
        public bool Deleted { get; set; }
        public Guid CreatedById { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        public Guid ModifiedById { get; set; }
        public DateTimeOffset ModifiedOn { get; set; }
    }
}
