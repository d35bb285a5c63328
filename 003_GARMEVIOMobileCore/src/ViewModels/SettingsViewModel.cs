/*
 * Drives the settings screen: user name, stock location, app version, the Field/Warehouse mode
 * picker, logout, and the remembered Bluetooth reader. Init copies values from the base class's
 * _appSettings into bindable properties. Save first asks the server to swap the session license,
 * and only on success does it change the mode. After a successful swap it re-checks the pinned
 * stock location for the new mode, persists the settings and re-applies the session token. Methods
 * that change settings re-read them from _appService before editing and then save them back.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using TechnologySolutions.Rfid.AsciiProtocol.Extensions;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Services;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class SettingsViewModel : BaseViewModel, INotifyPropertyChanged
    {
        private IScannerService _scannerService;
        private UserService _userService;
        private IDeviceDataService _deviceDataService;

        string username;
        public string Username
        {
            get => username;
            set
            {
                // Ordinal comparison, so values differing only by case still raise a change; null
                // compared with null is equal and raises nothing.
                if (string.Equals(username, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                username = value;
                OnPropertyChanged();
            }
        }

        string stockLocation;
        public string StockLocation
        {
            get => stockLocation;
            set
            {
                if (string.Equals(stockLocation, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                stockLocation = value;
                OnPropertyChanged();
            }
        }

        string versionNo;
        public string VersionNo
        {
            get => versionNo;
            set
            {
                if (string.Equals(versionNo, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                versionNo = value;
                OnPropertyChanged();
            }
        }

        bool permissionMove;
        public bool PermissionMove
        {
            get => permissionMove;
            set
            {
                if (permissionMove == value)
                {
                    return;
                }

                permissionMove = value;
                OnPropertyChanged();
            }
        }

        bool permissionUpdateMeter;
        public bool PermissionUpdateMeter
        {
            get => permissionUpdateMeter;
            set
            {
                if (permissionUpdateMeter == value)
                {
                    return;
                }

                permissionUpdateMeter = value;
                OnPropertyChanged();
            }
        }

        bool permissionChangeStatus;
        public bool PermissionChangeStatus
        {
            get => permissionChangeStatus;
            set
            {
                if (permissionChangeStatus == value)
                {
                    return;
                }

                permissionChangeStatus = value;
                OnPropertyChanged();
            }
        }

        bool permissionVerifyItem;
        public bool PermissionVerifyItem
        {
            get => permissionVerifyItem;
            set
            {
                if (permissionVerifyItem == value)
                {
                    return;
                }

                permissionVerifyItem = value;
                OnPropertyChanged();
            }
        }

        bool permissionCreateVerifyTicket;
        public bool PermissionCreateVerifyTicket
        {
            get => permissionCreateVerifyTicket;
            set
            {
                if (permissionCreateVerifyTicket == value)
                {
                    return;
                }

                permissionCreateVerifyTicket = value;
                OnPropertyChanged();
            }
        }

        List<MenuType> menuOptions;
        public List<MenuType> MenuOptions
        {
            get => menuOptions;
            set
            {
                // Reference comparison: a freshly built list always counts as a change.
                if (Equals(menuOptions, value))
                {
                    return;
                }

                menuOptions = value;
                OnPropertyChanged();
            }
        }

        MenuType menuSelected;
        public MenuType MenuSelected
        {
            get => menuSelected;
            set
            {
                if (menuSelected == value)
                {
                    return;
                }

                menuSelected = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Init sets this only for users holding both modes, so only they are offered the mode
        /// picker.
        /// </summary>
        bool showMenuPicker;
        public bool ShowMenuPicker
        {
            get => showMenuPicker;
            set
            {
                if (showMenuPicker == value)
                {
                    return;
                }

                showMenuPicker = value;
                OnPropertyChanged();
            }
        }

        public SettingsViewModel()
        {
            InitBase();
        }

        internal override void Init()
        {
            LogAction(LogActionType.Open);
            _scannerService = Resolver.Resolve<IScannerService>();
            _userService = Resolver.Resolve<UserService>();
            _deviceDataService = Resolver.Resolve<IDeviceDataService>();
            _userService.OnApiErrorMessage += VmOnApiErrorMessage;
            // These values are copied once; later changes to the settings are not reflected until
            // Init runs again.
            Username = _appSettings.Username;
            StockLocation = _appSettings.Stockpoint;
            Title = "Settings";
            // Combines the app version and build number from the device data service into one
            // display string, "Version: …, Build …".
            VersionNo = $"Version: {_deviceDataService.AppVersion()}, Build {_deviceDataService.AppBuild()}";
            MenuOptions = GetMenuTypes();
            MenuSelected = _appSettings.SelectedMenu;
            ShowMenuPicker = _appSettings.IsFieldAndWarehouse;
        }

        /// <summary>
        /// Order: the session is deleted, user data is cleared, then the move ticket and both
        /// transfer tickets. IsBusy brackets the whole sequence. The move and transfer services are
        /// resolved at call time, not kept from Init.
        /// </summary>
        public void Logout()
        {
            IsBusy = true;

            _userService.DeleteSession();
            _userService.ClearData();

            var moveService = Resolver.Resolve<MoveService>();
            moveService.ClearMoveTicket();

            var transferService = Resolver.Resolve<TransferService>();
            transferService.ClearExpressTicket(true);
            transferService.ClearTransferTicket(true);

            IsBusy = false;
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("SettingsViewModel", type, message);
        }

        /// <summary>
        /// Fixed list in picker order: Field first, then Warehouse.
        /// </summary>
        List<MenuType> GetMenuTypes()
        {
            return new List<MenuType>()
            {
                MenuType.Field,
                MenuType.Warehouse
            };
        }

        public async Task<bool> Save(MenuType menuType)
        {
            // If the menu is unchanged, then just proceed. No need to do anything
            if (_appSettings.SelectedMenu == menuType)
            {
                // No server call is made when the mode is unchanged, and the call still counts as
                // success.
                return true;
            }

            // Try and swap the mode
            if ((await this._userService.SwapSessionLicense((int)_appSettings.SelectedMenu, (int)menuType))?.Result ?? false)
            {
                // Settings are re-read from storage so the mode change is applied to the latest
                // stored copy before saving.
                _appSettings = _appService.GetAppSetting();

                MenuSelected = menuType;
                _appSettings.SelectedMenu = menuType;

                // Must run before SaveSetting, because it may change the stockpoint fields that
                // are saved together with the new mode.
                await KeepPinnedLocationAfterModeChange();

                _appService.SaveSetting(_appSettings);

                // Setting token again ensures API calls aren't reverted back to the original token used to create the session
                if (!string.IsNullOrWhiteSpace(_appSettings.SessionToken))
                {
                    AppInfo.CoreApiService.SetApiToken(_appSettings.SessionToken);
                }

                return true;
            }

            // On failure nothing local changes, so MenuSelected still holds the old mode.
            return false;
        }

        /// <summary>
        /// Changes only the in-memory _appSettings; the caller persists them.
        /// </summary>
        private async Task KeepPinnedLocationAfterModeChange()
        {
            // if the pinned location can't be kept in the new mode, revert to the user's permitted location
            if (!await _userService.SetCurrentPinnedLocation(_appSettings.StockpointId, _appSettings.Stockpoint)) { 
                _appSettings.StockpointId = _appSettings.PermittedStockpointId;
                _appSettings.Stockpoint = _appSettings.PermittedStockpoint;
            }
        }

        public bool HasSavedDevice()
        {
            // Reads fresh settings each time; a null or empty saved name means no remembered
            // device.
            return !string.IsNullOrEmpty(_appService.GetAppSetting().SavedBluetoothDevice);
        }

        /// <summary>
        /// The reader is put to sleep only when connected, but the saved device name is cleared
        /// either way.
        /// </summary>
        public void DisconnectForgetDevice()
        {
            if (DeviceConnected())
            {
                TurnOffDevice();
            }

            _appSettings = _appService.GetAppSetting();
            _appSettings.SavedBluetoothDevice = null;
            _appService.SaveSetting(_appSettings);
        }

        public bool DeviceConnected()
        {
            IReaderConnectionManager connectionManager = _scannerService.GetConnectionManager();

            // A missing connection manager counts as not connected.
            return connectionManager != null && connectionManager.ConnectionState == ReaderConnectionState.Connected;
        }

        public void TurnOffDevice()
        {
            // Sleeps the reader through the scanner service; the saved device name is left
            // unchanged.
            _scannerService.SleepDevice();
        }
    }
}
