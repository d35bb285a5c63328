/*
 * Lists cost centers a page at a time from the search service, using the search bar text, and adds
 * one selectable card per result that keeps its id, its description and whether global cost codes
 * may be chosen. Init sets the search texts, waits for AndroidModalDelay and then runs the first
 * Refresh.
 */
using System.Threading.Tasks;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Lists the cost centers to choose from, searchable by text.
    /// </summary>
    public class CostCenterListingViewModel : BaseListingViewModel
    {
        private int _refreshVersion;

        public CostCenterListingViewModel()
        {
            InitBase();
        }

        internal override async void Init()
        {
            IsSearchable = true;
            Title = "Cost Centers";
            SearchBarPlaceholder = "Search Cost Centers";
            EmptyTypeText = "Cost Centers";
            await AndroidModalDelay();
            await Refresh();
        }

        public override async Task Refresh()
        {
            RefreshCalls++;
            // Each call takes a new number. Say call A takes 1 and call B takes 2 while A still
            // waits: when A's results arrive, 1 is not 2, so A adds nothing and B's page is the
            // one listed.
            var version = ++_refreshVersion;
            IsLoading = true;
            var result = await _searchService.GetCostCenters(Page, PageSize, SearchBarText);

            // A null result or a call that is no longer the latest leaves TotalRecordCount and the
            // items unchanged.
            if (result != null && version == _refreshVersion)
            {
                TotalRecordCount = result.TotalRecordCount;
                // Only the most recently started call appends results.
                if (version == _refreshVersion)
                {
                    foreach (var costCenter in result.Results)
                    {
                        ItemsAdd(new CostCenterCardViewCellModel
                        {
                            Id = costCenter.Id,
                            Title = costCenter.Description,
                            Value = costCenter.Description,
                            AllowSelectGlobalCostCodes = costCenter.AllowSelectGlobalCostCodes
                        });
                    }
                }
            }
            // These steps run for every call, even one whose results were dropped, so IsLoading
            // goes false and FinishedLoading fires each time a call ends.
            IsLoading = false;
            RefreshCalls--;
            FinishedLoading?.Invoke(this, null);
        }
    }
}
