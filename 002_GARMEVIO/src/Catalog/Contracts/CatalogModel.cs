/*
 * Plain data shape for one catalog search result. It has nullable identifiers and three optional
 * nested views: an in-organization catalog model, an in-organization tracking model and a
 * third-party Model record. CatalogSearchResponseDto holds lists of it in MatchingModels and
 * AmazonModels.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Fleet.Contracts;

namespace GARMEVIO.Catalog.Contracts
{
    public class CatalogModel
    {
        public Guid? MasterId { get; set; }

        public Guid? CatalogModelId { get; set; }

        public string Model { get; set; }

        /// <summary>
        /// This is a single char, while ImportModelDto and InOrgTrackingModel hold item type as a
        /// string, so mapping between them needs a conversion.
        /// </summary>
        public char ItemType { get; set; }

        public string Category { get; set; }

        public string Manufacturer { get; set; }

        public int? ModelYear { get; set; }

        public string Description { get; set; }

        public string ManufacturerDescription { get; set; }

        public string ManufacturerFeatures { get; set; }

        public string ManufacturerSpecification { get; set; }

        public string PhotoUrl { get; set; }

        public int? BrowserViewCount { get; set; }

        public string BrowserViewStockLocation { get; set; }

        public bool InventoryStocked { get; set; }

        public string Upc { get; set; }
        
        public string CatalogNumber { get; set; }

        public InOrgCatalogModel InOrgModel { get; set; }

        public InOrgTrackingModel InOrgTrackingModel { get; set; }

        public Model ThirdPartyModel { get; set; }

        public bool IsAmazon { get; set; }

        //for mobile filter tracked or non tracked
        public bool IsTracked { get; set; }
        //for mobile imitating grouping web features
        public List<MasterSubTypeDto> MasterSubTypeDtos { get; set; }

    }
}
