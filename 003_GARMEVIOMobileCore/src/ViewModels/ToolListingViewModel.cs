/*
 * Adds tools to a move ticket, a transfer ticket, an express ticket or a pick ticket, using
 * services resolved from the IoC container, and holds the user's permission flags for those
 * actions. Init resolves the services, wires their API errors to VmOnApiErrorMessage, creates
 * PickTicketAllItems, runs the subclass hooks InitSetup and then InitItems, and finally copies
 * permissions into the bindable flags. The move and transfer paths follow the same sequence: load
 * the tool, run the do-not-transfer and certification checks, ask for a meter reading, apply any
 * owner override, fill the ticket's From from the owner when it is unset, resolve the inventory
 * key hash, and create the ticket item. Those add methods set IsBusy while they run and clear it
 * on every return path. They return null when a check refuses the tool, false when the tool is not
 * found or the item is not created, and true otherwise. The From helpers map Guid.Empty to null so
 * callers can tell that no From has been chosen.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Ninject;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Pages.Base;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Shared.Model;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public abstract class ToolListingViewModel : BaseListingViewModel
    {
        /// <summary>
        /// Resolved in Init and null until then, so any member that uses a service needs Init to
        /// have run first.
        /// </summary>
        private MoveService _moveService;
        private TransferService _transferService;
        public ToolService _toolService;
        private PickService _pickService;

        /// <summary>
        /// Permission flags: false by default, set in Init from the app permissions, and left
        /// unchanged if GetPermissions returns null.
        /// </summary>
        private bool _canUserTransferTicket;
        private bool _warehouseMenuActive;
        private bool _canUserMoveTicket;
        private bool _canUserAddToRequisitions;
        private bool _canUserChangeStatus;
        private bool _canUserUpdateMeter;
        private PickModelModel _pickTicketModel;
        private ObservableCollection<CardViewCellModel> _pickTicketAllItems;

        public abstract void InitItems();

        public abstract void InitSetup();

        /// <summary>
        /// Like the other properties here, the setter returns early on an equal value, so
        /// PropertyChanged fires only on a real change.
        /// </summary>
        public bool CanUserTransferTicket
        {
            get => _canUserTransferTicket;
            set
            {
                if (_canUserTransferTicket == value) return;
                _canUserTransferTicket = value;
                OnPropertyChanged(nameof(CanUserTransferTicket));
            }
        }

        public bool WarehouseMenuActive
        {
            get => _warehouseMenuActive;
            set
            {
                if (_warehouseMenuActive == value) return;
                _warehouseMenuActive = value;
                OnPropertyChanged(nameof(WarehouseMenuActive));
            }
        }
        
        public bool CanUserMoveTicket
        {
            get => _canUserMoveTicket;
            set
            {
                if (_canUserMoveTicket == value) return;
                _canUserMoveTicket = value;
                OnPropertyChanged(nameof(CanUserMoveTicket));
            }
        }

        public bool CanUserAddToRequisitions
        {
            get => _canUserAddToRequisitions;
            set
            {
                if (_canUserAddToRequisitions == value) return;
                _canUserAddToRequisitions = value;
                OnPropertyChanged(nameof(CanUserAddToRequisitions));
            }
        }
        
        public bool CanUserChangeStatus
        {
            get => _canUserChangeStatus;
            set
            {
                if (_canUserChangeStatus == value) return;
                _canUserChangeStatus = value;
                OnPropertyChanged(nameof(CanUserChangeStatus));
            }
        }
        
        public bool CanUserUpdateMeter
        {
            get => _canUserUpdateMeter;
            set
            {
                if (_canUserUpdateMeter == value) return;
                _canUserUpdateMeter = value;
                OnPropertyChanged(nameof(CanUserUpdateMeter));
            }
        }

        /// <summary>
        /// Holds the pick model found by SetPickedTicketModelStatus for the requested model id, or
        /// null when none matched.
        /// </summary>
        public PickModelModel pickTicketModel
        {
            get => _pickTicketModel;
            set
            {
                if (Equals(_pickTicketModel, value)) return;
                _pickTicketModel = value;
                OnPropertyChanged(nameof(pickTicketModel));
            }
        }
        
        /// <summary>
        /// Bound list of pick ticket item cards; GetPickTicketModel refills it and AddAllItemToList
        /// appends to it.
        /// </summary>
        public ObservableCollection<CardViewCellModel> PickTicketAllItems
        {
            get => _pickTicketAllItems;
            set
            {
                if (Equals(_pickTicketAllItems, value)) return;
                _pickTicketAllItems = value;
                OnPropertyChanged(nameof(PickTicketAllItems));
            }
        }

        /// <summary>
        /// Services are resolved and their error events wired before InitSetup and InitItems run,
        /// so those subclass hooks can already use the services and PickTicketAllItems.
        /// </summary>
        internal override void Init()
        {
            _moveService = Resolver.Resolve<MoveService>();
            _toolService = Resolver.Resolve<ToolService>();
            _transferService = Resolver.Resolve<TransferService>();
            _pickService = Resolver.Resolve<PickService>();

            _moveService.OnApiErrorMessage += VmOnApiErrorMessage;
            _toolService.OnApiErrorMessage += VmOnApiErrorMessage;
            _transferService.OnApiErrorMessage += VmOnApiErrorMessage;

            // Created before the subclass hooks so AddAllItemToList never sees a null collection.
            PickTicketAllItems = new ObservableCollection<CardViewCellModel>();

            IsGrouped = true;
            InitSetup();
            InitItems();

            // Requisitions and move share the MoveItems permission; transfer is turned on whenever
            // any permissions object exists.
            var permissions = _appService.GetPermissions();

            if (permissions != null)
            {
                CanUserAddToRequisitions = permissions.MoveItems;
                CanUserMoveTicket = permissions.MoveItems;
                CanUserChangeStatus = permissions.ChangeStatus;
                CanUserUpdateMeter = permissions.UpdateMeter;
                CanUserTransferTicket = true;
            }

            // True only when the selected menu is Warehouse; it is reevaluated only when Init
            // runs.
            WarehouseMenuActive = _appSettings.SelectedMenu == MenuType.Warehouse;
        }

        /// <summary>
        /// Returns null when CanIgnoreDoNotTransferStatus or CanIgnoreCertIssues returns false,
        /// false when the tool lookup returns null or CreateMoveItem returns null, and true when a
        /// move item is created; the prompt callbacks are passed through to those checks.
        /// </summary>
        public async Task<bool?> AddToMoveTicket(
            Guid id, 
            ItemType itemType = ItemType.UniqueItem,
            int quantity = 1,
            Func<string, Task<bool>> ignoreCertIssues = null,
            Func<string, bool, Task<MeterReadingResult>> promptMeterReading = null,
            Func<bool, Task<bool>> promptDoNotTransfer = null,
            string invKeyHash = null,
            bool setFromForQuantityTool = false,
            Guid? assignedToId = null,
            string assignedToName = null)
        {
            IsBusy = true;

            SqlMoveItem result = null;
            var tool = await _toolService.GetToolById(id, itemType);

            if (tool != null)
            {
                var moveTicket = _moveService.GetMoveTicket();

                // The do-not-transfer check runs before the certification check, and both run
                // before the meter prompt, so no reading is asked for a tool that is then refused.
                if (!await CanIgnoreDoNotTransferStatus(tool, itemType, promptDoNotTransfer, _toolService))
                {
                    IsBusy = false;
                    return null;
                }
                
                if (!await CanIgnoreCertIssues(tool, moveTicket, ignoreCertIssues))
                {
                    IsBusy = false;
                    return null;
                }

                // The meter level obtained here is handed to CreateMoveItem together with the tool
                // and quantity.
                var newMeterLevel = await GetUpdateMeterRequired(tool, itemType, _toolService, promptMeterReading);

                // The owner override is applied before the From block below, so a new From is
                // built from the passed owner rather than the stored one.
                if (assignedToId != null) tool.AssignedToId = assignedToId.Value;
                if (!string.IsNullOrEmpty(assignedToName)) tool.AssignedToName = assignedToName;

                // From is derived only while the ticket has none, so the first qualifying tool
                // sets it and later tools leave it alone.
                if (moveTicket.FromId == Guid.Empty)
                {
                    // && binds tighter than ||: unique items always qualify, and quantity items
                    // qualify only when setFromForQuantityTool is true; for example a QuantityItem
                    // with the flag false skips this block, and other item types never enter it.
                    if (tool.ItemType == ItemType.UniqueItem || tool.ItemType == ItemType.QuantityItem && setFromForQuantityTool)
                    {
                        var employee = await _searchService.GetEmployeeById(tool.AssignedToId);
                        UpdateSelectedItem fromCostCenter = null;
                        UpdateSelectedItem fromCostCode = null;

                        // Cost center and cost code are looked up only when the employee has one;
                        // otherwise UpdateMoveFrom receives null for that part.
                        if (employee.CostCenterId != Guid.Empty)
                        {
                            var costCenter = await _searchService.GetCostCenter(employee.CostCenterId);
                            fromCostCenter = UpdateSelectedItem.Create(costCenter.Id, costCenter.Name);
                        }

                        if (employee.CostCodeId != Guid.Empty)
                        {
                            var costCode = await _searchService.GetCostCode(employee.CostCodeId);
                            fromCostCode = UpdateSelectedItem.Create(costCode.Id, costCode.Name);
                        }

                        var selectedItem = UpdateSelectedItem.Create(tool.AssignedToId, tool.AssignedToName);
                        _moveService.UpdateMoveFrom(selectedItem, fromCostCode, fromCostCenter);
                    }
                }

                // The hash is looked up only when an owner was passed and no hash was supplied,
                // and the first owner option is used; if there are no options the hash stays null.
                if (assignedToId != null && string.IsNullOrEmpty(invKeyHash))
                {
                    var options = await _toolService.GetOwnerOptions(assignedToId.Value, tool.Id);
                    var ownerOptionsModel = options.FirstOrDefault();
                    invKeyHash = ownerOptionsModel?.InvKeyHash;
                }
                //take invkeyhash from the passed parameter if it has any (qty tools)
                if (!string.IsNullOrEmpty(invKeyHash))
                {
                    // The tool's own hash is replaced only by a non-empty value; otherwise it
                    // keeps whatever GetToolById returned.
                    tool.InvKeyHash = invKeyHash;
                }
                result = _moveService.CreateMoveItem(moveTicket, tool, quantity, newMeterLevel);
            }

            IsBusy = false;
            return result != null;
        }

        /// <summary>
        /// True when any item on the move ticket has this tool id.
        /// </summary>
        internal bool UniqueItemExistsOnMoveTicket(Guid id)
        {
            return _moveService.GetMoveItems().Any(x => x.ToolId == id);
        }

        /// <summary>
        /// Same sequence and return values as AddToMoveTicket, but it reads and updates the
        /// transfer ticket through the transfer service.
        /// </summary>
        public async Task<bool?> AddToTransferTicket(Guid id,
            ItemType itemType = ItemType.UniqueItem,
            int quantity = 1,
            Func<string, Task<bool>> ignoreCertIssues = null,
            Func<string, bool, Task<MeterReadingResult>> promptMeterReading = null,
            Func<bool, Task<bool>> promptDoNotTransfer = null,
            string invKeyHash = null,
            bool setFromForQuantityTool = false,
            Guid? assignedToId = null,
            string assignedToName = null)
        {
            IsBusy = true;

            SqlTransferItem result = null;
            var tool = await _toolService.GetToolById(id, itemType);

            if (tool != null)
            {
                var transferTicket = _transferService.GetTransferTicket();

                if (!await CanIgnoreDoNotTransferStatus(tool, itemType, promptDoNotTransfer, _toolService))
                {
                    IsBusy = false;
                    return null;
                }

                if (!await CanIgnoreCertIssues(tool, transferTicket, ignoreCertIssues))
                {
                    IsBusy = false;
                    return null;
                }

                var newMeterLevel = await GetUpdateMeterRequired(tool, itemType, _toolService, promptMeterReading);

                if (assignedToId != null) tool.AssignedToId = assignedToId.Value;
                if (!string.IsNullOrEmpty(assignedToName)) tool.AssignedToName = assignedToName;

                //update from if fromid is not set
                if (transferTicket.FromId == Guid.Empty)
                {
                    // if the item is unique or its a quantity item set from as owner
                    if (tool.ItemType == ItemType.UniqueItem || tool.ItemType == ItemType.QuantityItem && setFromForQuantityTool)
                    {
                        var employee = await _searchService.GetEmployeeById(tool.AssignedToId);
                        UpdateSelectedItem fromCostCenter = null;
                        UpdateSelectedItem fromCostCode = null;

                        if (employee.CostCenterId != Guid.Empty)
                        {
                            var costCenter = await _searchService.GetCostCenter(employee.CostCenterId);
                            fromCostCenter = UpdateSelectedItem.Create(costCenter.Id, costCenter.Name);
                        }

                        if (employee.CostCodeId != Guid.Empty)
                        {
                            var costCode = await _searchService.GetCostCode(employee.CostCodeId);
                            fromCostCode = UpdateSelectedItem.Create(costCode.Id, costCode.Name);
                        }

                        var selectedItem = UpdateSelectedItem.Create(tool.AssignedToId, tool.AssignedToName);
                        _transferService.UpdateTransferFrom(selectedItem, fromCostCode, fromCostCenter);
                    }
                }

                if (assignedToId != null && string.IsNullOrEmpty(invKeyHash))
                {
                    var options = await _toolService.GetOwnerOptions(assignedToId.Value, tool.Id);
                    var ownerOptionsModel = options.FirstOrDefault();
                    invKeyHash = ownerOptionsModel?.InvKeyHash;
                }

                // Qty tools can be checked out without owner selected, in this case the invKeyHash is passed as a parameter
                tool.InvKeyHash = invKeyHash;

                // Before this call tool.InvKeyHash was assigned without a check, so a null or
                // empty hash here replaces the tool's own value, unlike the move path.
                result = _transferService.CreateTransferItem(transferTicket, tool, quantity, newMeterLevel);
            }

            IsBusy = false;
            return result != null;
        }

        internal bool UniqueItemExistsOnTransferTicket(Guid id)
        {
            return _transferService.GetTransferItems().Any(x => x.ToolId == id);
        }

        internal bool UniqueItemExistsOnExpressTicket(Guid id)
        {
            return _transferService.GetExpressTicketItems().Any(x => x.ToolId == id);
        }

        /// <summary>
        /// Express tickets skip the do-not-transfer and meter prompts; the certification check runs
        /// only when a checkout target is given, and the target is wrapped as an employee through
        /// CheckoutTo.
        /// </summary>
        public async Task<bool?> AddToExpressTicket(Guid id, ItemType itemType, int quantity, bool isSelected, Guid? checkoutToId, Func<string, Task<bool>> ignoreCertIssues)
        {
            IsBusy = true;

            SqlTransferItem result = null;

            var tool = await _toolService.GetToolById(id, itemType);

            if (tool != null)
            {
                if (checkoutToId != null)
                {
                    if (!await CanIgnoreCertIssues(tool, new CheckoutTo(checkoutToId.Value), ignoreCertIssues))
                    {
                        IsBusy = false;
                        return null;
                    }
                }

                // Unique items always count as a real quantity; quantity and material items count
                // only when quantity is nonzero. Example: a QuantityItem with quantity 0 gives
                // false, so qtyRequested is false and isSelected is false even if the caller
                // passed true.
                var hasRealQuantity = (itemType != ItemType.QuantityItem && itemType != ItemType.MaterialItem) || quantity != 0;

                result = _transferService.CreateExpressTicketItem(
                    id: tool.Id,
                    invKeyHash: tool.InvKeyHash,
                    name: tool.ModelDescription,
                    assetId: tool.Number,
                    image: tool.Image,
                    itemType: tool.ItemType,
                    modelId: tool.ModelId,
                    toolDescription: tool.ToolDescription,
                    quantity: quantity,
                    qtyReturned: 0,
                    isReturned: false,
                    invStatus: null,
                    qtyRequested: hasRealQuantity, 
                    isSelected: isSelected && hasRealQuantity);

                // When creation returns null, DeleteExpressTicketItem is called with the tool id
                // and the method returns false.
                if (result == null)
                {
                    _transferService.DeleteExpressTicketItem(id);
                }
            }

            IsBusy = false;
            return result != null;
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log(nameof(ToolListingViewModel), type, message);
        }

        /// <summary>
        /// Non-numeric text or a value above AppInfo.MaximumMeterLevel returns false without
        /// calling the service. Because the parsed integer is sent as text again, "007" is stored
        /// as "7", and negative numbers pass the check.
        /// </summary>
        public async Task<bool> UpdateMeterLevel(Guid itemId, string source)
        {
            if (int.TryParse(source, out var result))
            {
                if (result > AppInfo.MaximumMeterLevel)
                {
                    return false;
                }

                return await _toolService.UpdateUniqueItem(itemId, meterLevel: result.ToString());
            }

            return false;
        }

        /// <summary>
        /// False when the options are null or there is at most one; true only for two or more owner
        /// options.
        /// </summary>
        internal async Task<bool> HasMultipleOwners(Guid assignedToId, Guid itemId)
        {
            var options = await _toolService.GetOwnerOptions(assignedToId, itemId);

            return options != null && options.Count() > 1;
        }

        /// <summary>
        /// Passes the fixed arguments 1, 250 and true to GetAssignments and returns its result
        /// unchanged.
        /// </summary>
        internal async Task<PagedResultSet<AssignmentModel>> GetDistinctAssignments(Guid itemId, ItemType itemType)
        {
            return await _toolService.GetAssignments(itemId, itemType, 1, 250, true);
        }

        /// <summary>
        /// An unset From is stored as Guid.Empty and returned as null.
        /// </summary>
        internal Guid? GetTransferFromId()
        {
            var ticket = _transferService.GetTransferTicket();
            return ticket.FromId == Guid.Empty ? (Guid?)null : ticket.FromId;
        }

        /// <summary>
        /// Returns the express ticket's employee id, or null when it is Guid.Empty.
        /// </summary>
        internal Guid? GetExpressTicket()
        {
            var ticket = _transferService.GetExpressTicket();
            return ticket.EmployeeId == Guid.Empty ? (Guid?)null : ticket.EmployeeId;
        }

        internal string GetExpressTicketName()
        {
            var ticket = _transferService.GetExpressTicket();

            return ticket.EmployeeName;
        }

        internal string GetTransferFromName()
        {
            var ticket = _transferService.GetTransferTicket();
            return ticket.FromName;
        }

        /// <summary>
        /// Returns if the from of the transfer or move ticket was explicitly set. 
        /// </summary> 
        /// <param name="isTransfer"></param>
        /// <returns>bool</returns>
        internal bool GetHasExplicitFrom( bool isTransfer)
        {
            if (isTransfer)
            {
                return _transferService.GetTransferTicket().HasExplicitFrom;

            }
            return _moveService.GetMoveTicket().HasExplicitFrom;
        }

        /// <summary>
        /// Uses the transfer ticket's From name when isTransfer is true, otherwise the move
        /// ticket's.
        /// </summary>
        internal string GetFromName(bool isTransfer)
        {
            return isTransfer ? GetTransferFromName() : GetMoveFromName();
        }

        /// <summary>
        /// isTransfer selects which ticket's flag is updated; only one ticket changes per call.
        /// </summary>
        internal void SetHasExplicitFrom(bool isTransfer, bool hasExplicitFrom)
        {
            if (isTransfer)
            {
                _transferService.UpdateTransferHasExplicitFrom(hasExplicitFrom);
                return;
            }

            _moveService.UpdateMoveHasExplicitFrom(hasExplicitFrom);
        }

        internal Guid? GetMoveFromId()
        {
            var ticket = _moveService.GetMoveTicket();
            return ticket.FromId == Guid.Empty ? (Guid?)null : ticket.FromId;
        }

        internal string GetMoveFromName()
        {
            var ticket = _moveService.GetMoveTicket();
            return ticket.FromName;
        }

        /// <summary>
        /// Loads the entity by id and by type, using the type string converted with ToEntityType.
        /// The cost center and cost code are resolved as in the add methods, then the From of
        /// either the transfer or the move ticket is set. The name stored is the caller's fromName,
        /// not one read from the entity.
        /// </summary>
        public async Task UpdateFrom(Guid fromId, string fromName, string type, bool isTransfer)
        {
            var from = await _searchService.GetEntityById(fromId, type.ToEntityType());
            UpdateSelectedItem fromCostCenter = null;
            UpdateSelectedItem fromCostCode = null;

            if (from.CostCenterId != Guid.Empty)
            {
                var costCenter = await _searchService.GetCostCenter(from.CostCenterId);
                fromCostCenter = UpdateSelectedItem.Create(costCenter.Id, costCenter.Name);
            }

            if (from.CostCodeId != Guid.Empty)
            {
                var costCode = await _searchService.GetCostCode(from.CostCodeId);
                fromCostCode = UpdateSelectedItem.Create(costCode.Id, costCode.Name);
            }

            var selectedItem = UpdateSelectedItem.Create(fromId, fromName);

            if (isTransfer)
            {
                _transferService.UpdateTransferFrom(selectedItem, fromCostCode, fromCostCenter);
                return;
            }

            _moveService.UpdateMoveFrom(selectedItem, fromCostCode, fromCostCenter);
        }

        /// <summary>
        /// A quantity of zero sets both flags false and any other quantity sets both true; unlike
        /// AddToExpressTicket, the item type is not considered.
        /// </summary>
        public void UpdateExpressItem(Guid assignedToId, int quantity)
        {
            var qtyRequested = quantity != 0;
            _transferService.UpdateExpressItem(assignedToId,quantity,qtyRequested,qtyRequested);
        }
        /// <summary>
        /// The list is cleared and rebuilt only when results came back, so an empty result leaves
        /// the previous cards in place; each card uses the item's own Quantity.
        /// </summary>
        internal async Task GetPickTicketModel(Guid ticketId)
        {
            var items = await _pickService.GetAllPickTicketItems(ticketId, 1, 25);

            if (items.Results.Any())
            {
                PickTicketAllItems.Clear();
                foreach (var tool in items.Results)
                {
                    AddAllItemToList(tool, tool.Quantity);
                }
            }
        }
        
        /// <summary>
        /// The badge is shown only for quantity-tracked items.
        /// </summary>
        public void AddAllItemToList(ToolModel tool, int quantity)
        {
            var item = new CardViewCellModel
            {
                SelectedToolItemId = tool.Id,
                Title = tool.ModelDescription,
                QuantityValue = quantity,
                ShowBadge = tool.ItemTracking == ItemTracking.QuantityItem,
                IsTransferred = tool.IsTransferred,
                CellHeight = AppInfo.Material.Size.CellHeightLargest
            };

            PickTicketAllItems.Add(item);
        }
        
        /// <summary>
        /// Returns quantity when the pick item is added and 0 otherwise; for example quantity 5
        /// gives 5 on success. Because &amp;&amp; short-circuits, a missing tool returns 0 without
        /// calling AddItemToPickTicketModel.
        /// </summary>
        public async Task<int> AddItemsToPickTicketModel(Guid itemId,ItemType type, int quantity, Guid ticketId ,Guid toPickLineId )
        {
            IsBusy = true;

            var itemsAdded = 0;

            var tool = await _toolService.GetToolById(itemId, type);

            var pickItem = tool != null && await AddItemToPickTicketModel(tool, ticketId, toPickLineId, quantity);
                    
            if (pickItem) itemsAdded += quantity;
                    
            IsBusy = false;

            return itemsAdded;
        }
        
        /// <summary>
        /// A null response leaves pickTicketModel unchanged; a model that is already picked is not
        /// sent to the service again.
        /// </summary>
        public async Task SetPickedTicketModelStatus(Guid ticketId,Guid toPickLineId, PickItemStatus CurrentFilter, Guid modelId)
        {
            var response = await _pickService.GetPickTicketModels(ticketId, CurrentFilter, 1, 1000);
            if (response != null)
            {
                // FirstOrDefault returns null when no model matches, and then nothing is marked
                // picked. Only the first 1000 models are searched.
                pickTicketModel = response.Results.Where(x => x.ModelId == modelId).FirstOrDefault();

                if (pickTicketModel != null && !pickTicketModel.IsPicked)
                {
                    await _pickService.SetPickModelPickedStatus(ticketId, toPickLineId, picked: true);
                }
            }
        }
        
        /// <summary>
        /// Forwards the tool's id, model id, owner id and description id to the pick service and
        /// returns its result as is.
        /// </summary>
        public async Task<bool> AddItemToPickTicketModel(ToolModel tool, Guid ticketId, Guid toPickLineId, int quantity = 1)
        {
            var removeAddedItems = await _pickService.AddPickedItemToPickModel(ticketId, toPickLineId, tool.Id, tool.ModelId, tool.AssignedToId, tool.DescriptionId, quantity);
            return removeAddedItems;
        }
        
        /// <summary>
        /// Adapts a checkout target id to ITransferToEntity so AddToExpressTicket can reuse
        /// CanIgnoreCertIssues; the target type is always Employee.
        /// </summary>
        private class CheckoutTo : ITransferToEntity
        {
            public CheckoutTo(Guid checkoutToId)
            {
                ToId = checkoutToId;
            }

            public Guid ToId { get; }
            public EntityType? ToType =>  EntityType.Employee;
        }
    }
}
