using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The item list of the express check in / check out: the lines of the transfer service's
    /// express ticket, as checkable cards for check-in and deletable cards for check-out. Every
    /// change is written to the stored ticket, and RefreshExpressItems reads it back.
    /// </summary>
    public class ExpressContentViewModel : ToolListingViewModel
    {
        private readonly bool _isExpressCheckIn;
        private TrackingService _trackingService;
        private TransferService _transferService;

        public event EventHandler FinishedRefreshing;
        /// <summary>
        /// The segment the page's picker should show: 0 when no line is checked, 1 when every line
        /// is, otherwise the last filter, which is not in the picker.
        /// </summary>
        public event EventHandler<int> SelectedSegmentShouldChange;
        public event EventHandler ExpressInSubmitted;
        public event EventHandler<string> ExpressInTicketFailed;

        /// <summary>
        /// The first two double as the bulk uncheck and check; the last stands for a mixed list
        /// and is left out of the picker.
        /// </summary>
        public List<string> Filters { get; } = new List<string> { "Uncheck All", "Check All", "Some Checked" };

        string _currentFilter;
        public string CurrentFilter
        {
            get => _currentFilter;
            set => SetProperty(ref _currentFilter, value);
        }

        /// <summary>
        /// True to check items in (employee -> location), false to check them out.
        /// </summary>
        public bool IsExpressCheckIn => _isExpressCheckIn;

        public ExpressContentViewModel(bool isExpressCheckIn)
        {
            // Set before InitBase, because InitSetup and InitItems read it.
            _isExpressCheckIn = isExpressCheckIn;
            InitBase();
        }

        public override void InitSetup()
        {
            IsGrouped = false;
            Title = _isExpressCheckIn ? "Express Check-In" : "Express Check-Out";
            _trackingService = Resolver.Resolve<TrackingService>();
            _transferService = Resolver.Resolve<TransferService>();
            CurrentFilter = Filters.Last();
        }

        public override void InitItems()
        {
        }

        /// <summary>
        /// Reads the stored express lines again into Items, then raises FinishedRefreshing.
        /// </summary>
        public void RefreshExpressItems()
        {
            Items.Clear();
            foreach (var item in _transferService.GetExpressTicketItems())
            {
                if (_isExpressCheckIn)
                {
                    var cell = CheckableCardViewCellModel.Create(item);
                    cell.OnChecked += (s, e) => AddRemoveCheckedItem(cell);
                    Items.Add(cell);
                }
                else
                {
                    var cell = DeletableCardViewCellModel.Create(item);
                    cell.OnDelete += (s, e) => DeleteItemAndroid(cell);
                    Items.Add(cell);
                }
            }
            OnPropertyChanged(nameof(Items));
            RefreshCheckedItemCount();
            FinishedRefreshing?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sets each card's check from the stored line and moves the picker to match.
        /// </summary>
        public void RefreshCheckedItemCount()
        {
            var stored = _transferService.GetExpressTicketItems();
            foreach (var cell in Items.OfType<CheckableCardViewCellModel>())
            {
                var line = stored.FirstOrDefault(x => x.ToolId == cell.Id);
                if (line != null)
                {
                    cell.Checked = line.ShouldTransfer && line.IsSelected;
                }
            }

            var cells = Items.OfType<CheckableCardViewCellModel>().ToList();
            int checkedCount = cells.Count(x => x.Checked);
            int segment = checkedCount == 0 ? 0 : checkedCount == cells.Count ? 1 : Filters.Count - 1;
            SelectedSegmentShouldChange?.Invoke(this, segment);
        }

        public void AddRemoveCheckedItem(CheckableCardViewCellModel item)
        {
            SetCheckedStatus(item, !item.Checked);
            RefreshCheckedItemCount();
        }

        public void AddRemoveCheckedOutItem(DeletableCardViewCellModel item)
        {
            AddRemoveCheckedItem(item);
        }

        public void SetAllItemsCheckedStatus(bool isChecked)
        {
            foreach (var cell in Items.OfType<CheckableCardViewCellModel>().ToList())
            {
                SetCheckedStatus(cell, isChecked);
            }
            RefreshCheckedItemCount();
        }

        /// <summary>
        /// Writes the check to the stored line; a checked line is also marked for transfer.
        /// </summary>
        private void SetCheckedStatus(CheckableCardViewCellModel item, bool isChecked)
        {
            var line = _transferService.GetExpressTicketItems().FirstOrDefault(x => x.ToolId == item.Id);
            if (line == null)
                return;

            _transferService.UpdateExpressItem(item.Id, line.Quantity, isChecked || line.ShouldTransfer, isChecked);
            item.Checked = isChecked;
        }

        /// <summary>
        /// True when at least one line is marked for transfer and selected.
        /// </summary>
        public bool AnyItemsToTransfer()
        {
            return _transferService.GetExpressTicketItems().Any(x => x.ShouldTransfer && x.IsSelected);
        }

        public CheckableCardViewCellModel GetCheckInItem(Guid id)
        {
            return Items.OfType<CheckableCardViewCellModel>().FirstOrDefault(x => x.Id == id);
        }

        public void UpdateQuantity(CheckableCardViewCellModel item, int quantity)
        {
            UpdateExpressItem(item.Id, quantity);
            RefreshExpressItems();
        }

        public void DeleteItemAndroid(DeletableCardViewCellModel item)
        {
            _transferService.DeleteExpressTicketItem(item.Id);
            RefreshExpressItems();
        }

        public void DeleteItemAndroidCheckIn(CheckableCardViewCellModel item)
        {
            _transferService.DeleteExpressTicketItem(item.Id);
            RefreshExpressItems();
        }

        /// <summary>
        /// A line already on the ticket takes the new quantity and is checked; a new one is added
        /// checked. Check-out checks the employee's certifications for each new item.
        /// </summary>
        public async Task AddItemsToExpressList(List<TransferItemChoice> items, Func<string, Task<bool>> ignoreCertIssues)
        {
            Guid? checkoutToId = _isExpressCheckIn ? null : GetExpressTicket();
            foreach (var item in items)
            {
                if (UniqueItemExistsOnExpressTicket(item.ItemId))
                {
                    UpdateExpressItem(item.ItemId, item.Quantity);
                }
                else
                {
                    await AddToExpressTicket(item.ItemId, item.ItemType, item.Quantity, true, checkoutToId, ignoreCertIssues);
                }
            }
            RefreshExpressItems();
        }

        public List<TransferItemChoice> GetTransferItemChoices(IEnumerable<ScannedItemModel> items)
        {
            return items.Select(x => new TransferItemChoice { ItemId = x.Id, ItemType = x.ItemTypeName.ToItemType(), Quantity = 1, AssetID = x.AssetID, Model = x.ModelName }).ToList();
        }

        public async Task<List<ScannedItemModel>> GetScannedItems(List<string> codes, bool isSearchByBarcode = false)
        {
            IsBusy = true;
            var result = await ItemScanSearch.GetScannedItems(_searchService, _trackingService, codes, isSearchByBarcode);
            IsBusy = false;
            return result;
        }

        /// <summary>
        /// Posts the express check-in, which needs no signature. The ticket is kept unless the
        /// submit succeeds.
        /// </summary>
        internal async Task SubmitExpressIn()
        {
            IsBusy = true;
            var results = await _transferService.SubmitExpressTicket(null);
            IsBusy = false;

            if (results != null && results.IsSuccess)
            {
                _transferService.ClearExpressTicket(false);
                ExpressInSubmitted?.Invoke(this, EventArgs.Empty);
                LogAction(LogActionType.Clicked, "Express Check-In Submitted");
            }
            else
            {
                ExpressInTicketFailed?.Invoke(this, results?.Message);
            }
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log(nameof(ExpressContentViewModel), type, message);
        }
    }
}
