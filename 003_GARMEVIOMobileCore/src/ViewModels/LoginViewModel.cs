/*
 * Backs the username-and-password login screen, holding the entered credentials and the messages,
 * version text and licence flags that the page binds to. Init must run first, because it resolves
 * the user and device services and subscribes to their API error messages. Authenticate and
 * AuthenticateLogin check the credentials through UserService and copy any server message into
 * ErrorMessage and AlertMessage. AuthenticateLogin can instead ask for identity provider details
 * and hand back a single sign-on redirect. ValidateToken rechecks a stored session, and
 * SetMenuType records whether the Field or Warehouse menu is used, swapping the session licence on
 * the server first when asked.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Shared.Dto;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class LoginViewModel : BaseViewModel
    {
        #region ViewModelMembers

        /// <summary>
        /// HasInternetConnection.
        /// </summary>
        public bool HasInternetConnection => _deviceDataService.HasInternet();

        /// <summary>
        /// Assigned in Init, so every member that uses these services needs Init to have run first.
        /// </summary>
        private UserService _userService;
        private IDeviceDataService _deviceDataService;

        private bool _hasBothLicenses;

        /// <summary>
        /// if user has both field and warehouse licenses.
        /// </summary>
        public bool HasBothLicenses
        {
            get => _hasBothLicenses;
            set
            {
                // Every setter in this class returns early on an unchanged value, so
                // PropertyChanged fires only on a real change.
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
                // The static object.Equals handles null on either side before it calls the
                // instance Equals.
                if (Equals(_nextScreen, value))
                {
                    return;
                }

                _nextScreen = value;

                OnPropertyChanged();
            }
        }

        private string _username;

        /// <summary>
        /// Username.
        /// </summary>
        public string Username
        {
            get => _username;
            set
            {
                // The string properties compare ordinally, so a change in case alone still counts
                // as a change and raises PropertyChanged.
                if (string.Equals(_username, value, StringComparison.Ordinal))
                {
                    return;
                }

                _username = value;

                OnPropertyChanged();
            }
        }

        private string _password;

        /// <summary>
        /// Password.
        /// </summary>
        public string Password
        {
            get => _password;
            set
            {
                if (string.Equals(_password, value, StringComparison.Ordinal))
                {
                    return;
                }

                _password = value;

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

        #endregion ViewModelMembers

        /// <summary>
        /// Initializes a new instance of <see cref="LoginViewModel"/> class.
        /// </summary>
        public LoginViewModel()
        {
            InitBase();
        }

        /// <summary>
        /// Subscribes VmOnApiErrorMessage so that errors reported by UserService reach this view
        /// model.
        /// </summary>
        internal override void Init()
        {
            LogAction();

            _deviceDataService = Resolver.Resolve<IDeviceDataService>();
            _userService = Resolver.Resolve<UserService>();

            _userService.OnApiErrorMessage += VmOnApiErrorMessage;

            // Builds the label as "Version: " plus the app version, then ", Build " plus the build
            // number, both read from the device data service.
            VersionNo = $"Version: {_deviceDataService.AppVersion()}, Build {_deviceDataService.AppBuild()}";
        }

        /// <summary>
        /// Authnticate user.
        /// </summary>
        /// <param name="chosenSourceId">Chosen source id.</param>
        /// <returns>Task whether authenticated.</returns>
        public async Task<bool> Authenticate(int chosenSourceId)
        {
            // Both credentials must be non-empty, otherwise the method returns false at once
            // without touching IsBusy or calling the service.
            if (string.IsNullOrEmpty(Username) || string.IsNullOrEmpty(Password))
            {
                return false;
            }

            IsBusy = true;

            var response = await _userService.GetSession(Username, Password, chosenSourceId);

            IsBusy = false;

            if (response != null)
            {
                // On failure the server message becomes ErrorMessage, and any non-null message is
                // also shown as AlertMessage. A failed login therefore sets both, while a
                // successful one with a message sets only AlertMessage.
                if (response.Result == false)
                {
                    ErrorMessage = response.Message;
                }

                if (response.Message != null)
                {
                    AlertMessage = response.Message;
                }

                return response.Result;
            }

            // A null response from GetSession counts as not authenticated.
            return false;
        }

        /// <summary>
        /// Authnticate user.
        /// </summary>
        /// <param name="trySsoLogin">Attempt sso login</param>
        /// <returns>Task whether authenticated.</returns>
        public async Task<AuthenticationResultDto> AuthenticateLogin(bool trySsoLogin)
        {
            // Both the single sign-on path and the password path need a username, so an empty one
            // fails before any call is made.
            if (string.IsNullOrEmpty(Username))
            {
                return new AuthenticationResultDto { Authenticated = false };
            }

            IsBusy = true;

            // The single sign-on path never authenticates here: it only finds out whether the
            // user's identity provider gives a SAML redirect.
            if (trySsoLogin)
            {
                var info = await _userService.GetIdentityProviderInformation(Username);

                if (info is not null)
                {
                    if (!string.IsNullOrWhiteSpace(info.SamlRedirectUrl))
                    {
                        // Returns the redirect and API URLs with Authenticated false, and this
                        // return leaves IsBusy set to true.
                        return new AuthenticationResultDto { Authenticated = false, SamlRedurectUrl = info.SamlRedirectUrl, ApiUrl = info.ApiUrl };
                    }
                }

                IsBusy = false;
                // Reached when there is no provider information or its redirect URL is blank; busy
                // is cleared and the result is a plain failure.
                return new AuthenticationResultDto { Authenticated = false };
            }
            else
            {
                if (string.IsNullOrEmpty(Password))
                {
                    IsBusy = false;
                    return new AuthenticationResultDto { Authenticated = false };
                }

                // The password path checks the credentials through GetLoginLicenses and passes its
                // messages on the same way as Authenticate does.
                var response = await _userService.GetLoginLicenses(Username, Password);

                IsBusy = false;

                if (response != null)
                {
                    if (response.Result == false)
                    {
                        ErrorMessage = response.Message;
                    }

                    if (response.Message != null)
                    {
                        AlertMessage = response.Message;
                    }

                    return new AuthenticationResultDto { Authenticated = response.Result };
                }
            }

            // Reached only when GetLoginLicenses returned null.
            return new AuthenticationResultDto { Authenticated = false };
        }

        /// <summary>
        /// Complete single sign-on with the returned session data.
        /// </summary>
        /// <param name="apiUrl">Api url.</param>
        /// <param name="sessionData">Session data.</param>
        /// <returns>Task.</returns>
        public async Task SsoSuccessCallback(string apiUrl, string sessionData)
        {
            // Passes the API URL and session data from single sign-on straight to UserService.
            await _userService.SsoSuccessCallback(apiUrl, sessionData);            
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

        internal override void LogAction(
            LogActionType type = LogActionType.Open,
            string message = null)
        {
            Log("LoginViewModel", type, message);
        }

        /// <summary>
        /// Validate users token for persistant login.
        /// </summary>
        /// <returns>Task.</returns>
        public async Task<string> ValidateToken()
        {
            // Validation runs only if a session token is stored. A message comes back only when
            // the server explicitly rejects the session; no token, a null response or success all
            // give null.
            if (_appSettings.HasSessionToken)
            {
                var response = await _userService.ValidateSession();

                if (response != null && response.Result == false)
                {
                    return response.Message;
                }
            }

            return null;
        }

        /// <summary>
        /// Set type of menu, Field or Warehouse.
        /// </summary>
        /// <param name="result">Menu type.</param>
        /// <param name="swapSession">Whether to swap session license.</param>
        public async Task SetMenuType(MenuType? result, bool swapSession = false)
        {
            var settings = _appService.GetAppSetting();

            // Sends the settings Id, OrgId, FirstRun, DeviceId, SourceIds, HasSessionToken and
            // Username to Sentry as a message on every call, even one that changes nothing.
            Sentry.SentrySdk.CaptureMessage("Id: " + settings.Id.ToString() + "AppSetting OrgId:" + settings.OrgId + " ,FirstRun:" + settings.FirstRun.ToString() + " ,DeviceId:" + settings.DeviceId.ToString() + " ,SourceIds:" + settings.SourceIds + " ,HasSessionToken:" + settings.HasSessionToken.ToString() + " ,Username:" + settings.Username);

            if (result.HasValue)
            {
                // Choosing the menu that is already selected does nothing, so no swap request is
                // sent.
                if (settings.SelectedMenu == result.Value)
                {
                    return;
                }

                var swapSuccessful = false;

                // With a stored session token the server is asked to swap the licence from the
                // current menu to the new one, using the enum values as ints, and a null response
                // counts as failure. Without a token there is no server session, so the swap
                // counts as successful.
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

                // The menu is saved when no swap was asked for or the swap succeeded. For example,
                // going from Field to Warehouse with swapSession true and a response whose Result
                // is false leaves SelectedMenu as Field.
                if (!swapSession || swapSuccessful)
                {
                    settings.SelectedMenu = result.Value;
                    _appService.SaveSetting(settings);
                }
            }

            // Awaits an already finished task, so the method completes synchronously when no swap
            // request ran.
            await Task.FromResult(0);
        }
    }
}
