/*
 * Loads the user's express check-in auto-check preference and saves it back. Init resolves the
 * preferences service from the core API service and the UserService from the IoC resolver, and
 * subscribes to API error messages. Load and Save therefore require Init to have run. Reads go
 * through the preferences service, while writes go through UserService as a DTO.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using Client = GARMEVIO.Users.Client;
using Contracts = GARMEVIO.Users.Contracts;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class UserPreferencesViewModel : BaseViewModel, INotifyPropertyChanged
    {
        private UserService _userService = null;
        private Contracts.IUserPreferencesService _userPreferencesService;

        private bool _autoCheckExpressCheckInLines;
        public bool AutoCheckExpressCheckInLines
        {
            get => _autoCheckExpressCheckInLines;
            set
            {
                if (_autoCheckExpressCheckInLines == value)
                {
                    return;
                }

                _autoCheckExpressCheckInLines = value;
                OnPropertyChanged();
            }
        }

        public UserPreferencesViewModel()
        {
            InitBase();
        }

        internal override void Init()
        {
            LogAction(LogActionType.Open);
            Title = "Permissions";

            _userPreferencesService = AppInfo.CoreApiService.Resolve<Contracts.IUserPreferencesService>();

            _userService = Resolver.Resolve<UserService>();
            _userService.OnApiErrorMessage += VmOnApiErrorMessage;
        }

        public async Task Load()
        {
            // A null principal is passed explicitly; if the service returns null, the property
            // keeps its current value.
            Contracts.UserPreferences userPrefs = await _userPreferencesService.GetAsync((Client.Principal)null);
            if (userPrefs != null)
            {
                AutoCheckExpressCheckInLines = userPrefs.AutoCheckExpressCheckInLines;
            }
        }

        public async Task Save()
        {
            // Only this one preference is set; any other DTO members keep their default values.
            var userPrefs = new Shared.Dto.UserPreferencesDto()
            {
                AutoCheckExpressCheckInLines = AutoCheckExpressCheckInLines,
            };

            await _userService.UpdateUserPreferences(userPrefs);
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("UserPreferencesViewModel", type, message);
        }
    }
}
