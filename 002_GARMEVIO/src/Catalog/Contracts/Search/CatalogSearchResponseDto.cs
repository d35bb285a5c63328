/*
 * Plain data shapes for a paged catalog search result. They carry paging counts, the search term
 * used, the matched CatalogModel entries, a separate set of Amazon models, and counts per
 * manufacturer and per category.
 */
using System.Collections.Generic;

namespace GARMEVIO.Catalog.Contracts.Search
{
    public class CatalogSearchResponseDto
    {
        public int CurrentPage { get; set; }
        public int TotalPages { get; set; }
        public int PageSize { get; set; }
        public int TotalCount { get; set; }
        public string SearchTermUsed { get; set; }
        /// <summary>
        /// MatchingModels is declared as a List, while AmazonModels and the group collections are
        /// IEnumerable, so only MatchingModels offers Add and indexing through its declared type.
        /// </summary>
        public List<CatalogModel> MatchingModels { get; set; }
        public IEnumerable<CatalogModel> AmazonModels { get; set; }
        public IEnumerable<ManufacturerGroup> MatchingManufacturers { get; set; }
        public IEnumerable<CategoryGroup> MatchingCategories { get; set; }

        public DewaltUsnModel DewaltUsnModel { get; set; }
    }
    /// <summary>
    /// One facet entry: a category name and its Count.
    /// </summary>
    public class CategoryGroup
    {
        public string Category { get; set; }
        public int Count { get; set; }
    }

    public class DewaltUsnModel
    {
        public string Serial { get; set; }
        public string Barcode { get; set; }
        public bool DuplicateSerialExistsInOrg { get; set; }
        public string DuplicateItemNumber { get; set; }
        public string DuplicateItemModelNumber { get; set; }
    }
    public class ManufacturerGroup
    {
        public string Manufacturer { get; set; }
        public int Count { get; set; }
    }
}
