/*
 * Keeps the page in step with a single stored move ticket: its origin and destination, each side's
 * cost center and cost code, the notes and the items. LoadTicket copies the stored ticket into
 * private ids and bindable names. Page edits go back through Save, and item edits go through the
 * move service followed by Refresh, which reloads the ticket and rebuilds Items. UpdateTo and
 * UpdateFrom look up the chosen entity before anything is stored. Submitting is a separate step:
 * CanIgnoreCertIssues checks certifications for an employee destination, SubmitTicket posts the
 * ticket and raises TicketSubmitted or TicketFailed, and Clear starts an empty ticket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The move ticket page: the From and To of the single local move ticket with their cost
    /// centers and cost codes, the notes and the items. Every change is written through Save, and
    /// SubmitTicket posts the ticket.
    /// </summary>
    public class MoveViewModel : ToolListingViewModel
    {
        /// <summary>
        /// These placeholders are shown whenever a side or cost field has an empty id. LoadTicket
        /// puts them back on reload. Save writes the name as it stands, so a placeholder can be
        /// stored next to an empty id.
        /// </summary>
        public const string FromNameDefault = "Select Origin";
        public const string ToNameDefault = "Select Destination";
        public const string FromCostCenterNameDefault = "Select Origin Cost Center";
        public const string FromCostCodeNameDefault = "Select Origin Cost Code";
        public const string ToCostCenterNameDefault = "Select Destination Cost Center";
        public const string ToCostCodeNameDefault = "Select Destination Cost Code";

        /// <summary>
        /// Both services are resolved in InitSetup, which must run before any load, save or submit.
        /// </summary>
        private MoveService _moveService;
        private TrackingService _trackingService;

        /// <summary>
        /// Raised at the end of every Refresh, after all property notifications.
        /// </summary>
        public event EventHandler FinishedRefreshing;
        /// <summary>
        /// Carries the service's message, or null when no result came back.
        /// </summary>
        public event EventHandler<string> TicketFailed;
        /// <summary>
        /// The page warns of a negative stock value on this event; the move answer carries no
        /// such flag, so nothing raises it yet.
        /// </summary>
        public event EventHandler NegativeQuantity;
        public event EventHandler TicketSubmitted;

        /// <summary>
        /// Guid.Empty means the side is unset. These ids drive the cost-row visibility, CanSubmit
        /// and CanClear, and they change without raising notifications themselves.
        /// </summary>
        private Guid _fromId;
        private Guid _toId;
        private EntityType? _toType;
        private bool _hasExplicitFrom;

        string _selectedFromName = FromNameDefault;
        public string SelectedFromName
        {
            get => _selectedFromName;
            set => SetProperty(ref _selectedFromName, value);
        }

        string _selectedToName = ToNameDefault;
        public string SelectedToName
        {
            get => _selectedToName;
            set => SetProperty(ref _selectedToName, value);
        }

        Guid _fromCostCenterId;
        public Guid FromCostCenterId
        {
            get => _fromCostCenterId;
            set
            {
                // FromCostCodeIsVisible depends on this id, so it is raised only when SetProperty
                // reports a change.
                if (SetProperty(ref _fromCostCenterId, value))
                    OnPropertyChanged(nameof(FromCostCodeIsVisible));
            }
        }

        public CostCenterModel FromCostCenterModel { get; set; }

        string _fromCostCenterName = FromCostCenterNameDefault;
        public string FromCostCenterName
        {
            get => _fromCostCenterName;
            set => SetProperty(ref _fromCostCenterName, value);
        }

        /// <summary>
        /// Has no notification; the page follows the cost code through FromCostCodeName instead.
        /// </summary>
        public Guid FromCostCodeId { get; set; }

        string _fromCostCodeName = FromCostCodeNameDefault;
        public string FromCostCodeName
        {
            get => _fromCostCodeName;
            set => SetProperty(ref _fromCostCodeName, value);
        }

        Guid _toCostCenterId;
        public Guid ToCostCenterId
        {
            get => _toCostCenterId;
            set
            {
                if (SetProperty(ref _toCostCenterId, value))
                    OnPropertyChanged(nameof(ToCostCodeIsVisible));
            }
        }

        public CostCenterModel ToCostCenterModel { get; set; }

        string _toCostCenterName = ToCostCenterNameDefault;
        public string ToCostCenterName
        {
            get => _toCostCenterName;
            set => SetProperty(ref _toCostCenterName, value);
        }

        public Guid ToCostCodeId { get; set; }

        string _toCostCodeName = ToCostCodeNameDefault;
        public string ToCostCodeName
        {
            get => _toCostCodeName;
            set => SetProperty(ref _toCostCodeName, value);
        }

        string _notes;
        public string Notes
        {
            get => _notes;
            set
            {
                // NotesShort is derived from Notes. For example, a 45-character note shows as its
                // first 30 characters plus "...", a note of exactly 30 shows unchanged, and null
                // stays null.
                if (SetProperty(ref _notes, value))
                    OnPropertyChanged(nameof(NotesShort));
            }
        }

        /// <summary>
        /// The notes as the header shows them: the first 30 characters.
        /// </summary>
        public string NotesShort => string.IsNullOrEmpty(Notes) || Notes.Length <= 30 ? Notes : Notes.Substring(0, 30) + "...";

        /// <summary>
        /// The cost rows of a side show once that side has an entity; its cost code once it has a
        /// cost center.
        /// </summary>
        public bool FromCostCenterIsVisible => _fromId != Guid.Empty;
        /// <summary>
        /// The code row needs both an entity and a cost center. An origin with no cost center hides
        /// its cost-code row.
        /// </summary>
        public bool FromCostCodeIsVisible => FromCostCenterIsVisible && FromCostCenterId != Guid.Empty;
        public bool ToCostCenterIsVisible => _toId != Guid.Empty;
        public bool ToCostCodeIsVisible => ToCostCenterIsVisible && ToCostCenterId != Guid.Empty;

        bool _moveInfoLayoutIsVisible;
        public bool MoveInfoLayoutIsVisible
        {
            get => _moveInfoLayoutIsVisible;
            set => SetProperty(ref _moveInfoLayoutIsVisible, value);
        }

        bool _moveContentLayoutIsVisible = true;
        public bool MoveContentLayoutIsVisible
        {
            get => _moveContentLayoutIsVisible;
            set => SetProperty(ref _moveContentLayoutIsVisible, value);
        }

        /// <summary>
        /// The collapsed header: two small cells.
        /// </summary>
        public double ControlLayoutHeightRequest => AppInfo.Material.Size.CellHeightSmall * 2;

        /// <summary>
        /// There is no header term: 4 items give 4 × CellHeightLarger.
        /// </summary>
        public double ListHeight => Items.Count * AppInfo.Material.Size.CellHeightLarger;

        /// <summary>
        /// Needs both sides set and at least one item. It is re-raised only by Refresh and Save, so
        /// other changes must go through one of them.
        /// </summary>
        public bool CanSubmit => _fromId != Guid.Empty && _toId != Guid.Empty && Items.Any();

        public bool CanClear => _fromId != Guid.Empty || _toId != Guid.Empty || !string.IsNullOrEmpty(Notes) || Items.Any();

        public MoveViewModel()
        {
            InitBase();
        }

        public override void InitSetup()
        {
            // The items are shown as a flat list, with no section headers.
            IsGrouped = false;
            Title = "Move";
            _moveService = Resolver.Resolve<MoveService>();
            _trackingService = Resolver.Resolve<TrackingService>();
            // A ticket row must exist before it is read.
            if (_moveService.GetMoveTicket() == null)
            {
                // ClearMoveTicket is also what Clear uses to start over, so here it stores an
                // empty ticket for LoadTicket and Refresh to read.
                _moveService.ClearMoveTicket();
            }
        }

        public override void InitItems()
        {
            // Only the ticket's header fields load here; the item cells are built by Refresh.
            LoadTicket();
        }

        /// <summary>
        /// Reads the stored ticket and its items again, then raises FinishedRefreshing.
        /// </summary>
        public override Task Refresh()
        {
            // The ticket is loaded before the items so that CanSubmit and CanClear, raised below,
            // see the current ids.
            LoadTicket();
            Items.Clear();
            foreach (var item in _moveService.GetMoveItems())
            {
                var cell = DeletableCardViewCellModel.Create(item);
                // Each handler captures its own cell, so a delete removes exactly that item and
                // rebuilds the list.
                cell.OnDelete += (s, e) => DeleteItemAndroid(cell);
                Items.Add(cell);
            }
            // ListHeight, CanSubmit and CanClear are computed from Items, so they are raised after
            // the rebuild.
            OnPropertyChanged(nameof(Items));
            OnPropertyChanged(nameof(ListHeight));
            OnPropertyChanged(nameof(CanSubmit));
            OnPropertyChanged(nameof(CanClear));
            FinishedRefreshing?.Invoke(this, EventArgs.Empty);
            // The work above is synchronous, so callers that don't await this still see the new
            // list on return.
            return Task.CompletedTask;
        }

        private void LoadTicket()
        {
            var ticket = _moveService.GetMoveTicket();
            // With no stored ticket, every field keeps its current value.
            if (ticket == null)
                return;

            _fromId = ticket.FromId;
            _toId = ticket.ToId;
            _toType = ticket.ToType;
            _hasExplicitFrom = ticket.HasExplicitFrom;
            // An empty id falls back to the placeholder, so after Clear the origin reads "Select
            // Origin" rather than the previous ticket's name.
            SelectedFromName = ticket.FromId != Guid.Empty ? ticket.FromName : FromNameDefault;
            SelectedToName = ticket.ToId != Guid.Empty ? ticket.ToName : ToNameDefault;
            // The ids are set before the names. Their setters raise the cost-code visibility when
            // the center changes.
            FromCostCenterId = ticket.FromCostCenterId;
            FromCostCenterName = ticket.FromCostCenterId != Guid.Empty ? ticket.FromCostCenterName : FromCostCenterNameDefault;
            FromCostCodeId = ticket.FromCostCodeId;
            FromCostCodeName = ticket.FromCostCodeId != Guid.Empty ? ticket.FromCostCodeName : FromCostCodeNameDefault;
            ToCostCenterId = ticket.ToCostCenterId;
            ToCostCenterName = ticket.ToCostCenterId != Guid.Empty ? ticket.ToCostCenterName : ToCostCenterNameDefault;
            ToCostCodeId = ticket.ToCostCodeId;
            ToCostCodeName = ticket.ToCostCodeId != Guid.Empty ? ticket.ToCostCodeName : ToCostCodeNameDefault;
            Notes = ticket.Notes;
            // These flags read _fromId and _toId, which were assigned without notification, so
            // they are raised explicitly here.
            OnPropertyChanged(nameof(FromCostCenterIsVisible));
            OnPropertyChanged(nameof(FromCostCodeIsVisible));
            OnPropertyChanged(nameof(ToCostCenterIsVisible));
            OnPropertyChanged(nameof(ToCostCodeIsVisible));
        }

        /// <summary>
        /// Writes the From, To, cost centers, cost codes and notes to the stored ticket.
        /// </summary>
        public void Save()
        {
            // For each side, the cost code is passed before its cost center. Keep this argument
            // order matched to UpdateDetails.
            _moveService.UpdateDetails(
                UpdateSelectedItem.Create(_fromId, SelectedFromName),
                UpdateSelectedItem.Create(_toId, SelectedToName),
                UpdateSelectedItem.Create(FromCostCodeId, FromCostCodeName),
                UpdateSelectedItem.Create(FromCostCenterId, FromCostCenterName),
                UpdateSelectedItem.Create(ToCostCodeId, ToCostCodeName),
                UpdateSelectedItem.Create(ToCostCenterId, ToCostCenterName),
                Notes,
                _toType,
                _hasExplicitFrom);
            // Save can change the ids and notes these two flags depend on.
            OnPropertyChanged(nameof(CanSubmit));
            OnPropertyChanged(nameof(CanClear));
        }

        /// <summary>
        /// Sets the origin with the entity's own cost center and cost code.
        /// </summary>
        public async void UpdateFrom(Guid id, string type, bool hasExplicitFrom)
        {
            // A null entity leaves the origin unchanged, but the busy state is still cleared.
            IsBusy = true;
            var entity = await _searchService.GetEntityById(id, type.ToEntityType());
            if (entity != null)
            {
                // The flag is set locally first and written to the store after the overload runs.
                // Refresh then reloads every field from the stored ticket.
                _hasExplicitFrom = hasExplicitFrom;
                await UpdateFrom(entity.Id, entity.Name, type, false);
                _moveService.UpdateMoveHasExplicitFrom(hasExplicitFrom);
                await Refresh();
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
                _toId = entity.Id;
                _toType = entity.Type;
                SelectedToName = entity.Name;

                // The cost center and cost code are looked up only when the entity says it has
                // them. Otherwise each becomes an empty id with its placeholder, which replaces
                // the previous destination's cost data.
                var costCenter = entity.HasCostCenter ? await _searchService.GetCostCenter(entity.CostCenterId) : null;
                var costCode = entity.HasCostCode ? await _searchService.GetCostCode(entity.CostCodeId) : null;
                ToCostCenterModel = costCenter;
                ToCostCenterId = costCenter?.Id ?? Guid.Empty;
                ToCostCenterName = costCenter?.Name ?? ToCostCenterNameDefault;
                ToCostCodeId = costCode?.Id ?? Guid.Empty;
                ToCostCodeName = costCode?.Name ?? ToCostCodeNameDefault;
                // _toId changed without notification, so both destination visibility flags are
                // raised here.
                OnPropertyChanged(nameof(ToCostCenterIsVisible));
                OnPropertyChanged(nameof(ToCostCodeIsVisible));
                // Persists the new destination. Unlike UpdateFrom, no Refresh follows, because the
                // properties were already set above.
                Save();
            }
            IsBusy = false;
        }

        internal Guid? GetMoveTicketFrom()
        {
            return GetMoveFromId();
        }

        internal string GetMoveTicketFromName()
        {
            return GetMoveFromName();
        }

        internal bool GetMoveTicketHasExplicitFrom()
        {
            return GetHasExplicitFrom(false);
        }

        internal void SetMoveTicketHasExplicitFrom(bool hasExplicitFrom)
        {
            // The local copy is kept in step with the store, so the next Save writes the same
            // flag.
            _hasExplicitFrom = hasExplicitFrom;
            SetHasExplicitFrom(false, hasExplicitFrom);
        }

        /// <summary>
        /// Whether the item has more than one owner at the origin, and the inventory-key hash of
        /// the single owner when it has one.
        /// </summary>
        internal new async Task<Tuple<bool, string>> HasMultipleOwners(Guid assignedToId, Guid itemId)
        {
            // Two or more options give (true, null). One option gives (false, its hash). No
            // options, or a null result, gives (false, null).
            var options = (await _toolService.GetOwnerOptions(assignedToId, itemId))?.ToList();
            if (options != null && options.Count > 1)
            {
                return Tuple.Create(true, (string)null);
            }
            return Tuple.Create(false, options?.FirstOrDefault()?.InvKeyHash);
        }

        public void UpdateItemQuantity(int quantity, Guid id)
        {
            _moveService.UpdateItemQuantity(id, quantity);
            // The list is rebuilt from the store so the card shows the stored quantity.
            Refresh();
        }

        public void DeleteItemAndroid(DeletableCardViewCellModel item)
        {
            _moveService.DeleteMoveItem(item.Id);
            Refresh();
        }

        /// <summary>
        /// True with no prompt unless the destination is an employee lacking a certification for
        /// one of the ticket's models; then the user decides.
        /// </summary>
        public async Task<bool> CanIgnoreCertIssues(Func<string, Task<bool>> ignoreCertIssues)
        {
            var ticket = _moveService.GetMoveTicket();
            // Every destination type other than an employee passes with no check.
            if (ticket.ToType != EntityType.Employee)
            {
                return true;
            }

            // Distinct ids mean three items of two models check two certifications.
            var modelIds = _moveService.GetMoveItems().Select(x => x.ModelId).Distinct().ToList();
            var certs = await GetMissingCertifications(ticket.ToId, modelIds);
            if (certs == null || !certs.Any())
            {
                return true;
            }
            // Only the first missing certification's message is shown, and the user's answer
            // becomes the result.
            return await ignoreCertIssues.Invoke(certs.First().Message);
        }

        /// <summary>
        /// Posts the ticket. A success clears nothing here; the page clears through Clear.
        /// </summary>
        public async void SubmitTicket()
        {
            IsBusy = true;
            var result = await _moveService.SubmitTicket();
            // Busy is cleared before either event is raised, so the page can show its dialog
            // straight away.
            IsBusy = false;

            if (result == null || !result.IsSuccess)
            {
                TicketFailed?.Invoke(this, result?.Message);
                return;
            }

            TicketSubmitted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Starts a new, empty ticket.
        /// </summary>
        public void Clear()
        {
            // The store is reset first, so Refresh shows the placeholders and an empty list.
            _moveService.ClearMoveTicket();
            Refresh();
        }

        public void ClearTicket()
        {
            Clear();
        }

        public async Task<List<ScannedItemModel>> GetScannedItems(List<string> codes, bool fromCamera = false)
        {
            IsBusy = true;
            // Busy covers the whole lookup of the scanned codes.
            var result = await ItemScanSearch.GetScannedItems(_searchService, _trackingService, codes, fromCamera);
            IsBusy = false;
            return result;
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            // Logs under this class name, with Open as the default action.
            Log(nameof(MoveViewModel), type, message);
        }
    }
}
