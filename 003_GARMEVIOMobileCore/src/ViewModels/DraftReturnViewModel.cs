/*
 * Holds a return being drafted on the device: a from location, a to location, an optional pick-up
 * date and the items chosen for return. The items are kept in two parallel lists keyed by model
 * id. ItemList holds the cards shown to the user, and TicketItemList holds the lines that are sent
 * to ReturnsService. Items come in through AddItemsToTicket (picked models, resolved by master id)
 * or AddModelsToTicket (scan results), and RemoveItem drops them from both lists. LoadTicket fills
 * the state from a stored draft and records a hash of it, which IsDirty compares against the
 * current state. CreateReturn, SaveDraftReturn, AddItemsToReturn and SubmitReturn turn the lines
 * into service calls.
 */
namespace GARMEVIO.Mobile.Core.ViewModels
{
    using Acr.UserDialogs;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text.Json;
    using System.Threading.Tasks;
    using GARMEVIO.Lists.Contracts;
    using GARMEVIO.Mobile.Core.DataModels;
    using GARMEVIO.Mobile.Core.Helpers;
    using GARMEVIO.Mobile.Core.Interfaces;
    using GARMEVIO.Mobile.Core.Scanner;
    using GARMEVIO.Mobile.Core.Services;
    using GARMEVIO.Mobile.Helpers;
    using GARMEVIO.Mobile.Shared.Dto;
    using GARMEVIO.Returns.Contracts;
    using GARMEVIO.Stock.Contracts;
    using Xamarin.Forms;
    using XLabs.Ioc;

    /// <summary>
    /// Each setter raises change notices both by name and by expression. Setters also notify the
    /// computed CanShowDetails, IsDirty and CanSubmit properties that read them, because those have
    /// no setters of their own.
    /// </summary>
    public class DraftReturnViewModel : ExtendedBindableObject, IBaseViewModel
    {
        internal ILogService _logService;
        /// <summary>
        /// Created directly rather than through RegisterService, so errors from this service are
        /// not re-raised through OnApiErrorMessage.
        /// </summary>
        private readonly ReturnsService _returnsService = new ReturnsService();
        private SearchService _searchService;
        private IDeviceDataService _deviceDataService;
        private TrackingService _trackingService;
        private bool _isBusy;
        private ListsService _listsService;
        private Guid _returnToId;
        private string _returnTo;
        private Guid _returnFromId;
        private string _returnFrom;
        private DateTime? _pickUpDate;
        /// <summary>
        /// Re-raised for API errors from the services wired up by RegisterService, which are the
        /// search and tracking services.
        /// </summary>
        public event EventHandler<HttpErrorModel> OnApiErrorMessage;
        /// <summary>
        /// Filled asynchronously by the constructor through InitDraftEmployees, so it can still be
        /// null just after construction.
        /// </summary>
        public List<UserDto> Employees { get => employees; set { if (Equals(employees, value)) { return; } employees = value; OnPropertyChanged(nameof(Employees)); } }

        public Guid ReturnToId
        {
            get => _returnToId;
            set
            {
                if (value != _returnToId)
                {
                    _returnToId = value;

                    // CanShowDetails, IsDirty and CanSubmit all read this id, so each of them must
                    // be told when it changes.
                    OnPropertyChanged(nameof(CanShowDetails));
                    OnPropertyChanged(nameof(IsDirty));
                    OnPropertyChanged(nameof(CanSubmit));
                    OnPropertyChanged(nameof(ReturnToId));
                    RaisePropertyChanged(() => ReturnToId);
                    RaisePropertyChanged(() => CanShowDetails);
                }
            }
        }

        public string ReturnTo
        {
            get => _returnTo;
            set
            {
                if (value != _returnTo)
                {
                    _returnTo = value;

                    OnPropertyChanged(nameof(ReturnTo));
                    RaisePropertyChanged(() => ReturnTo);
                }
            }
        }

