using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Pages.PurchaseOrder;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.ViewModels.Receiving;
using XLabs.Ioc;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels.PurchaseOrder
{
    /// <summary>
    /// The purchase order list, filtered by status (open, closed or all) and search text, one page
    /// at a time. Tapping an order starts a receipt on it.
    /// </summary>
    public class PurchaseOrdersViewModel : BaseViewModel
    {
        readonly INavigation _navigation;
        ReceivingService _receivingService;

        byte? _statusId = PurchaseOrderStatus.Open;
        string _searchText;
        int _page = 1;
        int _pageSize = 25;
        long _totalRecordCount;
        int _refreshCalls;
        bool _isEvenRow = true;

        public PurchaseOrdersViewModel(INavigation navigation)
        {
            _navigation = navigation;
            _receivingService = Resolver.Resolve<ReceivingService>();
            Items = new ObservableCollection<PurchaseOrderSummaryModel>();
            FilterCommand = new Command<string>(async statusId => await Filter(statusId));
            InitBase();
        }

        internal override void Init()
        {
            LogAction(LogActionType.Open);
            Title = "Purchase Orders";
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("PurchaseOrdersViewModel", type, message);
        }

        ObservableCollection<PurchaseOrderSummaryModel> _items;
        public ObservableCollection<PurchaseOrderSummaryModel> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        /// <summary>
        /// The button's parameter is the status id: "1" open, "2" closed, none for all.
        /// </summary>
        public ICommand FilterCommand { get; }

        /// <summary>
        /// The receipt started by the last tapped order.
        /// </summary>
        public Receipt Receipt { get; private set; }

        public ListViewSelectionMode CanSelectPO => ListViewSelectionMode.Single;

        /// <summary>
        /// Shows each row's info button, which opens the order's header.
        /// </summary>
        public bool CanViewSummary => true;

        bool _isLoading;
        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        bool _isRefreshing;
        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        async Task Filter(string statusId)
        {
            _statusId = byte.TryParse(statusId, out var id) ? id : (byte?)null;
            await Reset();
        }

        public async Task ExecuteSearchCommandAsync(string searchText)
        {
            _searchText = searchText;
            await Reset();
        }

        public async Task HandleInfoClicked(PurchaseOrderSummaryModel summary)
        {
            if (summary != null && AppInfo.IsNavigationAvailable())
            {
                var page = new POHeaderPage { BindingContext = new POHeaderViewModel(summary.PurchaseOrderId) };
                await _navigation.PushAsync(page);
                AppInfo.FinishedNavProcess();
            }
        }

        public void HandelItemTapped(PurchaseOrderSummaryModel summary)
        {
            if (summary == null)
                return;

            Receipt = new Receipt(summary.PurchaseOrderId);
            LogAction(LogActionType.Clicked, "Purchase order selected");
        }

        /// <summary>
        /// Loads the next page when the last row appears and not all orders are listed yet.
        /// </summary>
        public async Task HandleItemAppearing(PurchaseOrderSummaryModel summary)
        {
            if (summary == null || Items.Count == 0 || Items[Items.Count - 1] != summary || Items.Count >= _totalRecordCount)
                return;

            _page++;
            await Refresh();
        }

        public async Task HandleItemsRefreshing()
        {
            await Reset();
        }

        /// <summary>
        /// Clears the list and loads it again from page 1.
        /// </summary>
        public async Task Reset()
        {
            _page = 1;
            _totalRecordCount = 0;
            _isEvenRow = true;
            Items.Clear();
            await Refresh();
        }

        async Task Refresh()
        {
            // Only a refresh running alone adds its results, so overlapping loads cannot add the
            // same page twice.
            _refreshCalls++;
            IsLoading = true;
            IsRefreshing = true;

            var resultSet = await _receivingService.GetPurchaseOrderSummaries(_searchText, _statusId, _page, _pageSize);
            if (resultSet != null && _refreshCalls == 1)
            {
                _totalRecordCount = resultSet.TotalRecordCount;
                foreach (var summary in resultSet.Results ?? Enumerable.Empty<PurchaseOrderSummaryModel>())
                {
                    summary.IsEvenRow = _isEvenRow;
                    _isEvenRow = !_isEvenRow;
                    Items.Add(summary);
                }
            }

            IsRefreshing = false;
            IsLoading = false;
            _refreshCalls--;
        }
    }
}
