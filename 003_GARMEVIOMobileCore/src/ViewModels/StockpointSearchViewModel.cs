using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Scanner;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Lists the stock locations to pick from, searchable by text or narrowed by a scan.
    /// </summary>
    public class StockpointSearchViewModel : EntitySearchListingViewModel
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
            await SearchEntities(EntityFilterType.StockLocation);
            FinishedLoading?.Invoke(this, null);
        }

        /// <summary>
        /// Replaces the list with the stock locations a scan found.
        /// </summary>
        public override void RefreshFromBarCode(EntitiesScannedEventArgs e)
        {
            base.RefreshFromBarCode(e);
            FinishedLoading?.Invoke(this, null);
        }
    }
}
