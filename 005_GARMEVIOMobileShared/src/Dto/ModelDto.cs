/*
 * Model record holding catalog, manufacturer, pricing, meter and tracking data, plus two derived
 * read-only values. ItemTypeId turns the one-letter ItemType code into a number, and Image takes
 * its URI from the "Image" entry of the Links table. Most ids, prices and dates are nullable, so
 * an unset value stays null instead of becoming 0 or Guid.Empty.
 */
using System;
using GARMEVIO.Mobile.Shared.Model;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class ModelDto
    {
        public Guid? Id { get; set; }
        public string Number { get; set; }
        public string OrgId { get; set; }
        public string ItemType { get; set; }
        /// <summary>
        /// The switch is case-sensitive: "T" gives 1, "Q" 2, "M" 3 and "K" 4, and anything else,
        /// including null or "t", falls through to 0.
        /// </summary>
        public int ItemTypeId 
        {
            get
            {
                switch(ItemType)
                {
                    case "T":
                        return 1;
                    case "Q":
                        return 2;
                    case "M":
                        return 3;
                    case "K":
                        return 4;
                }

                return 0;
            }
        }
        public string Description { get; set; }
        public string Category { get; set; }
        public string Manufacturer { get; set; }
        public Guid? DescriptionId { get; set; }        
        public Guid? CategoryId { get; set; }
        public Guid? ManufacturerId { get; set; }
        public string ManufacturerDescription { get; set; }        
        public string UpcNumber { get; set; }
        public string CatalogNumber { get; set; }
        public Guid? CertificationId { get; set; }
        public Guid? ClassId { get; set; }
        public string Model { get; set; }        
        /// <summary>
        /// Nullable, like MSRP, ReplacementCost and Cost, so an unknown value stays null rather
        /// than 0.
        /// </summary>
        public int? ModelYear { get; set; }
        public string ManufacturerFeature { get; set; }
        public decimal? MSRP { get; set; }        
        public decimal? ReplacementCost { get; set; }        
        public Guid? VendorId { get; set; }
        public Guid? UnitOfMeasureId { get; set; }
        public bool IsDoNotBill { get; set; }
        public decimal? Cost { get; set; }
        public DateTime? MSRPDate { get; set; }
        public DateTime? CostDate { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsInactive { get; set; }
        public int? MeterReadingInterval { get; set; }
        public bool MeterRequiredOnTransfer { get; set; }
        public string TrackingMethod { get; set; }
        /// <summary>
        /// Keyed link table; Image reads only its "Image" entry.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, Link> Links { get; set; }

        /// <summary>
        /// Returns null when Links is null or has no "Image" key, an empty string when the key maps
        /// to null, and otherwise that link's Uri, which may itself be null. Callers can therefore
        /// tell a missing image entry (null) from an entry with no link object ("").
        /// </summary>
        public string Image
        {
            get
            {
                if (Links != null && Links.ContainsKey("Image"))
                {
                    if (Links["Image"] == null)
                    {
                        return "";
                    }
                    else
                    {
                        return Links["Image"]?.Uri;
                    }
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
