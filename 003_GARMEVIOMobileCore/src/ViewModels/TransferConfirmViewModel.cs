/*
 * Fills a transfer confirmation list from one of three sources: the locally stored express ticket,
 * the locally stored transfer ticket, or the first page of a pick ticket fetched through the pick
 * service. The constructor used picks the source: the (isExpress, isCheckIn) one resolves the
 * transfer service, and the ticket-id one resolves the pick service and turns on pick-ticket mode.
 * Each cell that is ready to transfer is also recorded in ChosenItems. Select-all and single
 * toggles keep that list, the button and label text and ItemsSelected in step. ChosenItems is
 * created only in Init, so Refresh, Reset and the toggle methods need Init to have run first.
 * Before submitting, a caller can run the missing-certification check. SubmitTransferTicket then
 * sends the local ticket with an image and reports the outcome through events.
 */
using System; 
using System.Collections.Generic;
using System.ComponentModel; 
using System.Linq; 
using System.Threading.Tasks; 
using System.Collections.ObjectModel;
using GARMEVIO.Mobile.Core.Enums; 
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Shared.Dto; 
using GARMEVIO.Mobile.Shared.Model;

using GARMEVIO.Mobile.Core.Services; 
using IPickService = GARMEVIO.Mobile.Core.Services.PickService; 
using ITransferService = GARMEVIO.Mobile.Core.Services.TransferService; 
using GARMEVIO.Orgs.Contracts;
using Xamarin.Essentials;
using GARMEVIO.Mobile.Helpers; 
using XLabs.Ioc;


namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class TransferConfirmViewModel : BaseListingViewModel, INotifyPropertyChanged
    {

        /// <summary>
        /// Set only by the ticket-id constructor, and makes Refresh take the pick-service branch;
        /// the other two flags come from the express/local constructor.
        /// </summary>
        private bool _isPickTicket;
        private bool _isExpress;
        private bool _isCheckIn;

        /// <summary>
        /// ItemWasChecked is raised by ItemChecked with the cell as both sender and argument. The
        /// submit events are raised only by SubmitTransferTicket.
        /// </summary>
        public event EventHandler<CardViewCellModel> ItemWasChecked;
        public event EventHandler ShouldGotoNextPage;
        public event EventHandler<string> ShouldChangeTransferButtonText;
        public event EventHandler<string> ShouldChangeTransferLabelText;
        public event EventHandler TranserTicketSubmitted;
        public event EventHandler<string> TransferTicketFailed;
        private string _transferButtonText;
        private string _transferLabelText;
        /// <summary>
        /// Holds one entry per cell currently chosen for transfer, built by AddModelToChosenItems;
        /// its count drives the button text, the label text and ItemsSelected.
        /// </summary>
        public List<TransferItemChoice> ChosenItems;

        public string TransferButtonText
        {
            get => _transferButtonText;
            set
            {
                // The ordinal equality check skips the change notification when the text is
                // unchanged.
                if (string.Equals(_transferButtonText, value, StringComparison.Ordinal))
                    return;

                _transferButtonText = value;
                OnPropertyChanged("TransferButtonText");
            }
        }

        public string TransferLabelText
        {
            get => _transferLabelText;
            set
            {
                if (string.Equals(_transferLabelText, value, StringComparison.Ordinal))
                    return;

                _transferLabelText = value;
                OnPropertyChanged("TransferLabelText");
            }
        }

        /// <summary>
        /// Both texts come from the ChosenItems count: 3 chosen gives "Transfer (3 picked items)"
        /// and "3 Items". The events fire even when the setter skipped its notification because the
        /// text did not change.
        /// </summary>
        public void SetTransferButtonText()
        {
            TransferButtonText = string.Format("Transfer ({0} picked items)", ChosenItems.Count);
            ShouldChangeTransferButtonText?.Invoke(this, TransferButtonText);

            TransferLabelText = string.Format("{0} Items", ChosenItems.Count);
            ShouldChangeTransferLabelText?.Invoke(this, TransferLabelText);
        }
        private bool _itemsSelected;
        public bool ItemsSelected
        {
            get => _itemsSelected;
            set
            {
                if (_itemsSelected == value)
                    return;

                _itemsSelected = value;
                OnPropertyChanged("ItemsSelected");
            }
        }

        /// <summary>
        /// True as soon as one item is chosen; false for an empty list.
        /// </summary>
        private void SetItemsSelected()
        {
            ItemsSelected = ChosenItems.Count > 0;
        }

        private string _fromEntityName;
        public string FromEntityName 
        {
            get => _fromEntityName;
            set 
            {
                if (string.Equals(_fromEntityName, value, StringComparison.Ordinal))
                    return;

                _fromEntityName = value;
                OnPropertyChanged("FromEntityName");
            }
        }

        private string _toEntityName;
        public string ToEntityName 
        {
            get => _toEntityName;
            set 
            {
                if (string.Equals(_toEntityName, value, StringComparison.Ordinal))
                    return;

                _toEntityName = value;
                OnPropertyChanged("ToEntityName");
            }
        }

        private string _toCostCenter;
        public string ToCostCenter
        {
            get => _toCostCenter;
            set
            {
                if (string.Equals(_toCostCenter, value, StringComparison.Ordinal))
                    return;

                _toCostCenter = value;
                // Both combined cost properties are built from this value, so they are notified as
                // well.
                OnPropertyChanged("FromCostCodeCenter");
                OnPropertyChanged("ToCostCodeCenter");
                OnPropertyChanged("ToCostCenter");
            }
        }

        private string _toCostCode;
        public string ToCostCode
        {
            get => _toCostCode;
            set
            {
                if (string.Equals(_toCostCode, value, StringComparison.Ordinal))
                    return;

                _toCostCode = value;
                // Both combined cost properties are built from this value, so they are notified as
                // well.
                OnPropertyChanged("FromCostCodeCenter");
                OnPropertyChanged("ToCostCodeCenter");
                OnPropertyChanged("ToCostCode");
            }
        }

        /// <summary>
        /// Cost center "A" and cost code "B" give "A\nB" here and "B\nA" in ToCostCodeCenter. With
        /// a null center this falls back to the code alone, or to "" when both are null.
        /// </summary>
        public string FromCostCodeCenter => ToCostCenter != null ? ToCostCenter + "\n" + ToCostCode : ToCostCode ?? "";
        public string ToCostCodeCenter => ToCostCode != null ? ToCostCode + "\n" + ToCostCenter : ToCostCenter ?? "";

        private IPickService _pickService;
        private Guid _ticketId;
        /// <summary>
        /// Set to true in Refresh when local items exist, or when any pick-ticket item is picked;
        /// nothing in this class sets it back to false.
        /// </summary>
        public bool ItemsToTransfer = false;
        private ITransferService _transferService;

        public TransferConfirmViewModel(bool isExpress, bool isCheckIn)
        {
            _transferService = Resolver.Resolve<ITransferService>();
            _isExpress = isExpress;
            _isCheckIn = isCheckIn;
            InitBase();
        }

        /// <summary>
        /// In pick mode Refresh does not overwrite the names and cost values, so those given here
        /// are the ones shown.
        /// </summary>
        public TransferConfirmViewModel(Guid ticketId, string fromEntityName, string toEntityName, string toCostCenter, string toCostCode)
        {
            _ticketId = ticketId;
            FromEntityName = fromEntityName;
            ToEntityName = toEntityName;
            ToCostCenter = toCostCenter;
            ToCostCode = toCostCode;
            _pickService = Resolver.Resolve<IPickService>();
            _isPickTicket = true;
            
            InitBase();

        }

        /// <summary>
        /// ChosenItems must exist before Refresh, because Refresh adds to it and then reads its
        /// count. Being async void, any exception after the first await cannot be caught by the
        /// caller.
        /// </summary>
        internal override async void Init()
        {
            LogAction(LogActionType.Open);
            Title = "Transfer Items";
            ChosenItems = new List<TransferItemChoice>();
            await AndroidModalDelay();
            await Refresh();
        }

        /// <summary>
        /// Chosen entries are cleared before the base reset. The base call always gets a page size
        /// of 25, the same size Refresh requests from the pick service.
        /// </summary>
        public override async Task Reset(int pageSize = 25)
        {
            ChosenItems.Clear();
            await base.Reset(25);
        }

        public override async Task Refresh()
        {
            // RefreshCalls counts refreshes in progress. The pick branch awaits the service, so it
            // adds cells only when this is the sole running refresh.
            RefreshCalls++;
            IsLoading = true;
            List<CardViewCellModel> cellList = new List<CardViewCellModel>();
            if (!_isPickTicket)
            {
                List<Core.DataModels.SqlTransferItem> transferItems = new List<DataModels.SqlTransferItem>();
                if(_isExpress)
                {
                    Core.DataModels.SqlExpressTicket expressTicket = _transferService.GetExpressTicket();
                    // On an express check-in the items move from the employee to the location.
                    // Otherwise they move from the location to the employee.
                    if (expressTicket.IsExpressCheckIn)
                    {
                        FromEntityName = expressTicket.EmployeeName;
                        ToEntityName = expressTicket.LocationName;
                    }
                    else
                    {
                        FromEntityName = expressTicket.LocationName;
                        ToEntityName = expressTicket.EmployeeName;
                    }
                    ToCostCenter = expressTicket.CostCenterName;
                    ToCostCode = expressTicket.CostCodeName;
                    // A check-in takes only items that are both marked for transfer and selected.
                    // A checkout takes every item marked for transfer.
                    foreach (var item in _transferService.GetExpressTicketItems().Where(x => _isCheckIn ? x.ShouldTransfer && x.IsSelected : x.ShouldTransfer))
                    {
                        transferItems.Add(item);
                    }
                }
                else
                {
                    Core.DataModels.SqlTransferTicket transferTicket = _transferService.GetTransferTicket();
                    FromEntityName = transferTicket.FromName;
                    ToEntityName = transferTicket.ToName;
                    ToCostCenter = transferTicket.ToCostCenterName;
                    ToCostCode = transferTicket.ToCostCodeName;
                    transferItems = _transferService.GetTransferItems();
                }
                // With no local items, Items is left as it was. Otherwise the whole list is
                // replaced, and every item is shown checked and added to ChosenItems.
                if (transferItems.Count > 0)
                {
                    ItemsToTransfer = true;
                    foreach (var item in transferItems)
                    {
                        string detail = $"{item.ModelDescription}\nItem No. {item.ItemNumber}";
                        CheckableCardViewCellModel cellModel = new CheckableCardViewCellModel
                        {
                            Title = item.Name,
                            Detail = detail,
                            QuantityValue = item.Quantity,
                            ShowBadge = (item.Type.ToItemTracking() == ItemTracking.QuantityItem),
                            ImageUrl = item.ImageUrl,
                            Id = item.ToolId,
                            Type = item.Type,
                            DefaultNoImage = GARMEVIO.Mobile.Helpers.ExtensionHelpers.DefaultNoItemImage(item.Type),
                            ImageOpacity = 1.0,
                            Checked = true,
                            QuantityText = "Quantity: ",
                            ShowExpected = false
                        };
                        cellList.Add(cellModel);
                        AddModelToChosenItems(cellModel);
                    }
                    Items = new ObservableCollection<CardViewCellModel>(cellList.ToList());
                }
                IsLoading = false;

            }
            else
            {
                // Only the first page of 25 is requested. Later pages are not loaded here.
                PagedResultSet<Core.DataModels.ToolModel> result = await _pickService.GetAllPickTicketItems(_ticketId, 1, 25);

                // A null result just ends loading; Items, paging and ChosenItems are left as they
                // were.
                if (result != null)
                {
                    Page = result.Page;
                    PageSize = result.PageSize;
                    TotalRecordCount = result.TotalRecordCount;
                    foreach (Core.DataModels.ToolModel model in result.Results)
                    {
                        if (model.IsPicked)
                        {
                            ItemsToTransfer = true;
                        }
                        string detail = $"{ExtensionHelpers.TrimStartPrefixComma(model.ManufacturerName + model.ModelName.PrefixComma() + model.ModelName)}" +
                                        $"\nItem No. {model.Number}";
                        CheckableCardViewCellModel cellModel = new CheckableCardViewCellModel
                        {
                            Title = model.ModelDescription,
                            Detail = detail,
                            Value = model.ItemType.ToString(),
                            QuantityValue = model.Quantity,
                            ShowBadge = (model.ItemType.ToItemTracking() == ItemTracking.QuantityItem),
                            ImageUrl = model.Image,
                            Id = model.Id,
                            PickedLineId = model.PickedLineId,
                            DefaultNoImage = model.DefaultNoImage,
                            IsPicked = model.IsPicked,
                            ImageOpacity = model.IsTransferred ? 0.4 : 1.0,
                            IsTransferred = model.IsTransferred,
                            Checked = !model.IsTransferred,
                            QuantityText = "Quantity: ",
                            ShowExpected = false
                        };
                        cellList.Add(cellModel);
                        // Transferred cells get muted colours, no OnChecked handler and no
                        // ChosenItems entry. Every other cell can be toggled and starts out
                        // chosen.
                        if (cellModel.IsTransferred)
                        {
                            cellModel.TextColor = AppInfo.Material.Colour.SecondaryMid;
                            cellModel.DetailTextColor = AppInfo.Material.Colour.SecondaryMid;
                            cellModel.AlertTextColor = AppInfo.Material.Colour.SecondaryMid;
                            cellModel.QuantityTextColor = AppInfo.Material.Colour.SecondaryMid;
                        }
                        else
                        {
                            cellModel.OnChecked += ItemChecked;
                            AddModelToChosenItems(cellModel);
                        }
                    }

                    //Only add the items on the first call
                    if (RefreshCalls == 1)
                    {
                        foreach (CardViewCellModel cell in cellList)
                        {
                            Items.Add(cell);
                        }
                        // A stable OrderBy on IsTransferred puts untransferred cells (false)
                        // before transferred ones and keeps the server order within each group.
                        Items = new ObservableCollection<CardViewCellModel>(Items.ToList().OrderBy(x => x.IsTransferred));
                        IsLoading = false;
                    }
                }
                else
                {
                    IsLoading = false;
                }
            }

            // In every branch the button text, the label text and ItemsSelected are then
            // recomputed from ChosenItems.
            RefreshCalls--;
            SetTransferButtonText();
            SetItemsSelected();
        }

        private void ItemChecked(object sender, EventArgs args)
        {
            ItemWasChecked?.Invoke(sender, sender as CheckableCardViewCellModel);
        }

        private void GotoNextPage()
        {
            ShouldGotoNextPage?.Invoke(this, null);
        }

        /// <summary>
        /// ChosenItems is rebuilt from scratch. Unchecking all leaves it empty, and checking all
        /// adds only cells that are picked and not yet transferred. Every item is cast to
        /// CheckableCardViewCellModel, so any other cell type throws InvalidCastException.
        /// </summary>
        public void SetAllItemsCheckedStatus(bool isChecked)
        {
            ChosenItems.Clear();
            for (int i = 0; i < Items.Count; i++)
            {
                CheckableCardViewCellModel model = (CheckableCardViewCellModel)Items[i];
                if (model.IsPicked && !model.IsTransferred)
                {
                    model.Checked = isChecked;
                    if (isChecked)
                    {
                        AddModelToChosenItems(model);

                    }
                }
            }
            SetTransferButtonText();
            SetItemsSelected();
        }

        /// <summary>
        /// Only picked, untransferred cells toggle. The texts and ItemsSelected are refreshed
        /// either way.
        /// </summary>
        public void AddRemoveItemToChosenList(CheckableCardViewCellModel model)
        {
            if (model.IsPicked && !model.IsTransferred)
            {
                model.Checked = !model.Checked;
                if (model.Checked)
                {
                    AddModelToChosenItems(model);
                }
                else
                {
                    var cellid = model.Id;
                    // Only the first entry with this item id is removed. If none matches, Remove
                    // receives null and the list is unchanged.
                    ChosenItems.Remove(ChosenItems.Where(x => x.ItemId == cellid).FirstOrDefault());
                }
            }
            SetTransferButtonText();
            SetItemsSelected();
        }

        /// <summary>
        /// A check is made only when the destination is an employee: an express checkout, or a
        /// local ticket whose ToType is Employee. Every other case returns true at once. When
        /// certifications are missing, the first one's message is passed to the callback, and the
        /// callback's answer becomes the result.
        /// </summary>
        public async Task<bool> CanIgnoreCertIssues(Func<string, Task<bool>> ignoreCertIssues)
        {
            Guid? employeeId = default(Guid?);
            List<Guid> ticketModelIds = null;

            if (_isExpress)
            {
                if (!_isCheckIn)
                {
                    employeeId = _transferService.GetExpressTicket().EmployeeId;
                    ticketModelIds = GetExpressTicketModelIds();
                }
            }
            else
            {
                DataModels.SqlTransferTicket transferTicket = _transferService.GetTransferTicket();
                if (transferTicket.ToType != null)
                {
                    if (transferTicket.ToType == DataModels.EntityType.Employee)
                    {
                        employeeId = _transferService.GetTransferTicket().ToId;
                        ticketModelIds = GetTransferTicketModelIds();
                    }
                }
            }
            if (!employeeId.HasValue)
            {
                return true;
            }
            List<MissingCertificationDto> certs = await GetMissingCertifications(employeeId.Value, ticketModelIds);
            if (certs.Any())
            { 
                var screenMessage = certs.First().Message;
                return await ignoreCertIssues.Invoke(screenMessage);
            }

            return true;

        }
        
        /// <summary>
        /// Covers only express items about to be transferred, the same ones a check-in would list.
        /// Items with an empty model id are excluded.
        /// </summary>
        private List<Guid> GetExpressTicketModelIds() => _transferService.GetExpressTicketItems()
            .Where(i => i.ShouldTransfer && i.IsSelected && i.ModelId != Guid.Empty)
            .Select(i => i.ModelId)
            .ToList();

        /// <summary>
        /// Every local transfer item counts, except those with an empty model id.
        /// </summary>
        private List<Guid> GetTransferTicketModelIds() => _transferService.GetTransferItems()
            .Where(i => i.ModelId != Guid.Empty)
            .Select(i => i.ModelId)
            .ToList();

        /// <summary>
        /// A cell without a quantity is submitted with a quantity of 1.
        /// </summary>
        private void AddModelToChosenItems(CheckableCardViewCellModel cellModel)
        {
            ChosenItems.Add(new TransferItemChoice()
            {
                ItemId = cellModel.Id,
                ItemType = cellModel.Value.ToItemType(),
                Quantity = cellModel.QuantityValue ?? 1,
                PickTicketPickedId = cellModel.PickedLineId,
                AssetID = cellModel.AssetId
            });
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("TransferConfirmViewModel", type, message);
        }

        public bool GetMobileTransferImprovementsFlag()
        {
            return _appSettings.GetFlag("MobileTransferImprovements");
        }

        /// <summary>
        /// True only when the selected menu is Field.
        /// </summary>
        public bool GetIsField()
        {
            if(_appSettings.SelectedMenu == DataModels.MenuType.Field)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// False when the organisation settings come back null.
        /// </summary>
        public async Task<bool> IsRequireFieldSignature()
        {
            OrgSettingDto orgSettings = await GetOrgnizationSettings();
            if (orgSettings != null && orgSettings.RequireFieldSignature)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// IsBusy is true for the length of the submit. On success the local ticket is cleared
        /// before the submitted event and the log entry. On failure the service message is passed
        /// to TransferTicketFailed and the ticket is kept.
        /// </summary>
        internal async Task SubmitTransferTicket(byte[] image)
        {
            IsBusy = true;
            DataModels.HttpMessageModel<TransferResponseDto> result = await _transferService.SubmitLocalTransferTicket(image);
            if (result.IsSuccess)
            {
                _transferService.ClearTransferTicket(false);
                TranserTicketSubmitted?.Invoke(this, null);
                LogAction(LogActionType.Clicked, "Transfer Submitted");
            }
            else
            {
                TransferTicketFailed?.Invoke(this, result.Message);
            }
            IsBusy = false;
        }
    }
}
