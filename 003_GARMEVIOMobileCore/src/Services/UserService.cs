/*
 * Manages the signed-in user's session on the device. It builds credentials that describe the
 * device, posts them to session endpoints, and stores the returned token, user id, flags, licence
 * source ids and permissions in the settings row held by the data repository. Methods that change
 * the session also push the API URL and token into AppInfo.CoreApiService, and later calls such as
 * SelfAsync go through it, so the token must be set before those calls. ValidateSession is the
 * shared last step: the SSO and web-login callbacks store token, user and base URL, then call it
 * to load profile, stockpoints, permissions and licences. ClearData undoes this on sign-out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Users.Client;
using GARMEVIO.Users.Contracts;
using Xamarin.Essentials;
using Xamarin.Forms;
using XLabs.Ioc;
using Device = Xamarin.Forms.Device;
using IDataRepository = GARMEVIO.Mobile.Core.Interfaces.IDataRepository;

namespace GARMEVIO.Mobile.Core.Services
{
    /// <summary>
    /// Uses _dataRepository, _logService and the HTTP helpers PostHttp, GetHttp and
    /// PostHttpAuthentication from its BaseService base. Most methods read settings, change fields
    /// in memory and write the row back with conn.Update or SaveSettings.
    /// </summary>
    public class UserService : BaseService
    {
        private readonly IDeviceDataService _deviceDataService;
        private readonly ISessionsService _sessionService;
        
        /// <summary>
        /// The device service comes from the XLabs container and the sessions client from the core
        /// API service's own container, so both must be registered before a UserService is created.
        /// </summary>
        public UserService() {
            _deviceDataService = Resolver.Resolve<IDeviceDataService>();
            _sessionService = AppInfo.CoreApiService.Resolve<ISessionsService>();
        }

        /// <summary>
        /// Sends credentials with device data and the source id only, with no email or password,
        /// through the private GetSession overload.
        /// </summary>
        public async Task<BoolMessageModel> GetSession(int sourceId) {
            return await GetSession(GenerateCredentials(sourceId));
        }

        public async Task<BoolMessageModel> GetSession(string username, string password, int sourceId) {
            var credentialsDto = GenerateCredentials(sourceId);
            credentialsDto.Email = username;
            credentialsDto.Password = password;
            return await GetSession(credentialsDto);
        }

        /// <summary>
        /// Uses a fixed source id of 7 instead of a caller value. It goes through GetLoginLicenses,
        /// which records licences and the API URL but not the session token or user.
        /// </summary>
        public async Task<BoolMessageModel> GetLoginLicenses(string username, string password) {
            var credentialsDto = GenerateCredentials(7);
            credentialsDto.Email = username;
            credentialsDto.Password = password;
            return await GetLoginLicenses(credentialsDto);
        }

        /// <summary>
        /// Every session request carries the same device description. ResourceDescription starts
        /// with "Android, " only when the runtime platform is Android, and any other platform gets
        /// "iOS, ".
        /// </summary>
        private ApiCredentialsDto GenerateCredentials(int sourceId) {
            return new ApiCredentialsDto
            {
                SourceId = sourceId,
                AppVersion = _deviceDataService.AppVersion(),
                ResourceName = _deviceDataService.DeviceName(),
                OsVersion = _deviceDataService.OsVersion(),
                DeviceName = _deviceDataService.DeviceName(),
                ResourceDescription =
                    (Device.RuntimePlatform == "Android" ? "Android, " : "iOS, ") + _deviceDataService.OsVersion(),
                DeviceId = _deviceDataService.DeviceId(),
                TimeOffset = Convert.ToDouble((double?)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).Hours),
                AppBundleId = Xamarin.Essentials.AppInfo.PackageName
            };
        }

        /// <summary>
        /// Trades the current token for one tied to the new source id. The request carries the
        /// stored email and token. On success the new token, user id, source id and org flags are
        /// written, and the token goes to CoreApiService so later calls use it. On failure Message
        /// holds the API's message. An exception is only logged and leaves the model as
        /// constructed.
        /// </summary>
        public async Task<BoolMessageModel> SwapSessionLicense(int oldSourceId, int newSourceId) {
            var settings = _dataRepository.GetSettings();

            var model = new SessionSwapDto {
                Email = settings.Username,
                CurrentSourceId = oldSourceId,
                NewSourceId = newSourceId,
                CurrentToken = settings.SessionToken
            };

            var response = new BoolMessageModel();

            try {
                var conn = _dataRepository.SqlConnection();
                var apiResult = await PostHttp<UserPermissionsDto>("Sessions/Swap", null, model);
                if (apiResult.HasResponse) {
                    settings.SessionToken = apiResult.Response.Token;
                    settings.UserId = apiResult.Response.User.Id;
                    settings.CurrentSourceId = newSourceId;
                    // Flags are kept as a JSON string in settings.
                    settings.OrgFlags = Newtonsoft.Json.JsonConvert.SerializeObject(apiResult.Response.User.Flags);
                    conn.Update(settings);

                    // Update the static variables
                    AppInfo.CoreApiService.SetApiToken(settings.SessionToken);

                    response.Result = true;
                }
                else {
                    response.Message = apiResult.Message;
                }
            }
            catch (Exception e) {
                _logService.LogError(e);
            }

            return response;
        }

        /// <summary>
        /// Checks the stored token with the server and, if it is valid, refreshes everything
        /// derived from it. URL and token go into CoreApiService first, because SelfAsync and the
        /// HTTP helpers use them. Settings are saved before the time-offset call, so an exception
        /// there leaves the refreshed settings stored and Result true, with Message holding the
        /// error.
        /// </summary>
        public async Task<BoolMessageModel> ValidateSession() {
            var response = new BoolMessageModel();
            try {

                var settings = _dataRepository.GetSettings();
            
                // Local facing API
                AppInfo.CoreApiService.SetApiUrl(AppInfo.MapUrl(settings.BaseUrl));
                AppInfo.CoreApiService.SetApiToken(settings.SessionToken);
                var apiResult =
                    await PostHttp<UserPermissionUserDto>("sessions/userinfobytoken", null,
                        new UserInfoByTokenDto { Token = settings.SessionToken });
                // The ?. read makes a null result count as failure.
                response.Result = apiResult?.IsSuccess ?? false;
                if (response.Result) {
                    var self = await _sessionService.SelfAsync();

                    SetSelfInformation(settings, self);
                    // Makes two location lookups with the stored token to fill the permitted and
                    // pinned stockpoint names.
                    await UpdateSettingsStockpoint(settings, self);
                
                    var conn = _dataRepository.SqlConnection();
                    SaveUserPermissions(apiResult.Response.Permissions, conn);
                    settings.OrgFlags = Newtonsoft.Json.JsonConvert.SerializeObject(apiResult.Response.Flags);
                    // Source ids and licence flags change only when the response lists licences;
                    // otherwise the old SourceIds string stays. Ids are joined with commas, so
                    // licences 1 and 7 become "1,7". The AppInfo licence flags are read from
                    // settings after SourceIds is updated.
                    if (apiResult.Response.Licenses != null) {
                        settings.SourceIds = string.Join(",",
                            apiResult.Response.Licenses.Select(x => x.SourceId).ToList());
                        AppInfo.HasFieldLicence = settings.IsField;
                        AppInfo.HasWarehouseLicence = settings.IsWarehouse;
                    }

                    SetupCachedImageService(settings.SessionToken);

                    _dataRepository.SaveSettings(settings);

                    // Update time offset to sessionsService
                    await SetCurrentTimeOffset(Convert.ToDouble((double?)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalHours));
                }
            }
            catch (Exception e) {
                // Any failure in the chain, including SelfAsync, the location lookups or the
                // offset call, ends up here with its message returned.
                response.Message = e.Message;
                _logService.LogError(e);
            }
            return response;
        }

        /// <summary>
        /// Casts the stored SelectedMenu to int. GetIdentityProviderInformation passes the same
        /// value as the source id.
        /// </summary>
        public int GetSourceId() {
            return (int)Resolver.Resolve<IDataRepository>().GetSettings().SelectedMenu;
        }

        /// <summary>
        /// Asks each configured cluster in turn which identity provider handles the username.
        /// Without internet it raises the connection event and returns null. A non-success status
        /// code moves on to the next URL. The first body with a non-blank SamlRedirectUrl is
        /// returned with ApiUrl set to the cluster that answered. If no body has one, the last body
        /// deserialized from a successful status is returned without ApiUrl, or null if no cluster
        /// succeeded.
        /// </summary>
        public async Task<IdentityProviderInformationDto> GetIdentityProviderInformation(string username) {
            var deviceDataService = Resolver.Resolve<IDeviceDataService>();
            if (!deviceDataService.HasInternet()) {
                FireOnConnectionNotFound();
                return null;
            }

            var settings = Resolver.Resolve<IDataRepository>().GetSettings();
            var credentialsDto = GenerateCredentials((int)settings.SelectedMenu);

            var requestBody = new {
                email = username,
                credentials = credentialsDto
            };

            // Check each known cluster
            var clusterUrls = AppInfo.Api.ApiUrls;
            IdentityProviderInformationDto response = null;

            foreach (var url in clusterUrls) {
                // A new client is made for each cluster because each one needs its own
                // BaseAddress.
                using (var client = new HttpClient()) {
                    client.BaseAddress = new Uri(url);

                    // The anonymous object serializes to lowercase email and credentials keys.
                    var content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(requestBody), Encoding.UTF8, "application/json");

                    using (var httpResponse = await client.PostAsync("sessions/identityproviderinformation", content)) {
                        if (httpResponse != null) {
                            string r = await httpResponse.Content.ReadAsStringAsync();
                            if (!httpResponse.IsSuccessStatusCode) continue;

                            response = Newtonsoft.Json.JsonConvert.DeserializeObject<IdentityProviderInformationDto>(r);
                            if (response != null && !string.IsNullOrWhiteSpace(response.SamlRedirectUrl)) {
                                response.ApiUrl = url;
                                return response;
                            }
                        }
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Stores an SSO result and then validates it. sessionData must be "orgId;userId;token".
        /// Splitting into at most three parts keeps any further semicolons in the token, so
        /// "a;b;c;d" gives the token "c;d". A wrong part count or an id that is not a GUID returns
        /// with nothing changed. The org id is parsed but not stored, since ValidateSession fills
        /// OrgId from the profile.
        /// </summary>
        public async Task SsoSuccessCallback(string apiUrl, string sessionData) {
            var conn = _dataRepository.SqlConnection();
            var settings = _dataRepository.GetSettings();

            var sessionParts = sessionData.Split(new[] { ";" }, 3, StringSplitOptions.None);

            if(sessionParts.Length != 3) return;
            // The single | runs both TryParse calls, and failure of either one ends the call.
            if(!Guid.TryParse(sessionParts[0], out var orgId) | !Guid.TryParse(sessionParts[1], out var userId)) return;
            var token = sessionParts[2];

            settings.SessionToken = token;
            settings.UserId = userId;
            settings.BaseUrl = apiUrl;
            
            // Written before ValidateSession, because that method reads settings again through
            // GetSettings. Its result is not returned to the caller.
            conn.Update(settings);

            await ValidateSession();
        }

        /// <summary>
        /// Saves data to the settings table accordingly with the launch given from the LoginPage.
        /// </summary>
        /// <param name="fieldDictionary">The field dictionary returned from the WebAuth</param>
        /// <returns>a boolmessagemodel with the result</returns>
        public async Task<BoolMessageModel> LoginSuccessCallback(string fieldDictionary) {
            var conn = _dataRepository.SqlConnection();
            var settings = _dataRepository.GetSettings();

            // fieldDictionary must be a JSON object of string values. clusterName, token and
            // assetEmployeeId are read by key, and clusterName is mapped to the mobile API URL.
            var credentials =
                Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(fieldDictionary);
            var apiUrl = AppInfo.MapClusterNameToMobileApiUrl(credentials["clusterName"]);
            var token = credentials["token"];
            // A null token returns tokenMessage as the failure and leaves settings untouched.
            if (token == null) {
                return new BoolMessageModel { Result = false, Message = credentials["tokenMessage"] };
            }

            settings.SessionToken = token;
            settings.UserId = Guid.Parse(credentials["assetEmployeeId"]);
            settings.BaseUrl = apiUrl;
            // The Field menu is stored before the token is validated.
            settings.SelectedMenu = DataModels.MenuType.Field;
            // Written before ValidateSession, which reads settings again and whose result becomes
            // this method's result.
            conn.Update(settings);

            return await ValidateSession();
        }

        /// <summary>
        /// Changes only the stored current source id; no server call is made.
        /// </summary>
        public void SetSourceId(int sourceId) {
            var conn = _dataRepository.SqlConnection();
            var settings = _dataRepository.GetSettings();

            settings.CurrentSourceId = sourceId;

            conn.Update(settings);
        }

        public async Task<UserPreferencesDto> GetUserPreferences() {
            var getPreferences = await GetHttp<UserPreferencesDto>("Users/Preferences");
            // Returns null when the helper gives no result.
            return getPreferences?.Response;
        }
        
        public async Task UpdateUserPreferences(UserPreferencesDto userPreferences) {
            // The response is neither checked nor returned.
            await PostHttp<dynamic>("Users/Preferences", null, userPreferences);
        }

        /// <summary>
        /// Returns null, not a failed model, when the authentication call gives no response body,
        /// so callers must handle null. When licences are present it stores the source ids and the
        /// API URL, then points CoreApiService at the mapped URL and the new token; the session
        /// token is not written to settings here. Without licences only Message is set. Exceptions
        /// are logged.
        /// </summary>
        private async Task<BoolMessageModel> GetLoginLicenses(ApiCredentialsDto model) {
            var response = new BoolMessageModel();

            try {
                var conn = _dataRepository.SqlConnection();
                var apiResult = await PostHttpAuthentication<UserPermissionsDto>("sessions", null, model);

                if (apiResult?.Response == null) {
                    return null;
                }

                if (apiResult.HasResponse) {
                    var settings = _dataRepository.GetSettings();
                    if (apiResult.Response.User.Licenses != null) {
                        settings.SourceIds = string.Join(",", apiResult.Response.User.Licenses.Select(x => x.SourceId).ToList());
                        settings.BaseUrl = apiResult.Response.ApiUrl;
                        AppInfo.HasFieldLicence = settings.IsField;
                        AppInfo.HasWarehouseLicence = settings.IsWarehouse;


                        conn.Update(settings);

                        response.Result = true;
                        response.Message = apiResult.Message;

                        AppInfo.CoreApiService.SetApiUrl(AppInfo.MapUrl(apiResult.Response.ApiUrl));
                        AppInfo.CoreApiService.SetApiToken(apiResult.Response.Token);
                    }
                    else {
                        response.Message = apiResult.Message;
                    }
                }
            }
            catch (Exception e) {
                _logService.LogError(e);
            }

            return response;
        }
        /// <summary>
        /// Creates a session from the credentials and stores it. Returns null when there is no
        /// response body. When the response has a user, it stores source id, flags, token, user id,
        /// profile and permissions and updates the row. Without a user, or without HasResponse,
        /// only Message is set. Exceptions are logged and leave the model as constructed.
        /// </summary>
        private async Task<BoolMessageModel> GetSession(ApiCredentialsDto model) {
            var response = new BoolMessageModel();

            try {
                var conn = _dataRepository.SqlConnection();
                var apiResult =
                    await PostHttp<UserPermissionsDto>("Sessions", null, model);
                
                if (apiResult?.Response == null) {
                    return null;
                }

                if (apiResult.HasResponse) {
                    if (apiResult.Response.User != null) {
                        // The new token is set on the client before SelfAsync, so the profile is for this session.
                        AppInfo.CoreApiService.SetApiToken(apiResult.Response.Token);
                        var self = await _sessionService.SelfAsync();

                        var settings = _dataRepository.GetSettings();
                        settings.CurrentSourceId = model.SourceId;
                        settings.OrgFlags = Newtonsoft.Json.JsonConvert.SerializeObject(apiResult.Response.User.Flags);
                        settings.SessionToken = apiResult.Response.Token;
                        settings.UserId = apiResult.Response.User.Id;
                        
                        SetupCachedImageService(apiResult.Response.Token);

                        SetSelfInformation(settings, self);

                        // Permissions go to their own row through the same connection. The next
                        // line writes the settings row, including the profile fields
                        // SetSelfInformation filled in.
                        SaveUserPermissions(apiResult.Response.User.Permissions, conn);

                        conn.Update(settings);

                        response.Result = true;
                        response.Message = apiResult.Response.Message;
                    }
                    else {
                        response.Message = apiResult.Response.Message;
                    }
                }
                else {
                    response.Message = apiResult.Message;
                }
            }
            catch (Exception e) {
                _logService.LogError(e);
            }

            return response;
        }

        /// <summary>
        /// Copies profile fields into settings but does not save them; callers write the row. It
        /// also identifies the user to the log service with org id, email, first and last name
        /// joined by a space, and device id, app version and OS version.
        /// </summary>
        private void SetSelfInformation(SqlAppSettings settings, SelfDto self) {
            settings.Username = self.Email;
            
            _logService.Identify(self.OrgId, self.Email, $"{self.FirstName} {self.LastName}", _deviceDataService.DeviceId(), _deviceDataService.AppVersion(),
                _deviceDataService.OsVersion());
            
            settings.FirstName = self.FirstName;
            settings.LastName = self.LastName;
            settings.OrgId = self.OrgId;
        }

        public SqlUserPermission GetPermissions() {
            return _dataRepository.GetUserPermissions();
        }

        /// <summary>
        /// Signs the user out locally. It clears username, token and base URL, resets
        /// CoreApiService and the API URL cache, and replaces the permission row: the old row is
        /// deleted before a fresh default one is inserted. Errors are logged and swallowed, and
        /// steps already done stay done.
        /// </summary>
        public void ClearData() {
            try {
                var conn = _dataRepository.SqlConnection();
                var settings = _dataRepository.GetSettings();
                var userPermission = _dataRepository.GetUserPermissions();

                settings.Username = null;
                settings.SessionToken = null;
                settings.BaseUrl = string.Empty;

                // Reset the static URLs back to default.
                AppInfo.CoreApiService.SetApiUrl(null);
                AppInfo.CoreApiService.SetApiToken(null);
                AppInfo.Api.ClearUrl();

                conn.Delete(userPermission);
                userPermission = new SqlUserPermission();

                conn.Update(settings);
                conn.Insert(userPermission);
            }
            catch (Exception e) {
                _logService.LogError(e);
            }
        }

        /// <summary>
        /// Asks the server to delete the stored session only when a token exists. The result is not
        /// checked and local settings stay as they are.
        /// </summary>
        public void DeleteSession() {
            var settings = _dataRepository.GetSettings();

            if (settings.HasSessionToken) {
                _sessionService.Delete(settings.SessionToken);
            }
        }

        /// <summary>
        /// The server call comes first. If it throws, the exception propagates and local settings
        /// keep the old stockpoint. Otherwise the id and name are saved and true is returned, so
        /// false is never returned.
        /// </summary>
        public async Task<bool> SetCurrentPinnedLocation(Guid locationId, string location) {
            var settings = _dataRepository.GetSettings();
            await _sessionService.SetSessionPinnedLocationIdAsync(null, locationId);

            settings.StockpointId = locationId;
            settings.Stockpoint = location;

            _dataRepository.SaveSettings(settings);

            return true;
        }

        public async Task SetCurrentTimeOffset(double? timeOffset) {
            // ValidateSession passes TotalHours, so UTC+5:30 is sent as 5.5.
            await _sessionService.SetSessionTimeOffsetAsync(null, timeOffset);
        }

        /// <summary>
        /// Maps server permission entries onto the local permission row by GUID id. Each known id
        /// sets one or more flags from the entry's CanView, CanEdit or CanExecute. Unknown ids are
        /// ignored, and flags whose ids are absent from the list keep their stored values.
        /// permissions must not be null.
        /// </summary>
        private void SaveUserPermissions(IEnumerable<UserPermissionDto> permissions, SQLite.SQLiteConnection conn) {
            var userPermissions = _dataRepository.GetUserPermissions() ?? new SqlUserPermission();

            // Reset on every call. The two cases below can only set it true, so it ends as the OR
            // of their CanEdit values.
            userPermissions.CreateItems = false;

            foreach (var item in permissions) {
                // Guid.ToString() gives lowercase hyphenated text, which is the form the case
                // labels use.
                switch (item.Id.ToString()) {
                    case "14c36fe6-98a7-48f4-ae85-86afed472032": {
                        userPermissions.MoveItems = item.CanExecute;
                        userPermissions.TransferItems = item.CanExecute;
                        break;
                    }
                    case "087c5fe5-c0f4-4257-b0d2-d3547151c069": {
                        userPermissions.ChangeStatus = item.CanEdit;
                        userPermissions.UpdateMeter = item.CanEdit;
                        userPermissions.EditItems = item.CanEdit;
                        break;
                    }
                    case "d799c6be-9051-4118-9967-74cbbd357e07": {
                        userPermissions.ViewVerify = item.CanView;
                        userPermissions.CreateVerifyTicket = item.CanEdit;
                        userPermissions.CreateCountTicket = item.CanEdit;
                        userPermissions.ViewCount = item.CanView;
                        break;
                    }
                    case "0ca7accf-f68b-480f-bda4-97f70de4d623": {
                        userPermissions.CanScanTormeTo = item.CanExecute;
                        break;
                    }
                    case "627c9666-2f46-4ea6-9900-714ec5e9f4c6": {
                        userPermissions.CanAddTormeTo = item.CanEdit;
                        break;
                    }
                    case "25699a1d-8b4b-4558-9ab3-b3c5c8d37170": {
                        userPermissions.CanViewPickTickets = item.CanView;
                        userPermissions.CanEditPickTickets = item.CanEdit;
                        userPermissions.CanExecutePickTickets = item.CanExecute;
                        break;
                    }
                    case "211d87c0-bc4f-4ee1-a00e-5efbb9a7d7b6": {
                        userPermissions.ViewRequisitionsTickets = item.CanView;
                        userPermissions.CreateRequisitionsTicket = item.CanEdit;
                        userPermissions.CanViewRequisitions = item.CanView;
                        userPermissions.CanEditRequisitions = item.CanEdit;
                        break;
                    }
                    case "2739073c-6bf4-4326-906e-589ac6f60074": {
                        userPermissions.CanBrowsePurchaseOrders = item.CanView;
                        break;
                    }
                    case "bded7d52-c3de-455b-8c1a-20214cc6e573": {
                        userPermissions.CanViewPurchaseOrderTicket = item.CanView;
                        break;
                    }
                    case "ce012045-3ab8-4b61-bb86-16eaff592e62": {
                        userPermissions.CanViewReceivingTicket = item.CanView;
                        userPermissions.CanExecuteReceivingTicket = item.CanExecute;
                        break;
                    }
                    case "6a024bc4-c247-4a5f-884c-a00f10e0c44b": {
                        userPermissions.CanViewServiceRequest = item.CanView;
                        userPermissions.CanExecuteServiceRequest = item.CanExecute;
                        userPermissions.CanCreateServiceRequest = item.CanEdit;
                        break;
                    }
                    case "d1476113-4276-4e21-a88b-77f69a579cec": {
                        userPermissions.CanViewEquipmentUsageLog = item.CanView;
                        userPermissions.CanExecuteEquipmentUsageLog = item.CanExecute;
                        userPermissions.CanCreateEquipmentUsageLog = item.CanEdit;
                        break;
                    }
                    case "68c9bea9-c1e8-4a9c-b093-01eb89df23f5": {
                        userPermissions.CanViewCollaboration = item.CanView;
                        userPermissions.CanCreateCollaboration = item.CanEdit;
                        break;
                    }
                    case "49106614-c585-482f-976c-419ff2883050": {
                        // This branch only ever sets true, so a later entry cannot undo a grant
                        // made by the other id.
                        if (item.CanEdit) { userPermissions.CreateItems = true; }
                        userPermissions.CanCreateToolsAndEquipment = item.CanEdit;
                        break;
                    }
                    case "f0fdcde6-c29d-4822-9b63-feb3451b4884": {
                        if (item.CanEdit) { userPermissions.CreateItems = true; }
                        userPermissions.CanCreateMaterialsAndConsumables = item.CanEdit;
                        break;
                    }
                }
            }

            conn.Update(userPermissions);
        }

        
        /// <summary>
        /// Fills the permitted and pinned stockpoint id and name from the profile's AssignedToId
        /// and PinnedLocationId, fetching each location with the stored token. A lookup with no
        /// response stores an empty name but still stores the id. Changes are in memory only;
        /// ValidateSession saves them.
        /// </summary>
        private async Task UpdateSettingsStockpoint(SqlAppSettings settings, SelfDto self) {
            var permittedStockpoint = await GetHttp<LocationDetailDto>($"Location/{self.AssignedToId}", null, settings.SessionToken);

            settings.PermittedStockpointId = self.AssignedToId;
            var stockpoint = permittedStockpoint.HasResponse ? permittedStockpoint.Response.Description : ""; 
            settings.PermittedStockpoint = stockpoint;

            // Set which stockpoint the user is currently pinned to
            var pinnedLocation = await GetHttp<LocationDetailDto>($"Location/{self.PinnedLocationId}", null, settings.SessionToken);

            settings.StockpointId = self.PinnedLocationId;
            stockpoint = pinnedLocation.HasResponse ? pinnedLocation.Response.Description : "";
            settings.Stockpoint = stockpoint;
        }
    }
}
