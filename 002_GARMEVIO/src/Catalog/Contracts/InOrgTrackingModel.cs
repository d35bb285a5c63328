/*
 * Plain data shape for an organization's tracked item, held on CatalogModel.InOrgTrackingModel.
 * ItemId is required, while CategoryId and GenericDescriptionId are nullable and each sits beside
 * its display string.
 */
using System;

namespace GARMEVIO.Catalog.Contracts
{
    public class InOrgTrackingModel
    {
        public Guid ItemId { get; set; }
        public string Category { get; set; }

        public string GenericDescription { get; set; }

        public string ItemType { get; set; }

        public string TrackingMethod { get; set; }

        public string BulkItemNumber { get; set; }

        public string BulkItemBarcode { get; set; }

        public string BulkItemNotes { get; set; }

        public Guid? CategoryId { get; set; }

        public Guid? GenericDescriptionId { get; set; }
    }
}
