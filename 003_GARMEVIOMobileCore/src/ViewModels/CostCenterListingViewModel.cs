using System.Threading.Tasks;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Lists the cost centers to choose from, searchable by text.
    /// </summary>
    public class CostCenterListingViewModel : BaseListingViewModel
    {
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
            IsLoading = true;
            var result = await _searchService.GetCostCenters(Page, PageSize, SearchBarText);

            if (result != null)
            {
                TotalRecordCount = result.TotalRecordCount;
                // Only the outermost call appends results.
                if (RefreshCalls == 1)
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
            IsLoading = false;
            RefreshCalls--;
            FinishedLoading?.Invoke(this, null);
        }
    }
}
