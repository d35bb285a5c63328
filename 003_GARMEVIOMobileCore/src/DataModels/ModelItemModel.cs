/*
 * Flat record of an item model's catalog data: identity, category and description links,
 * manufacturer and pricing fields with their change dates, meter and billing settings, status
 * flags, and optionally one item's number and identifiers. Every member is an auto-property with
 * no logic, so each value is whatever was last assigned.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class ModelItemModel
    {
        public Guid Id { get; set; }
        public string Number { get; set; }
        public Guid DescriptionId { get; set; }
        public string Description { get; set; }
        public Guid CategoryId { get; set; }
        public string Category { get; set; }
        /// <summary>
        /// Item type appears twice, as the char ItemType and the int ItemTypeId, and nothing here
        /// keeps them consistent.
        /// </summary>
        public char ItemType { get; set; }
        public Guid CreatedById { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public Guid ModifiedById { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime ModifiedOn { get; set; }
        public string Model { get; set; }
        public int? ModelYear { get; set; }
        public string Upc { get; set; }
        public Guid? ManufacturerId { get; set; }
        public string Manufacturer { get; set; }
        public string ManufacturerFeature { get; set; }
        public string CatalogNumber { get; set; }
        /// <summary>
        /// Price fields are nullable decimals, so an unknown value stays null rather than reading
        /// as zero.
        /// </summary>
        public decimal? Msrp { get; set; }
        public decimal? ReplacementCost { get; set; }
        public Guid? DefaultClassId { get; set; }
        public Guid? DefaultCertificationId { get; set; }
        /// <summary>
        /// ImageName is a plain string while ImageUrl is a Uri; the two are set independently.
        /// </summary>
        public string ImageName { get; set; }
        public string Certification { get; set; }
        public string Class { get; set; }
        public string ManufacturerDescription { get; set; }
        public string OrgId { get; set; }
        public int ItemTypeId { get; set; }
        public string TrackingMethod { get; set; }
        public int? MeterReadingInterval { get; set; }
        public bool MeterRequiredOnTransfer { get; set; }
        public Guid? VendorId { get; set; }
        public Guid? UnitOfMeasureId { get; set; }
        public bool IsDoNotBill { get; set; }
        public decimal? Cost { get; set; }
        public DateTime? MsrpDate { get; set; }
        public DateTime? CostDate { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsInactive { get; set; }
        public string Specifications { get; set; }
        public Guid? DataSourceId { get; set; }
        public Uri ImageUrl { get; set; }
        public DateTime? MsrpLastModifiedOn { get; set; }
        public DateTime? CostLastModifiedOn { get; set; }
        public DateTime? ReplacementCostLastModifiedOn { get; set; }
        /// <summary>
        /// ItemId is nullable, and the item number, barcode and RFID strings that follow sit beside
        /// it with no link enforced.
        /// </summary>
        public Guid? ItemId { get; set; }
        public string ItemNumber { get; set; }
        public string ItemBarcode { get; set; }
        public string ItemRfId { get; set; }
    }
}
