/*
 * Flattens one template line for a report. Item type, model id, description, manufacturer, model
 * number and generic value are all text, alongside the quantity and the template's number, name,
 * category and type.
 */
using System.ComponentModel;

namespace GARMEVIO.Pick.Contracts
{
    public class TemplateDetailReportDto
    {
        public string ItemType { get; set; }
        public string ModelId { get; set; }
        public string ItemDescription { get; set; }
        public string Manufacturer { get; set; }
        public string ModelNumber { get; set; }
        public int Quantity { get; set; }
        public string Generic { get; set; }
        public string TemplateNumber { get; set; }
        public string TemplateName { get; set; }
        public string Category { get; set; }
        public string TemplateType { get; set; }
    }
}
