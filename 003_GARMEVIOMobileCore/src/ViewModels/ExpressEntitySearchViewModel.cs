using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Scanner;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Lists the locations that matched a scan for the express ticket, so the user can choose one.
    /// </summary>
    public class ExpressEntitySearchViewModel : BaseListingViewModel
    {
        private readonly List<CardViewCellModel> _scannedItems;

        /// <summary>
        /// The rows come from the scan, so pulling the list has nothing to reload.
        /// </summary>
        public bool PullToRefreshAllowed => false;

        public ExpressEntitySearchViewModel(IEnumerable<CardViewCellModel> scannedItems)
        {
            _scannedItems = scannedItems != null ? scannedItems.ToList() : new List<CardViewCellModel>();
            InitBase();
        }

        internal override async void Init()
        {
            Title = "Multiple data found";
            await AndroidModalDelay();
            await Refresh();
        }

        public override Task Refresh()
        {
            RefreshCalls++;
            IsLoading = true;
            if (RefreshCalls == 1)
            {
                Items.Clear();
                foreach (var model in _scannedItems)
                {
                    Items.Add(model);
                }
            }
            IsLoading = false;
            RefreshCalls--;
            FinishedLoading?.Invoke(this, null);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The listed rows when they are checkable choices; otherwise an empty list.
        /// </summary>
        public List<CardViewCellModel> GetEntityItemChoices()
        {
            if (Items.Any() && Items.First() is CheckableCardViewCellModel)
            {
                return Items.ToList();
            }

            return new List<CardViewCellModel>();
        }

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

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log(nameof(ExpressEntitySearchViewModel), type, message);
        }
    }
}
