/*
 * Shows logged equipment usage a page at a time. Init resolves the service, hooks its API errors,
 * reads the create permission and calls Reset. A pull to refresh also goes through Reset, which
 * empties the list and loads from page one. HandleItemAppearing advances the page when the last
 * row shows and more remain. Refresh appends the rows and takes the page, size and total from the
 * reply.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using Xamarin.Forms;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels.EquipmentUsageLog
{
    /// <summary>
    /// The logged equipment usage, loaded a page at a time as the list scrolls.
    /// </summary>
    public class EquipmentUsageLogListViewModel : BaseViewModel
    {
        private EquipmentUsageLogService _equipmentUsageLogService;

        /// <summary>
        /// Paging starts at page one with 25 rows a page; each successful load replaces these with
        /// the server's values.
        /// </summary>
        private int _page = 1;
        private int _pageSize = 25;
        /// <summary>
        /// Zero until a load succeeds, so HandleItemAppearing treats an unloaded list as complete.
        /// </summary>
        private long _totalRecordCount;
        private int _refreshCalls;

        public EquipmentUsageLogListViewModel()
        {
            InitBase();
        }

        ObservableCollection<EquipmentUsageLogSummaryModel> _items = new ObservableCollection<EquipmentUsageLogSummaryModel>();
        public ObservableCollection<EquipmentUsageLogSummaryModel> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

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

        /// <summary>
        /// Whether the user may log usage.
        /// </summary>
        public bool CanAddEUL { get; private set; }

        /// <summary>
        /// The rows are for reading only.
        /// </summary>
        public ListViewSelectionMode CanSelectEUL => ListViewSelectionMode.None;

        internal override async void Init()
        {
            _equipmentUsageLogService = Resolver.Resolve<EquipmentUsageLogService>();
            _equipmentUsageLogService.OnApiErrorMessage += VmOnApiErrorMessage;
            LogAction(LogActionType.Open);

            var permissions = _appService.GetPermissions();
            // Missing permissions deny adding.
            CanAddEUL = permissions != null && permissions.CanCreateEquipmentUsageLog;

            await Reset();
        }

        public async Task HandleEULItemsRefreshing()
        {
            IsRefreshing = true;
            await Reset();
            IsRefreshing = false;
        }

        /// <summary>
        /// The next page is loaded when the last row appears and more rows remain.
        /// </summary>
        public async Task HandleItemAppearing(EquipmentUsageLogSummaryModel item)
        {
            // For example, with 60 records and 25 rows a page, the 25th row showing loads page 2
            // and the 50th loads page 3. At 60 rows the count check stops paging. IsLoading keeps
            // a fast scroll from bumping the page twice.
            if (IsLoading || item == null || Items.Count == 0 || Items[Items.Count - 1] != item || Items.Count >= _totalRecordCount)
                return;

            _page++;
            await Refresh();
        }

        private async Task Reset()
        {
            _page = 1;
            _totalRecordCount = 0;
            // Cleared before loading, so the fresh page 1 is not appended after stale rows.
            Items.Clear();
            await Refresh();
        }

        private async Task Refresh()
        {
            _refreshCalls++;
            IsLoading = true;

            var result = await _equipmentUsageLogService.GetEquipmentLogUsage(_page, _pageSize);

            // Only a refresh running alone adds its rows, so overlapping loads add nothing twice.
            if (result != null && _refreshCalls == 1)
            {
                // The reply's paging replaces the local values, so the server may correct the page
                // or size.
                _page = result.Page;
                _pageSize = result.PageSize;
                _totalRecordCount = result.TotalRecordCount;

                foreach (var usage in result.Results)
                {
                    // Set before Add, so the flag follows the new row's zero-based index: the
                    // first row is false, the second true, and so on.
                    usage.IsEvenRow = Items.Count % 2 == 1;
                    Items.Add(usage);
                }
            }

            IsLoading = false;
            _refreshCalls--;
        }

        /// <summary>
        /// Log lines carry this list's fixed screen name.
        /// </summary>
        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null) => Log("Equipment Usage Log", type, message);
    }
}
