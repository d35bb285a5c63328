using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Shared.Model;
using XLabs.Ioc;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels.Receiving
{
    /// <summary>
    /// The items of the receipt's purchase order line: the new items to receive (QuantityToAdd of
    /// them), or, when viewing, the items already received.
    /// </summary>
    public class AddItemsViewModel : BaseViewModel
    {
        readonly INavigation _navigation;
        ReceivingService _receivingService;

        string _searchText;
        int _pageSize = 25;
        int _refreshCalls;

        public AddItemsViewModel(INavigation navigation, Receipt receipt)
        {
            _navigation = navigation;
            Receipt = receipt;
            _receivingService = Resolver.Resolve<ReceivingService>();
            Items = new ObservableCollection<ReceiptLineModel>();
            InitBase();
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("AddItemsViewModel", type, message);
        }

        public Receipt Receipt { get; }

        ObservableCollection<ReceiptLineModel> _items;
        public ObservableCollection<ReceiptLineModel> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        bool _isViewing;
        /// <summary>
        /// True when the page shows the items already received rather than new ones to add.
        /// </summary>
        public bool IsViewing
        {
            get => _isViewing;
            set
            {
                if (!SetProperty(ref _isViewing, value))
                    return;

                OnPropertyChanged(nameof(PageTitle));
                OnPropertyChanged(nameof(BannerMessage));
                OnPropertyChanged(nameof(CanEditReceivedItem));
            }
        }

        int _quantityToAdd;
        public int QuantityToAdd
        {
            get => _quantityToAdd;
            set
            {
                if (SetProperty(ref _quantityToAdd, value))
                {
                    OnPropertyChanged(nameof(BannerMessage));
                }
            }
        }

        bool _isSaved;
        public bool IsSaved
        {
            get => _isSaved;
            set
            {
                if (SetProperty(ref _isSaved, value))
                {
                    OnPropertyChanged(nameof(CanEditReceivedItem));
                }
            }
        }

        public string PageTitle => IsViewing ? "Received Items" : "Add Items";

        /// <summary>
        /// Shown above the list while adding; empty (and hidden) when viewing.
        /// </summary>
        public string BannerMessage => IsViewing ? null : $"Receiving {QuantityToAdd} item(s)";

        /// <summary>
        /// Rows can be tapped to edit their ID information, except once the new items are saved.
        /// </summary>
        public ListViewSelectionMode CanEditReceivedItem => IsViewing || !IsSaved ? ListViewSelectionMode.Single : ListViewSelectionMode.None;

        /// <summary>
        /// The item being edited in the item information pop-up.
        /// </summary>
        public ItemInformationViewModel ItemViewModel { get; set; }

        public async Task ExecuteSearchCommandAsync(string searchText)
        {
            _searchText = searchText;
            await Reset(_pageSize);
        }

        /// <summary>
        /// Clears the list and loads the line's items again.
        /// </summary>
        public async Task Reset(int pageSize = 25)
        {
            _pageSize = pageSize;
            Items.Clear();
            await Refresh();
        }

        async Task Refresh()
        {
            // Only a refresh running alone adds its results, so overlapping loads cannot add the
            // same items twice.
            _refreshCalls++;
            IsBusy = true;

            PagedResultSet<ReceiptLineModel> resultSet;
            if (!IsViewing)
            {
                // All the new items are listed at once, since all of them are received together.
                resultSet = await _receivingService.GetItemsToAdd(Receipt.PurchaseOrderId, Receipt.PurchaseOrderLineId, QuantityToAdd, 1, Math.Max(_pageSize, QuantityToAdd));
            }
            else if (!string.IsNullOrWhiteSpace(_searchText))
            {
                resultSet = await _receivingService.SearchReceiptLines(Receipt.PurchaseOrderLineId, _searchText, 1, _pageSize);
            }
            else
            {
                resultSet = await _receivingService.GetItemsToView(Receipt.PurchaseOrderId, Receipt.PurchaseOrderLineId, 1, _pageSize);
            }

            if (resultSet != null && _refreshCalls == 1)
            {
                foreach (var item in resultSet.Results ?? Enumerable.Empty<ReceiptLineModel>())
                {
                    Items.Add(item);
                }
            }

            IsBusy = false;
            _refreshCalls--;
        }

        /// <summary>
        /// Receives the listed new items on the receipt, creating its header the first time.
        /// </summary>
        public async Task Save()
        {
            var headerId = await Receipt.GetHeaderId();
            await _receivingService.UpdateReceivedItems(Items.ToList(), headerId);
            Receipt.ReceivedItems = true;
            IsSaved = true;
            LogAction(LogActionType.Clicked, "Items received");
        }

        /// <summary>
        /// Saves the edited ID information of one item already received, on its purchase order's
        /// receipt.
        /// </summary>
        public async Task Save(ReceiptLineModel item)
        {
            var receiptId = await _receivingService.GetReceiptId(item.PurchaseOrderId);
            await _receivingService.UpdateReceivedItems(new List<ReceiptLineModel> { item }, receiptId);
        }

        /// <summary>
        /// Closes the add items page once the items are received.
        /// </summary>
        public async void HandleComplete(Guid purchaseOrderId)
        {
            Log($"Received {QuantityToAdd} item(s) on purchase order {purchaseOrderId}");
            if (AppInfo.IsNavigationAvailable())
            {
                await _navigation.PopModalAsync();
                AppInfo.FinishedNavProcess();
            }
        }
    }
}
