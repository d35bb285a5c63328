using System;
using XLabs.Ioc;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Services;

namespace GARMEVIO.Mobile.Core.Scanner
{
    /// <summary>
    /// Base class for a barcode scanner event listener
    /// </summary>
    public class ScannerListener
    {
        protected bool _listening;
        private readonly bool _listenForBarcodes;
        private readonly bool _listenForRfids;


        private readonly IScannerService _scanner;
        private readonly ILogService _log;

        protected readonly SearchService _searchService;
        protected readonly TrackingService _trackingService;

        public event EventHandler<ScannedBarcodeEventArgs> BarcodeScanned;
        public event EventHandler<ScannedRfIdsEventArgs> RfidsScanned;
        public event EventHandler<ScannedBarcodeEventArgs> NoResults;

        /// <summary>
        /// Raise the RaiseSingleItem event if we only find one item. Otherwise always raises the ItemsFound event.
        /// </summary>
        public bool RaiseSingleScan { get; set; }

        /// <summary>
        /// This will be finally how we act if we are using the scanner as a keyboard wedge on android.
        /// </summary>
        public bool UseAsKeyboardWedge { get; set; }

        /// <summary>
        /// Dependencies are resolved from the XLabs container here, so they must be registered
        /// before any listener is created. With autoStart the scanner handlers are subscribed at
        /// once.
        /// </summary>
        public ScannerListener(bool listenForBarcodes = true, bool listenForRfids = true, bool autoStart = false, bool shouldSearchEntities = false, bool shouldSearchLocations = false, bool shouldSearchUsers = false)
        {
            _listenForBarcodes = listenForBarcodes;
            _listenForRfids = listenForRfids;
            _scanner = Resolver.Resolve<IScannerService>();
            _searchService = Resolver.Resolve<SearchService>();
            _log = Resolver.Resolve<ILogService>();
            _trackingService = Resolver.Resolve<TrackingService>();

            if (autoStart)
                Start();
        }

        /// <summary>
        /// Start listening for scanned events. You will still have to subscribe to commons.ScannedBarcode
        /// </summary>
        public void Start()
        {
            _log.LogAction("Scanner", LogActionType.Open, "Start Listening");

            // The flag stops repeated Start calls from adding the handlers twice, which would
            // process every scan twice.
            if (!_listening)
            {
                SubscribeScannerEvents();
                AppInfo.EnableScannerTone();
                _scanner.Enable();
                _listening = true;
            }
        }

        /// <summary>
        /// Start listening for scanned events. You will still have to subscribe to commons.ScannedBarcode
        /// </summary>
        public void StartBarcode()
        {
            _log.LogAction("Scanner", LogActionType.Open, "Start Listening for Barcodes");

            // The same flag is shared by all three start methods. After StartBarcode, a later
            // Start or StartRfid does nothing until Stop is called.
            if (!_listening)
            {
                SubscribeBarcodeScannerEvents();
                AppInfo.EnableScannerTone();
                _scanner.Enable();
                _listening = true;
            }
        }

        /// <summary>
        /// Start listening for scanned events. You will still have to subscribe to commons.ScannedBarcode
        /// </summary>
        public void StartRfid()
        {
            _log.LogAction("Scanner", LogActionType.Open, "Start Listening for Rfids");

            if (!_listening)
            {
                SubscribeRfidScannerEvents();
                AppInfo.EnableScannerTone();
                _scanner.Enable();
                _listening = true;
            }
        }

        /// <summary>
        /// Stop listening for scanned events. You will still have to unsubscribe to commons.ScannedBarcode if an method/object is created dynamically.
        /// </summary>
        public void Stop()
        {
            _log.LogAction("Scanner", LogActionType.Open, "Stop Listening");

            if (_listening)
            {
                // Removes both kinds of handler even after a single-kind start. Removing a handler
                // that was never added has no effect.
                UnsubscribeScannerEvents();
                AppInfo.DisableScannerTone();
                _scanner.Disable();
                _listening = false;
            }
        }

        protected virtual void ProcessBarcode(object sender, ScannedBarcodeEventArgs e) { }

        protected virtual void ProcessRfids(object sender, ScannedRfIdsEventArgs e) { }

        /// <summary>
        /// The barcode text may hold several codes joined by ", ".
        /// </summary>
        protected void InvokeNoResults(object sender, string barcode)
        {
            NoResults?.Invoke(sender, new ScannedBarcodeEventArgs(barcode, null));
        }

        private void OnBarcodeScanned(object sender, ScannedBarcodeEventArgs e)
        {
            // In keyboard wedge mode scans are passed on raw, with no server lookup and no
            // tracking.
            if (UseAsKeyboardWedge)
            {
                BarcodeScanned?.Invoke(sender, e);
                return;
            }

            ProcessBarcode(sender, e);
        }

        private void OnRfidsScanned(object sender, ScannedRfIdsEventArgs e)
        {
            if (UseAsKeyboardWedge)
            {
                RfidsScanned?.Invoke(sender, e);
                return;
            }

            ProcessRfids(sender, e);
        }

        private void SubscribeScannerEvents()
        {
            if (_listenForBarcodes)
                _scanner.ScannedBarcode += OnBarcodeScanned;

            if (_listenForRfids)
                _scanner.ScannedRfids += OnRfidsScanned;
        }

        private void SubscribeRfidScannerEvents()
        {
            if (_listenForRfids)
                _scanner.ScannedRfids += OnRfidsScanned;
        }

        private void SubscribeBarcodeScannerEvents()
        {
            if (_listenForBarcodes)
                _scanner.ScannedBarcode += OnBarcodeScanned;
        }

        private void UnsubscribeScannerEvents()
        {
            if (_listenForBarcodes)
                _scanner.ScannedBarcode -= OnBarcodeScanned;

            if (_listenForRfids)
                _scanner.ScannedRfids -= OnRfidsScanned;
        }
    }
}
