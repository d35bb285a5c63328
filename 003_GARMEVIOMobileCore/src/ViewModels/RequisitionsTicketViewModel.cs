/*
 * Loads one requisition ticket and shows it for viewing and light editing. The constructor flag
 * picks request-ticket or regular-ticket service calls. Init resolves the services and starts
 * InitTicket, which copies the ticket's fields into bindable properties, loads collaboration
 * messages and employees, then calls Refresh to turn the ticket's items into cards. SaveTicket
 * copies the edited comment back into the ticket, saves it, and posts any pending collaboration
 * message. Every property setter raises a change notification only when the new value differs from
 * the stored one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Shared.Dto;
using Xamarin.Essentials;
using Xamarin.Forms;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Detail screen state for a single requisition ticket, whose items are listed through the base
    /// listing view model.
    /// </summary>
    public class RequisitionsTicketViewModel : BaseListingViewModel, INotifyPropertyChanged
    {
        private RequisitionsService _requisitionsService;

        private string _requestFor;
        private string _submitTo;
        private Guid? _requestForId;
        private string _costCenter;
        private Guid? _costCenterId;
        private string _costCode;
        private Guid? _costCodeId;
        private string _comment;
        private int _reqNumber;
        private DateTime? _requestedByDate;
        private string _requestedByDateString;
        private RequisitionStatus _status;
        private string _statusString;
        private RequisitionTicketModel _ticket;
        /// <summary>
        /// Set once in the constructor; together with the flag below it picks which service calls
        /// load the ticket and its items.
        /// </summary>
        private readonly Guid _requisitionTicketId;
        /// <summary>
        /// True selects the request-ticket calls (GetRequisitionsRequestById,
        /// GetRequisitionsBrowserItems) and the undecided-quantity remaining text; false selects
        /// the regular ticket calls.
        /// </summary>
        private readonly bool _isRequisitionRequestTicket;
        /// <summary>
        /// Set while SaveTicket is running, so a second call made before the first finishes returns
        /// null instead of saving again.
        /// </summary>
        private bool _isSubmitting;
        private List<CollaborationMessagesModel> _collaborationMessages;
        private List<UserDto> _employees;

        private CollaborationService _collaborationService;
        private ListsService _listsService;

        private bool _canViewCollaboration;
        private bool _canCreateCollaboration;

        /// <summary>
        /// This and the other properties with private setters are filled only from the loaded
        /// ticket in InitTicket and are not written back on save.
        /// </summary>
        public string RequestFor
        {
            get { return _requestFor; }
            private set
            {
                // The static string.Equals treats two nulls as equal, so assigning null to an
                // already-null field raises no notification.
                if (string.Equals(_requestFor, value))
                    return;

                _requestFor = value;
                OnPropertyChanged();
            }
        }

        public string SubmitTo
        {
            get { return _submitTo; }
            private set
            {
                if (string.Equals(_submitTo, value))
                    return;

                _submitTo = value;
                OnPropertyChanged();
            }
        }

        public Guid? RequestForId
        {
            get { return _requestForId; }
            private set
            {
                if ((_requestForId == value))
                    return;

                _requestForId = value;
                OnPropertyChanged();
            }
        }

        public string CostCenter
        {
            get { return _costCenter; }
            private set
            {
                if (string.Equals(_costCenter, value))
                    return;

                _costCenter = value;
                OnPropertyChanged();
            }
        }

        public Guid? CostCenterId
        {
            get { return _costCenterId; }
            private set
            {
                if (_costCenterId == value)
                    return;

                _costCenterId = value;
                OnPropertyChanged();
            }
        }

        public string CostCode
        {
            get { return _costCode; }
            private set
            {
                if (string.Equals(_costCode, value))
                    return;

                _costCode = value;
                OnPropertyChanged();
            }
        }

        public Guid? CostCodeId
        {
            get { return _costCodeId; }
            private set
            {
                if (_costCodeId == value)
                    return;

                _costCodeId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Comment is publicly settable and is the only ticket field UpdateTicketFields copies back
        /// into Ticket before saving.
        /// </summary>
        public string Comment
        {
            get { return _comment; }
            set
            {
                if (string.Equals(_comment, value))
                    return;

                _comment = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Text typed for a new collaboration message; SaveTicket posts it after the ticket save
        /// when it is not null or empty.
        /// </summary>
        private string _collaborationMessage;
        public string CollaborationMessage
        {
            get { return _collaborationMessage; }
            set
            {
                if (string.Equals(_collaborationMessage, value))
                    return;

                _collaborationMessage = value;
                OnPropertyChanged();
            }
        }

        public int ReqNumber
        {
            get { return _reqNumber; }
            set
            {
                if (_reqNumber == value)
                    return;

                _reqNumber = value;
                OnPropertyChanged();
            }
        }

        public DateTime? RequestedByDate
        {
            get { return _requestedByDate; }
            set
            {
                if (_requestedByDate == value)
                    return;

                _requestedByDate = value;
                OnPropertyChanged();
            }
        }

        public string RequestedByDateString
        {
            get { return _requestedByDateString; }
            set
            {
                if (_requestedByDateString == value)
                    return;

                _requestedByDateString = value;
                OnPropertyChanged();
            }
        }

        public RequisitionStatus Status
        {
            get { return _status; }
            set
            {
                if (_status == value)
                    return;

                _status = value;
                OnPropertyChanged();
            }
        }

        public string StatusString
        {
            get { return _statusString; }
            set
            {
                if (_statusString == value)
                    return;

                _statusString = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Compared by reference, so changing fields or ItemList on the same ticket object raises
        /// no notification for Ticket.
        /// </summary>
        public RequisitionTicketModel Ticket
        {
            get { return _ticket; }
            set
            {
                if (_ticket == value)
                    return;

                _ticket = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Lists are compared by reference, so adding to or removing from the current list raises
        /// no notification; only assigning a new list does.
        /// </summary>
        public List<CollaborationMessagesModel> CollaborationMessages
        {
            get { return _collaborationMessages; }
            set
            {
                if (_collaborationMessages == value)
                    return;

                _collaborationMessages = value;
                OnPropertyChanged();
            }
        }

        public List<UserDto> Employees
        {
            get { return _employees; }
            set
            {
                if (_employees == value)
                    return;

                _employees = value;
                OnPropertyChanged();
            }
        }

        public bool CanViewCollaboration
        {
            get { return _canViewCollaboration; }
            set
            {
                if (_canViewCollaboration == value)
                    return;

                _canViewCollaboration = value;
                OnPropertyChanged();
            }
        }

        public bool CanCreateCollaboration
        {
            get { return _canCreateCollaboration; }
            set
            {
                if (_canCreateCollaboration == value)
                    return;

                _canCreateCollaboration = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Permissions are read before InitBase so the collaboration flags are already set when
        /// initialisation runs.
        /// </summary>
        public RequisitionsTicketViewModel(Guid requisitionTicketId, bool isRequisitionRequestTicket)
        {
            _requisitionTicketId = requisitionTicketId;
            _isRequisitionRequestTicket = isRequisitionRequestTicket;
            this._appService = Resolver.Resolve<AppService>();

            var permissions = this._appService.GetPermissions();
            this.CanViewCollaboration = permissions.CanViewCollaboration;
            this.CanCreateCollaboration = permissions.CanCreateCollaboration;

            this.InitBase();
        }

        /// <summary>
        /// Resolves the services used by the loading and saving methods, then starts loading the
        /// ticket.
        /// </summary>
        internal override void Init()
        {
            _requisitionsService = Resolver.Resolve<RequisitionsService>();

            _collaborationService = Resolver.Resolve<CollaborationService>();
            _listsService = Resolver.Resolve<ListsService>();

            // API error messages raised by the requisitions service are routed to
            // VmOnApiErrorMessage for this screen.
            _requisitionsService.OnApiErrorMessage += VmOnApiErrorMessage;

            LogAction(LogActionType.Open);

            // InitTicket is async void, so Init returns before the ticket has loaded and callers
            // cannot await or observe its completion.
            InitTicket();
        }

        /// <summary>
        /// Keeps IsLoading true through the ticket fetch, the collaboration and employee loads and
        /// Refresh, and clears it only at the end of Refresh or when no ticket came back.
        /// </summary>
        private async void InitTicket()
        {
            IsLoading = true;
            if (_isRequisitionRequestTicket)
            {
                Ticket = await _requisitionsService.GetRequisitionsRequestById(_requisitionTicketId);
            }
            else
            {
                Ticket = await _requisitionsService.GetRequisitionsTicket(_requisitionTicketId);
            }
            // A null ticket clears the loading state and leaves every field and the item list
            // empty.
            if (Ticket != null)
            {
                // Title joins number and deliver-to name with a space, e.g. 1024 and "Site A" give
                // "1024 Site A".
                Title = $"{Ticket.Number} {Ticket.DeliverToName}";
                RequestFor = Ticket.DeliverToName;
                SubmitTo = Ticket.DeliverFromName;
                RequestForId = Ticket.DeliverToId;
                CostCenter = Ticket.CostCenterName;
                CostCenterId = Ticket.CostCenterId;
                CostCode = Ticket.CostCodeName;
                CostCodeId = Ticket.CostCodeId;
                Comment = Ticket.Note;
                ReqNumber = Ticket.Number;
                RequestedByDate = Ticket.DueDate;
                RequestedByDateString = Ticket.DueDateString;
                Status = Ticket.StatusType;
                StatusString = Ticket.StatusString;
                // Messages and employees are loaded one after the other before the items, so a
                // slow list call delays the item cards.
                CollaborationMessages = await GetCollaborationsByRecord();
                Employees = await GetEmployees();

                await Refresh();
            }
            else
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Loads the ticket's items, stores them on Ticket.ItemList and adds one card per item
        /// through ItemsAdd.
        /// </summary>
        public override async Task Refresh()
        {
            IsLoading = true;

            // Request tickets fetch browser items by id alone; regular tickets pass 1 and 500 as
            // extra arguments to the items call.
            var items = _isRequisitionRequestTicket
                ? await _requisitionsService.GetRequisitionsBrowserItems(_requisitionTicketId)
                : await _requisitionsService.GetRequisitionsTicketItems(_requisitionTicketId, 1, 500);

            // Items are used only when both the response and the ticket exist; otherwise only the
            // loading flag is cleared.
            if (items != null && Ticket != null)
            {
                Ticket.ItemList = items.Results.ToList();

                foreach (var item in items.Results)
                {
                    // Remaining for a request ticket is UndecidedQuantity; for a regular ticket it
                    // is requested minus fulfilled, e.g. 10 requested and 4 fulfilled give
                    // "Remaining: 6".
                    ItemsAdd(new RequestCardViewCellModel
                    {
                        Title = item.Description,
                        DefaultNoImage = "icon_drill.png",
                        ImageUrl = item.ImageUrl,
                        RequestedText = $"Requested: {item.RequestedQuantity}",
                        TransferredText = $"Transferred: {item.FulfilledQuantity}",
                        RemainingText = $"Remaining: {(_isRequisitionRequestTicket ? item.UndecidedQuantity : item.RequestedQuantity - item.FulfilledQuantity)}",
                    });
                }
            }

            IsLoading = false;
        }

        /// <summary>
        /// Logs under a fixed name for this screen, with Open as the default action type.
        /// </summary>
        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("RequsitionTicketViewModel", type, message);
        }

        /// <summary>
        /// Needs Ticket to be loaded; it is dereferenced without a null check.
        /// </summary>
        private void UpdateTicketFields()
        {
            Ticket.Note = Comment;
        }

        /// <summary>
        /// Returns null while a save is already running, true when the service returned a result,
        /// and false when it returned null.
        /// </summary>
        public async Task<bool?> SaveTicket()
        {
            if (!_isSubmitting)
            {
                _isSubmitting = true;
                UpdateTicketFields();
                var result = await _requisitionsService.SaveRequisitionsTicket(Ticket);

                // The collaboration message is posted with no recipients, whatever the ticket save
                // returned, and its own result does not affect the return value.
                if (!string.IsNullOrEmpty(CollaborationMessage))
                {
                    await SaveCollaboration(CollaborationMessage, new List<RecipientsDto>());
                }

                // The guard is cleared only after both awaits, so overlapping taps during either
                // call are ignored.
                _isSubmitting = false;
                return result != null;
            }


            return null;
        }

        /// <summary>
        /// Messages are looked up by this ticket's id with the requisition record type, the same
        /// pair SaveCollaboration stores.
        /// </summary>
        public async Task<List<CollaborationMessagesModel>> GetCollaborationsByRecord()
        {
            return await _collaborationService.GetCollaborationsByRecord(_requisitionTicketId, Constants.RecordTypeRequisition);
        }

        /// <summary>
        /// Requests active, non-deleted users and keeps only those with an email; a null response
        /// yields an empty list, so Employees is never null once the ticket has loaded.
        /// </summary>
        public async Task<List<UserDto>> GetEmployees()
        {
            var request = new ListsRequestModel
            {
                Type = ListTypes.Users,
                Inactive = false,
                Deleted = false
            };
            var results = await _listsService.GetListItems<List<UserDto>>(request);

            if (results != null)
            {
                return results.Where(x => !string.IsNullOrEmpty(x.Email)).ToList();
            }
            return new List<UserDto>();
        }

        public async Task<bool> SaveCollaboration(string collaborationMessage, List<RecipientsDto> recipients)
        {
            // An empty or null message returns false without calling the service.
            if (string.IsNullOrEmpty(collaborationMessage))
            {
                return false;
            }

            // RecordId and NavigationId are both the ticket id; RecordNumber is ReqNumber as text,
            // e.g. 1024 becomes "1024", and null recipients become an empty list.
            var request = new CollaborationMessagesModel
            {
                CollaborationMessage = collaborationMessage,
                RecordId = _requisitionTicketId,
                RecordType = Constants.RecordTypeRequisition,
                NavigationId = _requisitionTicketId,
                RecordNumber = ReqNumber.ToString(),
                RecipientsDto = recipients ?? new List<RecipientsDto>(),
            };
            var result = await _collaborationService.SaveCollaboration(request);
            return result != null;
        }
    }
}
