/*
 * Runs a wireless tag scan at one location and keeps two card lists: items expected there but not
 * yet heard, and items whose tag was heard. UpdateLocation loads the location and its tagged items
 * into the not-found list. OnTagIdentified, raised by the scanning service, moves each heard item
 * across once, keyed by item id in _scannedTags. StartScanning stamps the start time, and
 * StopScanning sends the heard item ids, that time and battery readings to tracking. Init resolves
 * the services that UpdateLocation and StopScanning use, so it has to run before them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Library.Wireless;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Tracking.Contracts;
using Xamarin.Forms;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Scans a location for wireless tags: the tagged items at the location start as not found and
    /// move to scanned when their tag is heard; stopping the scan records it as a wireless scan of
    /// the location.
    /// </summary>
    public class ScanLocationViewModel : BaseViewModel
    {
        private readonly TormeTocanningService _scanningService;
        private ITrackingService _trackingService;
        private IBrowserService _browserService;
        private IDataRepository _dataRepository;
        /// <summary>
        /// Maps item id to the tag heard for it, one entry per item however often or by however
        /// many tags it is heard. Its keys are the item ids saved when the scan stops.
        /// </summary>
        private readonly Dictionary<Guid, WirelessTagViewModel> _scannedTags = new Dictionary<Guid, WirelessTagViewModel>();
        /// <summary>
        /// Set by StartScanning and sent as the scan's start time.
        /// </summary>
        private DateTimeOffset _scanStarted;
        private LocationModel _location;
        private bool _startScanEnabled;

        public event EventHandler<ItemSelectedEventArgs> ItemInfoClicked;

        public ScanLocationViewModel()
        {
            _scanningService = new TormeTocanningService(TormeTocanningService.ScanMode.Continuous);
            _scanningService.NewTagIdentified += OnTagIdentified;
            InitBase();
        }

        internal override void Init()
        {
            _trackingService = AppInfo.CoreApiService.Resolve<ITrackingService>();
            _browserService = AppInfo.CoreApiService.Resolve<IBrowserService>();
            _dataRepository = Resolver.Resolve<IDataRepository>();
            Title = "Scan";
            LogAction();
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log(nameof(ScanLocationViewModel), type, message);
        }

        public LocationModel Location
        {
            get => _location;
            set
            {
                if (Equals(_location, value)) return;
                _location = value;
                OnPropertyChanged(nameof(Location));
            }
        }

        /// <summary>
        /// A scan can start once a location is chosen.
        /// </summary>
        public bool StartScanEnabled
        {
            get => _startScanEnabled;
            set
            {
                if (_startScanEnabled == value) return;
                _startScanEnabled = value;
                OnPropertyChanged(nameof(StartScanEnabled));
            }
        }

        public ObservableCollection<CardViewCellModel> ScannedItems { get; } = new ObservableCollection<CardViewCellModel>();

        public ObservableCollection<CardViewCellModel> UnScannedItems { get; } = new ObservableCollection<CardViewCellModel>();

        /// <summary>
        /// Loads the chosen location and its tagged items, which all start as not found.
        /// </summary>
        public async void UpdateLocation(Guid id, string value)
        {
            // The lists and heard tags are cleared first so items from a previous location cannot
            // carry over. Scanning stays disabled until the new list has loaded.
            IsBusy = true;
            StartScanEnabled = false;
            ScannedItems.Clear();
            UnScannedItems.Clear();
            _scannedTags.Clear();

            try
            {
                Location = await Resolver.Resolve<SearchService>().GetLocationById(id);
                // An unknown location leaves scanning disabled and the lists empty, and the
                // finally block still clears IsBusy.
                if (Location == null) return;

                var orgId = _dataRepository.GetSettings().OrgId;
                // Only items assigned to this location that carry a BLE tag are requested.
                var items = await _browserService.GetAsync(new BrowserCriteria
                {
                    AssignedToId = id,
                    IsBleTaggedOnly = true,
                    MasterIds = new List<Guid>(),
                    AssetHashes = new List<string>(),
                    AssetIds = new HashSet<string>(),
                    AssetTypes = AssetType.Item
                }, orgId);

                // A null result gives an empty list, and scanning is still enabled.
                foreach (var item in items ?? new List<BrowserView>())
                    UnScannedItems.Add(ToCell(item));

                StartScanEnabled = true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and leaves scanning disabled.
                LogError(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public async void StartScanning()
        {
            _scanStarted = DateTimeOffset.Now;
            await _scanningService.StartScan(false);
        }

        /// <summary>
        /// Stops a running scan and saves the items found, with their tags' battery readings, as
        /// a wireless scan of the location.
        /// </summary>
        public async void StopScanning()
        {
            // With no scan running this returns at once, so repeated stops save nothing more.
            if (!_scanningService.IsScanning) return;
            _scanningService.StopScan();

            // Without a location the scan is stopped but not saved.
            if (Location == null) return;

            try
            {
                // Battery updates go only for heard tags that have both tag details and a battery
                // reading. For example, three items heard, one of them with a reading, give three
                // item ids and one update.
                var updates = _scannedTags.Values.Where(t => t.TagDto != null && t.BatteryInfo != null)
                    .Select(t => new TagBatteryUpdate { BleTagId = t.TagDto.BleTagId, Battery = t.BatteryInfo }).ToList();

                await _trackingService.SaveMobileWirelessScanAsync(null, _dataRepository.GetSettings().OrgId,
                    _scannedTags.Keys.ToList(), Location.Id, _scanStarted, updates);
            }
            catch (Exception ex)
            {
                // A failed save is only logged; the lists and heard tags stay as they were.
                LogError(ex);
            }
        }

        /// <summary>
        /// A tag linked to an item counts that item as scanned.
        /// </summary>
        private void OnTagIdentified(WirelessTagViewModel tag)
        {
            // Unlinked tags, and linked tags without an item id, are ignored.
            if (tag.IsLinked != true || tag.LinkedItemId == null) return;

            // The lists are bound to the page, so they are changed on the main thread. The
            // duplicate check runs there too, so two hearings of one item queued together still
            // add it once.
            Device.BeginInvokeOnMainThread(() =>
            {
                var itemId = tag.LinkedItemId.Value;
                if (_scannedTags.ContainsKey(itemId)) return;
                _scannedTags[itemId] = tag;

                // An item heard but missing from the not-found list, such as one not assigned
                // here, gets a new card built from the tag's linked item info.
                var notFound = UnScannedItems.FirstOrDefault(c => c.Id == itemId);
                if (notFound != null) UnScannedItems.Remove(notFound);

                ScannedItems.Add(notFound ?? ToCell(tag.LinkedItemInfo));
            });
        }

        private CardViewCellModel ToCell(BrowserView item)
        {
            var cell = new CardViewCellModel
            {
                Title = item.description,
                Detail = $"{item.manufacturer},   {item.model}\nItem: {item.itemNumber}",
                ImageUrl = "tool_icon.png",
                Id = item.itemId,
                IconUrl = AppInfo.Material.Icons.Info,
                IconClickable = true,
                TextColor = AppInfo.Material.Colour.PrimaryDark,
                DetailTextColor = AppInfo.Material.Colour.FadeGrey,
                CellHeight = AppInfo.Material.Size.CellHeightLarge,
                Value = item.itemTypeId.ToString()
            };

            // A click raises ItemInfoClicked with the cell's item id, and with its item type id as
            // Value.
            cell.OnClicked += (s, e) =>
            {
                var args = (CardViewCellModel)s;
                ItemInfoClicked?.Invoke(s, new ItemSelectedEventArgs { Id = args.Id, Value = args.Value });
            };
            return cell;
        }
    }
}
