/*
 * Plain data shape for importing one model into the catalog, referring to its category,
 * manufacturer, unit of measure and description by Guid.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Fleet.Contracts;

namespace GARMEVIO.Catalog.Contracts
{
    public class ImportModelDto
    {
        public Guid? CatalogModelId { get; set; }
        public string CatalogNumber { get; set; }
        public string ModelName { get; set; }
        public string ModelDescription { get; set; }
        public string ModelUpc { get; set; }
        public int? ModelYear { get; set; }
        /// <summary>
        /// CategoryId is the only Guid here that is not nullable, so unlike the other ids it can
        /// never hold null.
        /// </summary>
        public Guid CategoryId { get; set; }
        public Guid? ManufacturerId { get; set; }
        public string ManufacturerName { get; set; }
        public string ItemType { get; set; }
        public string ItemNumber { get; set; }
        public string Barcode { get; set; }
        public Guid? UnitOfMeasureId { get; set; }
        public List<MasterSubTypeDto> MasterSubTypeDtos { get; set; }
        public Guid? DescriptionId { get; set; }
    }
}
