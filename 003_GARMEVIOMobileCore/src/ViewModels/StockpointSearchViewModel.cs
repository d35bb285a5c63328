using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Scanner;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Lists the stock locations to pick from, searchable by text or narrowed by a scan.
    /// </summary>
    public class StockpointSearchViewModel : BaseListingViewModel
    {
        public StockpointSearchViewModel()
        {
            InitBase();
        }

        internal override async void Init()
        {
            IsSearchable = true;
            Title = "Stock Locations";
            SearchBarPlaceholder = "Search Stock Locations";
            EmptyTypeText = "Stock Locations";
            await AndroidModalDelay();
            await Refresh();
        }

        public override async Task Refresh()
        {
            RefreshCalls++;
            IsLoading = true;
            var search = new EntitySearch(_searchService, SearchBarText, EntityFilterType.StockLocation, Page, PageSize);
            await search.Search();

            Page = search.Page;
            PageSize = search.PageSize;
            TotalRecordCount = search.TotalRecordCount;
            // Only the outermost call appends results.
            if (RefreshCalls == 1)
            {
                foreach (var model in search.Results)
                {
                    Items.Add(model);
                }
            }
            IsLoading = false;
            RefreshCalls--;
            FinishedLoading?.Invoke(this, null);
        }

        /// <summary>
        /// Replaces the list with the stock locations a scan found.
        /// </summary>
        public void RefreshFromBarCode(EntitiesScannedEventArgs e)
        {
            RefreshCalls++;
            IsLoading = true;
            Page = e.Page;
            PageSize = e.PageSize;
            TotalRecordCount = e.TotalResults;
            if (RefreshCalls == 1)
            {
                Items.Clear();
                foreach (var model in e.Entities)
                {
                    Items.Add(model);
                }
            }
            IsLoading = false;
            RefreshCalls--;
            FinishedLoading?.Invoke(this, null);
        }
    }
}
