/*
 * Lists the wireless tags heard by a continuous scan limited to the manufacturer in the filters.
 * It keeps one entry per device and drops tags below the minimum signal strength. The scanning
 * service's NewTagIdentified event feeds OnNewTagIdentified, and its IsScanning changes refresh
 * the status and button texts. ToggleScanning stops a running scan or starts one without clearing
 * the list, while StartScanning(true) empties the list first. UpdateTagStatus lets the page record
 * which item a listed tag is linked to.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Stock.Contracts;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Scans for wireless tags of the chosen manufacturer and lists those identified with at
    /// least the chosen signal strength, so they can be added or their link looked at.
    /// </summary>
    public class ScanNewTagViewModel : BaseViewModel
    {
        private readonly WirelessScanFiltersViewModel _filters;
        private readonly TormeTocanningService _scanningService;
        private ObservableCollection<WirelessTagViewModel> _scannedTags = new ObservableCollection<WirelessTagViewModel>();

        public ScanNewTagViewModel(WirelessScanFiltersViewModel filters)
        {
            _filters = filters;
            _scanningService = new TormeTocanningService(TormeTocanningService.ScanMode.Continuous, filters.Manufacturer);
            _scanningService.NewTagIdentified += OnNewTagIdentified;
            // The status and button texts are computed from IsScanning, so their change notices
            // are raised again whenever the service reports that it changed.
            _scanningService.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(TormeTocanningService.IsScanning))
                {
                    OnPropertyChanged(nameof(ScanStatusText));
                    OnPropertyChanged(nameof(ScanButtonText));
                }
            };
            ToggleScanning = new Command(() =>
            {
                if (_scanningService.IsScanning)
                    StopScanning();
                else
                    StartScanning(false);
            });
            InitBase();
        }

        internal override void Init()
        {
            Title = "Add New Tags";
            LogAction();
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log(nameof(ScanNewTagViewModel), type, message);
        }

        public ObservableCollection<WirelessTagViewModel> ScannedTags
        {
            get => _scannedTags;
            set
            {
                if (Equals(_scannedTags, value)) return;
                _scannedTags = value;
                OnPropertyChanged(nameof(ScannedTags));
            }
        }

        public ICommand ToggleScanning { get; }

        /// <summary>
        /// When idle it shows the count; for example, 3 listed tags read "3 tags found".
        /// </summary>
        public string ScanStatusText => _scanningService.IsScanning ? "Scanning..." : $"{ScannedTags.Count} tags found";

        public string ScanButtonText => _scanningService.IsScanning ? "STOP" : "SCAN";

        public async void StartScanning(bool clearResults)
        {
            if (clearResults)
            {
                ScannedTags.Clear();
                // The status text is announced again because clearing changes the count it shows.
                OnPropertyChanged(nameof(ScanStatusText));
            }
            await _scanningService.StartScan(clearResults);
        }

        public void StopScanning()
        {
            _scanningService.StopScan();
        }

        /// <summary>
        /// Marks the listed tag of this device as linked (or not) to the item shown by browser.
        /// </summary>
        public void UpdateTagStatus(string deviceId, bool isLinked, BrowserView browser)
        {
            // Tags are matched by device id, and a device not in the list is ignored. A null
            // browser clears the linked item info and id.
            var tag = ScannedTags.FirstOrDefault(t => t.DeviceId == deviceId);
            if (tag == null) return;

            tag.IsLinked = isLinked;
            tag.LinkedItemInfo = browser;
            tag.LinkedItemId = browser?.itemId;
        }

        /// <summary>
        /// Tags weaker than the filter's minimum (0 to 100, against SignalStrength 0 to 1) are left
        /// out.
        /// </summary>
        private void OnNewTagIdentified(WirelessTagViewModel tag)
        {
            // For example, a SignalStrength of 0.45 gives 45, so a minimum of 50 drops the tag and
            // a minimum of 40 keeps it. This check runs before the main-thread hop.
            if (tag.SignalStrength * 100 < _filters.MinSignalStrength) return;

            Device.BeginInvokeOnMainThread(() =>
            {
                // Duplicates are checked by device id on the main thread, so a device heard again
                // keeps its first entry.
                if (ScannedTags.Any(t => t.DeviceId == tag.DeviceId)) return;
                ScannedTags.Add(tag);
                OnPropertyChanged(nameof(ScanStatusText));
            });
        }
    }
}
