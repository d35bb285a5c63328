/*
 * Loads pages of tool categories from the search service into the listing's Items, filtered by the
 * current tool type and search text. Init sets the titles and the All filter, waits out the
 * Android modal animation, then runs the first Refresh. Later loads come through the base class's
 * Reset and FetchNextPage.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Lists tool categories, filtered by tool type (All, Tools, Materials), for browsing items by
    /// category or, in request mode, for picking models to request.
    /// </summary>
    public class CategoryListingViewModel : BaseListingViewModel
    {
        private readonly bool _isRequest;
        private int _refreshVersion;

        public List<ToolTypeFilter> Filters => new List<ToolTypeFilter> { ToolTypeFilter.All, ToolTypeFilter.Tools, ToolTypeFilter.Materials };

        ToolTypeFilter _currentFilter;
        public ToolTypeFilter CurrentFilter
        {
            get { return _currentFilter; }
            set
            {
                if (_currentFilter == value)
                    return;
                _currentFilter = value;
                // Setting the filter does not reload the list by itself; the next Refresh or Reset
                // picks it up.
                OnPropertyChanged(nameof(CurrentFilter));
            }
        }

        public CategoryListingViewModel(bool isRequest = false)
        {
            _isRequest = isRequest;
            InitBase();
        }

        internal override async void Init()
        {
            CurrentFilter = ToolTypeFilter.All;
            IsSearchable = true;
            Title = _isRequest ? "Request By Category" : "Items By Category";
            SearchBarPlaceholder = "Search Categories";
            EmptyTypeText = "Categories";
            await AndroidModalDelay();
            await Refresh();
        }

        public override async Task Refresh()
        {
            RefreshCalls++;
            // Only the newest call's response is applied. For example, call A takes version 1 and
            // call B takes version 2 while A is still waiting; when A returns, 1 ≠ 2, so A's
            // categories are dropped.
            var version = ++_refreshVersion;
            IsLoading = true;

            var categories = await _searchService.GetCategories(Page, PageSize, SearchBarText, CurrentFilter.ToToolTypeChar());

            if (categories != null && version == _refreshVersion)
            {
                // The server echoes the paging values, so this TotalRecordCount decides whether
                // FetchNextPage loads more.
                Page = categories.Page;
                PageSize = categories.PageSize;
                TotalRecordCount = categories.TotalRecordCount;
                if (version == _refreshVersion)
                {
                    foreach (var category in categories.Results)
                    {
                        // Cells go straight into Items, so the empty-list and footer bindings
                        // refresh when IsLoading is cleared below.
                        Items.Add(new CardViewCellModel
                        {
                            Id = category.Id,
                            Title = category.Description,
                            Detail = category.Number,
                            Value = EntityType.Category.ToString(),
                            TextColor = AppInfo.Material.Colour.PrimaryDark,
                            DetailTextColor = AppInfo.Material.Colour.FadeGrey
                        });
                    }
                }
            }
            IsLoading = false;
            RefreshCalls--;
        }
    }
}