        public Guid ReturnFromId
        {
            get => _returnFromId;
            set
            {
                if (value != _returnFromId)
                {
                    _returnFromId = value;

                    // Same dependent notices as ReturnToId, since the computed properties read
                    // both ids.
                    OnPropertyChanged(nameof(CanShowDetails));
                    OnPropertyChanged(nameof(IsDirty));
                    OnPropertyChanged(nameof(CanSubmit));
                    OnPropertyChanged(nameof(ReturnFromId));
                    RaisePropertyChanged(() => ReturnFromId);
                    RaisePropertyChanged(() => CanShowDetails);
                }
            }
        }

        public string ReturnFrom
        {
            get => _returnFrom;
            set
            {
                if (value != _returnFrom)
                {
                    _returnFrom = value;

                    OnPropertyChanged(nameof(ReturnFrom));
                    RaisePropertyChanged(() => ReturnFrom);
                }
            }
        }

        public DateTime? PickUpDate
        {
            get => _pickUpDate;
            set
            {
                if (Equals(_pickUpDate, value))
                {
                    return;
                }

                // A date change alters IsDirty because the hash includes the date's ticks.
                // CanSubmit does not depend on the date, so it is not notified.
                if (value != _pickUpDate)
                {
                    _pickUpDate = value;

                    OnPropertyChanged(nameof(IsDirty));
                    OnPropertyChanged(nameof(PickUpDate));
                    RaisePropertyChanged(() => PickUpDate);
                }
            }
        }

        /// <summary>
        /// Raised by AddItemsToTicket when a master id has more than one item. It carries the scan
        /// results of all those items instead of adding any of them to the ticket.
        /// </summary>
        public event EventHandler<ItemsScannedEventArgs> ModelNumberSelected;

        public string Title
        {
            get => _title;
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
            get => _number;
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
            get => _subTitle;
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
            get => _isLoaded;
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
            get => _isSaved;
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

        private string _title;

        private int _number;

        private string _subTitle;
        private bool _isLoaded;
        private bool _isSaved;

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (_isBusy != value)
                {
                    _isBusy = value;

                    OnPropertyChanged("IsBusy");
                    // Every change of the flag shows or hides the loading dialog.
                    ToggleLoader();
                }
            }
        }

        /// <summary>
        /// Both locations must be set; an id read from an absent stored value is Guid.Empty and
        /// keeps this false.
        /// </summary>
        public bool CanShowDetails => ReturnToId != Guid.Empty && _returnFromId != Guid.Empty;

        public event EventHandler EnableDisableSubmitButton;
        /// <summary>
        /// GetModelHash never returns null, so before LoadTicket has stored a hash this is always
        /// true, which makes a fresh draft count as changed.
        /// </summary>
        public bool IsDirty => SavedModelHash != GetModelHash();

        /// <summary>
        /// Adding cards to the existing collection raises no CanSubmit notice here;
        /// AddItemsToTicket raises EnableDisableSubmitButton after its changes instead.
        /// </summary>
        public bool CanSubmit => ItemList != null && ItemList.Count > 0 && ReturnToId != Guid.Empty && ReturnFromId != Guid.Empty;

        /// <summary>
        /// Guid.Empty means a new return. A set id makes LoadTicket fetch the draft and makes
        /// RemoveItem queue server-side removals.
        /// </summary>
        public Guid TicketId { get => ticketId; set { if (ticketId == value) { return; } ticketId = value; OnPropertyChanged(nameof(TicketId)); } }

        public ObservableCollection<DeletableCardViewCellModel> ItemList { get => itemList; set { if (Equals(itemList, value)) { return; } itemList = value; OnPropertyChanged(nameof(CanSubmit)); OnPropertyChanged(nameof(ItemList)); } }

        /// <summary>
        /// Compared ordinally so that a re-computed identical hash raises no IsDirty notice.
        /// </summary>
        public string SavedModelHash { get => savedModelHash; set { if (string.Equals(savedModelHash, value, StringComparison.Ordinal)) { return; } savedModelHash = value; OnPropertyChanged(nameof(IsDirty)); OnPropertyChanged(nameof(SavedModelHash)); } }

        public bool CanCreateCollaboration { get => canCreateCollaboration; set { if (canCreateCollaboration != value) { canCreateCollaboration = value; OnPropertyChanged(nameof(CanCreateCollaboration)); } } }

