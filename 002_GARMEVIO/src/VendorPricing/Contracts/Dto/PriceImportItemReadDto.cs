/*
 * Reads back one item of a vendor price import. It holds ids tying the item to its import, org,
 * model and price category, plus the vendor number and descriptions, Uom quantity and name, the
 * price, manufacturer details and image references.
 */
using System;

namespace GARMEVIO.VendorPricing.Contracts.Dto
{
    public class PriceImportItemReadDto
    {
        public string CategoryDescription { get; set; }
        public string TwModelNumber { get; set; }
        public string TwManufacturer { get; set; }
        public string TwManufacturerModel { get; set; }
        public Guid PriceImportItemId { get; set; }
        public string OrgId { get; set; }
        public Guid PriceImportId { get; set; }
        public Guid? ModelId { get; set; }
        public string VendorNumber { get; set; }
        public string ShortDescription { get; set; }
        public string LongDescription { get; set; }
        public int UomQuantity { get; set; }
        public string UomName { get; set; }
        /// <summary>
        /// Held as a long count of mills rather than a decimal, so the stored value is an exact
        /// integer.
        /// </summary>
        public long PriceInMills { get; set; }
        public string ManufacturerName { get; set; }
        public string ManufacturerModel { get; set; }
        public string ImageUrl { get; set; }
        public string ImageFilename { get; set; }
        public Guid? PriceCategoryId { get; set; }
    }
}
