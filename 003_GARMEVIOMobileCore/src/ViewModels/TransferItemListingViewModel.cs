using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Pages.Base;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Forms;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The items of the single local transfer ticket, on their way to the destination chosen on
    /// the transfer ticket page.
    /// </summary>
    public class TransferItemListingViewModel : ToolListingViewModel
    {
        private readonly string _toName;
        private readonly INavigation _navigation;
        private TransferService _transferService;
        private TrackingService _trackingService;

        public event EventHandler FinishedRefreshing;
        /// <summary>
        /// The page warns of a negative stock value on this event; the local ticket carries no
        /// such flag, so nothing raises it yet.
        /// </summary>
        public event EventHandler NegativeQuantity;
        /// <summary>
        /// The page submits on this event; nothing in this view model raises it yet.
        /// </summary>
        public event EventHandler ShouldGotoConfirmationPage;

        public double ListHeight => Items.Count * AppInfo.Material.Size.CellHeightLarger;

        public Guid SelectedFromId => _transferService.GetTransferTicket()?.FromId ?? Guid.Empty;

        public Guid SelectedToId => _transferService.GetTransferTicket()?.ToId ?? Guid.Empty;

        public bool TransferImprovementsFlag => _appSettings.GetFlag("MobileTransferImprovements");

        public TransferItemListingViewModel(string toName, INavigation nav)
        {
            _toName = toName;
            _navigation = nav;
            InitBase();
        }

        public override void InitSetup()
        {
            IsGrouped = false;
            Title = "Transfer";
            _transferService = Resolver.Resolve<TransferService>();
            _trackingService = Resolver.Resolve<TrackingService>();
            // A ticket row must exist before it is read.
            if (_transferService.GetTransferTicket() == null)
            {
                _transferService.ClearTransferTicket(true);
            }
        }

        public override void InitItems()
        {
        }

        /// <summary>
        /// Reads the stored items again, then raises FinishedRefreshing.
        /// </summary>
        public void RefreshTransferItems()
        {
            Items.Clear();
            foreach (var item in _transferService.GetTransferItems())
            {
                var cell = DeletableCardViewCellModel.Create(item);
                cell.OnDelete += (s, e) => DeleteItemAndroid(cell);
                Items.Add(cell);
            }
            OnPropertyChanged(nameof(Items));
            OnPropertyChanged(nameof(ListHeight));
            FinishedRefreshing?.Invoke(this, EventArgs.Empty);
        }

        public override Task Refresh()
        {
            RefreshTransferItems();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The page's add: a retired item is added only once the user agrees to reinstate it; the
        /// rest is the shared transfer add.
        /// </summary>
        public async Task<bool?> AddToTransferTicket(Guid id,
            ItemType itemType,
            int quantity,
            Func<string, Task<bool>> ignoreCertIssues,
            Func<string, bool, Task<MeterReadingResult>> promptMeterReading,
            Func<bool, Task<bool>> promptDoNotTransfer,
            string invKeyHash,
            Func<string, Task<bool>> promptReinstate,
            string toName)
        {
            var tool = await _toolService.GetToolById(id, itemType);
            if (tool != null && tool.Retired && promptReinstate != null)
            {
                if (!await promptReinstate($"This item is retired. Reinstate it and transfer it to {toName}?"))
                {
                    return null;
                }
            }

            return await AddToTransferTicket(id, itemType, quantity, ignoreCertIssues, promptMeterReading, promptDoNotTransfer, invKeyHash);
        }

        /// <summary>
        /// Adds the tool being reinstated, taking the ticket's From from its holder when none is
        /// set yet, then refreshes.
        /// </summary>
        public async void GetFromReinstate(Func<string, bool, Task<MeterReadingResult>> promptMeterReading, ToolModel tool, ItemType itemType, int quantity)
        {
            if (tool == null)
                return;

            await AddToTransferTicket(tool.Id, itemType, quantity, promptMeterReading: promptMeterReading, setFromForQuantityTool: true);
            RefreshTransferItems();
        }

        public Task<ToolModel> getToolbyItemId(Guid itemId, ItemType itemType)
        {
            return _toolService.GetToolById(itemId, itemType);
        }

        public Task<List<OwnerOptionsModel>> GetOwners(Guid fromId, Guid itemId)
        {
            return _toolService.GetOwnerOptions(fromId, itemId);
        }

        internal Guid? GetTransferTicketFrom()
        {
            return GetTransferFromId();
        }

        internal string GetTransferTicketFromName()
        {
            return GetTransferFromName();
        }

        internal bool GetTransferTicketHasExplicitFrom()
        {
            return GetHasExplicitFrom(true);
        }

        internal void SetTransferTicketHasExplicitFrom(bool hasExplicitFrom)
        {
            SetHasExplicitFrom(true, hasExplicitFrom);
        }

        public void UpdateItemQuantity(int quantity, Guid id)
        {
            _transferService.UpdateTransferItemQuantity(id, quantity);
            RefreshTransferItems();
        }

        public void DeleteItemAndroid(DeletableCardViewCellModel item)
        {
            _transferService.DeleteTransferItem(item.Id);
            RefreshTransferItems();
        }

        /// <summary>
        /// Starts a new ticket; with removeFrom false the From stays.
        /// </summary>
        public void Clear(bool removeFrom)
        {
            _transferService.ClearTransferTicket(removeFrom);
            RefreshTransferItems();
        }

        public async Task<List<ScannedItemModel>> GetScannedItems(List<string> codes, bool fromCamera = false)
        {
            IsBusy = true;
            var result = await ItemScanSearch.GetScannedItems(_searchService, _trackingService, codes, fromCamera);
            IsBusy = false;
            return result;
        }

        internal void Log(string message, LogActionType type)
        {
            Log(nameof(TransferItemListingViewModel), type, message);
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log(nameof(TransferItemListingViewModel), type, message);
        }
    }
}
