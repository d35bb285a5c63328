/*
 * Plain data shape for a paged catalog search request.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Catalog.Contracts.Search
{
    public class CatalogSearchRequestDto
    {
        public string Query { get; set; }

        public int PageNumber { get; set; }

        public int PageSize { get; set; }
        /// <summary>
        /// Manufacturer and Category are lists, so each can hold several names in one request.
        /// </summary>
        public List<string> Manufacturer { get; set; }
        public List<string> Category { get; set; }
        public int Catalog { get; set; }
        public Guid? CurrentStockpointId { get; set; }
        public string AssetKind { get; set; }
        public bool IsModelIdSearch { get; set; }

    }
}
