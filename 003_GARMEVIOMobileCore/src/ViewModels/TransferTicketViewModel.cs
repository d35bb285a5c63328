/*
 * Keeps the header of the one stored transfer ticket as bindable properties, reading it from the
 * transfer service and writing it back through the same service. Init resolves the services, makes
 * sure a ticket row exists and copies it in with Refresh. UpdateFrom and UpdateTo look an entity
 * up through the search service, fill that side's name and cost fields, and call Save at once, so
 * the stored ticket follows every side change. The private _fromId, _toId and _toType hold the
 * chosen sides without change notification, so RaiseSideChanged must run after they change for the
 * colour and visibility properties that read them. Unset text fields hold prompt strings, and Save
 * stores null in their place.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Forms;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The header of the single local transfer ticket: From, To, their cost centers and cost
    /// codes, responsible party, delivered by, return date, document number and notes. Every
    /// change is written through Save; NEXT (ContinueTicketCommand) goes on to the items once
    /// From and To are chosen.
    /// </summary>
    public class TransferTicketViewModel : BaseViewModel
    {
        /// <summary>
        /// Prompt texts shown while a field is unset. Refresh puts one back whenever the matching
        /// stored id is empty, and Save stores a null name for an empty id, so a prompt is not
        /// written to the ticket as a name.
        /// </summary>
        public const string FromNameDefault = "Select Origin";
        public const string ToNameDefault = "Select Destination";
        public const string FromCostCenterNameDefault = "Select Origin Cost Center";
        public const string FromCostCodeNameDefault = "Select Origin Cost Code";
        public const string ToCostCenterNameDefault = "Select Destination Cost Center";
        public const string ToCostCodeNameDefault = "Select Destination Cost Code";
        public const string ToResponsiblePartyNameDefault = "Select Responsible Party";
        public const string DeliveredByNameDefault = "Select Delivery Name";

        private TransferService _transferService;
        private SearchService _searchService;
        private IDeviceDataService _deviceDataService;

        /// <summary>
        /// Guid.Empty means the side is not chosen. These fields raise no change events themselves,
        /// so each method that assigns them ends with RaiseSideChanged.
        /// </summary>
        private Guid _fromId;
        private Guid _toId;
        /// <summary>
        /// The destination entity's type. It is null until a destination is read or set, and it
        /// decides ToResponsiblePartyVisible.
        /// </summary>
        private EntityType? _toType;

        public event EventHandler ShouldGotoItemSelectionPage;

        public ICommand ContinueTicketCommand { get; }

        public TransferTicketViewModel()
        {
            // Going on needs both sides chosen. With either id still empty, the command does
            // nothing and raises no event.
            ContinueTicketCommand = new Command(() =>
            {
                if (_fromId != Guid.Empty && _toId != Guid.Empty)
                {
                    ShouldGotoItemSelectionPage?.Invoke(this, EventArgs.Empty);
                }
            });
            InitBase();
        }

        internal override void Init()
        {
            Title = "Transfer Ticket";
            _transferService = Resolver.Resolve<TransferService>();
            _searchService = Resolver.Resolve<SearchService>();
            _deviceDataService = Resolver.Resolve<IDeviceDataService>();
            // API errors from both services go to the same handler on the view model.
            _transferService.OnApiErrorMessage += VmOnApiErrorMessage;
            _searchService.OnApiErrorMessage += VmOnApiErrorMessage;
            // A ticket row must exist before it is read.
            if (_transferService.GetTransferTicket() == null)
            {
                // Passing true clears the From too, so a freshly created row starts with both
                // sides empty.
                _transferService.ClearTransferTicket(true);
            }
            // Copies an existing ticket's header into the properties as soon as the view model is
            // set up.
            Refresh();
        }

        /// <summary>
        /// Chosen fields are drawn in PrimaryDark and unset ones in SecondaryDark. Each colour
        /// property below passes in its own test of whether it is set.
        /// </summary>
        private static Color ColourFor(bool isSet) => isSet ? AppInfo.Material.Colour.PrimaryDark : AppInfo.Material.Colour.SecondaryDark;

        string _selectedFromName = FromNameDefault;
        public string SelectedFromName { get => _selectedFromName; set => SetProperty(ref _selectedFromName, value); }
        /// <summary>
        /// This is computed from _fromId, which has no notification of its own, so only
        /// RaiseSideChanged tells the view that it changed.
        /// </summary>
        public Color SelectedFromColour => ColourFor(_fromId != Guid.Empty);

        string _selectedToName = ToNameDefault;
        public string SelectedToName { get => _selectedToName; set => SetProperty(ref _selectedToName, value); }
        public Color SelectedToColour => ColourFor(_toId != Guid.Empty);

        public double FromFontSize => AppInfo.Material.Font.Larger;
        public double ToFontSize => AppInfo.Material.Font.Larger;
        public StackOrientation FieldLayoutOrientation => StackOrientation.Vertical;
        public double LayoutSpacing => 0;

        Guid _fromCostCenterId;
        public Guid FromCostCenterId
        {
            get => _fromCostCenterId;
            set
            {
                // SetProperty returns false for an unchanged value, so the colour and the cost
                // code row are announced again only on a real change.
                if (!SetProperty(ref _fromCostCenterId, value)) return;
                OnPropertyChanged(nameof(FromCostCenterColour));
                OnPropertyChanged(nameof(FromCostCodeVisible));
            }
        }
        /// <summary>
        /// Only UpdateFrom and Clear assign this. Refresh and Save leave it alone, so it reflects
        /// the last entity lookup rather than the stored ticket.
        /// </summary>
        public CostCenterModel FromCostCenterModel { get; set; }
        string _fromCostCenterName = FromCostCenterNameDefault;
        public string FromCostCenterName { get => _fromCostCenterName; set => SetProperty(ref _fromCostCenterName, value); }
        public Color FromCostCenterColour => ColourFor(FromCostCenterId != Guid.Empty);

        Guid _fromCostCodeId;
        public Guid FromCostCodeId
        {
            get => _fromCostCodeId;
            set { if (SetProperty(ref _fromCostCodeId, value)) OnPropertyChanged(nameof(FromCostCodeColour)); }
        }
        string _fromCostCodeName = FromCostCodeNameDefault;
        public string FromCostCodeName { get => _fromCostCodeName; set => SetProperty(ref _fromCostCodeName, value); }
        public Color FromCostCodeColour => ColourFor(FromCostCodeId != Guid.Empty);

        Guid _toCostCenterId;
        public Guid ToCostCenterId
        {
            get => _toCostCenterId;
            set
            {
                if (!SetProperty(ref _toCostCenterId, value)) return;
                OnPropertyChanged(nameof(ToCostCenterColour));
                OnPropertyChanged(nameof(ToCostCodeVisible));
            }
        }
        public CostCenterModel ToCostCenterModel { get; set; }
        string _toCostCenterName = ToCostCenterNameDefault;
        public string ToCostCenterName { get => _toCostCenterName; set => SetProperty(ref _toCostCenterName, value); }
        public Color ToCostCenterColour => ColourFor(ToCostCenterId != Guid.Empty);

        Guid _toCostCodeId;
        public Guid ToCostCodeId
        {
            get => _toCostCodeId;
            set { if (SetProperty(ref _toCostCodeId, value)) OnPropertyChanged(nameof(ToCostCodeColour)); }
        }
        string _toCostCodeName = ToCostCodeNameDefault;
        public string ToCostCodeName { get => _toCostCodeName; set => SetProperty(ref _toCostCodeName, value); }
        public Color ToCostCodeColour => ColourFor(ToCostCodeId != Guid.Empty);

        Guid? _toResponsiblePartyId;
        public Guid? ToResponsiblePartyId
        {
            get => _toResponsiblePartyId;
            set { if (SetProperty(ref _toResponsiblePartyId, value)) OnPropertyChanged(nameof(ToResponsiblePartyColour)); }
        }
        string _toResponsiblePartyName = ToResponsiblePartyNameDefault;
        public string ToResponsiblePartyName { get => _toResponsiblePartyName; set => SetProperty(ref _toResponsiblePartyName, value); }
        /// <summary>
        /// Here a value of Guid.Empty counts as unset. Refresh and Save test only HasValue, so for
        /// them a stored Guid.Empty still keeps its name.
        /// </summary>
        public Color ToResponsiblePartyColour => ColourFor(ToResponsiblePartyId.HasValue && ToResponsiblePartyId != Guid.Empty);

        Guid? _deliveredById;
        public Guid? DeliveredById
        {
            get => _deliveredById;
            set { if (SetProperty(ref _deliveredById, value)) OnPropertyChanged(nameof(DeliveredByColour)); }
        }
        string _deliveredByName = DeliveredByNameDefault;
        public string DeliveredByName { get => _deliveredByName; set => SetProperty(ref _deliveredByName, value); }
        public Color DeliveredByColour => ColourFor(DeliveredById.HasValue && DeliveredById != Guid.Empty);

        DateTime? _returnDate;
        public DateTime? ReturnDate { get => _returnDate; set => SetProperty(ref _returnDate, value); }

        string _documentNo;
        public string DocumentNo
        {
            get => _documentNo;
            set { if (SetProperty(ref _documentNo, value)) OnPropertyChanged(nameof(DocumentNoShort)); }
        }
        public string DocumentNoShort => Shorten(DocumentNo);

        string _notes;
        public string Notes
        {
            get => _notes;
            set { if (SetProperty(ref _notes, value)) OnPropertyChanged(nameof(NotesShort)); }
        }
        public string NotesShort => Shorten(Notes);

        /// <summary>
        /// Null, empty or text of at most 30 characters comes back unchanged. For example, a
        /// 45-character note becomes its first 30 characters plus "...", 33 characters in all.
        /// </summary>
        private static string Shorten(string text) => string.IsNullOrEmpty(text) || text.Length <= 30 ? text : text.Substring(0, 30) + "...";

        /// <summary>
        /// The cost rows of a side show once it has an entity, its cost code once it has a cost
        /// center; the responsible party only for a destination that is not an employee.
        /// </summary>
        public bool FromInfoVisible => _fromId != Guid.Empty;
        /// <summary>
        /// A cost code row needs both the side and its cost center. The cost center setter
        /// announces this on change, and RaiseSideChanged covers a change of side.
        /// </summary>
        public bool FromCostCodeVisible => FromInfoVisible && FromCostCenterId != Guid.Empty;
        public bool ToInfoVisible => _toId != Guid.Empty;
        public bool ToCostCodeVisible => ToInfoVisible && ToCostCenterId != Guid.Empty;
        /// <summary>
        /// A null _toType is not Employee, but ToInfoVisible is already false while no destination
        /// is chosen.
        /// </summary>
        public bool ToResponsiblePartyVisible => ToInfoVisible && _toType != EntityType.Employee;

        /// <summary>
        /// Nothing in this class changes these two flags after construction; the info section
        /// starts shown and the content hidden.
        /// </summary>
        bool _transferInfoVisible = true;
        public bool TransferInfoVisible { get => _transferInfoVisible; set => SetProperty(ref _transferInfoVisible, value); }

        bool _transferContentVisible;
        public bool TransferContentVisible { get => _transferContentVisible; set => SetProperty(ref _transferContentVisible, value); }

        /// <summary>
        /// The collapsed header: two small cells.
        /// </summary>
        public double ControlLayoutHeightRequest => AppInfo.Material.Size.CellHeightSmall * 2;

        /// <summary>
        /// Reads the stored ticket again.
        /// </summary>
        public void Refresh()
        {
            // A missing ticket leaves every property as it was.
            var ticket = _transferService.GetTransferTicket();
            if (ticket == null)
                return;

            // Copied without notification; the RaiseSideChanged call at the end announces
            // everything that reads these three fields.
            _fromId = ticket.FromId;
            _toId = ticket.ToId;
            _toType = ticket.ToType;
            // Each name falls back to its prompt when its id is empty, whatever name the ticket
            // holds.
            SelectedFromName = ticket.FromId != Guid.Empty ? ticket.FromName : FromNameDefault;
            SelectedToName = ticket.ToId != Guid.Empty ? ticket.ToName : ToNameDefault;
            FromCostCenterId = ticket.FromCostCenterId;
            FromCostCenterName = ticket.FromCostCenterId != Guid.Empty ? ticket.FromCostCenterName : FromCostCenterNameDefault;
            FromCostCodeId = ticket.FromCostCodeId;
            FromCostCodeName = ticket.FromCostCodeId != Guid.Empty ? ticket.FromCostCodeName : FromCostCodeNameDefault;
            ToCostCenterId = ticket.ToCostCenterId;
            ToCostCenterName = ticket.ToCostCenterId != Guid.Empty ? ticket.ToCostCenterName : ToCostCenterNameDefault;
            ToCostCodeId = ticket.ToCostCodeId;
            ToCostCodeName = ticket.ToCostCodeId != Guid.Empty ? ticket.ToCostCodeName : ToCostCodeNameDefault;
            ToResponsiblePartyId = ticket.ToResponsiblePartyId;
            // These two test only HasValue, so a stored Guid.Empty shows the stored name rather
            // than the prompt.
            ToResponsiblePartyName = ticket.ToResponsiblePartyId.HasValue ? ticket.ToResponsiblePartyName : ToResponsiblePartyNameDefault;
            DeliveredById = ticket.DeliveredById;
            DeliveredByName = ticket.DeliveredById.HasValue ? ticket.DeliveredByName : DeliveredByNameDefault;
            ReturnDate = ticket.ReturnDate;
            DocumentNo = ticket.DocumentNo;
            Notes = ticket.Notes;
            // Must follow the field copies above, or the colours and visibility rows would show
            // the previous ticket's sides.
            RaiseSideChanged();
        }

        private void RaiseSideChanged()
        {
            OnPropertyChanged(nameof(SelectedFromColour));
            OnPropertyChanged(nameof(SelectedToColour));
            OnPropertyChanged(nameof(FromInfoVisible));
            OnPropertyChanged(nameof(FromCostCodeVisible));
            OnPropertyChanged(nameof(ToInfoVisible));
            OnPropertyChanged(nameof(ToCostCodeVisible));
            OnPropertyChanged(nameof(ToResponsiblePartyVisible));
        }

        /// <summary>
        /// Writes the header to the stored ticket. A field still at its default is stored as not set.
        /// </summary>
        public void Save()
        {
            // Every header field is rewritten from the current properties, not just the one that
            // changed. Example: with _fromId empty the stored FromName is null, even though the
            // label shows "Select Origin".
            var ticket = _transferService.GetTransferTicket();
            ticket.FromId = _fromId;
            ticket.FromName = _fromId != Guid.Empty ? SelectedFromName : null;
            ticket.ToId = _toId;
            ticket.ToName = _toId != Guid.Empty ? SelectedToName : null;
            ticket.ToType = _toType;
            ticket.FromCostCenterId = FromCostCenterId;
            ticket.FromCostCenterName = FromCostCenterId != Guid.Empty ? FromCostCenterName : null;
            ticket.FromCostCodeId = FromCostCodeId;
            ticket.FromCostCodeName = FromCostCodeId != Guid.Empty ? FromCostCodeName : null;
            ticket.ToCostCenterId = ToCostCenterId;
            ticket.ToCostCenterName = ToCostCenterId != Guid.Empty ? ToCostCenterName : null;
            ticket.ToCostCodeId = ToCostCodeId;
            ticket.ToCostCodeName = ToCostCodeId != Guid.Empty ? ToCostCodeName : null;
            ticket.ToResponsiblePartyId = ToResponsiblePartyId;
            ticket.ToResponsiblePartyName = ToResponsiblePartyId.HasValue ? ToResponsiblePartyName : null;
            ticket.DeliveredById = DeliveredById;
            ticket.DeliveredByName = DeliveredById.HasValue ? DeliveredByName : null;
            ticket.ReturnDate = ReturnDate;
            ticket.DocumentNo = DocumentNo;
            ticket.Notes = Notes;
            // Only this call writes the modified ticket back to the service.
            _transferService.UpdateTransferTicket(ticket);
        }

        /// <summary>
        /// Sets the origin with the entity's own cost center and cost code.
        /// </summary>
        public async void UpdateFrom(Guid id, string type, bool hasExplicitFrom)
        {
            // As an async void method it cannot be awaited, so the properties change some time
            // after the call returns. An unknown id gives a null entity, and then nothing changes
            // except IsBusy.
            IsBusy = true;
            var entity = await _searchService.GetEntityById(id, type.ToEntityType());
            if (entity != null)
            {
                // Each cost lookup runs only when the entity has one. Otherwise the id becomes
                // Guid.Empty and the name the prompt, which drops any earlier choice for this
                // side.
                var costCenter = entity.HasCostCenter ? await _searchService.GetCostCenter(entity.CostCenterId) : null;
                var costCode = entity.HasCostCode ? await _searchService.GetCostCode(entity.CostCodeId) : null;
                _fromId = entity.Id;
                SelectedFromName = entity.Name;
                FromCostCenterModel = costCenter;
                FromCostCenterId = costCenter?.Id ?? Guid.Empty;
                FromCostCenterName = costCenter?.Name ?? FromCostCenterNameDefault;
                FromCostCodeId = costCode?.Id ?? Guid.Empty;
                FromCostCodeName = costCode?.Name ?? FromCostCodeNameDefault;
                // The whole header is stored first. The explicit-From flag is then written through
                // its own service call, because Save does not carry it.
                Save();
                _transferService.UpdateTransferHasExplicitFrom(hasExplicitFrom);
                // Needed because _fromId changed without notification.
                RaiseSideChanged();
            }
            IsBusy = false;
        }

        /// <summary>
        /// Sets the destination with the entity's own cost center and cost code.
        /// </summary>
        public async void UpdateTo(Guid id, string type)
        {
            IsBusy = true;
            var entity = await _searchService.GetEntityById(id, type.ToEntityType());
            if (entity != null)
            {
                var costCenter = entity.HasCostCenter ? await _searchService.GetCostCenter(entity.CostCenterId) : null;
                var costCode = entity.HasCostCode ? await _searchService.GetCostCode(entity.CostCodeId) : null;
                // Unlike UpdateFrom, this also records the entity type, which decides whether the
                // responsible party row shows. It writes no explicit flag.
                _toId = entity.Id;
                _toType = entity.Type;
                SelectedToName = entity.Name;
                ToCostCenterModel = costCenter;
                ToCostCenterId = costCenter?.Id ?? Guid.Empty;
                ToCostCenterName = costCenter?.Name ?? ToCostCenterNameDefault;
                ToCostCodeId = costCode?.Id ?? Guid.Empty;
                ToCostCodeName = costCode?.Name ?? ToCostCodeNameDefault;
                Save();
                RaiseSideChanged();
            }
            IsBusy = false;
        }

        /// <summary>
        /// Starts a new, empty ticket.
        /// </summary>
        public void Clear()
        {
            // The cost center models are not part of the stored ticket, so they are cleared here
            // by hand. Refresh then reloads the blank ticket, which puts every name back to its
            // prompt.
            _transferService.ClearTransferTicket(true);
            FromCostCenterModel = null;
            ToCostCenterModel = null;
            Refresh();
        }

        /// <summary>
        /// The employees and locations whose barcode is code.
        /// </summary>
        public async Task<EntitiesScannedEventArgs> GetEntities(string code)
        {
            IsBusy = true;
            // Page 1 with a page size of 500 and no filter, so one barcode lookup covers all
            // entity types. The page, page size and total count go back with the results.
            var search = new EntitySearch(_searchService, code, EntityFilterType.All, 1, 500);
            await search.EntityBarcodeSearch();
            IsBusy = false;
            return new EntitiesScannedEventArgs(code, search.Results, search.Page, search.PageSize, search.TotalRecordCount);
        }

        public async Task<bool> CanUseCamera()
        {
            // The camera permission is requested only on a device that has a camera. Without one,
            // PermissionCamera is not called and the result is false.
            var hasCamera = _deviceDataService.HasCamera();
            if (hasCamera)
            {
                hasCamera = await _deviceDataService.PermissionCamera();
            }
            return hasCamera;
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            // Log entries are tagged with this class name.
            Log(nameof(TransferTicketViewModel), type, message);
        }
    }
}
