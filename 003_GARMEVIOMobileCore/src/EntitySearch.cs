/*
 * Runs one paged entity lookup through a SearchService and turns the returned rows into
 * CardViewCellModel entries collected in Results. Search chooses between an entity-summary query
 * and a suggestion query based on the search text, and EntityBarcodeSearch and LoadOrgTree are
 * separate entry points. Each path overwrites Page, PageSize and TotalRecordCount with the values
 * that come back, so after a call they describe the response rather than the request. Results is
 * only ever appended to, so running several lookups on one instance accumulates their rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Entities.Contracts;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Shared.Model;
using EntityType = GARMEVIO.Mobile.Core.DataModels.EntityType;

namespace GARMEVIO.Mobile.Core
{
    public class EntitySearch
    {
        private readonly SearchService _service;
        private readonly string _searchText;
        private readonly EntityFilterType _filterType;
        private readonly List<CardViewCellModel> _results;
        private readonly bool _transferrableOnly;
        private readonly bool _usePermittedStockpointId;

        /// <summary>
        /// This constructor leaves the filter type, Page and PageSize at their default values.
        /// LoadOrgTree sets paging itself, while the search methods would send those zero values.
        /// </summary>
        public EntitySearch(SearchService service, string searchText)
        {
            _service = service;
            _searchText = searchText;
            _results = new List<CardViewCellModel>();
        }

        public EntitySearch(SearchService service, string searchText, EntityFilterType filterType, int page, int pageSize, bool transferrableOnly = false, bool usePermittedStockpointId = false)
        {
            _service = service;
            _searchText = searchText;
            _filterType = filterType;
            Page = page;
            PageSize = pageSize;
            _results = new List<CardViewCellModel>();
            _transferrableOnly = transferrableOnly;
            _usePermittedStockpointId = usePermittedStockpointId;
        }

        public int Page { get; private set; }

        public int PageSize { get; private set; }

        public long TotalRecordCount { get; private set; }

        /// <summary>
        /// Turns the flag into a tri-state query value. When transferrableOnly is set, false is
        /// passed; otherwise null is passed.
        /// </summary>
        private bool? QueryNoTransferEntities => _transferrableOnly ? (bool?)false : null;

        public IEnumerable<CardViewCellModel> Results => _results;

        public async Task Search()
        {
            // Whitespace-only or empty text takes the entity-summary path and is sent unchanged.
            // Any other text takes the suggestion path.
            if (string.IsNullOrWhiteSpace(_searchText)) await DoEntitySearch();
            else await DoSuggestSearch();
        }

        public void LoadOrgTree()
        {
            // Loads the whole org tree and filters it in memory. Both sides are lowercased, so
            // "ware" matches "Main Warehouse".
            var list = AppInfo.CoreApiService.Resolve<IEntitiesService>().GetOrgEntityTreeDtos(null, false);
            if (!string.IsNullOrWhiteSpace(_searchText))
            {
                list = list.Where(e => e.Description.ToLower().Contains(_searchText.ToLower())).ToList();
            }

            // The filtered tree is treated as a single page. For example, 12 matches give Page 1,
            // PageSize 12 and TotalRecordCount 12.
            Page = 1;
            PageSize = list.Count;
            TotalRecordCount = list.Count;
            _results.AddRange(list.Select(CardViewCellModel).ToList());
        }

        private async Task DoSuggestSearch()
        {
            var result = await _service.GetSuggestionResults(_searchText, _filterType.ToSuggestionType(), Page, PageSize, QueryNoTransferEntities, _usePermittedStockpointId);

            if (result != null)
            {
                Page = result.Page;
                PageSize = result.PageSize;
                TotalRecordCount = result.TotalRecordCount;
                // Suggestions are filtered again with IsOfType, so fewer than PageSize rows may be
                // added while TotalRecordCount still holds the service's total.
                _results.AddRange(result.Results.Where(model => model.IsOfType(_filterType)).Select(model => new CardViewCellModel
                {
                    Title = model.Value,
                    Value = model.ItemTypeName,
                    Detail = model.Number,
                    Id = model.Id,
                    ImageUrl = model.ItemTypeName.ToEntityType().IconImageForEntity(model.IsStockpoint()),
                    IsStockpoint = model.IsStockpoint()
                }));
            }
        }

        private async Task DoEntitySearch()
        {
            var result = await _service.GetSearchEntitySummary(_searchText, _filterType, Page, PageSize, QueryNoTransferEntities, _usePermittedStockpointId);
            FillResults(result);
        }

        public async Task EntityBarcodeSearch()
        {
            // Unlike the other two service queries, this lookup does not pass the
            // permitted-stockpoint flag.
            var result = await _service.GetBarcodeEntitySummary(_searchText, _filterType, Page, PageSize, QueryNoTransferEntities);
            FillResults(result);
        }

        private void FillResults(PagedResultSet<EntitySummaryModel> result)
        {
            // A null result leaves paging values and Results untouched.
            if (result != null)
            {
                Page = result.Page;
                PageSize = result.PageSize;
                TotalRecordCount = result.TotalRecordCount;
                _results.AddRange(result.Results.Select(CardViewCellModel));
            }
        }

        /// <summary>
        /// Maps a summary row to a card. The icon is derived from the entity type string and the
        /// stockpoint flag, and LabelClassId repeats the description.
        /// </summary>
        private CardViewCellModel CardViewCellModel(EntitySummaryModel model)
        {
            return new CardViewCellModel
            {
                Title = model.Description,
                Value = model.EntityType,
                Detail = model.Number,
                Id = model.Id,
                ParentId = model.ParentId,
                ImageUrl = model.EntityType.ToEntityType().IconImageForEntity(model.IsStockpoint),
                LabelClassId = model.Description,
                IsStockpoint = model.IsStockpoint
            };
        }

        /// <summary>
        /// Org tree rows are always shown as locations, with Value fixed to "L" and the location
        /// icon chosen by the stockpoint flag.
        /// </summary>
        private CardViewCellModel CardViewCellModel(EntityTreeDto model)
        {
            return new CardViewCellModel
            {
                Title = model.Description,
                Value = "L",
                Detail = model.Number,
                Id = model.Id,
                ParentId = model.ParentId,
                ImageUrl = EntityType.Location.IconImageForEntity(model.IsStockpoint),
                LabelClassId = model.Description,
                IsStockpoint = model.IsStockpoint
            };
        }
    }
}
