/*
 * Drives the wireless scan home page by tracking whether Bluetooth can be used. The constructor
 * first attaches a handler for radio availability changes and then runs the base initialisation.
 * Init loads the permission flag, sets the title, logs the open and checks Bluetooth. Each
 * availability change runs the same check again. That check asks for permission if needed, reads
 * the radio state into IsBluetoothEnabled and shows an alert when something is missing.
 */
using InTheHand.Bluetooth;
using System;
using Xamarin.Essentials;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Services;
using Xamarin.Forms;
using XLabs.Ioc;
using GARMEVIO.Mobile.Core.Interfaces;
using Enums = GARMEVIO.Mobile.Core.Enums;
using Resolver = XLabs.Ioc.Resolver;
using GARMEVIO.Library.Wireless;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Tracking.Contracts;
using ExtensionMethods = GARMEVIO.Mobile.Helpers.ExtensionMethods;
using GARMEVIO.Mobile.Core.Helpers;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class WirelessScanHomeViewModel : BaseViewModel
    {

        #region private
        private bool isBluetoothEnabled;
        private bool canAddTormeTo;
        #endregion
        #region public

        /// <summary>
        /// The setter also notifies IsBluetoothDisabled, because that property is derived from this
        /// one.
        /// </summary>
        public bool IsBluetoothEnabled
        {
            get => isBluetoothEnabled;
            set
            {
                if (isBluetoothEnabled == value) return;
                isBluetoothEnabled = value;
                OnPropertyChanged(nameof(IsBluetoothDisabled));
                OnPropertyChanged(nameof(IsBluetoothEnabled));
            }
        }

        public bool CanAddTormeTo
        {
            get => canAddTormeTo;
            set
            {
                if (canAddTormeTo == value) return;
                canAddTormeTo = value;
                OnPropertyChanged(nameof(CanAddTormeTo));
            }
        }

        public bool IsBluetoothDisabled => !IsBluetoothEnabled;
        #endregion
        
        #region constructor
        public WirelessScanHomeViewModel()
        {

            StartListening();
            InitBase();
        }
        #endregion

        /// <summary>The page listens to radio changes while it is shown, so a page left stays neither alive nor prompting.</summary>
        internal void StartListening()
        {
            // Detaching first means calling StartListening again never attaches the handler twice,
            // since removing a handler that was never attached does nothing.
            StopListening();
            Bluetooth.AvailabilityChanged += Bluetooth_AvailabilityChanged;
        }

        internal void StopListening()
        {
            Bluetooth.AvailabilityChanged -= Bluetooth_AvailabilityChanged;
        }

        internal override void Init()
        {
            // Copied once at Init, so later permission changes are not reflected.
            CanAddTormeTo = _appService.GetPermissions().CanAddTormeTo;
            Title = "Verify";
            LogAction(GARMEVIO.Mobile.Core.Enums.LogActionType.Open);
            CheckBluetooth();
        }

        private void Bluetooth_AvailabilityChanged(object sender, EventArgs e)
        {
            CheckBluetooth();
        }

        /// <summary>
        /// If permission is still refused after the request, the method returns before reading
        /// availability, so IsBluetoothEnabled keeps its previous value.
        /// </summary>
        private async Task CheckBluetooth()
        {
            var permissions = Resolver.Resolve<GARMEVIO.Mobile.Core.Interfaces.IPermissionsService>();
            if (await permissions.CheckBluetoothStatusAsync() != PermissionStatus.Granted)
            {
                if (await permissions.RequestBluetoothAccessAsync() != PermissionStatus.Granted)
                {
                    ShowMessage("Bluetooth permission is required to use this feature.");
                    return;
                }
            }
            
            IsBluetoothEnabled = await Bluetooth.GetAvailabilityAsync();
            if (!IsBluetoothEnabled)
            {
                ShowMessage("Bluetooth needs to be enabled to use wireless tracking.");

            }
            // Fires even when the value did not change, because the setter returns early on an
            // equal value without notifying.
            OnPropertyChanged(nameof(IsBluetoothEnabled));
        }

        private void ShowMessage(string message)
        {
            // The alert task is not awaited, so this returns before the user dismisses the dialog.
            Xamarin.Forms.Application.Current.MainPage.DisplayAlert("BLE Scanner", message, "OK");
        }

        

        internal override void LogAction(GARMEVIO.Mobile.Core.Enums.LogActionType type = GARMEVIO.Mobile.Core.Enums.LogActionType.Open, string message = null)
        {
            // Logs under this class's name, using the given action type and message.
            Log(nameof(WirelessScanHomeViewModel), type, message);
        }
    }

  
}
