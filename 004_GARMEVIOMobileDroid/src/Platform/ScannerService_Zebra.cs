/*
 * Reads barcodes on Zebra devices through the EMDK and raises ScannedBarcode once per decoded
 * item. Initialize asks EMDK for its manager, which arrives later through OnOpened. OnOpened
 * stores it and calls Enable, which takes the default scanner and hooks its Data and Status
 * events. Each time the scanner reports Idle a new read is submitted, and the first Idle after
 * each Disable, or after construction, also applies the decoder settings through SetConfig.
 * Disable releases the barcode feature, while OnClosed and OnDestroy release the whole manager.
 * The reader list and connection manager come back empty and null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Symbol.XamarinEMDK;
using Symbol.XamarinEMDK.Barcode;
using TechnologySolutions.Rfid.AsciiProtocol.Extensions;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Scanner;

namespace GARMEVIO.Mobile.Droid.Platform
{
    public class ScannerService_Zebra : Android.App.Service, IScannerService, EMDKManager.IEMDKListener
    {
        public EMDKManager _emdkManager = null;
        private BarcodeManager _barcodeManager = null;
        private Scanner _scanner = null;
        /// <summary>
        /// True until an Idle status applies SetConfig. Disable sets it again, so the next enabled
        /// session is configured anew.
        /// </summary>
        private bool NeedsConfigSetup = true;

        public ScannerService_Zebra() { }

        public event EventHandler<ScannedBarcodeEventArgs> ScannedBarcode;

        public event EventHandler<ScannedRfIdsEventArgs> ScannedRfids;

        public void Initialize()
        {
            // The manager is handed over later through OnOpened. A failing status is only written
            // to the console, leaving _emdkManager null so that Enable and Disable do nothing.
            EMDKResults results = EMDKManager.GetEMDKManager(global::Android.App.Application.Context, this);
            if (results.StatusCode != EMDKResults.STATUS_CODE.Success)
                System.Console.Write("failed to initialize EMKD Manager for Zebra device");

        }

        public void Disable()
        {
            if (_emdkManager != null)
            {
                if (_scanner != null)
                {
                    // A ScannerException here is logged and does not stop the barcode feature from
                    // being released below.
                    try
                    {
                        _scanner.Data -= scanner_Data;
                        _scanner.Disable();
                        _scanner.Status -= scanner_Status;
                    }
                    catch (ScannerException e)
                    {
                        System.Console.WriteLine("Exception:" + e.Result.Description);
                    }
                }

                if (_barcodeManager != null)
                    _emdkManager.Release(EMDKManager.FEATURE_TYPE.Barcode);
                // References are cleared even when no barcode manager was held. The reset flag
                // makes the next Idle after enabling reapply the configuration.
                _barcodeManager = null;
                _scanner = null;

                NeedsConfigSetup = true;
            }
        }

        public void Enable()
        {
            if (_emdkManager != null)
            {
                try
                {

                    // Takes the barcode feature and default scanner afresh on each call, replacing
                    // any references already held. Handlers are attached before the scanner is
                    // enabled.
                    _barcodeManager = (BarcodeManager)_emdkManager.GetInstance(EMDKManager.FEATURE_TYPE.Barcode);

                    _scanner = _barcodeManager.GetDevice(BarcodeManager.DeviceIdentifier.Default);
                    if (_scanner != null)
                    {

                        _scanner.Data += scanner_Data;
                        _scanner.Status += scanner_Status;
                        _scanner.Enable();


                    }
                    else
                    {
                        System.Console.WriteLine("Failed to enable scanner.\n");
                    }
                }
                catch (ScannerException e)
                {
                    System.Console.WriteLine("Error: " + e.Message);
                }
                catch (Exception e)
                {
                    System.Console.WriteLine("Error: " + e.Message);
                }
            }
        }

        private void SetConfig()
        {
            try
            {

                // Fetches the manager and default scanner again and overwrites both fields. It
                // then reads the current configuration, turns on LED feedback, the pick list and
                // the Code39 (full ASCII) and Code128 decoders, and writes the configuration back.
                _barcodeManager = (BarcodeManager)_emdkManager.GetInstance(EMDKManager.FEATURE_TYPE.Barcode);

                _scanner = _barcodeManager.GetDevice(BarcodeManager.DeviceIdentifier.Default);
                if (_scanner != null)
                {

                    ScannerConfig config = _scanner.GetConfig();
                    // With None, a parameter the device does not support makes SetConfig throw
                    // instead of being skipped, and the catch below logs it.
                    config.SkipOnUnsupported = ScannerConfig.SkipOnUnSupported.None;
                    config.ScanParams.DecodeLEDFeedback = true;
                    config.ReaderParams.ReaderSpecific.ImagerSpecific.PickList = ScannerConfig.PickList.Enabled;

                    config.DecoderParams.Code39.Enabled = true;
                    config.DecoderParams.Code39.FullAscii = true;
                    config.DecoderParams.Code128.Enabled = true;


                    _scanner.SetConfig(config);
                }
                else
                {
                    System.Console.WriteLine("Failed to enable scanner.\n");
                }
            }
            catch (ScannerException e)
            {
                System.Console.WriteLine("Error: " + e.Message);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Error: " + e.Message);
            }
        }

        public TechnologySolutions.Rfid.AsciiProtocol.Extensions.IReaderConnectionManager GetConnectionManager()
        {
            return null;
        }

        public void OnClosed()
        {
            //This callback will be issued when the EMDK closes unexpectedly.
            if (_emdkManager != null)
            {
                // With the manager released and nulled, Enable and Disable do nothing until a new
                // OnOpened arrives.
                _emdkManager.Release();
                _emdkManager = null;
            }
        }

        public void OnOpened(EMDKManager p0)
        {
            // Reached as the callback from GetEMDKManager in Initialize, so the scanner is enabled
            // as soon as EMDK is ready.
            _emdkManager = p0;
            Enable();
        }

        public void SleepDevice()
        {

        }

        /// <summary>
        /// No Bluetooth RFID reader is reached through EMDK, so the list is empty.
        /// </summary>
        public Task<ObservableCollection<INamedReader>> UpdateDevices()
        {
            return Task.FromResult(new ObservableCollection<INamedReader>());
        }

        private void scanner_Data(object sender, Scanner.DataEventArgs e)
        {
            // Raises one ScannedBarcode per item of a successful collection, in collection order,
            // with the scanner as sender. A null or failed collection raises nothing.
            ScanDataCollection scanDataCollection = e.P0;

            if ((scanDataCollection != null) && (scanDataCollection.Result == ScannerResults.Success))
            {
                IList<ScanDataCollection.ScanData> scanData = scanDataCollection.GetScanData();
                foreach (var dataItem in scanData)
                {
                    ScannedBarcode?.Invoke(sender, new ScannedBarcodeEventArgs(dataItem.Data));
                }
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            if (_emdkManager != null)
            {
                _emdkManager.Release();
                _emdkManager = null;
            }
        }

        public override IBinder OnBind(Android.Content.Intent intent)
        {
            return null;
        }

        private void scanner_Status(object sender, Scanner.StatusEventArgs e)
        {
            string statusStr = "";

            StatusData.ScannerStates state = e.P0.State;

            // Idle is the only state that acts. It applies pending settings once, then submits a
            // read if the scanner is enabled and none is pending, so a new read is queued each
            // time the scanner returns to Idle. The other states only pick the logged message.
            if (state == StatusData.ScannerStates.Idle)
            {
                if (NeedsConfigSetup)
                {
                    SetConfig();
                    NeedsConfigSetup = false;
                }

                statusStr = "Scanner is idle and ready to submit read.";
                try
                {
                    if (_scanner.IsEnabled && !_scanner.IsReadPending)
                    {
                        _scanner.Read();
                    }
                }
                catch (ScannerException ee)
                {
                    statusStr = ee.Message;
                }
            }
            if (state == StatusData.ScannerStates.Waiting)
            {
                statusStr = "Waiting for Trigger Press to scan";
            }
            if (state == StatusData.ScannerStates.Scanning)
            {
                statusStr = "Scanning in progress...";
            }
            if (state == StatusData.ScannerStates.Disabled)
            {
                statusStr = "Scanner disabled";
            }
            if (state == StatusData.ScannerStates.Error)
            {
                statusStr = "Error occurred during scanning";
            }


            System.Console.WriteLine(statusStr);
        }
    }
}
