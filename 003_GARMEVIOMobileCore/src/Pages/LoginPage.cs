/*
 * Runs a two-step sign-in screen. The user first enters a username, which may open a single
 * sign-on web page, and otherwise moves on to a password step. The login button's text, "Next" or
 * "Sign In", is the only record of which step is active, and both the button and the entries'
 * Completed events branch on it. AuthenticateLogin checks the credentials, picks a Field or
 * Warehouse menu from the app's licences, authenticates for that menu and replaces the root with
 * the next screen. The single sign-on path ends in DetermineLicenseAndLogin, which makes the same
 * menu choice but switches the session instead.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.ViewModels;
using XLabs.Ioc;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class LoginPage : BasePage
    {
        private EEntry _usernameEntry = null;
        private EEntry _passwordEntry = null;

        private EButton _loginButton = null;
        private EButton _backButton = null;
        private ELabel _forgotPassword = null;
        private ELabel _versionLabel = null;
        /// <summary>
        /// Holds the outcome of the menu-specific Authenticate call; _authResultLogin holds the
        /// earlier credential check.
        /// </summary>
        private bool _authResult = false;
        /// <summary>
        /// Resolved from the XLabs container in Init and used only to add the device id and OS
        /// version to the Sentry messages.
        /// </summary>
        private IDeviceDataService _deviceDataService;
        private bool _authResultLogin = false;

        #region ViewModel
        private LoginViewModel ViewModel
        {
            get
            {
                return BindingContext as LoginViewModel;
            }
        }
        #endregion

        #region Constructor
        public LoginPage()
            :base()
        {
            InitBase();
        }

        #endregion

        public override void Init()
        {
            BindingContext = new LoginViewModel();
            _deviceDataService = Resolver.Resolve<IDeviceDataService>();
        }

        protected override void InitVisual()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            BackgroundColor = AppInfo.Material.Colour.BrandBlack;

            Image productLogo;
            // Falls back to a bundled image file when no product logo is configured.
            if(AppInfo.Material.ProductLogo != null)
            {
                productLogo = new Image
                {
                    Source = AppInfo.Material.ProductLogo,
                    Aspect = Aspect.AspectFit,
                    Scale = 0.7
                };
            }
            else
            {
                productLogo = new Image
                {
                    Source = "QuaroTorLogo.png",
                    Aspect = Aspect.AspectFit, // This will ensure that the image will be shown within a 'square', maintaining the aspect ratio
                    Scale = 0.7
                };
            }

            _usernameEntry = new EEntry
            {
                Placeholder = "Enter your username",
                WidthRequest = AppInfo.Material.Size.ButtonWidthMedium,
                Keyboard = Keyboard.Email,
                ClassId = "UserNameEntry"
            };

            _passwordEntry = new EEntry
            {
                Placeholder = "Enter your password",
                IsPassword = true,
                WidthRequest = AppInfo.Material.Size.ButtonWidthMedium,
                ClassId = "PasswordEntry",
            };

            _loginButton = new EButton
            {
                Text = "Sign In",
                BackgroundColor = AppInfo.Material.Colour.Brand,
                HeightRequest = AppInfo.Material.Size.ButtonHeightMedium,
                WidthRequest = 100,
                ClassId = "LogInButton"
            };

            _backButton = new EButton
            {
                Text = "Back",
                BackgroundColor = AppInfo.Material.Colour.LightGrey,
                HeightRequest = AppInfo.Material.Size.ButtonHeightMedium,
                WidthRequest = 100,
                ClassId = "BackButton"
            };

            _forgotPassword = new ELabel(autoFit: true)
            {
                Text = "Forgot Password?",
                TextColor = AppInfo.Material.Colour.Brand,
            };

            StackLayout layout = new EStackLayout
            {
                Padding = new Thickness(AppInfo.DeviceSpec.HorizontalPadding, 0),
                VerticalOptions = LayoutOptions.StartAndExpand,
                Spacing = 10,
                Children = {
                    _usernameEntry,
                    _passwordEntry,
                    new EStackLayout
                    {
                        Padding = new Thickness(0, 20),
                        Children =
                        {
                            _loginButton
                        }
                    },
                    new EStackLayout
                    {
                        Children =
                        {
                            _backButton
                        }
                    },
                    new EStackLayout
                    {
                        HorizontalOptions = LayoutOptions.Center,
                        Children =
                        {
                            _forgotPassword
                        }
                    }
                }
            };

            _versionLabel = new ELabel()
            {
                TextColor = AppInfo.Material.Colour.White,
                HorizontalTextAlignment = TextAlignment.Start,
                FontSize = 12
            };
            StackLayout footer = new EStackLayout
            {
                HeightRequest = 50,
                VerticalOptions = LayoutOptions.End,
                Children = {
                    _versionLabel
                }
            };

            Content = new EStackLayout
            {
                Padding = new Thickness(30, 60, 30, 0),
                HeightRequest = AppInfo.DeviceSpec.ScreenSize.Height,
                Children = {
                    new StackLayout{
                        Children ={
                            productLogo
                        }
                    },
                    layout,
                footer
                }
            };

            // Leaves the page on the username step, with the password entry and back button
            // hidden.
            SetToUsernameInput();
        }

        /// <summary>
        /// Every handler here touches controls created in InitVisual, so those fields must already
        /// be set when this runs.
        /// </summary>
        protected override async void InitBindings()
        {
            _versionLabel.SetBinding(Label.TextProperty, nameof(ViewModel.VersionNo));
            _usernameEntry.SetBinding(Entry.TextProperty, nameof(ViewModel.Username));
            _passwordEntry.SetBinding(Entry.TextProperty, nameof(ViewModel.Password));

            _loginButton.Clicked += async (s, e) =>
            {
                // The text comparison is the step check, so the "Next" label set in
                // SetToUsernameInput must match this string.
                if (string.Equals(_loginButton.Text, "Next", StringComparison.InvariantCultureIgnoreCase))
                {
                    // AuthenticateLogin returns true only when it has pushed a single sign-on
                    // page. Every other outcome returns false here, including a finished login,
                    // and switches the form to the password step.
                    if (!await AuthenticateLogin(true))
                    {
                        SetToPasswordInput();
                    }
                }
                else
                {
                    await AuthenticateLogin(false);
                }
            };

            _backButton.Clicked += (s, e) =>
            {
                SetToUsernameInput();
            };

            // Pressing return in the username field acts like Next, but only while the username
            // step is active.
            _usernameEntry.Completed += async (s, e) =>
            {
                if (string.Equals(_loginButton.Text, "Next", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!await AuthenticateLogin(true))
                    {
                        SetToPasswordInput();
                    }
                }
            };

            // Always signs in with the password and never tries single sign-on.
            _passwordEntry.Completed += async (s, e) =>
            {
                await AuthenticateLogin(false);
            };

            _forgotPassword.Clicked += (s, e) =>
            {
                Device.OpenUri(new System.Uri(AppInfo.ForgotPasswordURL));
            };

            await Task.FromResult(0);
        }

        /// <summary>
        /// Also clears the password text, so going back never carries an earlier password into the
        /// next attempt.
        /// </summary>
        private void SetToUsernameInput()
        {
            _loginButton.Text = "Next";

            _passwordEntry.IsVisible = false;
            _passwordEntry.IsEnabled = false;
            _backButton.IsVisible = false;
            _backButton.IsEnabled = false;

            _usernameEntry.IsReadOnly = false;
            _usernameEntry.IsEnabled = true;
            _usernameEntry.BackgroundColor = Color.White;

            _passwordEntry.Text = string.Empty;
        }

        /// <summary>
        /// Locks and greys out the username so it cannot be edited while the password step is
        /// shown.
        /// </summary>
        private void SetToPasswordInput()
        {
            _loginButton.Text = "Sign In";

            _passwordEntry.IsVisible = true;
            _passwordEntry.IsEnabled = true;
            _backButton.IsVisible = true;
            _backButton.IsEnabled = true;

            _usernameEntry.IsReadOnly = true;
            _usernameEntry.IsEnabled = false;
            _usernameEntry.BackgroundColor = Color.LightGray;
        }

        /// <summary>
        /// Does nothing and returns false when AppInfo reports that navigation is unavailable.
        /// Without an internet connection it calls OnConnectionNotFound instead of contacting the
        /// view model. On every path except the single sign-on redirect, FinishedNavProcess is
        /// called once at the end.
        /// </summary>
        private async Task<bool> AuthenticateLogin(bool trySso)
        {
            MenuType? menuChoice = null;
            if (AppInfo.IsNavigationAvailable())
            {
                if (ViewModel.HasInternetConnection)
                {
                    var authenticationResult = await ViewModel.AuthenticateLogin(trySso);
                    _authResultLogin = authenticationResult.Authenticated;

                    // A redirect URL is followed only when trySso is true, so the password step
                    // never opens the web page even if the result carries one. IsBusy is cleared
                    // and FinishedNavProcess is called here because the method returns before the
                    // shared call at the end.
                    if (trySso && !string.IsNullOrWhiteSpace(authenticationResult.SamlRedurectUrl))
                    {
                        var ssoLoginContentPage = MakeSsoLoginPage(authenticationResult);
                        await Navigation.PushAsync(ssoLoginContentPage, true);
                        this.ViewModel.IsBusy = false;
                        AppInfo.FinishedNavProcess();
                        return true;
                    }

                    if (_authResultLogin)
                    {
                        ViewModel.LogAction(LogActionType.Open, "Received login licenses");

                        // Licence priority: the both-licences flag leads to a prompt; otherwise
                        // Field wins over Warehouse. For example, with HasFieldLicence and
                        // HasWarehouseLicence both true but LoginBothLicences false, the Field
                        // menu is chosen without asking.
                        if (AppInfo.LoginBothLicences)
                        {
                            // DisplayAlert returns true for the accept button, labelled
                            // "Warehouse", and false for "Field".
                            bool warehouseChoice = await DisplayAlert("Multiple Licenses Detected!", "You have both Field and Warehouse licenses. Select from the following options to launch either Field or Warehouse.\n\nYou can also change this in the settings", "Warehouse", "Field");
                            menuChoice = (warehouseChoice) ? MenuType.Warehouse : MenuType.Field;

                            // Only a prompted choice is stored through SetMenuType here; a
                            // single-licence menu is passed only to Authenticate below.
                            await ViewModel.SetMenuType(menuChoice, false);
                        }
                        else if (AppInfo.HasFieldLicence)
                            menuChoice = MenuType.Field;
                        else if (AppInfo.HasWarehouseLicence)
                            menuChoice = MenuType.Warehouse;

                        if (menuChoice.HasValue)
                        {
                            // Device and version details are sent before and after the
                            // menu-specific authentication, so the two messages bracket the
                            // Authenticate call.
                            Sentry.SentrySdk.CaptureMessage($"Pre Auth VersionNo :{ViewModel.VersionNo} ,Id :{ViewModel.Id.ToString()} ,DeviceId :{_deviceDataService.DeviceId()} ,OsVersion :{_deviceDataService.OsVersion()} ,DeviceType{(Xamarin.Forms.Device.RuntimePlatform == "Android" ? "Android, " : "iOS,  ,AppBundleId" + Xamarin.Essentials.AppInfo.PackageName)}");

                            // The cast reads the menu's integer value; this line is reached only
                            // when HasValue is true.
                            bool result = await ViewModel.Authenticate((int)menuChoice);
                            _authResult = result;

                            Sentry.SentrySdk.CaptureMessage($"Post Auth VersionNo :{ViewModel.VersionNo} Id :{ViewModel.Id.ToString()} ,DeviceId :{_deviceDataService.DeviceId()} ,OsVersion :{_deviceDataService.OsVersion()} ,DeviceType{(Xamarin.Forms.Device.RuntimePlatform == "Android" ? "Android, " : "iOS,  ,AppBundleId" + Xamarin.Essentials.AppInfo.PackageName)}");

                            if (_authResult)
                            {
                                if (ViewModel.AlertMessage != null)
                                    await DisplayAlert("ValvoTo", ViewModel.AlertMessage, "OK");
                                ViewModel.LogAction(LogActionType.Open, "Logged in");
                                SetMasterToRoot(ViewModel.NextScreen);
                            }
                            else
                                ShowAlert(ViewModel.ErrorMessage);
                        }                           
                        else
                            ShowAlert("No Licenses Detected", "ValvoTo");
                    }
                    else
                        ShowAlert(ViewModel.ErrorMessage);
                }
                else
                {
                    OnConnectionNotFound();
                }
                AppInfo.FinishedNavProcess();
            }
            return false;
        }

        /// <summary>
        /// Builds an unnamed page that hosts a web view on the redirect URL. The registered action
        /// receives session data from the web view and passes it, with the result's ApiUrl, to
        /// SsoSuccessCallback.
        /// </summary>
        private ContentPage MakeSsoLoginPage(Shared.Dto.AuthenticationResultDto authenticationResultDto)
        {
            var hybridWebView = new Base.HybridWebView
            {
                Uri = authenticationResultDto.SamlRedurectUrl
            };
            hybridWebView.RegisterAction(sessionData => SsoSuccessCallback(authenticationResultDto.ApiUrl, sessionData));

            return new ContentPage
            {
                Content = hybridWebView
            };
        }

        /// <summary>
        /// IsBusy stays true across both the view model callback and the licence step, and is
        /// cleared only after DetermineLicenseAndLogin finishes.
        /// </summary>
        private async Task SsoSuccessCallback(string apiUrl, string sessionData)
        {
            ViewModel.IsBusy = true;
            await ViewModel.SsoSuccessCallback(apiUrl, sessionData);
            await DetermineLicenseAndLogin();
            ViewModel.IsBusy = false;
        }

        /// <summary>
        /// Repeats the licence choice made in AuthenticateLogin, with the same priority, but sets
        /// the source id and switches the session through SetMenuType with swapSession true instead
        /// of calling Authenticate. If there is no licence at all, it shows an alert and clears the
        /// view model's data.
        /// </summary>
        private async Task DetermineLicenseAndLogin()
        {
            MenuType? menuChoice = null;
            if (AppInfo.LoginBothLicences)
            {
                bool warehouseChoice = await DisplayAlert("Multiple Licenses Detected!", "You have both Field and Warehouse licenses. Select from the following options to launch either Field or Warehouse.\n\nYou can also change this in the settings", "Warehouse", "Field");
                menuChoice = (warehouseChoice) ? MenuType.Warehouse : MenuType.Field;
            }
            else if (AppInfo.HasFieldLicence)
                menuChoice = MenuType.Field;
            else if (AppInfo.HasWarehouseLicence)
                menuChoice = MenuType.Warehouse;

            if (menuChoice.HasValue)
            {
                // The source id is set before the menu type, so the session switch below runs with
                // the chosen menu's id.
                ViewModel.SetSourceId((int)menuChoice);
                await ViewModel.SetMenuType(menuChoice, swapSession: true);

                if (ViewModel.AlertMessage != null)
                    await DisplayAlert("ValvoTo", ViewModel.AlertMessage, "OK");
                ViewModel.LogAction(LogActionType.Open, "Logged in");
                SetMasterToRoot(ViewModel.NextScreen);
            }
            else
            {
                ShowAlert("No Licenses Detected", "ValvoTo");
                ViewModel.ClearData();
            }
        }
    }
}
