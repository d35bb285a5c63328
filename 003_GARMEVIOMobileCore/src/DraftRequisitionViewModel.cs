/*
 * Backs the screen for creating and editing a draft requisition. It holds the chosen deliver-from
 * and deliver-to locations, cost center, cost code, due date, notes and requested items, and sends
 * them to the requisitions service. Items are kept twice: as RequisitionTicketItemModel entries in
 * TicketItemList, which go to the server, and as DeletableCardViewCellModel cells in ItemList,
 * which the page shows. The add, remove and quantity methods keep the two lists matched by model
 * id. LoadTicket fills the fields from an existing ticket and records a hash of them, so IsDirty
 * can detect later edits. PopulateTicketProperties copies the fields into Ticket before each save,
 * submit or delete, and a save or submit may also post a collaboration message to the users named
 * in it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.Interfaces;
using Acr.UserDialogs;
using Xamarin.Forms;
using XLabs.Ioc;
using ZXing.Mobile;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Mobile.Shared.Model;

namespace GARMEVIO.Mobile.Core
{
    /// <summary>
    /// Created through the public constructor with a ticket id, which is Guid.Empty for a new
    /// draft. The private constructor resolves the services and starts loading the employee list.
    /// </summary>
    public class DraftRequisitionViewModel : ExtendedBindableObject, IBaseViewModel
    {
        /// <summary>
        /// Raised with the original sender and error model whenever a service obtained through
        /// RegisterService reports an API error, so the page can handle errors from all of them in
        /// one place.
        /// </summary>
        public event EventHandler<HttpErrorModel> OnApiErrorMessage;

        /// <summary>
        /// Resolved in the constructor when still null; LogError passes exceptions to it.
        /// </summary>
        internal ILogService _logService;
        /// <summary>
        /// The search, requisitions, tracking and collaboration services come from RegisterService
        /// and forward their API errors. The device data, app and lists services are resolved
        /// directly and do not.
        /// </summary>
        private SearchService _searchService;
        private RequisitionsService _requisitionsService;
        private CollaborationService _collaborationService;
        private IDeviceDataService _deviceDataService;
        private TrackingService _trackingService;
        private ListsService _listsService;

        /// <summary>
        /// Each flag is set while its service call is awaited in SaveTicket or SubmitTicket. They
        /// are separate flags, so a save and a submit can still overlap.
        /// </summary>
        private bool _isSaving;
        private bool _isSubmitting;

        private bool _isBusy;
        /// <summary>
        /// A change shows or hides the loading dialog through ToggleLoader. Setting the same value
        /// again does nothing, so no extra show or hide is queued.
        /// </summary>
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (_isBusy != value)
                {
                    _isBusy = value;
                    OnPropertyChanged(nameof(IsBusy));
                    ToggleLoader();
                }
            }
        }

        /// <summary>
        /// Guid.Empty means no location has been chosen; CanShowDetails and CanSubmit both treat it
        /// that way.
        /// </summary>
        private Guid _submitToId = Guid.Empty;
        private string _submitTo;
        private Guid _requestForId = Guid.Empty;
        private string _requestFor;
        /// <summary>
        /// Cost center and cost code ids stay Guid.Empty until chosen, and PopulateTicketProperties
        /// sends Guid.Empty as null.
        /// </summary>
        private Guid _costCenterId;
        private string _costCenter;
        private CostCenterModel costCenterModel;
        /// <summary>
        /// Carries AllowSelectGlobalCostCodes together with the cost center id and name.
        /// UpdateCostCenter and UpdateRequestFor set it, but LoadTicket does not.
        /// </summary>
        public CostCenterModel CostCenterModel
        {
            get { return costCenterModel; }
            set
            {
                if (Equals(costCenterModel, value))
                {
                    return;
                }

                costCenterModel = value;
                OnPropertyChanged(nameof(CostCenterModel));
            }
        }
        private Guid _costCodeId;
        private string _costCode;
        /// <summary>
        /// Null means no date; GetModelHash counts null as zero ticks.
        /// </summary>
        private DateTime? _neededByDate;
        private string _comments;
        /// <summary>
        /// Text for a collaboration message. When it is not empty, SaveTicket and SubmitTicket post
        /// it once the ticket has been stored.
        /// </summary>
        private string _collaborationMessage;

        private string _title;
        /// <summary>
        /// Ticket number from the server, filled by LoadTicket and SaveTicket and used as the
        /// record number of draft collaboration messages.
        /// </summary>
        private int _number;
        private string _subTitle;
        /// <summary>
        /// Set once LoadTicket has fetched an existing ticket, which stops it from fetching that
        /// ticket again.
        /// </summary>
        private bool _isLoaded;
        private bool _isSaved;

        private Color closeButtonBackgroundColor;

        /// <summary>
        /// Raises change notifications for both colour properties, because
        /// ClosebuttonBackgroundColor reads this one.
        /// </summary>
        public Color _CloseButtonBackgroundColor
        {
            get => closeButtonBackgroundColor;
            set
            {
                if (closeButtonBackgroundColor != value)
                {
                    closeButtonBackgroundColor = value;
                    OnPropertyChanged(nameof(ClosebuttonBackgroundColor));
                    OnPropertyChanged(nameof(_CloseButtonBackgroundColor));
                }
            }
        }

        private List<UserDto> employees;

        public Color ClosebuttonBackgroundColor
        {
            get { return _CloseButtonBackgroundColor; }
            // Assigning any colour that differs from the current one stores a colour chosen from
            // the app package name: the bar background colour for either of the two listed package
            // names, and the brand colour otherwise. The assigned value itself is not stored.
            set
            {
                if (ClosebuttonBackgroundColor != value)
                {
                    var packageName = Xamarin.Essentials.AppInfo.PackageName;
                    _CloseButtonBackgroundColor =
                        packageName == "com.valvoto.mobile" || packageName == "com.valvoto.twmobile"
                            ? AppInfo.Material.Colour.BarBackgroundColor
                            : AppInfo.Material.Colour.Brand;
                    OnPropertyChanged(nameof(ClosebuttonBackgroundColor));
                }
            }
        }

        /// <summary>
        /// Filled asynchronously from the constructor through InitDraftEmployees, and holds only
        /// employees that have an email address.
        /// </summary>
        public List<UserDto> Employees
        {
            get { return employees; }
            set
            {
                if (Equals(employees, value))
                {
                    return;
                }

                employees = value;
                OnPropertyChanged(nameof(Employees));
            }
        }

        /// <summary>
        /// Also raises CanShowDetails, IsDirty and CanSubmit, which are computed from this id and
        /// have no setters of their own.
        /// </summary>
        public Guid SubmitToId
        {
            get { return _submitToId; }
            set
            {
                if (value != _submitToId)
                {
                    _submitToId = value;
                    OnPropertyChanged(nameof(CanShowDetails));
                    OnPropertyChanged(nameof(IsDirty));
                    OnPropertyChanged(nameof(CanSubmit));

                    OnPropertyChanged(nameof(SubmitToId));
                    RaisePropertyChanged(() => SubmitToId);
                    RaisePropertyChanged(() => CanShowDetails);
                }
            }
        }

        /// <summary>
        /// Display name only. It is not part of the model hash, so changing it alone does not make
        /// IsDirty true.
        /// </summary>
        public string SubmitTo
        {
            get { return _submitTo; }
            set
            {
                if (value != _submitTo)
                {
                    _submitTo = value;
                    OnPropertyChanged(nameof(SubmitTo));
                    RaisePropertyChanged(() => SubmitTo);
                }
            }
        }

        /// <summary>
        /// Raises the same derived notifications as SubmitToId. PopulateTicketProperties sends this
        /// id as the deliver-to side of the ticket.
        /// </summary>
        public Guid RequestForId
        {
            get { return _requestForId; }
            set
            {
                if (value != _requestForId)
                {
                    _requestForId = value;
                    OnPropertyChanged(nameof(CanShowDetails));
                    OnPropertyChanged(nameof(IsDirty));
                    OnPropertyChanged(nameof(CanSubmit));

                    OnPropertyChanged(nameof(RequestForId));
                    RaisePropertyChanged(() => RequestForId);
                    RaisePropertyChanged(() => CanShowDetails);
                }
            }
        }

        public string RequestFor
        {
            get { return _requestFor; }
            set
            {
                if (value != _requestFor)
                {
                    _requestFor = value;
                    OnPropertyChanged(nameof(RequestFor));
                    RaisePropertyChanged(() => RequestFor);
                }
            }
        }

        /// <summary>
        /// Part of the model hash, so a change raises IsDirty; the name held in CostCenter is not
        /// part of the hash.
        /// </summary>
        public Guid CostCenterId
        {
            get { return _costCenterId; }
            set
            {
                if (value != _costCenterId)
                {
                    _costCenterId = value;
                    OnPropertyChanged(nameof(IsDirty));

                    OnPropertyChanged(nameof(CostCenterId));
                    RaisePropertyChanged(() => CostCenterId);
                }
            }
        }

        public string CostCenter
        {
            get { return _costCenter; }
            set
            {
                if (value != _costCenter)
                {
                    _costCenter = value;
                    OnPropertyChanged(nameof(CostCenter));
                    RaisePropertyChanged(() => CostCenter);
                }
            }
        }

        /// <summary>
        /// Part of the model hash like CostCenterId, so a change raises IsDirty.
        /// </summary>
        public Guid CostCodeId
        {
            get { return _costCodeId; }
            set
            {
                if (value != _costCodeId)
                {
                    _costCodeId = value;
                    OnPropertyChanged(nameof(IsDirty));

                    OnPropertyChanged(nameof(CostCodeId));
                    RaisePropertyChanged(() => CostCodeId);
                }
            }
        }

        public string CostCode
        {
            get { return _costCode; }
            set
            {
                if (value != _costCode)
                {
                    _costCode = value;
                    OnPropertyChanged(nameof(CostCode));
                    RaisePropertyChanged(() => CostCode);
                }
            }
        }

        /// <summary>
        /// Equals handles null on either side, so the update is skipped when both values are null
        /// or hold the same date.
        /// </summary>
        public DateTime? NeededByDate
        {
            get { return _neededByDate; }
            set
            {
                if (Equals(_neededByDate, value))
                {
                    return;
                }

                if (value != _neededByDate)
                {
                    _neededByDate = value;
                    OnPropertyChanged(nameof(IsDirty));

                    OnPropertyChanged(nameof(NeededByDate));
                    RaisePropertyChanged(() => NeededByDate);
                }
            }
        }

        /// <summary>
        /// Sent as the ticket note but left out of the model hash, so editing it does not make
        /// IsDirty true.
        /// </summary>
        public string Comments
        {
            get { return _comments; }
            set
            {
                if (value != _comments)
                {
                    _comments = value;
                    OnPropertyChanged(nameof(Comments));
                    RaisePropertyChanged(() => Comments);
                }
            }
        }
        public string CollaborationMessage
        {
            get { return _collaborationMessage; }
            set
            {
                if (value != _collaborationMessage)
                {
                    _collaborationMessage = value;
                    OnPropertyChanged(nameof(CollaborationMessage));
                    RaisePropertyChanged(() => CollaborationMessage);
                }
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                if (value != _title)
                {
                    _title = value;
                    OnPropertyChanged(nameof(Title));
                    RaisePropertyChanged(() => Title);
                }
            }
        }

        public int Number
        {
            get { return _number; }
            set
            {
                if (value != _number)
                {
                    _number = value;
                    OnPropertyChanged(nameof(Number));
                    RaisePropertyChanged(() => Number);
                }
            }
        }

        public string SubTitle
        {
            get { return _subTitle; }
            set
            {
                if (value != _subTitle)
                {
                    _subTitle = value;
                    OnPropertyChanged(nameof(SubTitle));
                    RaisePropertyChanged(() => SubTitle);
                }
            }
        }

        public bool IsLoaded
        {
            get { return _isLoaded; }
            set
            {
                if (value != _isLoaded)
                {
                    _isLoaded = value;
                    OnPropertyChanged(nameof(IsLoaded));
                    RaisePropertyChanged(() => IsLoaded);
                }
            }
        }

        public bool IsSaved
        {
            get { return _isSaved; }
            set
            {
                if (value != _isSaved)
                {
                    _isSaved = value;
                    OnPropertyChanged(nameof(IsSaved));
                    RaisePropertyChanged(() => IsSaved);
                }
            }
        }

        /// <summary>
        /// True only when both deliver-from and deliver-to are chosen, that is, when neither id is
        /// Guid.Empty.
        /// </summary>
        public bool CanShowDetails => SubmitToId != Guid.Empty && RequestForId != Guid.Empty;

        /// <summary>
        /// Compares the hash stored after loading with the current one. For a new draft
        /// SavedModelHash is null, and GetModelHash always returns a string, so IsDirty is true.
        /// </summary>
        public bool IsDirty => SavedModelHash != GetModelHash();

        /// <summary>
        /// Requires at least one item cell and both locations; cost center, cost code and due date
        /// are not checked here.
        /// </summary>
        public bool CanSubmit => ItemList != null && ItemList.Count > 0 &&
                                 SubmitToId != Guid.Empty && RequestForId != Guid.Empty;

        private Guid _ticketId;
        /// <summary>
        /// Guid.Empty for a draft that has not been stored yet. SaveTicket replaces it with the id
        /// the server returns, and PopulateTicketProperties sends Guid.Empty as a null id.
        /// </summary>
        public Guid TicketId
        {
            get { return _ticketId; }
            set
            {
                if (_ticketId == value)
                {
                    return;
                }

                _ticketId = value;
                OnPropertyChanged(nameof(TicketId));
            }
        }

        private RequisitionTicketModel _ticket;
        /// <summary>
        /// The model sent to the requisitions service. LoadTicket replaces it with the server copy,
        /// and PopulateTicketProperties creates a Draft ticket when it is still null.
        /// </summary>
        public RequisitionTicketModel Ticket
        {
            get { return _ticket; }
            set
            {
                if (Equals(_ticket, value))
                {
                    return;
                }

                _ticket = value;
                OnPropertyChanged(nameof(Ticket));
            }
        }

        private ObservableCollection<DeletableCardViewCellModel> _ItemList;
        /// <summary>
        /// Display cells keyed by model id. Replacing the collection raises CanSubmit, because that
        /// check reads the collection's count.
        /// </summary>
        public ObservableCollection<DeletableCardViewCellModel> ItemList
        {
            get { return _ItemList; }
            set
            {
                if (Equals(_ItemList, value))
                {
                    return;
                }

                _ItemList = value;
                OnPropertyChanged(nameof(CanSubmit));
                OnPropertyChanged(nameof(ItemList));
            }
        }

        private string _SavedModelHash;
        /// <summary>
        /// Baseline for IsDirty, set by LoadTicketDetails. The ordinal comparison skips the
        /// notification when the same text is set again.
        /// </summary>
        public string SavedModelHash
        {
            get { return _SavedModelHash; }
            set
            {
                if (string.Equals(_SavedModelHash, value, StringComparison.Ordinal))
                {
                    return;
                }

                _SavedModelHash = value;
                OnPropertyChanged(nameof(IsDirty));
                OnPropertyChanged(nameof(SavedModelHash));
            }
        }
        private bool _CanCreateCollaboration;
        /// <summary>
        /// Copied once from the app permissions in the constructor.
        /// </summary>
        public bool CanCreateCollaboration
        {
            get { return _CanCreateCollaboration; }
            set
            {
                if (_CanCreateCollaboration == value)
                {
                    return;
                }

                _CanCreateCollaboration = value;
                OnPropertyChanged(nameof(CanCreateCollaboration));
            }
        }
        /// <summary>
        /// Candidates for collaboration recipients. A user is added as a recipient only when the
        /// message still contains their first and last name joined by a space.
        /// </summary>
        public List<UserDto> mentionedUsers = new List<UserDto>();

        private AppService _appService;

        /// <summary>
        /// Services are resolved first because the permission read and the employee load below
        /// depend on them. InitDraftEmployees is started without await, so the constructor returns
        /// before Employees is set.
        /// </summary>
        private DraftRequisitionViewModel()
        {
            _searchService = RegisterService<SearchService>();
            _requisitionsService = RegisterService<RequisitionsService>();
            _deviceDataService = Resolver.Resolve<IDeviceDataService>();
            _trackingService = RegisterService<TrackingService>();
            _collaborationService = RegisterService<CollaborationService>();
            _appService = Resolver.Resolve<AppService>();
            _listsService = Resolver.Resolve<ListsService>();

            if (_logService == null)
            {
                _logService = Resolver.Resolve<ILogService>();
            }

            var permissions = _appService.GetPermissions();
            CanCreateCollaboration = permissions.CanCreateCollaboration;

            Title = "Draft Requisition";
            // Both lists start empty so the add, remove and hash methods can use them without null
            // checks; with an empty ItemList, CanSubmit starts false.
            ItemList = new ObservableCollection<DeletableCardViewCellModel>();
            TicketItemList = new List<RequisitionTicketItemModel>();

            InitDraftEmployees();
        }

        /// <summary>
        /// Runs the private constructor first, then stores the id. LoadTicket uses the id to decide
        /// whether to fetch an existing ticket.
        /// </summary>
        public DraftRequisitionViewModel(Guid ticketId) : this()
        {
            TicketId = ticketId;
        }

        /// <summary>
        /// Resolves a service and subscribes a handler that re-raises the service's API errors on
        /// this view model's OnApiErrorMessage, keeping the original sender.
        /// </summary>
        protected T RegisterService<T>() where T : BaseService
        {
            var service = Resolver.Resolve<T>();
            service.OnApiErrorMessage += (s, e) => OnApiErrorMessage?.Invoke(s, e);
            return service;
        }

        /// <summary>
        /// A null selection leaves the current deliver-from values unchanged.
        /// </summary>
        public void UpdateSubmitTo(ItemSelectedEventArgs args)
        {
            if (args != null)
            {
                SubmitToId = args.Id;
                SubmitTo = args.Name;
            }
        }

        /// <summary>
        /// Sets the deliver-to location first, then looks up that entity and copies its default
        /// cost center and cost code when it has them. If the entity has neither, the previous cost
        /// center and cost code stay. args.Value is converted with ToEntityType for the lookup.
        /// </summary>
        public async Task UpdateRequestFor(ItemSelectedEventArgs args)
        {
            if (args == null)
            {
                return;
            }

            RequestForId = args.Id;
            RequestFor = args.Name;

            // GetCostCenter and GetCostCode read the entity without a null check, so this lookup
            // must return an entity.
            var entity = await _searchService.GetEntityById(args.Id, args.Value.ToEntityType());
            var costCenter = await GetCostCenter(entity);
            if (costCenter != null)
            {
                CostCenterId = costCenter.Id;
                CostCenter = costCenter.Name;
                CostCenterModel = costCenter;
            }

            var costCode = await GetCostCode(entity);
            if (costCode != null)
            {
                CostCodeId = costCode.Id;
                CostCode = costCode.Name;
            }
        }

        /// <summary>
        /// Builds a new CostCenterModel from the picker arguments so that
        /// AllowSelectGlobalCostCodes is kept with the id and name.
        /// </summary>
        public void UpdateCostCenter(SelectedCostItemEventArgs args)
        {
            if (args != null)
            {
                CostCenterModel = new CostCenterModel() { Id = args.Id, Name = args.Name, AllowSelectGlobalCostCodes = args.AllowSelectGlobalCostCodes };
                CostCenterId = args.Id;
                CostCenter = args.Name;
            }
        }

        public void UpdateCostCode(SelectedCostItemEventArgs args)
        {
            if (args != null)
            {
                CostCodeId = args.Id;
                CostCode = args.Name;
            }
        }

        /// <summary>
        /// Returns null when the entity has no cost center, which UpdateRequestFor treats as
        /// nothing to copy.
        /// </summary>
        private async Task<CostCenterModel> GetCostCenter(EntityModel entity)
        {
            if (entity.HasCostCenter)
            {
                return await _searchService.GetCostCenter(entity.CostCenterId);
            }

            return null;
        }

        private async Task<CostCodeModel> GetCostCode(EntityModel entity)
        {
            if (entity.HasCostCode)
            {
                return await _searchService.GetCostCode(entity.CostCodeId);
            }

            return null;
        }

        /// <summary>
        /// For a stored ticket that has not been loaded yet, this fetches the header and then the
        /// items, and marks the ticket as loaded. Otherwise, which covers a new draft and every
        /// call after loading, it asks for the default from-location and, if one comes back, sets
        /// it as the deliver-from side.
        /// </summary>
        public async Task LoadTicket()
        {
            if (TicketId != Guid.Empty && !IsLoaded)
            {
                // The header fields are set before LoadTicketDetails takes the hash, so the
                // baseline includes them and IsDirty starts false.
                await LoadTicket(TicketId);
                await LoadTicketDetails(TicketId);
                IsLoaded = true;
            }
            else
            {
                var defaultLocation = await _requisitionsService.GetDefaultFromLocation();
                if (defaultLocation != null)
                {
                    SubmitToId = defaultLocation.EntityId;
                    SubmitTo = defaultLocation.Description;
                }
            }
        }

        /// <summary>
        /// Replaces TicketItemList with the ticket's items from the service, then builds one
        /// display cell for each item and wires each cell to DeleteItem.
        /// </summary>
        private async Task LoadTicketDetails(Guid ticketId)
        {
            var response = await _requisitionsService.GetRequisitionsTicketItems(ticketId, 1, 500);

            if (response != null)
            {
                TicketItemList = response.Results.ToList();

                foreach (var ticketItem in response.Results)
                {
                    var cellModel = FromItem(ticketItem);
                    cellModel.OnDelete += DeleteItem;

                    // Cells are added on the main thread, so the bound collection changes on the
                    // UI thread. These adds may run after this method returns, but the hash below
                    // reads TicketItemList, which is already set.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ItemList.Add(cellModel);
                    });
                }
            }

            // The hash is taken even when the response is null, so the baseline is then built from
            // the header fields and the current item list.
            SavedModelHash = GetModelHash();
        }

        /// <summary>
        /// Handler for a cell's OnDelete, where the sender is the cell; any other sender is
        /// ignored. The optional EventArgs allows a direct call.
        /// </summary>
        public void DeleteItem(object s, EventArgs e = null)
        {
            var item = s as DeletableCardViewCellModel;
            if (item != null)
            {
                RemoveItem(item.Id);
            }
        }

        /// <summary>
        /// Matches cells by Id and ticket items by ModelId, treating a null ModelId as Guid.Empty.
        /// Each list loses at most its first match, and a list with no match is left as it is.
        /// </summary>
        public void RemoveItem(Guid toolModelId)
        {
            var cellModelToDelete = ItemList.Where(x => x.Id == toolModelId).FirstOrDefault();
            var ticketItemToDelete = TicketItemList.Where(x => (x.ModelId ?? Guid.Empty) == toolModelId).FirstOrDefault();


            if (cellModelToDelete != null)
            {
                ItemList.Remove(cellModelToDelete);
            }
            if (ticketItemToDelete != null)
            {
                TicketItemList.Remove(ticketItemToDelete);
            }
        }

        /// <summary>
        /// The cell Id is the model id, which is the key RemoveItem and TryUpdateItemQuantity use
        /// to find the matching ticket item. The badge shows only when the quantity is above zero.
        /// </summary>
        private DeletableCardViewCellModel FromItem(RequisitionTicketItemModel item)
        {
            return new DeletableCardViewCellModel()
            {
                Id = item.ModelId ?? Guid.Empty,
                Title = item.Description,
                Detail = (item.Manufacturer + item.Model.PrefixComma() + item.Model).TrimStartPrefixComma(),
                ImageUrl = item.ImageUrl,
                DefaultNoImage = "template_icon.png",

                QuantityValue = item.RequestedQuantity,
                ShowBadge = item.RequestedQuantity > 0,

                GroupedBy = "Items",
            };
        }

        /// <summary>
        /// Copies the edited fields into Ticket before a service call: RequestFor becomes the
        /// deliver-to side and SubmitTo the deliver-from side. Ticket.ItemList is given the same
        /// TicketItemList instance, not a copy, so later list edits also change the ticket's list.
        /// </summary>
        private void PopulateTicketProperties()
        {
            if (Ticket == null)
            {
                Ticket = new RequisitionTicketModel
                {
                    StatusType = RequisitionStatus.Draft,
                };
            }

            Ticket.Id = TicketId;
            Ticket.Number = Number;

            Ticket.ItemList = TicketItemList;

            Ticket.DeliverToId = RequestForId;
            Ticket.DeliverToName = RequestFor;
            Ticket.DeliverFromId = SubmitToId;
            Ticket.DeliverFromName = SubmitTo;
            Ticket.CostCenterId = CostCenterId;
            Ticket.CostCenterName = CostCenter;
            Ticket.CostCodeId = CostCodeId;
            Ticket.CostCodeName = CostCode;
            Ticket.DueDate = NeededByDate;
            Ticket.Note = Comments;

            // Guid.Empty is turned into null for the ticket id and the four optional references,
            // so an unset value is sent as null. For a new draft Ticket.Id is therefore null.
            if (Ticket.Id == Guid.Empty)
            {
                Ticket.Id = null;
            }

            if (Ticket.DeliverToId == Guid.Empty)
            {
                Ticket.DeliverToId = null;
            }

            if (Ticket.DeliverFromId == Guid.Empty)
            {
                Ticket.DeliverFromId = null;
            }

            if (Ticket.CostCodeId == Guid.Empty)
            {
                Ticket.CostCodeId = null;
            }

            if (Ticket.CostCenterId == Guid.Empty)
            {
                Ticket.CostCenterId = null;
            }
        }

        /// <summary>
        /// Merges picked items into both lists. A model already on the ticket has its requested
        /// quantity raised, and a new model gets a generic ticket item and a cell. For example, a
        /// ticket item with quantity 2 and a pick of 3 for the same model leaves both the ticket
        /// item and its cell at 5. A null list does nothing.
        /// </summary>
        public void AddItemsToTicket(List<ItemSummaryMiniModel> toolList)
        {
            if (toolList == null)
            {
                return;
            }

            // New ticket items are collected here and appended after the loop, while new cells are
            // added to ItemList straight away.
            var newTicketItemList = new List<RequisitionTicketItemModel>();

            foreach (var tool in toolList)
            {
                if (TicketItemList.Select(x => x.ModelId).Contains(tool.Id))
                {
                    TicketItemList.Where(x => x.ModelId == tool.Id).First().RequestedQuantity += tool.RequestedQuantity;
                }
                else
                {
                    newTicketItemList.Add(new RequisitionTicketItemModel()
                    {
                        ModelId = tool.Id,
                        Description = tool.Line1,
                        RequestedQuantity = tool.RequestedQuantity,
                        Generic = true,
                        ImageUrl = tool.ImageUrl
                    });
                }

                if (ItemList.Select(x => x.Id).Contains(tool.Id))
                {
                    var cell = ItemList.Where(x => x.Id == tool.Id).First();
                    cell.QuantityValue = cell.QuantityValue + tool.RequestedQuantity;
                }
                else
                {
                    var cellModel = FromModel(tool);
                    // Does the same as DeleteItem: it removes the cell and its ticket item by id.
                    cellModel.OnDelete += (s, e) =>
                    {
                        var item = s as DeletableCardViewCellModel;
                        if (item != null)
                        {
                            RemoveItem(item.Id);
                        }
                    };
                    ItemList.Add(cellModel);
                }
            }

            TicketItemList.AddRange(newTicketItemList);
        }

        /// <summary>
        /// Performs the same merge as AddItemsToTicket for scanned models. QuantityRequested and
        /// ModelId are read with .Value, so each scanned item must have both set or an
        /// InvalidOperationException is thrown. The lookup matches tool.Id while a new ticket item
        /// stores tool.ModelId; ToScannedItemModel sets both from the same model id.
        /// </summary>
        public void AddModelsToTicket(IEnumerable<ScannedItemModel> toolList)
        {
            if (toolList == null)
            {
                return;
            }

            var newTicketItemList = new List<RequisitionTicketItemModel>();

            foreach (var tool in toolList)
            {
                if (TicketItemList.Select(x => x.ModelId).Contains(tool.Id))
                {
                    TicketItemList.Where(x => x.ModelId == tool.Id).First().RequestedQuantity += tool.QuantityRequested.Value;
                }
                else
                {
                    // Unlike picked items, a scanned item also keeps the ItemId of the scanned
                    // unit.
                    newTicketItemList.Add(new RequisitionTicketItemModel()
                    {
                        ModelId = tool.ModelId.Value,
                        Description = tool.Description,
                        RequestedQuantity = tool.QuantityRequested.Value,
                        Generic = true,
                        ImageUrl = tool.Image,
                        ItemId = tool.ItemId,
                    });
                }

                if (ItemList.Select(x => x.Id).Contains(tool.Id))
                {
                    var cell = ItemList.Where(x => x.Id == tool.Id).First();
                    cell.QuantityValue = cell.QuantityValue + tool.QuantityRequested.Value;
                }
                else
                {
                    var cellModel = FromModel(tool);
                    cellModel.OnDelete += (s, e) =>
                    {
                        var item = s as DeletableCardViewCellModel;
                        if (item != null)
                        {
                            RemoveItem(item.Id);
                        }
                    };
                    ItemList.Add(cellModel);
                }
            }

            TicketItemList.AddRange(newTicketItemList);
        }

        /// <summary>
        /// Detail combines the manufacturer and model name using the same PrefixComma and
        /// TrimStartPrefixComma helpers that FromItem uses.
        /// </summary>
        private DeletableCardViewCellModel FromModel(ScannedItemModel tool)
        {
            return new DeletableCardViewCellModel()
            {
                Id = tool.Id,
                Title = tool.Description,
                Detail = (tool.ManufacturerName + tool.ModelName.PrefixComma() + tool.ModelName).TrimStartPrefixComma(),
                ImageUrl = tool.Image,
                DefaultNoImage = "template_icon.png",
                QuantityValue = tool.QuantityRequested.Value,
                ShowBadge = tool.QuantityRequested.Value > 0,

                GroupedBy = "Items"
            };
        }

        /// <summary>
        /// Line1 and Line2 become the cell's title and detail without change.
        /// </summary>
        private DeletableCardViewCellModel FromModel(ItemSummaryMiniModel tool)
        {
            return new DeletableCardViewCellModel()
            {
                Id = tool.Id,
                Title = tool.Line1,
                Detail = tool.Line2,
                ImageUrl = tool.ImageUrl,
                DefaultNoImage = "template_icon.png",
                QuantityValue = tool.RequestedQuantity,
                ShowBadge = tool.RequestedQuantity > 0,

                GroupedBy = "Items"
            };
        }

        /// <summary>
        /// Returns false, changing nothing, for text that is not an integer or that is above
        /// AppInfo.MaximumQuantity. Otherwise both the ticket item and its cell take the new
        /// number; for example, "7" sets both to 7. itemId must match a ticket item, because First
        /// throws when none does.
        /// </summary>
        public async Task<bool> TryUpdateItemQuantity(string input, Guid itemId)
        {
            if (!int.TryParse(input, out var parsedInt))
            {
                return await Task.FromResult(false);
            }

            if (parsedInt > AppInfo.MaximumQuantity)
            {
                return await Task.FromResult(false);
            }

            var ticketItem = TicketItemList.Where(x => (x.ModelId ?? Guid.Empty) == itemId).First();
            ticketItem.RequestedQuantity = parsedInt;

            var itemCell = ItemList.Where(x => x.Id == itemId).First();
            if (itemCell != null)
            {
                itemCell.QuantityValue = parsedInt;
            }

            return await Task.FromResult(true);
        }

        /// <summary>
        /// Builds a string from the two location ids, the cost center and cost code ids, the due
        /// date's ticks, and each ticket item's Id and quantity in list order. For example, with no
        /// date the fifth part is 0, and two items add text such as "{id}|2_{id}|5" directly after
        /// it. Changing a quantity from 2 to 3 changes the string, and IsDirty detects that change.
        /// </summary>
        private string GetModelHash()
        {
            return string.Format("{0}_{1}_{2}_{3}_{4}", SubmitToId, RequestForId, CostCenterId, CostCodeId, NeededByDate.GetValueOrDefault().Ticks)
                + string.Join("_", TicketItemList.Select(s => $"{s.Id}|{s.RequestedQuantity}"));
        }

        /// <summary>
        /// Fills the fields from the server ticket. Ids and the due date are copied only when the
        /// ticket has them, so missing ones keep their current values, while Number and Comments
        /// are always copied. A null ticket leaves every field as it was.
        /// </summary>
        private async Task LoadTicket(Guid requisitionTicketId)
        {
            Ticket = await _requisitionsService.GetRequisitionsTicket(requisitionTicketId);

            if (Ticket != null)
            {
                // Keeps the current title when the ticket's NameNumber is blank.
                Title = !string.IsNullOrWhiteSpace(Ticket.NameNumber) ? Ticket.NameNumber : Title;

                if (Ticket.DeliverToId.HasValue)
                {
                    RequestForId = Ticket.DeliverToId.Value;
                    RequestFor = Ticket.DeliverToName;
                }

                if (Ticket.DeliverFromId.HasValue)
                {
                    SubmitToId = Ticket.DeliverFromId.Value;
                    SubmitTo = Ticket.DeliverFromName;
                }

                if (Ticket.CostCenterId.HasValue)
                {
                    CostCenterId = Ticket.CostCenterId.Value;
                    CostCenter = Ticket.CostCenterName;
                }

                if (Ticket.CostCodeId.HasValue)
                {
                    CostCodeId = Ticket.CostCodeId.Value;
                    CostCode = Ticket.CostCodeName;
                }

                if (Ticket.DueDate.HasValue)
                {
                    NeededByDate = Ticket.DueDate.Value;
                }

                Number = Ticket.Number;

                Comments = Ticket.Note;
            }
        }

        private List<RequisitionTicketItemModel> _ticketItemList;
        /// <summary>
        /// Replacing the list raises IsDirty because GetModelHash reads it.
        /// </summary>
        public List<RequisitionTicketItemModel> TicketItemList
        {
            get { return _ticketItemList; }
            set
            {
                if (Equals(_ticketItemList, value))
                {
                    return;
                }

                _ticketItemList = value;
                OnPropertyChanged(nameof(IsDirty));
                OnPropertyChanged(nameof(TicketItemList));
            }
        }

        /// <summary>
        /// Returns null while a save is still running, so a second tap does nothing. Otherwise it
        /// returns whether the server returned a ticket.
        /// </summary>
        public async Task<bool?> SaveTicket()
        {
            // The flag is set before the first await and cleared once the service call returns.
            if (!_isSaving)
            {
                _isSaving = true;

                PopulateTicketProperties();
                var requisitionTicketModel = await _requisitionsService.SaveRequisitionsTicket(Ticket);
                
                _isSaving = false;
                if (requisitionTicketModel != null)
                {
                    // Storing the returned id means a later PopulateTicketProperties sends this id
                    // instead of null. A null id from the server becomes Guid.Empty again.
                    this.TicketId = requisitionTicketModel.Id ?? Guid.Empty;
                    Number = requisitionTicketModel.Number;

                    // The message is posted only after the ticket has been stored, because it
                    // refers to the ticket's id and number.
                    if(!String.IsNullOrEmpty(this.CollaborationMessage))
                    {
                        var recipientsDto = new List<RecipientsDto>();
                        foreach (var u in mentionedUsers)
                        {
                            // A mentioned user becomes a recipient only with a non-empty entity id
                            // and when the message contains "First Last". For example, a user with
                            // first name X and last name Y is added for a message containing "X
                            // Y", but not for one containing only "X".
                            if (u.TwEntityId != Guid.Empty && this.CollaborationMessage.Contains(u.FirstName + " " + u.LastName)) 
                            {
                                recipientsDto.Add(new RecipientsDto { UserId = u.TwEntityId });
                            }
                        }

                        // Marked as a draft message here; SubmitTicket leaves this flag unset.
                        var collaborationObj = new CollaborationMessagesModel
                        {
                            CollaborationMessage = CollaborationMessage,
                            NavigationId = TicketId,
                            RecordNumber = Number.ToString(),
                            RecordId = TicketId,
                            RecordType = Constants.RecordTypeRequisition, 
                            IsDraftMessage = true,
                            RecipientsDto = recipientsDto,
                        };
                        await this._collaborationService.SaveCollaboration(collaborationObj);
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }

            return null;
        }
        /// <summary>
        /// Sends the ticket with status Submitted. It returns null while a submit is running, and
        /// otherwise whether the server returned a ticket. The status is set on the shared Ticket
        /// object, so it stays Submitted after the call.
        /// </summary>
        public async Task<bool?> SubmitTicket()
        {
            if (!_isSubmitting)
            {
                _isSubmitting = true;

                PopulateTicketProperties();
                // Set after PopulateTicketProperties, which creates a Draft ticket when none
                // exists, so the status sent is always Submitted.
                Ticket.StatusType = RequisitionStatus.Submitted;

                var result = await _requisitionsService.SaveRequisitionsTicket(Ticket);

                if (result != null && !String.IsNullOrEmpty(this.CollaborationMessage))
                {
                    // The collaboration message needs the id the server returned, so it is skipped
                    // when that id is empty. The record id and number come from the result.
                    Guid requisitionGuid = result.Id ?? Guid.Empty;

                    if (requisitionGuid != Guid.Empty)
                    {
                        var recipientsDto = new List<RecipientsDto>();
                        foreach (var u in mentionedUsers)
                        {
                            if (u.TwEntityId != Guid.Empty && this.CollaborationMessage.Contains(u.FirstName + " " + u.LastName))
                            {
                                recipientsDto.Add(new RecipientsDto { UserId = u.TwEntityId });
                            }
                        }

                        var collaborationObj = new CollaborationMessagesModel
                        {
                            CollaborationMessage = CollaborationMessage,
                            NavigationId = TicketId,
                            RecordNumber = result.Number.ToString(),
                            RecordId = requisitionGuid,
                            RecordType = Constants.RecordTypeRequisition,
                            RecipientsDto = recipientsDto
                        };
                        await this._collaborationService.SaveCollaboration(collaborationObj);
                    }
                }

                // Cleared only after the collaboration call, so the guard covers the whole submit.
                _isSubmitting = false;
                return result != null;
            }

            return null;

        }

        /// <summary>
        /// Populates Ticket first so the service receives the current id, which is null for a draft
        /// that was never saved.
        /// </summary>
        public async Task<bool> DeleteTicket()
        {
            PopulateTicketProperties();
            return await _requisitionsService.DeleteRequisitionsTicket(Ticket);
        }

        /// <summary>
        /// Asks for camera permission only when the device reports a camera, so the result is true
        /// only when both hold.
        /// </summary>
        public async Task<bool> CanUseCamera()
        {
            var hasCamera = _deviceDataService.HasCamera();

            if (hasCamera)
            {
                hasCamera = await _deviceDataService.PermissionCamera();
            }

            return hasCamera;
        }

        /// <summary>
        /// Searches with the first code only, so codes must hold at least one entry; any other
        /// codes are ignored. The loading dialog shows during the search. A camera scan that
        /// matches exactly one unique item with an item id is also reported to the tracking
        /// service.
        /// </summary>
        public async Task<List<ScannedItemModel>> GetScannedItems(List<string> codes, bool fromCamera = false)
        {
            var result = new List<ScannedItemModel>();

            IsBusy = true;
            var modelItemList = await _searchService.SearchModels(codes[0], true);
            IsBusy = false;

            if (modelItemList != null)
            {
                foreach (var modelItem in modelItemList)
                {
                    result.Add(ToScannedItemModel(modelItem));
                }
            }

            // Manual entries and searches with several matches are not tracked.
            if (fromCamera && result.Count == 1)
            {
                var type = result[0].Type;
                if (!string.IsNullOrWhiteSpace(type))
                {
                    if (type.ToItemType() == ItemType.UniqueItem)
                    {
                        if (result[0].ItemId.HasValue)
                        {
                            await _trackingService.TrackItemCameraScan(result[0].ItemId.Value);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Turns the model type letter into an ItemType name; for example, 'Q' gives "QuantityItem"
        /// and an unlisted letter gives "Unknown". ItemTypeName passes that name through the second
        /// map: "QuantityItem" matches none of its cases and comes back unchanged, and "Kit" maps
        /// to "Kit", so ItemTypeName ends up equal to Type.
        /// </summary>
        private ScannedItemModel ToScannedItemModel(ModelItemModel modelItem)
        {
            Func<char, string> modelTypeMap = c =>
            {
                switch (c)
                {
                    case 'T':
                        return nameof(ItemType.UniqueItem);
                    case 'Q':
                        return nameof(ItemType.QuantityItem);
                    case 'M':
                        return nameof(ItemType.MaterialItem);
                    case 'K':
                        return nameof(ItemType.Kit);
                    default:
                        return nameof(ItemType.Unknown);
                }
            };
            Func<string, string> modelTypeNameMap = s =>
            {
                switch (s)
                {
                    case "Tool":
                        return nameof(ItemType.UniqueItem);
                    case "QuantityTool":
                        return nameof(ItemType.QuantityItem);
                    case "Material":
                        return nameof(ItemType.MaterialItem);
                    case "Kit":
                        return nameof(ItemType.Kit);
                    default:
                        return s;
                }
            };
            // Each scanned match starts at one unit. Id and ModelId both take the model id, which
            // AddModelsToTicket relies on when it merges by either one.
            return new ScannedItemModel
            {
                Id = modelItem.Id,
                ItemId = modelItem.ItemId,
                Image = modelItem.ImageUrl?.AbsoluteUri,
                Type = modelTypeMap.Invoke(modelItem.ItemType),
                ItemTypeName = modelTypeNameMap.Invoke(modelTypeMap.Invoke(modelItem.ItemType)),
                CategoryName = modelItem.Category,
                Description = modelItem.Description,
                ManufacturerName = modelItem.Manufacturer,
                ModelName = modelItem.Model,
                ModelId = modelItem.Id,
                Number = modelItem.Number,
                QuantityRequested = 1,
            };
        }

        private async Task InitDraftEmployees()
        {
            Employees = await GetEmployees();
        }

        /// <summary>
        /// Requests active, non-deleted entries from the employee list and keeps only those with an
        /// email address. A null response gives an empty list, so callers never get null.
        /// </summary>
        public async Task<List<UserDto>> GetEmployees()
        {
            var listRequestModel = new ListsRequestModel
            {
                Type = ListTypes.Employee_List,
                Inactive = false,
                Deleted = false
            };

            var employees = await _listsService.GetListItems<List<UserDto>>(listRequestModel);

            if (employees != null)
            {
                return employees.Where(x => !string.IsNullOrEmpty(x.Email)).ToList();
            }
            return new List<UserDto>();
        }

        /// <summary>
        /// Reads the field rather than a parameter, so it reflects the latest IsBusy value. It does
        /// nothing when no dialog instance exists, and it posts both show and hide to the main
        /// thread, so they run on the UI thread whichever thread set IsBusy.
        /// </summary>
        public void ToggleLoader()
        {
            if (UserDialogs.Instance == null)
            {
                return;
            }

            if (_isBusy)
            {
                Device.BeginInvokeOnMainThread(() =>
                    UserDialogs.Instance.ShowLoading("")
                );
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                    UserDialogs.Instance.HideLoading()
                );
            }
        }

        /// <summary>
        /// Passes the exception to the log service resolved in the constructor.
        /// </summary>
        public void LogError(Exception ex)
        {
            _logService.LogError(ex);
        }

    }
}
