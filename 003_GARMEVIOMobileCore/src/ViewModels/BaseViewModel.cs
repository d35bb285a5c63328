using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Pages.Base;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Orgs.Contracts;
using XLabs.Ioc;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Base of the page view models. A subclass sets its fields in the constructor and then calls
    /// InitBase, which loads the app settings and runs Init.
    /// </summary>
    public abstract class BaseViewModel : ExtendedBindableObject, IBaseViewModel
    {
        protected AppService _appService;
        protected SqlAppSettings _appSettings;

        bool _isBusy;
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (_isBusy == value)
                    return;

                _isBusy = value;
                OnPropertyChanged(nameof(IsBusy));
            }
        }

        string _title;
        public string Title
        {
            get => _title;
            set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal))
                    return;

                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        string _subTitle;
        public string SubTitle
        {
            get => _subTitle;
            set
            {
                if (string.Equals(_subTitle, value, StringComparison.Ordinal))
                    return;

                _subTitle = value;
                OnPropertyChanged(nameof(SubTitle));
            }
        }

        /// <summary>
        /// Id of the stored app settings, logged with the login messages.
        /// </summary>
        public int Id => _appSettings?.Id ?? 0;

        /// <summary>
        /// Loads the app service and settings, then runs Init.
        /// </summary>
        internal void InitBase()
        {
            if (_appService == null)
            {
                _appService = Resolver.Resolve<AppService>();
            }
            _appSettings = _appService.GetAppSetting();

            Init();
        }

        internal virtual void Init()
        {
        }

        internal virtual void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
        }

        protected void Log(string page, LogActionType type, string message)
        {
            Resolver.Resolve<ILogService>().LogAction(page, type, message);
        }

        /// <summary>
        /// Logs message under the view model's name.
        /// </summary>
        protected void Log(string message)
        {
            Log(GetType().Name, LogActionType.None, message);
        }

        internal void LogError(Exception ex)
        {
            Resolver.Resolve<ILogService>().LogError(ex);
        }

        /// <summary>
        /// Handler for the services' OnApiErrorMessage: shows the error to the user.
        /// </summary>
        protected void VmOnApiErrorMessage(object sender, HttpErrorModel error)
        {
            Device.BeginInvokeOnMainThread(() =>
                Application.Current?.MainPage?.DisplayAlert("Error", error.GetMessageOrDefault(), "OK"));
        }

        /// <summary>
        /// On Android a page opened as a modal is given time to finish its animation before the
        /// view model loads.
        /// </summary>
        protected async Task AndroidModalDelay()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                await Task.Delay(500);
            }
        }

        protected async Task<OrgSettingDto> GetOrgnizationSettings()
        {
            return await AppInfo.CoreApiService.Resolve<IOrgSettingsService>().GetOrgSettingsAsync((GARMEVIO.Users.Client.Principal)null);
        }

        protected Task<List<MissingCertificationDto>> GetMissingCertifications(Guid employeeId, List<Guid> modelIds)
        {
            return Resolver.Resolve<CertificationService>().GetMissingCertifications(employeeId, modelIds);
        }

        /// <summary>
        /// True with no prompt unless the item goes to an employee who lacks a certification for
        /// its model; then the first missing certification's message is shown and the user's
        /// answer returned. Without a prompt the item is refused.
        /// </summary>
        protected async Task<bool> CanIgnoreCertIssues(ToolModel tool, ITransferToEntity to, Func<string, Task<bool>> ignoreCertIssues)
        {
            if (to?.ToType != EntityType.Employee)
            {
                return true;
            }

            var certs = await GetMissingCertifications(to.ToId, new List<Guid> { tool.ModelId });
            if (certs == null || !certs.Any())
            {
                return true;
            }

            if (ignoreCertIssues == null)
            {
                return false;
            }
            return await ignoreCertIssues.Invoke(certs.First().Message);
        }

        /// <summary>
        /// True with no prompt when the item, and for a kit every item in it, is transferable;
        /// otherwise the user is asked (isKit true for a kit). Without a prompt the item is
        /// refused.
        /// </summary>
        protected async Task<bool> CanIgnoreDoNotTransferStatus(ToolModel tool, ItemType itemType, Func<bool, Task<bool>> promptDoNotTransfer, ToolService toolService)
        {
            var isKit = itemType == ItemType.Kit;
            var transferable = tool.IsTransferable;

            if (transferable && isKit)
            {
                var content = await toolService.GetKitContent(tool.Id);
                transferable = content?.Results == null || content.Results.All(x => x.IsTransferable);
            }

            if (transferable)
            {
                return true;
            }

            if (promptDoNotTransfer == null)
            {
                return false;
            }
            return await promptDoNotTransfer.Invoke(isKit);
        }

        /// <summary>
        /// Asks for a new meter level when the item (or an item in a kit) needs one on transfer.
        /// Returns the level entered, or null when none is needed or the prompt is cancelled.
        /// </summary>
        protected async Task<string> GetUpdateMeterRequired(ToolModel tool, ItemType itemType, ToolService toolService, Func<string, bool, Task<MeterReadingResult>> promptMeterReading)
        {
            var isKit = itemType == ItemType.Kit;
            var meterRequired = tool.MeterRequiredOnTransfer;
            var meterLevel = tool.MeterLevel;

            if (!meterRequired && isKit)
            {
                var content = await toolService.GetKitContent(tool.Id);
                var meterItem = content?.Results?.FirstOrDefault(x => x.MeterRequired);
                if (meterItem != null)
                {
                    meterRequired = true;
                    meterLevel = meterItem.MeterLevel;
                }
            }

            if (!meterRequired || promptMeterReading == null)
            {
                return null;
            }

            var result = await promptMeterReading.Invoke(meterLevel, isKit);
            if (result == null || result.IsCanceled || string.IsNullOrWhiteSpace(result.MeterLevel))
            {
                return null;
            }
            return result.MeterLevel;
        }
    }
}
