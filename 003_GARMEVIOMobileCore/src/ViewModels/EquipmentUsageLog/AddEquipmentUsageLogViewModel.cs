/*
 * Holds the form for one new equipment usage entry and posts it. Init resolves the usage log,
 * search and tool services, hooks their API errors to the shared handler, logs the open and calls
 * Clear to set the defaults. Scanned codes pass through ItemScanSearch to become ScannedItemModel
 * matches, then TransferItemChoice values. AddItemsToEquipmentLog copies the last chosen tool into
 * the item fields. SaveEquipmentUsage builds an EquipmentUsageLogModel from the bound properties
 * and the app settings, and returns the service's reply.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Forms;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels.EquipmentUsageLog
{
    /// <summary>
    /// A new usage entry: the item (scanned or searched), start and end, cost center, operator
    /// (the user until another is chosen) and hours used.
    /// </summary>
    public class AddEquipmentUsageLogViewModel : BaseViewModel
    {
        /// <summary>
        /// Shown until a cost center is chosen. It is the starting value of SelectedCostCenterName,
        /// Clear restores it, and it is sent as the cost center description when none was picked.
        /// </summary>
        public const string CostCenterNameDefault = "Select Cost Center";

        /// <summary>
        /// These are assigned only in Init, so they are null until Init has run.
        /// </summary>
        private EquipmentUsageLogService _equipmentUsageLogService;
        private SearchService _searchService;
        private ToolService _toolService;

        /// <summary>
        /// Raised by Refresh, synchronously, so the page can react once an item has been added.
        /// </summary>
        public event EventHandler FinishedRefreshing;

        public AddEquipmentUsageLogViewModel()
        {
            InitBase();
        }

        internal override void Init()
        {
            _equipmentUsageLogService = Resolver.Resolve<EquipmentUsageLogService>();
            _searchService = Resolver.Resolve<SearchService>();
            _toolService = Resolver.Resolve<ToolService>();
            _equipmentUsageLogService.OnApiErrorMessage += VmOnApiErrorMessage;
            Title = "Equipment Usage";
            LogAction(LogActionType.Open);
            Clear();
        }

        public ObservableCollection<CardViewCellModel> Items { get; } = new ObservableCollection<CardViewCellModel>();

        /// <summary>
        /// Recomputed on each read but not raised when Items changes, so Clear and
        /// AddItemsToEquipmentLog raise it themselves; for example, three cards give three times
        /// CellHeightLarger.
        /// </summary>
        public double ListHeight => Items.Count * AppInfo.Material.Size.CellHeightLarger;

        public double LayoutSpacing => 0;

        /// <summary>
        /// The information panel: eleven small cells.
        /// </summary>
        public double ControlLayoutHeightRequest => AppInfo.Material.Size.CellHeightSmall * 11;

        public StackOrientation FieldLayoutOrientation => StackOrientation.Vertical;

        public bool EquipmentUsageInfoVisible => true;

        Guid _selectedItemId;
        public Guid SelectedItemId
        {
            get => _selectedItemId;
            set => SetProperty(ref _selectedItemId, value);
        }

        string _itemNumber;
        public string ItemNumber
        {
            get => _itemNumber;
            set => SetProperty(ref _itemNumber, value);
        }

        string _description;
        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        DateTime _startDate;
        public DateTime StartDate
        {
            get => _startDate;
            set => SetProperty(ref _startDate, value);
        }

        DateTime _endDate;
        public DateTime EndDate
        {
            get => _endDate;
            set => SetProperty(ref _endDate, value);
        }

        Guid _costCenterId;
        public Guid CostCenterId
        {
            get => _costCenterId;
            set
            {
                // The colour is raised only when SetProperty reports a real change, so setting the
                // same id again notifies nothing.
                if (SetProperty(ref _costCenterId, value))
                    OnPropertyChanged(nameof(CostCenterColour));
            }
        }

        string _selectedCostCenterName = CostCenterNameDefault;
        public string SelectedCostCenterName
        {
            get => _selectedCostCenterName;
            set => SetProperty(ref _selectedCostCenterName, value);
        }

        Guid _operatorId;
        public Guid OperatorId
        {
            get => _operatorId;
            set
            {
                if (SetProperty(ref _operatorId, value))
                    OnPropertyChanged(nameof(OperatorPartyColour));
            }
        }

        string _operatorName;
        public string OperatorName
        {
            get => _operatorName;
            set => SetProperty(ref _operatorName, value);
        }

        decimal _hoursUsed;
        public decimal HoursUsed
        {
            get => _hoursUsed;
            set
            {
                if (SetProperty(ref _hoursUsed, value))
                    OnPropertyChanged(nameof(HoursUsedColour));
            }
        }

        /// <summary>
        /// An empty id, like zero hours below, selects the secondary colour, marking a field still
        /// to fill.
        /// </summary>
        public Color CostCenterColour => CostCenterId != Guid.Empty ? AppInfo.Material.Colour.PrimaryDark : AppInfo.Material.Colour.SecondaryDark;

        public Color OperatorPartyColour => OperatorId != Guid.Empty ? AppInfo.Material.Colour.PrimaryDark : AppInfo.Material.Colour.SecondaryDark;

        public Color HoursUsedColour => HoursUsed != 0 ? AppInfo.Material.Colour.PrimaryDark : AppInfo.Material.Colour.SecondaryDark;

        /// <summary>
        /// Empties the form; the operator is the user again.
        /// </summary>
        public void Clear()
        {
            Items.Clear();
            OnPropertyChanged(nameof(ListHeight));
            SelectedItemId = Guid.Empty;
            ItemNumber = null;
            Description = null;
            // SpecifyKind labels today's local date as UTC without shifting it, so both dates
            // start at midnight of the device's day.
            StartDate = DateTime.SpecifyKind(DateTime.Now.Date, DateTimeKind.Utc);
            EndDate = DateTime.SpecifyKind(DateTime.Now.Date, DateTimeKind.Utc);
            CostCenterId = Guid.Empty;
            SelectedCostCenterName = CostCenterNameDefault;
            // The operator defaults to the signed-in user. Trim drops the gap when a name part is
            // empty: a first name of Ann with no last name gives Ann.
            OperatorId = _appSettings.UserId;
            OperatorName = $"{_appSettings.FirstName} {_appSettings.LastName}".Trim();
            HoursUsed = 0;
        }

        /// <summary>
        /// The form holds no stored state; it only tells the page it is ready.
        /// </summary>
        public Task Refresh()
        {
            // Nothing is loaded here; the event fires before the returned task, which is already
            // complete.
            FinishedRefreshing?.Invoke(this, EventArgs.Empty);
            return Task.CompletedTask;
        }

        /// <summary>
        /// One choice per scanned item, quantity 1, typed by its item type name (a suggestion's
        /// Type may read "Tool", which ItemTypeName turns into "UniqueItem").
        /// </summary>
        public List<TransferItemChoice> GetTransferItemChoices(IEnumerable<ScannedItemModel> items)
        {
            return ItemScanSearch.ToTransferItemChoices(items);
        }

        /// <summary>
        /// The items the codes match (the first 25 suggestions of the given item type). A camera
        /// scan that finds exactly one unique item is reported to tracking.
        /// </summary>
        public async Task<List<ScannedItemModel>> GetScannedItems(List<string> codes, Guid? countTicketId = null, bool fromCamera = false, string toolCodes = null)
        {
            // Needs Init to have run, since it passes the search service resolved there.
            return await ItemScanSearch.GetScannedItems(this, _searchService, codes, countTicketId, fromCamera, toolCodes);
        }

        /// <summary>
        /// An entry is for one item, so the last item chosen becomes the entry's item.
        /// </summary>
        public async Task AddItemsToEquipmentLog(List<TransferItemChoice> items)
        {
            // A null result means there is no tool to show, and the form is left as it was.
            var tool = await ItemScanSearch.ShowLastChosenItem(_toolService, items, Items);
            if (tool == null)
                return;

            // Items may have changed inside ShowLastChosenItem, so the height is raised here.
            OnPropertyChanged(nameof(ListHeight));

            SelectedItemId = tool.Id;
            ItemNumber = tool.Number;
            Description = tool.ModelDescription;

            await Refresh();
        }

        /// <summary>
        /// Posts the entry; the server answers "success" when it is saved.
        /// </summary>
        public async Task<string> SaveEquipmentUsage()
        {
            // Org and creator come from the app settings; every other field is copied from the
            // bound properties as they stand.
            var model = new EquipmentUsageLogModel
            {
                OrgId = _appSettings.OrgId,
                ItemId = SelectedItemId,
                ItemNumber = ItemNumber,
                Description = Description,
                StartDate = StartDate,
                EndDate = EndDate,
                CostCenter = CostCenterId,
                CostCentersDescription = SelectedCostCenterName,
                Operator = OperatorId,
                OperatorName = OperatorName,
                HoursUsed = HoursUsed,
                CreatedById = _appSettings.UserId
            };

            // IsBusy covers only the service call.
            IsBusy = true;
            var result = await _equipmentUsageLogService.SaveEquipmentUsage(model);
            IsBusy = false;

            // A null reply becomes an empty string, so callers comparing against "success" need no
            // null check.
            return result ?? string.Empty;
        }

        /// <summary>
        /// Every log line from this form carries the same screen name.
        /// </summary>
        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null) => Log("Add Equipment Usage Log", type, message);
    }
}