        public DraftReturnViewModel()
        {
            _dataRepository = Resolver.Resolve<IDataRepository>();
            _itemsService = AppInfo.CoreApiService.Resolve<IItemsService>();
            _searchService = RegisterService<SearchService>();
            _deviceDataService = Resolver.Resolve<IDeviceDataService>();
            _trackingService = RegisterService<TrackingService>();
            _appService = Resolver.Resolve<AppService>();
            _listsService = Resolver.Resolve<ListsService>();

            if (_logService == null)
            {
                _logService = Resolver.Resolve<ILogService>();
            }

            // The permission is read once at construction; later permission changes are not
            // reflected.
            var permissions = _appService.GetPermissions();
            CanCreateCollaboration = permissions.CanCreateCollaboration;
            Title = "Draft Return";
            ItemList = new ObservableCollection<DeletableCardViewCellModel>();
            TicketItemList = new List<ReturnPickTicketItemModel>();

            // Started without being awaited because a constructor cannot await, so Employees is
            // set later and announced by its own setter.
            InitDraftEmployees();
            // A locally stored return ticket, if there is one, pre-fills the from and to
            // locations; the first run stores one with neither set.
            var ticket = _returnsService.GetReturnTicket();

            // With no stored ticket, both locations stay Guid.Empty and the names stay null.
            if (ticket != null)
            {
                ReturnFrom = ticket.FromName;
                // A missing id becomes Guid.Empty, so CanShowDetails and CanSubmit stay false
                // until a location is chosen.
                ReturnFromId = ticket.FromId.GetValueOrDefault();
                ReturnTo = ticket.ToName;
                ReturnToId = ticket.ToId.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Runs the default constructor first, so the locally stored locations are applied before
        /// LoadTicket can overwrite them from the draft.
        /// </summary>
        public DraftReturnViewModel(Guid ticketId) : this()
        {
            TicketId = ticketId;
        }

        /// <summary>
        /// Resolves the service and forwards its API error events to this view model's
        /// OnApiErrorMessage, so a page only needs one subscription.
        /// </summary>
        protected T RegisterService<T>() where T : BaseService
        {
            var service = Resolver.Resolve<T>();
            service.OnApiErrorMessage += (s, e) => { OnApiErrorMessage?.Invoke(s, e); };
            return service;
        }

        /// <summary>
        /// A null selection is ignored. Otherwise the choice is shown and also written to the local
        /// store, passing only the to-location fields.
        /// </summary>
        public void UpdateReturnTo(ItemSelectedEventArgs args)
        {

            if (args != null)
            {
                ReturnToId = args.Id;
                ReturnTo = args.Name;
                _returnsService.UpdateSqlReturn(toId: ReturnToId, toName: ReturnTo);
            }
        }

        /// <summary>
        /// Mirror of UpdateReturnTo for the from location, passing only the from-location fields to
        /// the local store.
        /// </summary>
        public void UpdateReturnFrom(ItemSelectedEventArgs args)
        {
            if (args == null)
            {
                return;
            }
            ReturnFromId = args.Id;
            ReturnFrom = args.Name;
            _returnsService.UpdateSqlReturn(fromId: ReturnFromId, fromName: ReturnFrom);
        }

        /// <summary>
        /// Signature matches the OnDelete handler that LoadTicket attaches. Senders that are not
        /// cards are ignored.
        /// </summary>
        public void DeleteItem(object s, EventArgs e = null)
        {
            if (s is DeletableCardViewCellModel toolRental)
                RemoveItem(toolRental.Id);
        }

        /// <summary>
        /// The card id and the ticket line's ModelId are both the model id, so one id removes the
        /// matching entry from each list. Only the first match in each list is removed.
        /// </summary>
        public void RemoveItem(Guid toolModelId)
        {
            var item = (from x in ItemList where x.Id == toolModelId select x).FirstOrDefault();
            if (item != null)
                ItemList.Remove(item);

            var ticketItem = (from x in TicketItemList where x.ModelId == toolModelId select x).FirstOrDefault();
            if (ticketItem != null)
                TicketItemList.Remove(ticketItem);

            // Only lines loaded from an existing ticket carry an ItemId, because the add methods
            // never set it. Lines added in this session are therefore dropped locally only, while
            // loaded ones are queued for RemoveItemsFromReturn.
            if (TicketId != Guid.Empty && ticketItem != null && !string.IsNullOrEmpty(ticketItem.ItemId))
                itemsToRemove.Add(new Guid(ticketItem.ItemId));
        }

        public async Task AddItemsToTicket(List<ItemSummaryMiniModel> toolList)
        {
            if (toolList == null)
            {
                return;
            }

            List<ReturnPickTicketItemModel> ticketItemListAdd = new();

            foreach (var tool in toolList)
            {

                // The organisation id is read from settings on every pass through the loop.
                string orgId = _dataRepository.GetSettings().OrgId;

                List<ItemDto> items = _itemsService.GetByMasterId(orgId, tool.Id);

                List<ScannedItemModel> itemList = new();
                // A master id with no items has nothing to return, so it is skipped.
                if (items.Count == 0)
                {
                    continue;
                }
                // Several items share this master id, so nothing is added here. Each item's number
                // is searched one at a time, and all results are raised together through
                // ModelNumberSelected.
                if (items.Count > 1)
                {
                    foreach (var i in items)
                    {
                        var temp = new List<string> { i.Number };
                        var customObjects = await GetScannedItems(temp);
                        if (customObjects is not null && customObjects.Count > 0)
                        {
                            foreach (var item in customObjects)
                            {
                                itemList.Add(item);
                            }
                        }
                    }
                    ItemsScannedEventArgs args = new(null, itemList, ScanType.Barcode);
                    ModelNumberSelected?.Invoke(this, args);
                }
                else
                {
                    // A model that is already on the ticket gets its requested quantity added to
                    // the existing line. For example, an existing line of 2 plus a request of 3
                    // becomes 5.
                    if (TicketItemList.Select(x => x.ModelId).Contains(tool.Id))
                    {
                        TicketItemList.Where(x => x.ModelId == tool.Id).First().RequestedQuantity += tool.RequestedQuantity;
                    }
                    else
                    {
                        // The single item's number is searched only to read its type for the new
                        // line.
                        var temp = new List<string> { items[0].Number };
                        var ticketItem = await GetScannedItems(temp);
                        // The one item under this master id is the item the return refers to.
                        ticketItemListAdd.Add(new ReturnPickTicketItemModel
                        {
                            ModelId = tool.Id,
                            Description = tool.Line1,
                            RequestedQuantity = tool.RequestedQuantity,
                            Generic = true,
                            ImageUrl = tool.ImageUrl,
                            ReturnPickTicketItemId = items[0].Id,
                            Type = ticketItem.FirstOrDefault()?.Type
                        });
                    }
                    // The card is merged the same way, so the card and the line quantities stay
                    // equal.
                    if (ItemList.Select(x => x.Id).Contains(tool.Id))
                    {
                        var itm = ItemList.Where(x => x.Id == tool.Id).First();
                        itm.QuantityValue += tool.RequestedQuantity;
                    }
                    else
                    {
                        var itm = FromModel(tool);
                        // New cards remove themselves from both lists through RemoveItem when
                        // their delete action fires.
                        itm.OnDelete += (s, e) =>
                        {
                            if (s is DeletableCardViewCellModel deletableCardViewCellModel)
                                RemoveItem(deletableCardViewCellModel.Id);
                        };
                        ItemList.Add(itm);
                    }
                }
            }
            // New lines are appended after the loop. The submit button is then told to re-check,
            // since CanSubmit is not notified when cards are added.
            TicketItemList.AddRange(ticketItemListAdd);
            EnableDisableSubmitButton?.Invoke(this, null);
        }

        /// <summary>
        /// Each scanned entry must have QuantityRequested set, because .Value is read
        /// unconditionally. ToScannedItemModel sets it to 1.
        /// </summary>
        public void AddModelsToTicket(IEnumerable<ScannedItemModel> toolList)
        {
            if (toolList == null)
            {
                return;
            }

            List<ReturnPickTicketItemModel> ticketItemListAdd = new();
            foreach (var tool in toolList)
            {
                // Lines queued earlier in this same call are included in the search, so repeated
                // scans merge. For example, two scans of one model, each with quantity 1, give one
                // line and one card with quantity 2.
                if (TicketItemList.Concat(ticketItemListAdd).Select(x => x.ModelId).Contains(tool.Id))
                {
                    TicketItemList.Concat(ticketItemListAdd).Where(x => x.ModelId == tool.Id).First().RequestedQuantity += tool.QuantityRequested.Value;
                }
                else
                {
                    ticketItemListAdd.Add(new ReturnPickTicketItemModel
                    {
                        ModelId = tool.ModelId.Value,
                        Description = tool.Description,
                        RequestedQuantity = tool.QuantityRequested.Value,
                        Generic = true,
                        ImageUrl = tool.Image,
                        // A model scanned by its own number has no item, so its first item is
                        // returned, as for a picked model.
                        ReturnPickTicketItemId = tool.ItemId ?? _itemsService.GetByMasterId(_dataRepository.GetSettings().OrgId, tool.Id).FirstOrDefault()?.Id,
                        Number = tool.Number,
                        Type = tool.Type
                    });
                }

                // Cards are added at once, so a repeat scan in the same call finds the card and
                // increases its quantity.
                if (ItemList.Select(x => x.Id).Contains(tool.Id))
                {
                    var itm = ItemList.Where(x => x.Id == tool.Id).First();
                    itm.QuantityValue += tool.QuantityRequested.Value;
                }
                else
                {
                    var itm = FromModel(tool);
                    itm.OnDelete += (s, e) =>
                    {
                        if (s is DeletableCardViewCellModel deletableCardViewCellModel)
                            RemoveItem(deletableCardViewCellModel.Id);
                    };
                    ItemList.Add(itm);
                }
            }

            // The submit-button event is not raised here, unlike in AddItemsToTicket.
            TicketItemList.AddRange(ticketItemListAdd);
        }

        /// <summary>
        /// The card id is the scanned model id, which matches the line's ModelId, so RemoveItem and
        /// TryUpdateItemQuantity can find both. The badge is shown only for a positive quantity.
        /// </summary>
        private DeletableCardViewCellModel FromModel(ScannedItemModel tool)
        {
            return new DeletableCardViewCellModel
            {
                Id = tool.Id,
                Title = tool.Description,
                Detail = tool.ManufacturerName + tool.ModelName.PrefixComma() + (tool.ModelName ?? "").TrimStartPrefixComma(),
                ImageUrl = tool.Image,
                DefaultNoImage = "template_icon.png",
                QuantityValue = tool.QuantityRequested.Value,
                ShowBadge = tool.QuantityRequested.Value > 0,
                GroupedBy = "Items"
            };
        }

        /// <summary>
        /// Same card shape for a picked model, carrying its master number and its ready-made second
        /// line.
        /// </summary>
        private DeletableCardViewCellModel FromModel(ItemSummaryMiniModel tool)
        {
            return new DeletableCardViewCellModel
            {
                Id = tool.Id,
                Title = tool.Line1,
                Detail = tool.Line2,
                ImageUrl = tool.ImageUrl,
                DefaultNoImage = "template_icon.png",
                QuantityValue = tool.RequestedQuantity,
                ShowBadge = tool.RequestedQuantity > 0,
                GroupedBy = "Items",
                MasterNumber = tool.MasterNumber
            };
        }

        /// <summary>
        /// Input must parse as an int no greater than AppInfo.MaximumQuantity. For example, "5"
        /// sets both the line and the card to 5, while "abc" returns false and changes nothing.
        /// </summary>
        public async Task<bool> TryUpdateItemQuantity(string input, Guid itemId)
        {
            if (!int.TryParse(input, out int qty))
            {
                return await Task.FromResult(false);
            }
            if (qty > AppInfo.MaximumQuantity)
            {
                return await Task.FromResult(false);
            }
            // First throws if no line has this model id, so the id must come from a card that is
            // already on the ticket.
            TicketItemList.Where(x => x.ModelId == itemId).First().RequestedQuantity = qty;
            var item = ItemList.Where(x => x.Id == itemId).First();
            if (item != null)
            {
                item.QuantityValue = qty;
            }
            return await Task.FromResult(true);
        }

        /// <summary>
        /// Example: to id, then from id, then 0 ticks when no date is set, followed by the lines as
        /// "ItemId|quantity" joined with "_". Lines added in this session have no ItemId and give
        /// just "|2". Any change to a location, the date, a quantity or the number of lines
        /// therefore changes the hash.
        /// </summary>
        private string GetModelHash()
        {
            return $"{ReturnToId}_{ReturnFromId}_{PickUpDate.GetValueOrDefault().Ticks}" + string.Join("_", TicketItemList.Select(s => $"{s.ItemId}|{s.RequestedQuantity}"));
        }

        /// <summary>
        /// Replacing the list notifies IsDirty. Adding to or removing from the list in place does
        /// not.
        /// </summary>
        public List<ReturnPickTicketItemModel> TicketItemList { get => ticketItemList; set { if (Equals(ticketItemList, value)) { return; } ticketItemList = value; OnPropertyChanged(nameof(IsDirty)); OnPropertyChanged(nameof(TicketItemList)); } }

        /// <summary>
        /// Permission is requested only when the device has a camera; without one the result is
        /// false straight away.
        /// </summary>
        public async Task<bool> CanUseCamera()
        {
            bool hasCamera = _deviceDataService.HasCamera();
            if (hasCamera)
            {
                hasCamera = await _deviceDataService.PermissionCamera();
            }

            return hasCamera;
        }

        /// <summary>
        /// Only the first code is searched, and an empty list makes First throw. The loader is
        /// shown for the duration of the search.
        /// </summary>
        public async Task<List<ScannedItemModel>> GetScannedItems(List<string> codes, bool fromCamera = false)
        {
            List<ScannedItemModel> result = new();

            IsBusy = true;

            List<ModelItemModel> scannedItems = await _searchService.SearchModels(codes.First(), true);

            IsBusy = false;

            if (scannedItems != null)
            {
                foreach (var item in scannedItems)
                {
                    result.Add(ToScannedItemModel(item));
                }
            }

            // A camera scan is tracked only when the search returns exactly one result that is a
            // unique item with an item id.
            if (fromCamera && result.Count == 1)
            {
                string type = result[0].Type;

                if (!string.IsNullOrWhiteSpace(type) && type.ToItemType() == ItemType.UniqueItem)
                {
                    if (result[0].ItemId.HasValue)
                    {
                        await _trackingService.TrackItemCameraScan(result[0].ItemId.Value);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Search results give the item type as one letter, which is turned into a type name, and
        /// any unlisted letter becomes "Unknown". Id and ModelId both hold the model id, and each
        /// result counts as a quantity of 1.
        /// </summary>
        private ScannedItemModel ToScannedItemModel(ModelItemModel modelItem)
        {
            string type(char c) =>
                c switch
                {
                    'T' => "UniqueItem",
                    'Q' => "QuantityItem",
                    'M' => "MaterialItem",
                    'K' => "Kit",
                    _ => "Unknown",
                };

            string typeString(string s) =>
               s switch
               {
                   "Tool" => "UniqueItem",
                   "QuantityTool" => "QuantityItem",
                   "Material" => "MaterialItem",
                   "Kit" => "Kit",
                   _ => s,
               };

            return new ScannedItemModel
            {
                Id = modelItem.Id,
                ItemId = modelItem.ItemId,
                Image = modelItem.ImageUrl?.AbsoluteUri,
                Type = type(modelItem.ItemType),
                ItemTypeName = typeString(type(modelItem.ItemType)),
                CategoryName = modelItem.Category,
                Description = modelItem.Description,
                ManufacturerName = modelItem.Manufacturer,
                ModelName = modelItem.Model,
                ModelId = modelItem.Id,
                Number = modelItem.Number,
                QuantityRequested = 1
            };
        }

        private async Task InitDraftEmployees()
        {
            Employees = await GetEmployees();
        }

        /// <summary>
        /// Only active, non-deleted users are requested. A null response gives an empty list, so
        /// callers never receive null.
        /// </summary>
        public async Task<List<UserDto>> GetEmployees()
        {
            var request = new ListsRequestModel
            {
                Type = ListTypes.User,
                Inactive = false,
                Deleted = false
            };
            var employees = await _listsService.GetListItems<List<UserDto>>(request);
            if (employees != null)
            {
                // has email address data
                return employees.Where(x => !string.IsNullOrEmpty(x.Email)).ToList();
            }
            else
            {
                return new List<UserDto>();
            }
        }

        /// <summary>
        /// Without a dialog service nothing is shown. Otherwise the dialog is shown or hidden on
        /// the main thread, because busy changes can come from background work.
        /// </summary>
        public void ToggleLoader()
        {
            if (UserDialogs.Instance == null)
            {
                return;
            }
            if (_isBusy)
            {
                Device.BeginInvokeOnMainThread(() => UserDialogs.Instance.ShowLoading("", null));
            }
            else
            {
                Device.BeginInvokeOnMainThread(() => UserDialogs.Instance.HideLoading());
            }
        }

        public void LogError(Exception ex)
        {
            _logService.LogError(ex);
        }

        /// <summary>
        /// Every line must have ReturnPickTicketItemId set, since .Value is read. The due date is
        /// passed only when a pick-up date is chosen, and the Guid the service gives back is
        /// returned.
        /// </summary>
        public Guid CreateReturn()
        {
            List<ReturnItemIdQuantity> itemList = new();
            foreach (var item in TicketItemList)
            {
                itemList.Add(new ReturnItemIdQuantity
                {
                    ItemId = item.ReturnPickTicketItemId.Value,
                    Quantity = item.RequestedQuantity
                });
            }
            return PickUpDate is null ? _returnsService.CreateReturn(ReturnFromId, ReturnToId, itemList)
                : _returnsService.CreateReturn(ReturnFromId, ReturnToId, itemList, dueDate: PickUpDate);
        }

        /// <summary>
        /// Uses the current to location and pick-up date together with the given ticket id and
        /// source.
        /// </summary>
        public Guid SubmitReturn(Guid returnTicketId, int sourceId)
        {
            return PickUpDate is null ? _returnsService.SubmitReturn(returnTicketId, sourceId, ReturnToId)
                : _returnsService.SubmitReturn(returnTicketId, sourceId, ReturnToId, PickUpDate);
        }

        /// <summary>
        /// Sends every line in TicketItemList, including any that were loaded from the ticket.
        /// </summary>
        public void AddItemsToReturn(Guid returnTicketId)
        {
            List<ReturnItemIdQuantity> itemList = new();
            foreach (var item in TicketItemList)
            {
                ReturnItemIdQuantity modelRequested = new()
                {
                    ItemId = item.ReturnPickTicketItemId.Value,
                    Quantity = item.RequestedQuantity
                };

                itemList.Add(modelRequested);
            }

            _returnsService.AddItemsToReturn(returnTicketId, itemList);
        }

        /// <summary>
        /// The queued ids are sent, and then the field is replaced with a new list rather than
        /// cleared, so the same ids are not sent twice and the list handed to the service is left
        /// intact.
        /// </summary>
        public void RemoveItemsFromReturn(Guid returnTicketId)
        {
            _returnsService.RemoveItemsFromReturn(returnTicketId, itemsToRemove);
            itemsToRemove = new();
        }

        /// <summary>
        /// Unlike CreateReturn, this takes the location ids as arguments and passes the draft flag
        /// through to the service.
        /// </summary>
        public Guid SaveDraftReturn(Guid returnFromId, bool isDraft, Guid returnToId)
        {
            List<ReturnItemIdQuantity> itemList = new();
            foreach (var item in TicketItemList)
            {
                ReturnItemIdQuantity modelRequested = new()
                {
                    ItemId = item.ReturnPickTicketItemId.Value,
                    Quantity = item.RequestedQuantity
                };
                itemList.Add(modelRequested);
            }
            return PickUpDate is null ? _returnsService.CreateReturn(returnFromId, returnToId, itemList, isDraft)
                : _returnsService.CreateReturn(returnFromId, returnToId, itemList, isDraft, PickUpDate);
        }

        /// <summary>
        /// Loads at most once per instance, and only for an existing ticket. IsLoaded is set after
        /// the load completes.
        /// </summary>
        public async Task LoadTicket()
        {
            if (TicketId != Guid.Empty && !IsLoaded)
            {
                await LoadTicket(TicketId);
                IsLoaded = true;
            }
        }

        /// <summary>
        /// Only the first draft returned for the id is used.
        /// </summary>
        private async Task LoadTicket(Guid returnTicketId)
        {
            var returnTicket = _returnsService.LoadDrafts(returnTicketId)?.FirstOrDefault();
            if (returnTicket != null)
            {
                // Each field is overwritten only when the draft has it, so values from the local
                // store remain otherwise.
                if (returnTicket.ReturnToId.HasValue)
                {
                    ReturnToId = returnTicket.ReturnToId.Value;
                    ReturnTo = returnTicket.ReturnTo;
                }
                if (returnTicket.LocationId != Guid.Empty)
                {
                    ReturnFromId = returnTicket.LocationId;
                    ReturnFrom = returnTicket.Location;
                }
                if (returnTicket.DueDate.HasValue)
                {
                    // Only the date-time part of the due date is kept; the offset is dropped.
                    PickUpDate = returnTicket.DueDate.Value.DateTime;
                }

                if (returnTicket.Items != null && returnTicket.Items.Count > 0)
                {
                    foreach (var item in returnTicket.Items)
                    {
                        var itm = FromItem(item);
                        itm.OnDelete += DeleteItem;
                        ItemList.Add(itm);

                        // Each line's stock item is fetched to get its number, which is then
                        // searched for its type. An empty search result makes customObjects[0]
                        // throw.
                        string orgId = _dataRepository.GetSettings().OrgId;
                        ItemDto stockItem = _itemsService.GetItem(item.ItemId, orgId);

                        List<string> temp = new() { stockItem.Number };
                        var customObjects = await GetScannedItems(temp);
                        // ItemId is stored as text so that RemoveItem can queue the line for
                        // server-side removal. The item id also serves as the id sent back to the
                        // service.
                        TicketItemList.Add(new ReturnPickTicketItemModel
                        {
                            ItemId = Convert.ToString(item.ItemId),
                            ModelId = item.ModelId,
                            Description = item.Description,
                            ImageUrl = item.ImageUrl,
                            RequestedQuantity = item.Quantity,
                            ReturnPickTicketItemId = item.ItemId,
                            Number = customObjects[0].Number,
                            Type = customObjects[0].Type
                        });
                    }
                }
            }
            // The hash is taken after loading, even when no draft was found, so IsDirty is false
            // until the user changes something.
            SavedModelHash = GetModelHash();
        }

        /// <summary>
        /// The card id is the line's model id, which is how RemoveItem and TryUpdateItemQuantity
        /// match the card to its line.
        /// </summary>
        private DeletableCardViewCellModel FromItem(ReturnTicketLineDto item)
        {
            return new DeletableCardViewCellModel
            {
                Id = item.ModelId,
                Title = item.Description,
                ImageUrl = item.ImageUrl,
                DefaultNoImage = "template_icon.png",
                QuantityValue = item.Quantity,
                ShowBadge = item.Quantity > 0,
                GroupedBy = "Items"
            };
        }

        /// <summary>
        /// Sends header changes for an existing ticket; the due date is optional and defaults to
        /// null.
        /// </summary>
        public void UpdateReturnHeader(Guid returnTicketId, Guid returnFromId, Guid returnToId, DateTimeOffset? dueDate = null)
        {
            _returnsService.UpdateReturnHeader(returnTicketId, returnFromId, returnToId, dueDate);
        }

        public void DeleteReturn(Guid returnTicketId)
        {
            _returnsService.DeleteReturn(returnTicketId);
        }
        #region Fields
        private List<UserDto> employees;
        private Guid ticketId;
        private ObservableCollection<DeletableCardViewCellModel> itemList;
        private string savedModelHash;
        private List<ReturnPickTicketItemModel> ticketItemList;
        private IItemsService _itemsService;

        /// <summary>
        /// Filled by RemoveItem for loaded lines and drained by RemoveItemsFromReturn.
        /// </summary>
        public List<Guid> itemsToRemove = new();
        private AppService _appService;
        private IDataRepository _dataRepository;

        private bool canCreateCollaboration;

        public List<UserDto> mentionedUsers = new();
        #endregion
    }
}
