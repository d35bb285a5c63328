/*
 * Records one template line: the header it points to, a master id and quantity, a generic flag,
 * and creator and modifier ids, names and times.
 */
using System;

namespace GARMEVIO.Pick.Contracts
{
    public class TemplateLineDto
    {
        public Guid Id { get; set; }
        public string OrgId { get; set; }
        public Guid HeaderId { get; set; }
        public Guid MasterId { get; set; }
        public int Quantity { get; set; }
        public bool IsGeneric { get; set; }
        public Guid CreatedById { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public Guid ModifiedById { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime ModifiedOn { get; set; }
    }
}
