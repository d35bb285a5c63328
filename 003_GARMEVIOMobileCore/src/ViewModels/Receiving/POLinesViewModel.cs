using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using XLabs.Ioc;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels.Receiving
{
    /// <summary>
    /// The lines of the receipt's purchase order, filtered by status (to do, received or all) and
    /// search text.
    /// </summary>
    public class POLinesViewModel : BaseViewModel
    {
        readonly INavigation _navigation;
        ReceivingService _receivingService;

        byte? _statusId = 1;
        string _searchText;
        int _pageSize = 25;
        int _refreshCalls;

        public POLinesViewModel(INavigation navigation, Receipt receipt)
        {
            _navigation = navigation;
            Receipt = receipt;
            _receivingService = Resolver.Resolve<ReceivingService>();
            Items = new ObservableCollection<PurchaseOrderLineModel>();
            FilterCommand = new Command<string>(async statusId => await Filter(statusId));
            InitBase();
        }

        internal override void Init()
        {
            LogAction(LogActionType.Open);
            Title = "Receiving";
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("POLinesViewModel", type, message);
        }

        public Receipt Receipt { get; }

        ObservableCollection<PurchaseOrderLineModel> _items;
        public ObservableCollection<PurchaseOrderLineModel> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        /// <summary>
        /// The button's parameter is the line status id: "1" to do, "2" received, none for all.
        /// </summary>
        public ICommand FilterCommand { get; }

        /// <summary>
        /// Keeps the chosen line on the receipt for the add and view items pages.
        /// </summary>
        public void SetPOLineId(Guid lineId)
        {
            Receipt.PurchaseOrderLineId = lineId;
        }

        async Task Filter(string statusId)
        {
            _statusId = byte.TryParse(statusId, out var id) ? id : (byte?)null;
            await Reset(_pageSize);
        }

        public async Task ExecuteSearchCommandAsync(string searchText)
        {
            _searchText = searchText;
            await Reset(_pageSize);
        }

        /// <summary>
        /// Clears the list and loads the order's lines again.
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
            // same lines twice.
            _refreshCalls++;
            IsBusy = true;

            var resultSet = await _receivingService.GetPurchaseOrderLines(Receipt.PurchaseOrderId, _searchText, _statusId, 1, _pageSize);
            if (resultSet != null && _refreshCalls == 1)
            {
                foreach (var line in resultSet.Results ?? Enumerable.Empty<PurchaseOrderLineModel>())
                {
                    Items.Add(line);
                }
            }

            IsBusy = false;
            _refreshCalls--;
        }
    }
}
