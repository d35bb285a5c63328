/*
 * Holds all of TemplateLineDto's fields plus the category name and id, item details (type, model
 * id, description, manufacturer, model number) and an optional cost, so a line can be shown
 * without further lookups.
 */
using System;

namespace GARMEVIO.Pick.Contracts
{
    public class TemplateLineDetailDto
    {
        public Guid Id { get; set; }
        public string OrgId { get; set; }
        public string Category { get; set; }
        public Guid CategoryId { get; set; }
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
        public string ItemType { get; set; }
        public string ModelId { get; set; }
        public string Description { get; set; }
        public string Manufacturer { get; set; }
        public string ModelNumber { get; set; }
        /// <summary>
        /// A nullable decimal, so null means no cost, which is distinct from a cost of zero.
        /// </summary>
        public decimal? Cost { get; set; }
    }
}
