/*
 * Backs a general search screen that asks the search service for suggestions matching the search
 * bar text and shows them as grouped cards. Refresh maps SuggestionType, which defaults to
 * EntitiesAndTools, to a search type and a location type string for the service call. An optional
 * customizer can narrow the results. Each result then becomes a CardViewCellModel whose height
 * depends on whether the device is a phone. A version counter lets only the newest Refresh add
 * items and rebuild Groups.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class SuggestionViewModel : BaseListingViewModel
    {
        private SuggestionType _suggestionType;
        public SuggestionType SuggestionType
        {
            get { return _suggestionType; }
            set
            {
                if (_suggestionType == value)
                    return;
                _suggestionType = value;
                OnPropertyChanged(nameof(SuggestionType));
            }
        }

        private readonly IItemSearchCustomizer _customizer;
        private int _refreshVersion;

        public SuggestionViewModel(IItemSearchCustomizer customizer = null)
        {
            InitBase();
            // Set after InitBase; callers can change it before Refresh runs to narrow what the
            // service is asked for.
            SuggestionType = SuggestionType.EntitiesAndTools;
            _customizer = customizer;           
        }

        internal override async void Init()
        {
            Title = "Search";
            SearchBarPlaceholder = "Search All";
            SearchSelected = true;
            SearchIsFocused = true;
            IsSearchable = true;
            IsGrouped = true;
            await AndroidModalDelay();

            await Refresh();
        }

        public override async Task Refresh()
        {
            RefreshCalls++;
            // Captured before the await. After two overlapping calls, only the one holding the
            // highest version passes the check further down.
            var version = ++_refreshVersion;
            IsLoading = true;
            string searchType = "";
            string locType = "";
            // For example, Employees sends "entity" with location type "employees", while
            // EntitiesAndTools sends both strings empty. Any value not listed also leaves both
            // strings empty, because the switch has no default.
            switch (SuggestionType)
            {
                case SuggestionType.Costcenters:
                    searchType = "costcenter";
                    break;
                case SuggestionType.Employees:
                    searchType = "entity";
                    locType = "employees";
                    break;
                case SuggestionType.Entities:
                    searchType = "entity";
                    break;
                case SuggestionType.Locations:
                    searchType = "entity";
                    locType = "location";
                    break;
                case SuggestionType.Tools:
                    searchType = "tools";
                    break;
                case SuggestionType.EntitiesAndTools:
                    break;
            }

            // Page and PageSize are sent as they stand; a null result skips all updates except
            // clearing IsLoading.
            var searchResults = await _searchService.GetSuggestionResults(SearchBarText, searchType, locType, Page, PageSize);
            if (searchResults != null)
            {
                if (_customizer != null)
                {
                    searchResults.Results = _customizer.FilterResults(searchResults.Results);
                }

                // Every call with a non-null result writes these, even one that a newer call has
                // superseded.
                Page = searchResults.Page;
                PageSize = searchResults.PageSize;
                TotalRecordCount = searchResults.TotalRecordCount;
                // GroupBy is passed through SpaceCamelCase to form the group key, and the Id is
                // also stored as a string in IconImageClassId.
                var items = searchResults.Results.Select(x => new CardViewCellModel { Title = x.Value, Value = x.ItemTypeName, GroupedBy = x.GroupBy.SpaceCamelCase(), Detail = "", Id = x.Id, CellHeight = Device.Idiom == TargetIdiom.Phone ? AppInfo.Material.Size.CellHeightMedium : AppInfo.Material.Size.CellHeightSmall, DefaultNoImage = "template_icon.png", IconImageClassId = x.Id.ToString() }).ToList();
                // Only the most recently started call adds items and clears IsLoading.
                if (version == _refreshVersion) {
                    foreach (var item in items)
                    {
                        Items.Add(item);
                    }
                    // Groups is rebuilt from all of Items, which this method never clears, so
                    // results build up across calls.
                    Groups = null;
                    Groups = Items.ToGroupedCollection();
                    IsLoading = false;
                }
            }
            else
            {
                // A superseded call that received results does not reach this line, so clearing
                // IsLoading is left to the newer call.
                IsLoading = false;
            }
            RefreshCalls--;
        }
    }

   
}
