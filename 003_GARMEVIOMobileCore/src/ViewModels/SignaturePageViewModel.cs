/*
 * Backs the signature screen: each submit method sends a captured signature image with transfer,
 * pick, express or receipt data to a service. It reports the outcome through a matching pair of
 * success and failure events and sets IsBusy around the call. The submit methods use services that
 * Init resolves, so Init must have run before any of them. Init also routes the transfer service's
 * API error messages to VmOnApiErrorMessage. Org settings are resolved on demand and fall back to
 * a default object on any error.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using XLabs.Ioc;
using GARMEVIO.Mobile.Core.DataModels;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Shared.Dto;
using Plugin.Media.Abstractions;
using Plugin.Media;
using GARMEVIO.Orgs.Contracts;
using System.Net.Http;
using System.Runtime.CompilerServices;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class SignaturePageViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Success events are raised with null arguments. Failure events carry the service's
        /// message, except ReceiptFailed, which gets null.
        /// </summary>
        public event EventHandler TranserTicketSubmitted;
        public event EventHandler<string> TransferTicketFailed;
        public event EventHandler PickTicketSubmitted;
        public event EventHandler<string> PickTicketFailed;
        public event EventHandler ExpressSubmitted;
        public event EventHandler<string> ExpressTicketFailed;
        public event EventHandler ReceiptSubmitted;
        public event EventHandler<string> ReceiptFailed;

        #region Private Bindable Properties

        private PickService _pickService;
        private TransferService _transferService;
        private ReceivingService _receivingService;
        private IOrgSettingsService _orgSettingsService;

        string _employeeName;
        public string EmployeeName
        {
            get { return this._employeeName; }
            set
            {
                // The ordinal comparison means a change in letter case alone still notifies, while
                // an identical value raises nothing.
                if (string.Equals(this._employeeName, value, StringComparison.Ordinal)) return;

                this._employeeName = value;
                OnPropertyChanged(nameof(EmployeeName));
            }
        }

        #endregion

        #region Constructor

        public SignaturePageViewModel(string employeeName)
        {
            InitBase();

            Title = "Signature";
            EmployeeName = employeeName;

        }

        #endregion

        #region Override Methods

        internal override void Init()
        {
            _transferService = Resolver.Resolve<TransferService>();
            _receivingService = Resolver.Resolve<ReceivingService>();
            // API error messages from the transfer service reach this view model through
            // VmOnApiErrorMessage.
            _transferService.OnApiErrorMessage += VmOnApiErrorMessage;
            _pickService = Resolver.Resolve<PickService>();
        }
        /// <summary>
        /// Every entry is tagged "SignaturePageViewModel", and the action type defaults to Open.
        /// </summary>
        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("SignaturePageViewModel", type, message);

        }
        #endregion

        #region Async Methods

        internal async Task SubmitTransferTicket(byte[] image)
        {
            IsBusy = true;
            var results = await _transferService.SubmitLocalTransferTicket(image);


            if (results.IsSuccess)
            {
                // Only a successful submit clears the stored local ticket; after a failure it
                // stays in place for another attempt.
                _transferService.ClearTransferTicket(false);
                TranserTicketSubmitted?.Invoke(this, null);
                LogAction(LogActionType.Clicked, "Transfer Submitted");
                IsBusy = false;
            }
            else
            {
                TransferTicketFailed?.Invoke(this, results.Message);
                IsBusy = false;
            }
        }
        internal async Task SubmitPickTicket(byte[] image, SqlTransferTicket transferTicket, List<SqlTransferItem> transferItems)
        {
            IsBusy = true;
            // Unlike the transfer and express submits, this one takes the ticket and items from
            // the caller and clears no stored ticket afterwards.
            var results = await _transferService.SubmitTransferTicket(image, transferTicket, transferItems);


            if (results.IsSuccess)
            {
                PickTicketSubmitted?.Invoke(this, null);
                LogAction(LogActionType.Clicked, "Pick Submitted");
                IsBusy = false;
            }
            else
            {
                PickTicketFailed?.Invoke(this, results.Message);
                IsBusy = false;
            }
        }
        internal async Task SubmitExpress(byte[] image)
        {
            IsBusy = true;
            var results = await _transferService.SubmitExpressTicket(image);


            if (results.IsSuccess)
            {
                // Mirrors the transfer path: the stored express ticket is cleared only after the
                // service reports success.
                _transferService.ClearExpressTicket(false);
                ExpressSubmitted?.Invoke(this, null);
                LogAction(LogActionType.Clicked, "Express Submitted");
                IsBusy = false;
            }
            else
            {
                ExpressTicketFailed?.Invoke(this, results.Message);
                IsBusy = false;
            }
        }
        internal async Task SubmitReceipt(byte[] image, Guid receiptId)
        {
            IsBusy = true;
            // An empty image or an empty receipt id skips saving silently, raising no event. A
            // null image throws here.
            if (image.Length > 0 && receiptId != Guid.Empty)
            {
                // The boolean from SaveSignature picks which event fires, and neither event
                // carries a message.
                if (await _receivingService.SaveSignature(image, receiptId))
                    ReceiptSubmitted?.Invoke(this, null);
                else
                    ReceiptFailed?.Invoke(this, null);
                IsBusy = false;

            }
            else
            {
                IsBusy = false;
                return;
            }
        }

        internal async Task<OrgSettingDto> GetOrgSettings()
        {
            try
            {
                // The service is resolved here rather than in Init, so a resolution failure is
                // caught below together with any fetch error.
                _orgSettingsService = AppInfo.CoreApiService.Resolve<IOrgSettingsService>();
                return await _orgSettingsService.GetOrgSettingsAsync();
            }
            catch (Exception e)
            {
                // Any exception becomes a newly constructed OrgSettingDto, so callers cannot tell
                // a failed fetch from a real result.
                return new OrgSettingDto();
            }
        }

        #endregion

    }
}
