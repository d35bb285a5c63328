/*
 * Plain data shape for a model as an organization records it, held on CatalogModel.InOrgModel.
 */
using System;

namespace GARMEVIO.Catalog.Contracts
{
    public class InOrgCatalogModel
    {
        public string Manufacturer { get; set; }

        public string Model { get; set; }

        public int? Year { get; set; }

        public string Upc { get; set; }

        public string CatalogNumber { get; set; }

        public string YourDescription { get; set; }

        public string Certification { get; set; }

        public string Class { get; set; }

        public char ItemType { get; set; }

        public string Category { get; set; }

        public int? MeterInterval { get; set; }

        public bool MeterRequiredOnTransfer { get; set; }

        /// <summary>
        /// Manufacturer, YourDescription, Class, Certification and Category each appear both as a
        /// display string and as a nullable Guid, and nothing in this class keeps the two in step.
        /// </summary>
        public Guid? ManufacturerId { get; set; }

        public Guid? YourDescriptionId { get; set; }

        public Guid? ClassId { get; set; }

        public Guid? CertificationId { get; set; }

        public Guid? CategoryId { get; set; }

        public string MasterNumber { get; set; }

        public decimal? ReplacementCost { get; set; }
    }
}
