/*
 * Drives the platform web login, building the authorize URL the page opens and finishing the login
 * when the platform calls back with field data. Init resolves UserService and the device service,
 * which LoginSuccessCallback and the other service calls need. A successful callback picks a Field
 * or Warehouse menu from the licence flags in AppInfo, asking the user when both are present. It
 * then sets the source id, swaps the session licence and navigates to the chosen screen. A failed
 * callback or having no licence shows an alert and clears the session data, and only the failed
 * callback also returns to the login page.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Core.Services;
using Xamarin.Forms;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class PlatformLoginViewModel : BaseViewModel
    {
        #region ViewModelMembers

        /// <summary>
        /// HasInternetConnection.
        /// </summary>
        public bool HasInternetConnection => _deviceDataService.HasInternet();

        private UserService _userService;
        private IDeviceDataService _deviceDataService;
        /// <summary>
        /// Used only to push the login page again after a failed callback; the home screen replaces
        /// Application.Current.MainPage instead.
        /// </summary>
        private INavigation _navigation;

        private bool _hasBothLicenses;

        /// <summary>
        /// if user has both field and warehouse licenses.
        /// </summary>
        public bool HasBothLicenses
        {
            get => _hasBothLicenses;
            set
            {
                if (_hasBothLicenses == value)
                {
                    return;
                }

                _hasBothLicenses = value;

                OnPropertyChanged();
            }
        }

        private OpeningOptionItemBase _nextScreen;

        /// <summary>
        /// NextScreen.
        /// </summary>
        public OpeningOptionItemBase NextScreen
        {
            get => _nextScreen;
            set
            {
                if (Equals(_nextScreen, value))
                {
                    return;
                }

                _nextScreen = value;

                OnPropertyChanged();
            }
        }

        private string _versionNo;

        /// <summary>
        /// VersionNo.
        /// </summary>
        public string VersionNo
        {
            get => _versionNo;
            set
            {
                if (string.Equals(_versionNo, value, StringComparison.Ordinal))
                {
                    return;
                }

                _versionNo = value;

                OnPropertyChanged();
            }
        }

        private string _errorMessage;

        /// <summary>
        /// ErrorMessage.
        /// </summary>
        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                if (string.Equals(_errorMessage, value, StringComparison.Ordinal))
                {
                    return;
                }

                _errorMessage = value;

                OnPropertyChanged();
            }
        }

        private string _alertMessage;

        /// <summary>
        /// AlertMessage.
        /// </summary>
        public string AlertMessage
        {
            get => _alertMessage;
            set
            {
                if (string.Equals(_alertMessage, value, StringComparison.Ordinal))
                {
                    return;
                }

                _alertMessage = value;

                OnPropertyChanged();
            }
        }

        private string _platformLoginUrl;

        /// <summary>
        /// PlatformLoginUrl.
        /// </summary>
        public string PlatformLoginUrl
        {
            get => _platformLoginUrl;
            private set
            {
                if (string.Equals(_platformLoginUrl, value, StringComparison.Ordinal))
                {
                    return;
                }

                _platformLoginUrl = value;

                OnPropertyChanged();
            }
        }

        #endregion ViewModelMembers

        /// <summary>
        /// Initializes a new instance of <see cref="PlatformLoginViewModel"/> class.
        /// </summary>
        public PlatformLoginViewModel(
            INavigation navigation)
        {
             _navigation = navigation;

            // The brand defaults to ALIGN and becomes TOOLOPS only for the app whose package name
            // matches exactly.
            string platformLoginBrand = "ALIGN";

            if (Xamarin.Essentials.AppInfo.PackageName == "com.valvoto.toolops")
            {
                platformLoginBrand = "TOOLOPS";
            }
            // Joins the platform login base URL with an authorize path. The callback_uri points at
            // the cloud URL's platformlogin route, and the query sets the mobile client type, the
            // requested fields, source_id 7 and the chosen brand.
            PlatformLoginUrl = $"{AppInfo.Api.PlatformLoginUrl}/" +
                $"authorize?callback_uri={AppInfo.Api.CloudUrl}/platformlogin&" +
                $"redirect_uri=/&client_type=mobile&requested_fields=assetEmployeeId+clusterName&source_id=7&brand={platformLoginBrand}";
            InitBase();
        }

        /// <summary>
        /// Finishes a platform login from the field data string that the callback returns, and
        /// keeps IsBusy set while it runs.
        /// </summary>
        public async Task LoginSuccessCallback(
            Page page,
            string fieldDictionary)
        {
            IsBusy = true;

            var loginResult = await _userService.LoginSuccessCallback(
               fieldDictionary);

            if (!loginResult.Result)
            {
                // On failure the alert goes out and the session data is cleared before the login
                // page is pushed again. SetMasterToRoot is async void, so IsBusy is cleared
                // without waiting for that navigation.
                ShowAlert(page, loginResult.Message);
                ClearData();
                SetMasterToRoot(new LoginOpeningOptionItem());
                IsBusy = false;
                return;
            }

            await DetermineLicenseAndLogin(page);

            IsBusy = false;

            return;
        }

        /// <summary>
        /// Determine the licence then login accordingly.
        /// </summary>
        /// <param name="page">Page for showing alert.</param>
        /// <returns>Task.</returns>
        private async Task DetermineLicenseAndLogin(Page page)
        {
            // The licence flags are checked in order: both, then Field only, then Warehouse only.
            // The null value stays only when none is set.
            MenuType? chosenSourceMenu = null;

            // user has choice between either licence selection prompt user
            if (AppInfo.LoginBothLicences)
            {
                // DisplayAlert returns true for the accept button, so "Warehouse" gives true and
                // "Field", the cancel button, gives false.
                var result = await page.DisplayAlert(
                    "Multiple Licenses Detected!",
                    "You have both Field and Warehouse licenses. Select from the " +
                    "following options to launch either Field or Warehouse." +
                    "\n\nYou can also change this in the settings", "Warehouse", "Field");
                chosenSourceMenu = result ? MenuType.Warehouse : MenuType.Field;
            }
            else if (AppInfo.HasFieldLicence)
            {
                chosenSourceMenu = MenuType.Field;
            }
            else if (AppInfo.HasWarehouseLicence)
            {
                chosenSourceMenu = MenuType.Warehouse;
            }

            if (chosenSourceMenu != null)
            {
                // The menu's int value doubles as the source id. SetMenuType is then asked to swap
                // the session licence, so the menu is only saved once the server accepts the swap
                // or no session token is stored.
                SetSourceId((int)chosenSourceMenu);
                await SetMenuType(chosenSourceMenu, true);

                // Waits for the user to dismiss the alert before navigating.
                if (AlertMessage != null)
                {
                    await page.DisplayAlert(
                        "ValvoTo",
                        AlertMessage,
                        "OK");
                }

                LogAction(LogActionType.Open, $"Logged in");

                // When NextScreen was never set, SetMasterToRoot falls back to the home option
                // item.
                SetMasterToRoot(NextScreen);
            }
            else
            {
                // With no licence the session data is cleared but nothing navigates, so the
                // current page stays shown.
                ShowAlert(page, "No Licenses Detected", "ValvoTo");
                ClearData();
            }
        }

        internal void ShowAlert(Page page, string message, string title = null)
        {
            // An empty or whitespace title falls back to "Align"; an empty message shows no alert
            // at all.
            if (string.IsNullOrWhiteSpace(title))
            {
                title = "Align";
            }

            if (!string.IsNullOrEmpty(message))
            {
                // The alert is posted to the main thread and not awaited, so ShowAlert returns
                // before the user dismisses it.
                Device.BeginInvokeOnMainThread(
                    () => {
                        page.DisplayAlert(
                    title,
                    message,
                    "OK");
                    });
            }
        }

        /// <summary>
        /// Set the main page to master page for Home.
        /// </summary>
        internal async void SetMasterToRoot(OpeningOptionItemBase nextScreen = null)
        {
            // A null target means the home screen.
            if (nextScreen == null)
            {
                nextScreen = new HomePageOptionItem();
            }

            Page inputPageToSetMaster;

            // Only the exact LoginOpeningOptionItem type leads back to the login page. Any other
            // item, its subclasses included, opens a MasterPage built with a new HomeOptionItem,
            // so that item's own content is not used.
            if (nextScreen.GetType() == typeof(LoginOpeningOptionItem))
            {
                inputPageToSetMaster = new PlatformLoginPage();

                // Navigation waits, polling every TaskHelper.DelayInterval, until TaskHelper no
                // longer reports cancellation.
                while (TaskHelper.IsCancelled())
                {
                    await Task.Delay(TaskHelper.DelayInterval);
                }

                await _navigation.PushAsync(inputPageToSetMaster);
            }
            else
            {
                inputPageToSetMaster = new MasterPage(
                    new HomeOptionItem());

                while (TaskHelper.IsCancelled())
                {
                    await Task.Delay(TaskHelper.DelayInterval);
                }

                Application.Current.MainPage = inputPageToSetMaster;

                // When the new main page is a MasterDetailPage its side menu is opened at once.
                if (Application.Current.MainPage is MasterDetailPage masterDetail)
                {
                    masterDetail.IsPresented = true;
                }
            }

            // Both branches hide the navigation bar and back button on the page they just showed.
            NavigationPage.SetHasNavigationBar(inputPageToSetMaster, false);
            NavigationPage.SetHasBackButton(inputPageToSetMaster, false);
        }

        /// <summary>
        /// Set the source Id that the user has chosen.
        /// </summary>
        /// <param name="sourceId">Id for source.</param>
        public void SetSourceId(int sourceId)
        {
            _userService.SetSourceId(sourceId);
        }

        /// <summary>
        /// Clear data for session previously authend.
        /// </summary>
        public void ClearData()
        {
            _userService.ClearData();
        }

        internal override void Init()
        {
            // Logs the screen as opened, then resolves the services and subscribes to their API
            // error messages, which every later service call depends on.
            LogAction();

            _userService = Resolver.Resolve<UserService>();
            _deviceDataService = Resolver.Resolve<IDeviceDataService>();

            //// Define delegate to handle when there is an error message.
            _userService.OnApiErrorMessage += VmOnApiErrorMessage;

            // Builds the same "Version: …, Build …" label as on the password login screen.
            VersionNo = $"Version: {_deviceDataService.AppVersion()}, Build {_deviceDataService.AppBuild()}";
        }

        internal override void LogAction(
            LogActionType type = LogActionType.Open,
            string message = null)
        {
            Log("PlatformLoginViewModel", type, message);
        }

        /// <summary>
        /// Set type of menu, Field or Warehouse.
        /// </summary>
        /// <param name="result">Menu type.</param>
        /// <param name="swapSession">Whether to swap session license.</param>
        public async Task SetMenuType(MenuType? result, bool swapSession = false)
        {
            // The first settings read supplies the Sentry message, the current menu and the
            // session token that decide whether and how to swap.
            var settings = _appService.GetAppSetting();

            Sentry.SentrySdk.CaptureMessage("Id: " + settings.Id.ToString() + "AppSetting OrgId:" + settings.OrgId + " ,FirstRun:" + settings.FirstRun.ToString() + " ,DeviceId:" + settings.DeviceId.ToString() + " ,SourceIds:" + settings.SourceIds + " ,HasSessionToken:" + settings.HasSessionToken.ToString() + " ,Username:" + settings.Username);

            // An unchanged menu returns early, and a missing token skips the server call and
            // counts as a successful swap.
            if (result.HasValue)
            {
                if (settings.SelectedMenu == result.Value)
                {
                    return;
                }

                var swapSuccessful = false;

                if (swapSession)
                {
                    if (!string.IsNullOrWhiteSpace(settings.SessionToken))
                    {
                        var swapResponse = await _userService.SwapSessionLicense(
                        (int)settings.SelectedMenu,
                        (int)result.Value);

                        swapSuccessful = swapResponse?.Result ?? false;
                    }
                    else
                        swapSuccessful = true;
                }

                if (!swapSession || swapSuccessful)
                {
                    // Settings are read again after the awaited swap, and only SelectedMenu is
                    // changed on that new copy before saving, not on the copy read at the start.
                    var settingsUpdated = _appService.GetAppSetting();

                    settingsUpdated.SelectedMenu = result.Value;
                    _appService.SaveSetting(settingsUpdated);
                }
            }

            // Awaits a finished task so that the method completes synchronously when no swap
            // request was made.
            await Task.FromResult(0);
        }
    }
}
