/*
 * Describes a template by id, org, number, category, type and description ids, and notes, with the
 * creator and modifier each given as a Guid and a name, plus their timestamps.
 */
using System;

namespace GARMEVIO.Pick.Contracts
{
    public class TemplateHeaderDto
    {
        public Guid Id { get; set; }
        public string OrgId { get; set; }
        public string Number { get; set; }
        public Guid CategoryId { get; set; }
        public Guid TemplateTypeId { get; set; }
        public Guid DescriptionId { get; set; }
        public string Notes { get; set; }
        public Guid CreatedById { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public Guid ModifiedById { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime ModifiedOn { get; set; }
    }
}
