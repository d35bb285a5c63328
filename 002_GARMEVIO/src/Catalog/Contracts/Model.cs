/*
 * Plain data shape for a catalog model record with pricing, image and audit fields, reachable as
 * CatalogModel.ThirdPartyModel.
 */
using System;

namespace GARMEVIO.Catalog.Contracts
{
    public class Model
    {
        public Guid ModelId { get; set; }
        public Guid? CatalogSourceId { get; set; }
        public Guid? ManufacturerId { get; set; }
        public Guid? CategoryId { get; set; }
        public string Name { get; set; }
        public string Revision { get; set; }
        public string ManufacturerDescription { get; set; }
        public string ManufacturerFeatures { get; set; }
        public string ShortDescription { get; set; }
        public string ManufacturersPartNumber { get; set; }
        public string Upc { get; set; }
        public string Specifications { get; set; }
        /// <summary>
        /// Cost and Msrp are nullable, and each has its own nullable date, so a price and its date
        /// can be set independently.
        /// </summary>
        public decimal? Cost { get; set; }
        public DateTimeOffset? CostDate { get; set; }
        public decimal? Msrp { get; set; }
        public DateTimeOffset? MsrpDate { get; set; }
        /// <summary>
        /// Image locations are Uri values here, while CatalogModel.PhotoUrl is a string.
        /// </summary>
        public Uri CachedImageUrl { get; set; }
        public Uri CatalogImageUrl { get; set; }
        public int LoadAttemptCount { get; set; }
        public DateTimeOffset? CachedOn { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// CreatedOn is the only timestamp that is not nullable, while ModifiedOn and CachedOn are
        /// nullable.
        /// </summary>
        public DateTimeOffset CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTimeOffset? ModifiedOn { get; set; }
        public bool IsDeleted { get; set; }
    }
}
