using System;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using Xamarin.Forms;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Start-up work behind AppLaunchPage: readies the local tables, reconnects the saved reader,
    /// applies the theme and picks the first screen. Without a stored session that is login;
    /// with one, the master page once the stored token has been validated.
    /// </summary>
    public class AppLaunchViewModel : BaseViewModel
    {
        #region ViewModelMembers

        private UserService _userService;
        private ThemeService _themeService;

        /// <summary>
        /// Raised once the next screen is known; the page then applies the theme and opens it.
        /// </summary>
        public event EventHandler Ready;

        /// <summary>
        /// Raised when the saved Bluetooth reader has been connected at start.
        /// </summary>
        public event EventHandler ShowBluetoothConnectedToast;

        private bool _skipLogin;

        /// <summary>
        /// True when a session token is stored, so login is skipped if the token still holds.
        /// </summary>
        public bool SkipLogin
        {
            get => _skipLogin;
            set
            {
                if (_skipLogin == value)
                {
                    return;
                }

                _skipLogin = value;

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

        #endregion ViewModelMembers

        /// <summary>
        /// Initializes a new instance of <see cref="AppLaunchViewModel"/> class.
        /// </summary>
        public AppLaunchViewModel()
        {
            InitBase();
        }

        internal override void Init()
        {
            LogAction();

            _userService = Resolver.Resolve<UserService>();
            _themeService = Resolver.Resolve<ThemeService>();
        }

        /// <summary>
        /// Runs the start-up work and raises Ready. The page calls it once its handlers are
        /// attached.
        /// </summary>
        public void Run()
        {
            // With no settings row stored, GetAppSetting gives a default marked FirstRun: the
            // tables are then created and seeded; otherwise the stored tables are brought up to
            // date.
            if (_appService.GetAppSetting().FirstRun)
            {
                _appService.FirstRunInstall();
            }
            else
            {
                _appService.UpdateSchemas();
            }

            _appSettings = _appService.GetAppSetting();

            // A stored token goes to the master page once ValidateToken accepts it; without one
            // the user goes to login.
            SkipLogin = _appSettings.HasSessionToken;
            NextScreen = SkipLogin
                ? new HomePageOptionItem()
                : (OpeningOptionItemBase)new LoginOpeningOptionItem();

            ConnectToLastDevice();

            // Raised through the main-thread queue, so the page and the App that shows it are
            // fully built before the page moves on.
            Device.BeginInvokeOnMainThread(() => Ready?.Invoke(this, EventArgs.Empty));
        }

        /// <summary>
        /// Applies the server's brand theme, or the default one.
        /// </summary>
        public async Task ApplyTheme()
        {
            await _themeService.ApplyTheme();
        }

        /// <summary>
        /// Validates the stored token for persistent login; false sends the user to login.
        /// </summary>
        /// <returns>Task whether the session still holds.</returns>
        public async Task<bool> ValidateToken()
        {
            var response = await _userService.ValidateSession();

            return response.Result;
        }

        /// <summary>
        /// Reconnects the reader saved in settings, if any, as AutoConnectionPage does; the launch
        /// does not wait for it.
        /// </summary>
        private async void ConnectToLastDevice()
        {
            var autoConnection = new AutoConnectionViewModel();
            autoConnection.ShowBluetoothConnectedToast += (s, e) =>
                ShowBluetoothConnectedToast?.Invoke(this, EventArgs.Empty);

            await autoConnection.ConnectToLastDevice();
        }

        internal override void LogAction(
            LogActionType type = LogActionType.Open,
            string message = null)
        {
            Log("AppLaunchViewModel", type, message);
        }
    }
}
