using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using TechnologySolutions.Rfid.AsciiProtocol;
using TechnologySolutions.Rfid.AsciiProtocol.Commands;
using TechnologySolutions.Rfid.AsciiProtocol.Extensions;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Scanner;

namespace GARMEVIO.Mobile.Core.Services
{
    /// <summary>
    /// Provides helper methods for working with the reader.
    /// </summary>
    public class TslScannerService : IScannerService
    {
        #region Reader Devices
        
        /// <summary>
        /// Gets and sets the RFID commander.
        /// </summary>
        public IAsciiCommander Commander { get; set; } 

        /// <summary>
        /// Gets and sets the device connection manager.
        /// </summary>
        public IReaderConnectionManager ReaderConnectionManager { get; set; }

        public IReaderConnectionManager GetConnectionManager() => ReaderConnectionManager;

        /// <summary>
        /// Gets the enumeration of available readers.
        /// </summary>
        public ObservableCollection<INamedReader> AvailableReaders { get; set; }

        /// <summary>
        /// Updates the contents of the available readers enumeration.
        /// </summary>
        /// <returns></returns>
        public async Task<ObservableCollection<INamedReader>> UpdateReaderList()
        {
            // Any failure while listing readers is swallowed and returns null, the same as when no
            // connection manager is set.
            try
            {
                if (ReaderConnectionManager != null)
                {
                    var readers = await ReaderConnectionManager.ListAvailableReadersAsync();
                    // Refills the existing collection instead of replacing it, so the same
                    // ObservableCollection instance is always returned and bindings keep working.
                    AvailableReaders.Clear();
                    foreach (var reader in readers)
                        AvailableReaders.Add(reader);

                    return AvailableReaders;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Enumerates all available reader from all configured device types including bluetooth and SIM cradle
        /// </summary>
        /// <returns>An observable collection of available reader devices</returns>
        public async Task<ObservableCollection<INamedReader>> UpdateDevices() => await this.UpdateReaderList();

        /// <summary>
        /// Allows a non instance of the scanner service to tell subscribers to this service that a barcode was scanned.
        /// </summary>
        public void InvokeBarcodeScanned(object sender, string e)
        {
            // Blank or whitespace-only barcodes are never passed on to subscribers.
            if (!string.IsNullOrWhiteSpace(e))
            {
                this.ScannedBarcode?.Invoke(sender, new ScannedBarcodeEventArgs(e));
            }
        }

        private void ConnectionManager_ConnectionStateChanged(object sender, EventArgs e)
        {
            switch (ReaderConnectionManager.ConnectionState)
            {
                case ReaderConnectionState.Connected:
                // Setup command transport
                if (Commander is IAsciiSerialTransportConsumer transportConsumer)
                {
                    transportConsumer.Transport = ReaderConnectionManager.ConnectionTransport;
                }
                break;

                case ReaderConnectionState.Closed:
                // Remove the transport
                if (Commander is IAsciiSerialTransportConsumer c && c.Transport != null)
                {
                    c.Transport = null;
                }
                break;
            }

            // Reconfigures the reader only when a specific reader is connected. It runs after the
            // transport is set above, so every command here goes over the new connection.
            if (ReaderConnectionState.Connected == ReaderConnectionManager.ConnectionState &&
               ReaderConnectionManager.ConnectedReader != null)
            {
                // Setup reader
                for (int attempt = 0; attempt < 3; ++attempt)
                {
                    // Stops any operation already running on the reader before its settings are
                    // reset. The factory-defaults reset comes before the inventory, barcode and
                    // switch settings so it cannot overwrite them.
                    this.Commander.Execute<AbortCommand>(new AbortCommand());
                    this.Commander.Execute<FactoryDefaultsCommand>(new FactoryDefaultsCommand());
                    this.Commander.Execute<InventoryCommand>(new InventoryCommand() { UseAlert = TriState.Yes});
                    this.Commander.Execute<BarcodeCommand>(new BarcodeCommand() { UseAlert = TriState.Yes});
                    // Sends the shared switch command, set in the constructor to turn asynchronous
                    // switch reporting on.
                    this.Commander.Execute<SwitchActionCommand>(this.switchActionCommand);

                    VersionInformationCommand versionCommand = new VersionInformationCommand();

                    // Retrieve version information to configure device library
                    this.Commander.Execute<VersionInformationCommand>(versionCommand);
                    if (versionCommand.Response.IsSuccessful)
                    {
                        // Sets the library configuration for this device from its serial number
                        // and firmware version. The System.Version constructor throws if the
                        // firmware string is not a valid version such as "2.1.0".
                        LibraryConfiguration.Current = LibraryConfiguration.ConfigurationForDevice(
                            versionCommand.SerialNumber,
                            new System.Version(versionCommand.FirmwareVersion)
                            );
                        break;
                    }
                }
            }
        }
        #endregion

        #region Commands

        private SwitchActionCommand  switchActionCommand = new SwitchActionCommand();

        #endregion

        #region Transponder processing

        private List<string> _transponderQueue;
        #endregion

        #region Reader events

        private SwitchAsynchronousResponder switchResponder = new SwitchAsynchronousResponder();

        private SwitchState asynchronousSwitchState;

        #endregion

        #region Events

        /// <summary>
        /// Event invoked when a barcode is scanned.
        /// </summary>
        public event EventHandler<ScannedBarcodeEventArgs> ScannedBarcode;

        /// <summary>
        /// Event invoke when RFIDs are scanned.
        /// </summary>
        public event EventHandler<ScannedRfIdsEventArgs> ScannedRfids;

        /// <summary>
        /// Event invoked when either the asynchronous or synchronous switch state is updated.
        /// </summary>
        public event EventHandler SwitchStatesChanged;
        #endregion

        #region Constructor

        public TslScannerService()
        {
            _transponderQueue = new List<string>();
            // The connection manager and commander are created before the handlers are wired up,
            // because those handlers use them.
            this.ReaderConnectionManager = new ReaderConnectionManager();

            this.AvailableReaders = new ObservableCollection<INamedReader>();

            // Instantiate an AsciiCommander to form the heart of the application
            this.Commander = new AsciiCommander();

            // Add the synchronous event responder
            ((AsciiCommander)this.Commander).AddSynchronousResponder();

            // Add a responder to track asynchronous switch state updates
            ((AsciiCommander)this.Commander).AddResponder(this.switchResponder);

            // Add a barcode handler to trigger the scan
            var barcodeResponder = new BarcodeMonitor();
            ((AsciiCommander)this.Commander).AddResponder(barcodeResponder);

            // Add an RFID event monitor to monitor the RFID event stream
            var transpondersResponder = new TranspondersMonitor();
            ((AsciiCommander)this.Commander).AddResponder(transpondersResponder);

            ///Subscribe to SwitchStateChanged - this updates the AsynchronousSwitchState property.
            switchResponder.SwitchStateChanged += Reader_SwitchStateChanged;

            // Observe connection state changes
            ReaderConnectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;

            // Observe transponder data events causing the inventory record to be added to the table
            // cell.
            transpondersResponder.TransponderReceived += (s, e) =>
            {
                if (e != null)
                {
                    // Check that device is in switch pulled state
                    if (this.AsynchronousSwitchState == SwitchState.Pulled)
                    {
                        // Keeps each tag code once per trigger press. The linear Contains check
                        // makes a large batch cost O(n²) in total.
                        if (this._transponderQueue.Contains(e.Epc) == false)
                        {
                            // Beeps only when something listens for tag batches. The code is
                            // queued either way.
                            if (this.ScannedRfids != null)
                            {
                                this.SoundTone();
                            }
                            _transponderQueue.Add(e.Epc);
                        }
                    }
                }
            };

            barcodeResponder.BarcodeScanned += (s, e) =>
            {
                // Beeps for every barcode read once a listener exists, even when the barcode is
                // blank and no event is raised.
                if (this.ScannedBarcode != null)
                {
                    if (!string.IsNullOrWhiteSpace(e.Barcode))
                    {
                        this.ScannedBarcode?.Invoke(this, new ScannedBarcodeEventArgs(e.Barcode));
                    }
                    this.SoundTone();
                }
            };

            // The constructor changes the shared switch command before any connection, so the
            // setup after connecting sends it with reporting turned on.
            this.switchActionCommand.AsynchronousReportingEnabled = TriState.Yes;

            // Runs on every change of the switch state. On release it hands over the tags
            // collected while the trigger was held.
            this.SwitchStatesChanged += (s, e) =>
            {
                if (AsynchronousSwitchState == SwitchState.Released)
                {
                    if (this._transponderQueue.Any())
                    {
                        // The event args are built from the live queue, which is cleared right
                        // after the event is raised.
                        var arguments = new ScannedRfIdsEventArgs(_transponderQueue);

                        if (arguments.Rfids.Any())
                        {
                             this.ScannedRfids?.Invoke(this, arguments);    
                        }
                        
                        // Empties the queue after each release so the next press starts a fresh
                        // batch.
                        _transponderQueue.Clear();
                    }
                }
            };
        }

        #endregion

        #region Reader methods

        private void SoundTone()
        {
            // The tone is controlled by an app setting. The short synchronous wait limits how long
            // the caller is held up by the alert command.
            if (AppInfo.SoundScannerTone)
            {
                this.Commander.Execute<AlertCommand>(new AlertCommand()
                {
                    AlertDuration = AlertDuration.Default,
                    MaxSynchronousWait = TimeSpan.FromSeconds(0.3)
                });
            }
        }

        public virtual void Disable()
        {
        }

        public virtual void Enable()
        {
        }      

        #endregion

        #region Reader event handling

        private void Reader_SwitchStateChanged(object sender, SwitchStateEventArgs e)
        {
            this.AsynchronousSwitchState = e.State;
        }

        #endregion

        #region Properties

        public SwitchState AsynchronousSwitchState
        {
            get => this.asynchronousSwitchState;
            private set
            {
                // Raises SwitchStatesChanged only on a real change, so a repeated report of the
                // same state never hands over the tag batch twice.
                if (this.asynchronousSwitchState != value)
                {
                    this.asynchronousSwitchState = value;
                    SwitchStatesChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Sends a command to the device to enter sleep mode.
        /// </summary>
        public void SleepDevice()
        {
            this.Commander.Execute<SleepCommand>(new SleepCommand());
        }
        #endregion

        /// <summary>
        /// Provides an initialization mechanism for the Scanner Service.
        /// </summary>
        public void Initialize()
        {

        }
    }
}
