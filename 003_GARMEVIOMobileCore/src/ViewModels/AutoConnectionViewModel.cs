/*
 * Reconnects to the Bluetooth reader whose display name was saved in app settings, and reports
 * success through a bool result and an event. ConnectToLastDevice asks the scanner service for the
 * devices currently found and picks the first one whose name matches the saved one exactly. It
 * then connects through the service's connection manager and checks the resulting state. Every
 * failure along the way, including having no saved name, ends in false rather than an exception.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Interfaces;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class AutoConnectionViewModel : BaseViewModel, INotifyPropertyChanged
    {
        #region ViewModelMembers

        private IScannerService _scannerService;

        #endregion ViewModelMembers

        /// <summary>
        /// Raised when the last used device has been connected.
        /// </summary>
        public event EventHandler ShowBluetoothConnectedToast;

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoConnectionViewModel"/> class.
        /// </summary>
        public AutoConnectionViewModel()
        {
            InitBase();
        }

        /// <summary>
        /// Resolves the scanner service from the IoC container, which ConnectToLastDevice needs,
        /// and logs the screen as opened.
        /// </summary>
        internal override void Init()
        {
            _scannerService = Resolver.Resolve<IScannerService>();
            LogAction();
        }

        /// <summary>
        /// Try to connect to the last saved device.
        /// </summary>
        /// <returns>Task bool.</returns>
        public async Task<bool> ConnectToLastDevice()
        {
            var foundLogitech = false;

            // With no saved device name there is nothing to match, so the method returns false
            // without scanning.
            if (!string.IsNullOrEmpty(_appSettings.SavedBluetoothDevice))
            {
                try
                {
                    var foundDevices = await _scannerService.UpdateDevices();

                    var deviceList = new System.Collections.Generic.List<TechnologySolutions.Rfid.AsciiProtocol.Extensions.INamedReader>();

                    foreach (var device in foundDevices)
                    {
                        deviceList.Add(device);
                    }

                    // First throws when no found device has exactly the saved display name; the
                    // catch below turns that into false.
                    var chosenDevice = deviceList.Where(x => x.DisplayName == _appSettings.SavedBluetoothDevice).First();
                    var connectionManager = _scannerService.GetConnectionManager();
                    await connectionManager.ConnectAsync(chosenDevice);

                    // ConnectAsync completing does not by itself mean success: true is returned
                    // only if the manager reports Connected afterwards, and the toast event is
                    // raised only in that case.
                    if (connectionManager.ConnectionState == TechnologySolutions.Rfid.AsciiProtocol.Extensions.ReaderConnectionState.Connected)
                    {
                        ShowBluetoothConnectedToast?.Invoke(this, null);
                        return true;
                    }
                }
                catch (Exception)
                {
                    // Any failure in scanning, matching or connecting is swallowed here, so
                    // callers only ever see false.
                    foundLogitech = false;
                }
            }

            return foundLogitech;
        }

        internal override void LogAction(
            LogActionType type = LogActionType.Open,
            string message = null)
        {
            Log("AutoConnectionViewModel", type, message);
        }
    }
}
