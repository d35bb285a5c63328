/*
 * Shows a paged list of the user's service requests for one status byte. Init resolves the request
 * service, subscribes to its API errors, logs the open and calls Reset, which clears the list and
 * loads page 1. Changing the filter and pull-to-refresh also go through Reset. When the last row
 * appears, HandleItemAppearing advances the page and calls Refresh, which appends rows. The fields
 * _page, _pageSize and _totalRecordCount carry paging state between these calls, and _refreshCalls
 * counts loads that are still in flight.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Pages.Service;
using GARMEVIO.Mobile.Core.Services;
using Xamarin.Forms;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels.ServiceRequest
{
    /// <summary>
    /// The user's service requests of one status (3 pending, 4 in progress, chosen by the
    /// FilterCommand parameter), loaded a page at a time as the list scrolls.
    /// </summary>
    public class ServiceRequestViewModel : BaseViewModel
    {
        private readonly INavigation _navigation;
        private RequestService _requestService;

        /// <summary>
        /// Status used before any filter is chosen, so Init loads this status.
        /// </summary>
        private byte _statusId = 3;
        private int _page = 1;
        private int _pageSize = 25;
        private long _totalRecordCount;
        /// <summary>
        /// Number of Refresh calls still awaiting the service; rows are added only while it is 1.
        /// </summary>
        private int _refreshCalls;

        public ServiceRequestViewModel(INavigation navigation)
        {
            _navigation = navigation;
            // The command parameter must be text that parses as a byte, such as "4"; other text
            // makes byte.Parse throw.
            FilterCommand = new Command<string>(async statusId => await Filter(byte.Parse(statusId)));
            InitBase();
        }

        public ICommand FilterCommand { get; }

        ObservableCollection<ServiceRequestSummaryModel> _items = new ObservableCollection<ServiceRequestSummaryModel>();
        public ObservableCollection<ServiceRequestSummaryModel> Items
        {
            get => _items;
            set
            {
                if (Equals(_items, value))
                    return;

                _items = value;
                OnPropertyChanged(nameof(Items));
            }
        }

        bool _isLoading;
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading == value)
                    return;

                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        bool _isRefreshing;
        public bool IsRefreshing
        {
            get => _isRefreshing;
            set
            {
                if (_isRefreshing == value)
                    return;

                _isRefreshing = value;
                OnPropertyChanged(nameof(IsRefreshing));
            }
        }

        /// <summary>
        /// The rows are for reading only.
        /// </summary>
        public ListViewSelectionMode CanSelectSR => ListViewSelectionMode.None;

        internal override async void Init()
        {
            _requestService = Resolver.Resolve<RequestService>();
            _requestService.OnApiErrorMessage += VmOnApiErrorMessage;
            LogAction(LogActionType.Open);

            await Reset();
        }

        public async Task HandleItemsRefreshing()
        {
            // IsRefreshing brackets the whole Reset, so the pull indicator stays up until the
            // first page has loaded.
            IsRefreshing = true;
            await Reset();
            IsRefreshing = false;
        }

        /// <summary>
        /// The next page is loaded when the last row appears and more rows remain.
        /// </summary>
        public async Task HandleItemAppearing(ServiceRequestSummaryModel item)
        {
            // Example: 25 of 60 rows are shown, so the 25th row appearing loads page 2. With a
            // total of 25, the count check stops any further load.
            if (IsLoading || item == null || Items.Count == 0 || Items[Items.Count - 1] != item || Items.Count >= _totalRecordCount)
                return;

            // Refresh later replaces _page with the page number the service returns.
            _page++;
            await Refresh();
        }

        public async Task HandleCreateServiceRequestClicked()
        {
            if (AppInfo.IsNavigationAvailable())
            {
                await _navigation.PushAsync(new AddServiceRequestPage());
                AppInfo.FinishedNavProcess();
            }
        }

        private async Task Filter(byte statusId)
        {
            _statusId = statusId;
            await Reset();
        }

        private async Task Reset()
        {
            _page = 1;
            _totalRecordCount = 0;
            // The old rows are cleared before loading, so rows of a previous status never mix with
            // the new ones.
            Items.Clear();
            await Refresh();
        }

        private async Task Refresh()
        {
            _refreshCalls++;
            IsLoading = true;

            var result = await _requestService.GetServiceRequests(null, _statusId, _page, _pageSize);

            // Only a refresh running alone adds its rows, so overlapping loads add nothing twice.
            if (result != null && _refreshCalls == 1)
            {
                // The service's paging values replace the local ones, so the next page request
                // uses the returned page size.
                _page = result.Page;
                _pageSize = result.PageSize;
                _totalRecordCount = result.TotalRecordCount;

                foreach (var request in result.Results)
                {
                    // The flag is based on the count before adding: row 1 (count 0) gets false,
                    // row 2 gets true, row 3 false, and so on.
                    request.IsEvenRow = Items.Count % 2 == 1;
                    Items.Add(request);
                }
            }

            IsLoading = false;
            // Decrementing after the load lets a later call run alone again and see the counter at
            // 1.
            _refreshCalls--;
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null) => Log("Service Requests", type, message);
    }
}
