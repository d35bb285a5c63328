/*
 * Builds the scan history list: it loads item scan histories of the MobileWirelessScan type,
 * fetches browser views for the scanned items, then fetches the models those views point to, and
 * turns each scan time and location into one grouping of item cards. Init sets the title, logs an
 * open action and starts the load. The load replaces ScanGroupings with a new collection rather
 * than editing it. GetBrowserViews has to finish before GetModelsForBrowserViews, because models
 * are requested by the views' masterId values. Clicks on any card are raised again through
 * ItemInfoClicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Tracking;
using GARMEVIO.Tracking.Contracts;
using GARMEVIO.Users.Client;
using XLabs.Ioc;
using System.Collections.ObjectModel;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class ScanHistoryViewModel : BaseViewModel
    {
        private ITrackingService _trackingService;
        private IDataRepository _dataRepository;
        private IBrowserService _browserService;
        private IModelsService _modelsService;
        public event EventHandler<ItemSelectedEventArgs> ItemInfoClicked;

        private ObservableCollection<ScanHistoryItemListViewModel> _scanGroupings;
        public ObservableCollection<ScanHistoryItemListViewModel> ScanGroupings
        {
            get => _scanGroupings;

            set
            {
                // Equals falls back to reference equality here, so assigning a new collection with
                // the same contents still raises the change notification.
                if (Equals(_scanGroupings, value))
                {
                    return;
                }

                _scanGroupings = value;
                OnPropertyChanged("ScanGroupings");
            }
        }

        public ScanHistoryViewModel()
        {
            _trackingService = AppInfo.CoreApiService.Resolve<ITrackingService>();
            _dataRepository = Resolver.Resolve<IDataRepository>();
            _browserService = AppInfo.CoreApiService.Resolve<IBrowserService>();
            _modelsService = AppInfo.CoreApiService.Resolve<IModelsService>();
            InitBase();
        }

        /// <summary>
        /// Title and the open log run before the first await, so they take effect at once, before
        /// any loading is done.
        /// </summary>
        internal override async void Init()
        {
            Title = "Scan History";
            LogAction(LogActionType.Open);
            await LoadItemScanHistoriesForUserAsync();
        }

        internal async Task LoadItemScanHistoriesForUserAsync()
        {
            var itemTrackingHistories = _trackingService.GetAllItemScanHistoryByUserAndScanType(null, new List<string> { "MobileWirelessScan" });

            // On a null or empty result, a single placeholder grouping with only
            // LocationDescription set is shown, so the list displays a message instead of being
            // blank.
            if (itemTrackingHistories == null || itemTrackingHistories.Count == 0)
            {
                ScanGroupings = new ObservableCollection<ScanHistoryItemListViewModel>
                {
                    new ScanHistoryItemListViewModel{ LocationDescription = "No scans available" }
                };

                return;
            }

            // Distinct means an item scanned several times is requested from the browser service
            // only once.
            var itemIds = itemTrackingHistories.Select(x => x.ItemId).Distinct().ToList();
            var browserViews = await GetBrowserViews(itemIds);
            // ToDictionary throws if two returned views share an itemId. The same holds for models
            // sharing an Id.
            var browserViewsDictionary = browserViews.ToDictionary(x => x.itemId);
            var models = await GetModelsForBrowserViews(browserViews);
            var modelsDictionary = models.ToDictionary(x => x.Id);

            // The key is the pair of ScannedOn and ScannedAt. Two scans at one location with
            // different ScannedOn values make two groupings. Scans sharing both values fall into
            // one.
            var ids = itemTrackingHistories.GroupBy(x => new { x.ScannedOn, x.ScannedAt }).ToList();
            var result = new List<ScanHistoryItemListViewModel>();

            foreach (var locationGroup in ids)
            {
                var items = new List<CardViewCellModel>();

                foreach (var history in locationGroup)
                {
                    // A scanned item is skipped when the browser lookup returned no view for it,
                    // or the model lookup has no entry for its masterId; the rest still loads.
                    if (!browserViewsDictionary.TryGetValue(history.ItemId, out var browserView) ||
                        !modelsDictionary.TryGetValue(browserView.masterId, out var model))
                    {
                        continue;
                    }

                    // The sender is cast to CardViewCellModel, so each cell must raise OnClicked
                    // with itself as sender.
                    void onClick(object s, EventArgs e)
                    {
                        var args = (CardViewCellModel)s;
                        ItemInfoClicked?.Invoke(s, new ItemSelectedEventArgs
                            {
                                Id = args.Id,
                                Value = args.Value
                            }
                        );
                    }

                    // A model with a null or empty Image falls back to tool_icon.png. Value
                    // carries the item type id as a string, and it is forwarded with Id on click.
                    var cellModel = new CardViewCellModel
                    {
                        Title = model.Description,
                        Detail = $"{browserView.manufacturer},   {model.Number}\nItem: {browserView.itemNumber}",
                        ImageUrl = string.IsNullOrEmpty(model.Image) ? "tool_icon.png" : model.Image,
                        Id = browserView.itemId,
                        IconUrl = AppInfo.Material.Icons.Info,
                        IconClickable = true,
                        LabelClassId = model.Description,
                        IconImageClassId = $"{model.Description} i",
                        TextColor = AppInfo.Material.Colour.PrimaryDark,
                        DetailTextColor = AppInfo.Material.Colour.FadeGrey,
                        CellHeight = AppInfo.Material.Size.CellHeightLarge,
                        Value = browserView.itemTypeId.ToString()
                    };

                    cellModel.OnClicked += onClick;
                    items.Add(cellModel);
                }

                // A group whose items were all skipped is still added, with an empty Items list.
                // The description comes from the group's first history.
                result.Add(new ScanHistoryItemListViewModel
                {
                    LocationID = locationGroup.Key.ScannedAt,
                    LocationDescription = locationGroup.First().ScannedAtDescription,
                    ScannedOn = locationGroup.Key.ScannedOn,
                    Items = items
                });
            }

            // Groupings are ordered by descending ScannedOn. Ties keep their grouping order, since
            // OrderByDescending is stable.
            result = result.OrderByDescending(x => x.ScannedOn).ToList();
            ScanGroupings = new ObservableCollection<ScanHistoryItemListViewModel>(result);
        }

        /// <summary>
        /// The request is limited to the given item ids and the Tool asset type, and it includes
        /// lost and found. The other filter lists are left empty.
        /// </summary>
        public async Task<List<BrowserView>> GetBrowserViews(List<Guid> ItemIDs)
        {
            var settings = _dataRepository.GetSettings();
            var orgId = settings.OrgId;
            return (await _browserService.GetAsync(
                    new BrowserCriteria
                    {
                        MasterIds = new List<Guid>(),
                        AssetHashes = new List<string>(),
                        AssetIds = new HashSet<string>(),
                        AssetTypes = AssetType.Tool,
                        ItemIds = ItemIDs,
                        IncludeLostFound = true
                    },
                    orgId)).ToList();
        }

        public async Task<List<ModelDto>> GetModelsForBrowserViews(List<BrowserView> browserViews)
        {
            // Distinct masterIds ensure each model is requested once, even when many views share
            // it.
            var modelIDs = browserViews.Select(x => x.masterId).Distinct().ToList();
            var settings = _dataRepository.GetSettings();
            var orgId = settings.OrgId;

            return await _modelsService.GetModelsAsync(orgId, modelIDs, false);
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("ScanHistoryViewModel", type, message);
        }
    }
}
