/*
 * Lists Bluetooth RFID readers reported by the scanner service and connects to the one the user
 * picks. A successful connection stores the reader's display name in the app settings. Init, a
 * base-class hook, resolves the scanner service and starts with an empty collection. UpdateDevices
 * and SetReaderFromSelection both rely on that service, so they can only work once Init has run.
 * SetReaderFromSelection connects only when the chosen reader's display name differs from the
 * connected reader's name, then decides success from the connection state that results.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using TechnologySolutions.Rfid.AsciiProtocol.Extensions;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.ViewModels;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class BluetoothDevicesViewModel : BaseViewModel, INotifyPropertyChanged
    {
        private IScannerService _scannerService;
        private ObservableCollection<INamedReader> bluetoothDevices;

        public ObservableCollection<INamedReader> BluetoothDevices
        {
            get => bluetoothDevices;
            set
            {
                // ObservableCollection does not override Equals, so this is a reference check:
                // assigning the same instance raises nothing, while any new instance raises a
                // change.
                if (Equals(bluetoothDevices, value))
                {
                    return;
                }

                bluetoothDevices = value;
                OnPropertyChanged();
            }
        }

        public BluetoothDevicesViewModel()
        {
            InitBase();
        }

        internal override void Init()
        {
            LogAction(LogActionType.Open);
            Title = "Bluetooth Devices";
            _scannerService = Resolver.Resolve<IScannerService>();
            BluetoothDevices = new ObservableCollection<INamedReader>();
        }

        public async Task UpdateDevices()
        {
            // The current collection is emptied first, so bound views show no devices while the
            // service call is pending; the property is then replaced with the returned instance,
            // which raises a change.
            BluetoothDevices.Clear();

            BluetoothDevices = await _scannerService.UpdateDevices();
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("BluetoothDevicesViewModel", type, message);
        }

        public async Task<bool> SetReaderFromSelection(INamedReader selectedReader)
        {
            IReaderConnectionManager connectionManager = _scannerService.GetConnectionManager();

            if (selectedReader != null)
            {
                // Readers are matched by DisplayName, so picking a reader with the same name as
                // the connected one skips reconnecting and goes straight to the state check.
                if (selectedReader != null && (connectionManager.ConnectedReader == null || connectionManager.ConnectedReader.DisplayName != selectedReader.DisplayName))
                {
                    // Connection errors are discarded; the outcome is judged only by
                    // ConnectionState below.
                    try
                    {
                        await connectionManager.ConnectAsync(selectedReader);
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }

            if (connectionManager.ConnectionState == ReaderConnectionState.Disconnected)
            {
                return false;
            }

            // Any state other than Connected or Disconnected also ends in false, and nothing is
            // saved.
            if (connectionManager.ConnectionState == ReaderConnectionState.Connected)
            {
                _appSettings = _appService.GetAppSetting();

                // With a null selection the previously saved name is kept, so a null call only
                // reports whether some reader is already connected.
                _appSettings.SavedBluetoothDevice = selectedReader?.DisplayName ?? _appSettings.SavedBluetoothDevice;
                _appService.SaveSetting(_appSettings);

                return true;
            }

            return false;
        }
    }
}
