/*
 * Runs a Bluetooth LE scan and sorts the advertising devices into scanned, identified and unknown
 * tag collections for data-bound UI. Advertisement events create or update a WirelessTagViewModel
 * in ScannedDevices and push it onto a blocking queue. A background loop takes from that queue,
 * runs the identification service, applies the manufacturer filter, moves tags into
 * IdentifiedDevices or UnknownDevices and raises events. One CancellationTokenSource per scan ties
 * together the queue loop, the one-second UI refresh timer and, in Timed mode, the automatic stop,
 * so StopScan cancels and nulls it to end all three. An ignore list keeps filtered or unsupported
 * devices out until results are cleared.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using InTheHand.Bluetooth;
using GARMEVIO.Library.Wireless;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Services;

public class TormeTocanningService : BaseService, INotifyPropertyChanged
{
    /// <summary>
    /// Only read when building the Timed-mode timeout in StartScan, where the default of 15 cancels
    /// the scan token 15 seconds after the scan starts.
    /// </summary>
    private readonly int _scanSeconds;
    private readonly ScanMode _mode;
    private readonly TagMfgFilter _mfgFilter;
    private readonly Stopwatch _scanStopwatch;
    private readonly Stopwatch _scanStopwatchTotal;

    #region -----  I Know What I'm Ignoring  -----

    /// <summary>
    /// Producer/consumer hand-off: advertisement handlers add view models and ProcessIdentifyQueue
    /// takes them, so one device can sit in the queue several times while it stays unidentified.
    /// </summary>
    private readonly BlockingCollection<WirelessTagViewModel> _identifyQueue = new();
    /// <summary>
    /// Device ids listed here are dropped at the top of Bluetooth_AdvertisementReceived; entries
    /// are added by the identification loop and removed only by Clear.
    /// </summary>
    private List<string> _ignoreList { get; } = new();

    private DateTimeOffset _startScan = DateTimeOffset.Now;
    private DateTimeOffset _endScan = DateTimeOffset.Now;
    private DateTimeOffset _lastScan = DateTimeOffset.Now;

    #endregion -----  I Know What I'm Ignoring  -----

    /// <summary>
    /// Current scan's token; null between scans, and the queue loop and update timer both treat
    /// null as cancelled.
    /// </summary>
    private CancellationTokenSource _scanCancelToken;
    /// <summary>
    /// Keyed by device id, so each device has exactly one view model that later advertisements
    /// update in place.
    /// </summary>
    private ConcurrentDictionary<string, WirelessTagViewModel> _scannedDevices = new();
    private ConcurrentDictionary<string, WirelessTagViewModel> _identifiedDevices = new();
    private ConcurrentDictionary<string, WirelessTagViewModel> _unknownDevices = new();

    private BluetoothLEScan _scanner;
    private bool _isScanning;
    private bool _isBluetoothOn;
    private Task _identifyTask;
    private readonly WirelessTagIdentificationService _tagIdentificationService = new();

    public TormeTocanningService(ScanMode mode, TagMfgFilter mfgFilter = TagMfgFilter.All,
        int scanSeconds = 15)
    {
        _mode = mode;
        _mfgFilter = mfgFilter;
        _scanSeconds = mode == ScanMode.Continuous ? 60 : scanSeconds;
        _scanStopwatch = new Stopwatch();
        _scanStopwatchTotal = new Stopwatch();
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// All Tags (filtered) added here
    private ConcurrentDictionary<string, WirelessTagViewModel> ScannedDevices
    {
        get => _scannedDevices;
        set
        {
            if (Equals(_scannedDevices, value))
            {
                return;
            }

            _scannedDevices = value;
            OnPropertyChanged(nameof(TotalDevices));
            OnPropertyChanged(nameof(ScannedDevices));
        }
    }

    public ConcurrentDictionary<string, WirelessTagViewModel> IdentifiedDevices
    {
        get => _identifiedDevices;
        set
        {
            if (Equals(_identifiedDevices, value))
            {
                return;
            }

            _identifiedDevices = value;
            OnPropertyChanged(nameof(TotalDevices));
            OnPropertyChanged(nameof(IdentifiedDevices));
        }
    }

    public ConcurrentDictionary<string, WirelessTagViewModel> UnknownDevices
    {
        get => _unknownDevices;
        set
        {
            if (Equals(_unknownDevices, value))
            {
                return;
            }

            _unknownDevices = value;
            OnPropertyChanged(nameof(UnknownDevices));
        }
    }

    /// <summary>
    /// Seconds in the current scan over seconds across all scans, e.g. "12/40"; the total stopwatch
    /// is never reset here, so it keeps accumulating across StartScan calls.
    /// </summary>
    public string ElapsedSeconds => $"{(int) _scanStopwatch.Elapsed.TotalSeconds}/{(int) _scanStopwatchTotal.Elapsed.TotalSeconds}";
    /// <summary>
    /// The mm format shows only the minutes component, so 75 seconds reads "01:15" and an hour
    /// wraps back to "00".
    /// </summary>
    public string TotalScanTime => _scanStopwatchTotal.Elapsed.ToString(@"mm\:ss");

    /// <summary>
    /// Reads as "3 of 10" when three of ten scanned devices have been identified.
    /// </summary>
    public string TotalDevices => $"{IdentifiedDevices.Count} of {ScannedDevices.Count}";
    public string StateText => GetStateText();

    public bool IsScanning
    {
        get => _isScanning;
        set
        {
            if (_isScanning == value)
            {
                return;
            }

            _isScanning = value;
            OnPropertyChanged(nameof(Waiting));
            OnPropertyChanged(nameof(ScanState));
            OnPropertyChanged(nameof(ScanLabelText));
            OnPropertyChanged(nameof(IsScanning));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsScanning)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Waiting)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ScanState)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ScanLabelText)));
        }
    }

    public bool IsBluetoothOn
    {
        get => _isBluetoothOn;
        set
        {
            if (_isBluetoothOn == value)
            {
                return;
            }

            _isBluetoothOn = value;
            OnPropertyChanged(nameof(IsBluetoothOn));
        }
    }

    public bool Waiting => !_isScanning;
    public string ScanState => IsScanning ? "Scanning" : "Waiting";
    public string ScanLabelText => IsScanning ? "Cancel" : "Start Scan";

    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #region Public

    /// <summary>
    /// Re-subscribing after unsubscribing keeps repeated calls from attaching the handlers twice;
    /// they stay attached even when the method returns early below.
    /// </summary>
    public async Task StartScan(bool clearResults)
    {
        // listen for state change here.
        Bluetooth.AvailabilityChanged -= Bluetooth_AvailabilityChanged;
        Bluetooth.AvailabilityChanged += Bluetooth_AvailabilityChanged;
        Bluetooth.AdvertisementReceived -= Bluetooth_AdvertisementReceived;
        Bluetooth.AdvertisementReceived += Bluetooth_AdvertisementReceived;

        if (clearResults)
        {
            // Clearing happens before the availability and already-scanning checks, so asking to
            // clear during a running scan still empties the lists.
            Clear();
        }

        IsBluetoothOn = await Bluetooth.GetAvailabilityAsync();

        // A second StartScan while scanning, or with Bluetooth off, starts nothing new.
        if (IsBluetoothOn == false || IsScanning)
        {
            return;
        }

        IsScanning = true;

        if (_mode == ScanMode.Timed)
        {
            // The token source cancels itself after _scanSeconds; the registered callback then
            // stops the scan on the main thread.
            var timedToken = new CancellationTokenSource(TimeSpan.FromSeconds(_scanSeconds));
            timedToken.Token.Register(() => Device.BeginInvokeOnMainThread(() =>
            {
                // StopScan also cancels this token, which fires this callback, but it runs later
                // on the main thread after StopScan has nulled _scanCancelToken, so the check
                // fails and no second stop happens; it also ignores a token replaced by a newer
                // scan.
                if (_scanCancelToken == timedToken)
                {
                    StopScan();
                }
            }));
            _scanCancelToken = timedToken;
        }
        else
        {
            _scanCancelToken = new CancellationTokenSource();
        }

        DebugMessage("***** Starting scan.....");

        // Start timer to update UI.
        StartUpdateTimer();

        await StartScanForDevices();
    }

    /// <summary>
    /// Does nothing unless a scan is running, so the timed callback, a user cancel and repeated
    /// calls cannot stop the same scan twice.
    /// </summary>
    public void StopScan()
    {
        if (!IsScanning)
        {
            return;
        }

        DebugMessage("Stopping Scan");

        // Unsubscribing first stops new advertisements from queuing work while the scan is torn
        // down; the availability handler stays attached.
        Bluetooth.AdvertisementReceived -= Bluetooth_AdvertisementReceived;

        // cancel scan
        _scanCancelToken?.Cancel();
        _endScan = DateTimeOffset.Now;

        // Stops the LE scanner and both stopwatches; it uses _scanCancelToken directly, so it must
        // run before the token is disposed and set to null below.
        StopScanForDevices();

        _scanCancelToken?.Dispose();
        _scanCancelToken = null;

        _scanStopwatch.Stop();
        OnPropertyChanged(nameof(ElapsedSeconds));
        OnPropertyChanged(nameof(StateText));
        OnPropertyChanged(nameof(ScannedDevices));

        DumpScanTotals();

        DebugMessage("Scanning Stopped");

        IsScanning = false;
    }

    #endregion

    #region Tag Management

    /// <summary>
    /// Dump the scanned tag counts by manufacturer
    /// </summary>
    private void DumpScanTotals()
    {
        var lines = Environment.NewLine;

        // Groups only tags that pass HasValue on Manufacturer, producing one "name:count" line per
        // manufacturer.
        var counts = ScannedDevices.Where(a => a.Value.Manufacturer.HasValue()).GroupBy(a => a.Value.Manufacturer)
            .ToDictionary(kv => kv.Key, kv => kv.Count());

        var data = string.Join(lines, counts.Select(a => $"{a.Key}:{a.Value}"));
        
        DebugMessage("Tags scanned by mfg:" + lines + data);
        
        // Whatever the groups did not count is reported separately, e.g. 10 scanned with 4 and 3
        // in two groups leaves 3 without a manufacturer.
        var countOther = ScannedDevices.Count - counts.Sum(a => a.Value);
        DebugMessage($"Tags without manufacturer: {countOther}");
    }

    /// <summary>
    /// Clear tag lists
    /// </summary>
    private void Clear()
    {
        // Collections are emptied in place, so no change notification is raised; the UI sees the
        // new counts on the next timer tick or property change.
        _ignoreList.Clear();
        ScannedDevices.Clear();
        IdentifiedDevices.Clear();
        UnknownDevices.Clear();
    }

    private async void Bluetooth_AvailabilityChanged(object sender, EventArgs e)
    {
        IsBluetoothOn = await Bluetooth.GetAvailabilityAsync();
        OnPropertyChanged(nameof(IsBluetoothOn));
    }

    // As BLE devices are discovered, store info
    private void Bluetooth_AdvertisementReceived(object sender, BluetoothAdvertisingEvent e)
    {
        // Advertisements from devices rejected by the filter or with an unsupported company
        // identifier stop here before any logging or updating.
        if (_ignoreList.Contains(e.Device.Id))
        {
            DebugMessage("Skipping: " + e.Device.Id);
            return;
        }

        // An id already in ScannedDevices is updated; otherwise a new view model is created and
        // queued.
        DebugScanEvent(e);

        // Update device info
        if (ScannedDevices.ContainsKey(e.Device.Id))
        {
            UpdateTag(e, ScannedDevices[e.Device.Id]);
        }
        else
        {
            NewTag(e);
        }

        _lastScan = DateTimeOffset.Now;
    }

    #endregion

    #region Actions

    /// <summary>
    /// Resets the per-scan stopwatch but only resumes the total one, then starts the identification
    /// loop before requesting the LE scan so the queue consumer is already waiting when
    /// advertisements arrive.
    /// </summary>
    private async Task StartScanForDevices()
    {
        DebugMessage("StartScanForDevices called");

        _scanStopwatch.Reset();
        _scanStopwatch.Start(); // measure individual scan time
        
        _scanStopwatchTotal.Start(); // keep track of total scan time

        _startScan = DateTimeOffset.Now;

        // Start this thread first so it's ready for the data when the scan starts
        _identifyTask = Task.Run(async () => await ProcessIdentifyQueue(), _scanCancelToken.Token);

        DebugMessage("call Bluetooth.RequestLEScanAsync");
        // Advertisements are delivered through the Bluetooth.AdvertisementReceived event
        // subscribed in StartScan; the returned scan object is kept only so it can be stopped.
        _scanner = await Bluetooth.RequestLEScanAsync(new BluetoothLEScanOptions
        {
            AcceptAllAdvertisements = true,
            KeepRepeatedDevices = false
        });

        DebugMessage("Scanning started...");
        OnPropertyChanged(nameof(ElapsedSeconds));
        OnPropertyChanged(nameof(TotalDevices));
    }

    private void StopScanForDevices()
    {
        _scanner?.Stop();
        _scanner = null;

        _scanStopwatch.Stop();
        _scanStopwatchTotal.Stop();
        _scanCancelToken.Cancel();

        OnPropertyChanged(nameof(ElapsedSeconds));
        OnPropertyChanged(nameof(TotalDevices));
        DebugMessage("!!!!!!!!!!!!!!!!!!!!! STOP SCAN !!!!!!!!!!!!!!!!!!!!!");
    }

    // Add new Bluetooth device to list
    private void NewTag(BluetoothAdvertisingEvent scan)
    {
        // TryAdd keeps only the first view model for an id; if another advertisement added the id
        // first, this one is discarded and not queued.
        var device = new WirelessTagViewModel(scan);

        // try adding to scanned list
        if (ScannedDevices.TryAdd(device.DeviceId, device))
        {
            // Mark for identifcation
            _identifyQueue.Add(device);
        }

        DebugDeviceInfo("New: " + device.Name, device);
    }

    // update device in list
    private void UpdateTag(BluetoothAdvertisingEvent scan, WirelessTagViewModel vm)
    {
        // The scan count and advertisement data are updated every time, but the tag is re-queued
        // only while it is not identified, so identified tags skip the identification loop
        // afterwards.
        vm.TimesScanned++;
        vm.Update(scan);

        // If not identified, queue for identification again
        if (vm.TagModel == null || vm.IsIdentified == false)
        {
            _identifyQueue.Add(vm);
        }

        // TagUpdated fires here only when the stored signal strength differs from this
        // advertisement's.
        if (vm.Rssi != scan.Rssi)
        {
            vm.Rssi = scan.Rssi;
            TagUpdated?.Invoke(vm);
        }

        DebugDeviceInfo("Update: " + vm.Name, vm);
    }

    /// <summary>
    /// Tags with no TagModel yet pass so they can still be identified; otherwise the two enum
    /// values are compared by name, so a tag passes only when its manufacturer's name matches the
    /// filter's name.
    /// </summary>
    private bool PassesFilter(WirelessTagViewModel device)
    {
        // If no filter set or tag isn't identified yet, always return true
        if (_mfgFilter == TagMfgFilter.All || device.TagModel == null)
        {
            return true;
        }

        // Otherwise return true if it passes
        return device.TagModel.Manufacturer.ToString() == _mfgFilter.ToString();
    }

    #region Queue Processing

    /// <summary>
    /// Process devices as they are scanned
    /// </summary>
    private async Task ProcessIdentifyQueue()
    {
        // Runs on a thread-pool thread from Task.Run, so every event raised from this loop reaches
        // handlers off the main thread.
        DebugMessage("Start identifying devices...");

        // A null token makes the comparison false, so the loop also ends once StopScan has cleared
        // the token.
        while (_scanCancelToken?.IsCancellationRequested == false)
        {
            try
            {
                // Blocks until a tag is queued; cancelling the token makes Take throw
                // OperationCanceledException, which the catch below turns into a loop exit.
                var vm = _identifyQueue.Take(_scanCancelToken.Token);

                if (vm == null)
                {
                    continue;
                }

                await _tagIdentificationService.IdentifyTag(vm);

                // Passes mfg filter?
                if (PassesFilter(vm) == false)
                {
                    DebugDeviceInfo("Filtered: " + vm.DeviceDescription, vm);

                    // Add to ignore.
                    _ignoreList.Add(vm.DeviceId);
                    continue;
                }

                // No point going any further
                if (!vm.IsIdentified)
                {
                    // A tag the service could not identify is checked for a recognised
                    // manufacturer; an Unknown result with a company identifier is ignored from
                    // then on, while one without it is skipped now but can be queued again by its
                    // next advertisement.
                    var model = _tagIdentificationService.IdentifyManufacturer(vm);

                    if (model == TagManufacturer.Unknown)
                    {
                        if (_tagIdentificationService.HasCompanyIdentifier(vm))
                        {
                            DebugDeviceInfo("Unsupported MFG: 0x" + vm.UnknownTagModelMfg, vm);
                            _ignoreList.Add(vm.DeviceId);
                        }

                        continue;
                    }

                    // A tag whose manufacturer is known but whose model was not identified is
                    // stored as unknown, replacing any earlier entry, and reported through
                    // UnknownModelDetected.
                    vm.UnknownTagModelMfg = model.ToString();

                    UnknownDevices.AddOrUpdate(vm.DeviceId, vm, (k, v) => vm);
                    DebugDeviceInfo($"Unknown Model: {model}", vm);
                    UnknownModelDetected?.Invoke(model, vm);
                    continue;
                }

                // Linked status is only logged here and does not change how the tag is sorted
                // below.
                if (vm.TagDto != null)
                {
                    if (vm.IsLinked == true)
                    {
                        DebugDeviceInfo("Linked: " + vm.DeviceDescription, vm);
                    }
                    else
                    {
                        DebugDeviceInfo("Un-linked: " + vm.DeviceDescription, vm);
                    }
                }

                // try adding to indentied list
                if (IdentifiedDevices.TryAdd(vm.DeviceId, vm))
                {
                    // Remove from unknown list
                    UnknownDevices.TryRemove(vm.DeviceId, out _);

                    // Reached on the first successful TryAdd, after the id has been removed from
                    // UnknownDevices, so a tag moves from unknown to identified once.
                    DebugDeviceInfo("Identified: " + vm.DeviceDescription, vm);
                    NewTagIdentified?.Invoke(vm);
                    continue;
                }

                // Reached when a later queue entry for an already identified tag gets here, e.g. a
                // tag queued twice before its first identification completed.
                TagUpdated?.Invoke(vm);
            }
            catch (OperationCanceledException)
            {
                DebugMessage("**** Scan cancelled !!!!");
                break;
            }
        }

        DebugMessage("...Stop identifying devices !!!!");
    }

    #endregion

    #region Timed Update

    // Start a 1-second timer to update singled out UI elements that change during the scan.
    private void StartUpdateTimer()
    {
        // Ticks every second and raises the progress properties on the main thread; returning
        // false once the token is cancelled or null ends the timer, so a stopped scan stops the
        // refreshes on the next tick.
        Device.StartTimer(new TimeSpan(0, 0, 1), () =>
        {
            // Update UI
            Device.BeginInvokeOnMainThread(() =>
            {
                OnPropertyChanged(nameof(ElapsedSeconds));
                OnPropertyChanged(nameof(TotalDevices));
                OnPropertyChanged(nameof(ScannedDevices));
            });

            // true to repeat counting, false to stop timer
            return _scanCancelToken?.IsCancellationRequested == false;
        });
    }

    #endregion

    #endregion

    #region Events

    /// <summary>
    /// Raised from the identification loop the first time a tag enters IdentifiedDevices.
    /// </summary>
    public event NewTagScannedEventHandler NewTagIdentified;
    public event TagUpdatedEventHandler TagUpdated;
    public event UnknownModelDetectedEventHandler UnknownModelDetected;

    /// <summary>
    /// Timed scans cancel themselves after the configured seconds; Continuous scans run until
    /// StopScan is called.
    /// </summary>
    public enum ScanMode
    {
        Timed,
        Continuous
    }

    public delegate void NewTagScannedEventHandler(WirelessTagViewModel bleDevice);

    public delegate void TagUpdatedEventHandler(WirelessTagViewModel bleDevice);

    public delegate void UnknownModelDetectedEventHandler(TagManufacturer mfg, WirelessTagViewModel bleDevice);

    #endregion

    #region Debugging

    

    private string GetStateText()
    {
        return "Unknown BLE state.";
    }

    private void DebugMessage(string message, bool piped = false)
    {
        if (piped)
        {
            string.Format(
                $"TID: {Thread.CurrentThread.ManagedThreadId}|{ElapsedSeconds}|{TotalDevices}");
        }
        else
        {
            string.Format(
                $"[TID: {Thread.CurrentThread.ManagedThreadId}][Elapsed: {ElapsedSeconds}][Devices: {TotalDevices}]");
        }
    }

    /// For every scan event, spit out the data received
    private void DebugScanEvent(BluetoothAdvertisingEvent e)
    {
        var mfgData = e.ManufacturerData.Select(kv => "ManufacturerData (" + kv.Key.ToString("X4") + "):" + BinaryExtensions.ToHexString(kv.Value));
        var svcData = e.ServiceData.Select(kv => "ServiceData (" + kv.Key.ToString() + "):" + BinaryExtensions.ToHexString(kv.Value));
        var uuid = e.Uuids.Select(u => "UUID (" + u.ToString() + ")");
        // Each advertisement field is serialized as an object holding its type name and its data
        // in hex, giving one JSON array per event.
        var json = JsonSerializer.Serialize(e.ToAdvertisements().Select(a => new { fld = a.Type.ToString(), val = BinaryExtensions.ToHexString(a.Data) }));

        DebugMessage("  *-*-*-*-*-* Scan...[" + e.Device.Id + "] " + json);
    }

    /// For each device scanned, format its details for debug output.
    private void DebugDeviceInfo(string action, WirelessTagViewModel vm)
    {
        // Builds a pipe-separated line; the manufacturer field is blank while TagModel is null.
        var line =
            $"{action}|{vm.TagModel?.Manufacturer}|{vm.DeviceId}|{vm.UniqueId}|{vm.MacAddress}|{vm.RawData}";
        DebugMessage(line, true);
    }

    #endregion
}
