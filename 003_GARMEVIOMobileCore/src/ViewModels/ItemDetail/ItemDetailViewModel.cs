using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Helpers;
using Plugin.Media.Abstractions;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels.ItemDetail
{
    /// <summary>
    /// View model of the item detail page (ItemDetailPage), one subclass per item type. Refresh
    /// loads the item into the properties below and then runs SetupPage, where the subclass builds
    /// Sections (the rows) and Actions. The ticket actions (move, transfer, express, pick ticket)
    /// come from ToolListingViewModel.
    /// </summary>
    public abstract class ItemDetailViewModel : ToolListingViewModel
    {
        private readonly IDeviceDataService _deviceDataService;

        /// <summary>
        /// Set by IsReplacementCostForMobile: whether the organisation shows replacement costs.
        /// </summary>
        protected bool _isDisplayReplacementCost;

        private Stream _newImage;

        public event EventHandler FinishedRefreshing;

        /// <summary>
        /// For a request to scan the barcode with the camera; the page opens the scanner.
        /// </summary>
        public event EventHandler ShouldOpenBarcodeScanner;

        protected ItemDetailViewModel(Guid id, ItemType itemType)
        {
            ItemId = id;
            ItemType = itemType;
            _deviceDataService = Resolver.Resolve<IDeviceDataService>();

            InitBase();
        }

        public override void InitItems()
        {
        }

        public override void InitSetup()
        {
        }

        #region Item

        public Guid ItemId { get; }
        public ItemType ItemType { get; }

        public Guid ModelId { get; set; }
        public ItemTracking Tracking { get; set; }
        public string ManufacturerName { get; set; }
        public string ModelName { get; set; }
        public string ModelDescription { get; set; }
        public string CategoryName { get; set; }
        public string Class { get; set; }

        string _number;
        public string Number
        {
            get => _number;
            set
            {
                if (string.Equals(_number, value, StringComparison.Ordinal))
                    return;

                _number = value;
                OnPropertyChanged(nameof(Number));
            }
        }

        public string Barcode { get; set; }
        public string Rfid { get; set; }
        public string SerialNumber { get; set; }
        public string OwnerName { get; set; }
        public string ManagerName { get; set; }
        public string Department { get; set; }
        public string KitNumber { get; set; }
        public string Status { get; set; }
        public string MeterLevel { get; set; }
        public string AssignedToName { get; set; }
        public string Bin { get; set; }
        public DateTime ReturnDate { get; set; }
        public bool PersonalIssue { get; set; }
        public bool IsStockPoint { get; set; }
        public decimal? ReplacementCost { get; set; }
        public Guid? ResponsiblePartyId { get; set; }
        public string ResponsiblePartyName { get; set; }
        public string InvKeyHash { get; set; }

        bool _retired;
        public bool Retired
        {
            get => _retired;
            set
            {
                if (_retired == value)
                    return;

                _retired = value;
                OnPropertyChanged(nameof(Retired));
            }
        }

        string _itemTitle;
        public string ItemTitle
        {
            get => _itemTitle;
            set
            {
                if (string.Equals(_itemTitle, value, StringComparison.Ordinal))
                    return;

                _itemTitle = value;
                OnPropertyChanged(nameof(ItemTitle));
            }
        }

        string _manufacturerModel;
        public string ManufacturerModel
        {
            get => _manufacturerModel;
            set
            {
                if (string.Equals(_manufacturerModel, value, StringComparison.Ordinal))
                    return;

                _manufacturerModel = value;
                OnPropertyChanged(nameof(ManufacturerModel));
            }
        }

        string _imageUrl;
        public string ImageUrl
        {
            get => _imageUrl;
            set
            {
                if (string.Equals(_imageUrl, value, StringComparison.Ordinal))
                    return;

                _imageUrl = value;
                OnPropertyChanged(nameof(ImageUrl));
            }
        }

        /// <summary>
        /// Image shown over the item image while editing.
        /// </summary>
        public string OverlayImageUrl { get; set; }

        #endregion

        #region Rows and actions

        public CodeEditViewCellModel BarcodeCellModel { get; set; }
        public CodeEditViewCellModel RfidCellModel { get; set; }

        ObservableCollection<BaseCellModelCollection> _sections = new ObservableCollection<BaseCellModelCollection>();
        public ObservableCollection<BaseCellModelCollection> Sections
        {
            get => _sections;
            set
            {
                if (Equals(_sections, value))
                    return;

                _sections = value;
                OnPropertyChanged(nameof(ListHeight));
                OnPropertyChanged(nameof(Sections));
            }
        }

        /// <summary>
        /// Height of the list, worked out from the rows so the list needs no scrolling of its own:
        /// a section header and a FormRowViewCellModel count one small cell each, an
        /// ItemDetailLinkedCellModel one large cell.
        /// </summary>
        public float ListHeight
        {
            get
            {
                var section = AppInfo.Material.Size.CellHeightSmall;
                var textCell = AppInfo.Material.Size.CellHeightSmall;
                var buttonCell = AppInfo.Material.Size.CellHeightLarge;

                var textTotal = 0;
                var buttonTotal = 0;

                foreach (var col in Sections)
                {
                    foreach (var bs in col)
                    {
                        if (bs is FormRowViewCellModel)
                            textTotal++;
                        else if (bs is ItemDetailLinkedCellModel)
                            buttonTotal++;
                    }
                }

                return (section * Sections.Count) + (textCell * textTotal) + (buttonCell * buttonTotal);
            }
        }

        /// <summary>
        /// The actions the page offers for the item.
        /// </summary>
        public List<ItemDetailPageAction> Actions { get; } = new List<ItemDetailPageAction>();

        /// <summary>
        /// The actions offered on a linked row (a kit member).
        /// </summary>
        public List<ItemDetailPageAction> LinkedActions { get; } = new List<ItemDetailPageAction>();

        public bool HasActions => Actions.Any();

        /// <summary>
        /// True when the page was opened from the model detail page, which is then not offered
        /// again.
        /// </summary>
        public bool NavFromModelDetails { get; set; }

        #endregion

        #region Permissions

        public bool UserCanEditItem { get; private set; }
        public bool UserCanMoveTicket { get; private set; }
        public bool UserCanTransferItems { get; private set; }
        public bool UserCanChangeStatus { get; private set; }
        public bool UserCanUpdateMeterLevel { get; private set; }

        #endregion

        /// <summary>
        /// Builds Sections and Actions from the loaded item.
        /// </summary>
        public abstract Task SetupPage();

        /// <summary>
        /// Loads the item and the user's permissions, runs SetupPage and raises
        /// FinishedRefreshing. A failed load keeps the page as it was.
        /// </summary>
        public override async Task Refresh()
        {
            IsBusy = true;

            var tool = await _toolService.GetToolById(ItemId, ItemType);
            if (tool != null)
            {
                ModelId = tool.ModelId;
                Tracking = tool.ItemTracking;
                ManufacturerName = tool.ManufacturerName;
                ModelName = tool.ModelName;
                ModelDescription = tool.ModelDescription;
                CategoryName = tool.CategoryName;
                Class = tool.Class;
                Number = tool.Number;
                Barcode = tool.Barcode;
                Rfid = tool.Rfid;
                SerialNumber = tool.SerialNumber;
                OwnerName = tool.OwnerName;
                ManagerName = tool.ManagerName;
                Department = tool.Department;
                KitNumber = tool.ParentKitNumber;
                Status = tool.Status;
                MeterLevel = tool.MeterLevel;
                AssignedToName = tool.AssignedToName;
                Bin = tool.Bin;
                ReturnDate = tool.ReturnDate;
                PersonalIssue = tool.PersonalIssue;
                IsStockPoint = tool.IsAtStockpoint;
                ReplacementCost = tool.ReplacementCost;
                ResponsiblePartyId = tool.ResponsiblePartyId;
                ResponsiblePartyName = tool.ResponsiblePartyName;
                InvKeyHash = tool.InvKeyHash;
                Retired = tool.Retired;
                ItemTitle = tool.ModelDescription;
                ManufacturerModel = tool.ToolDescription;
                ImageUrl = tool.HasImage ? tool.Image : tool.DefaultNoImage;

                var permissions = _appService.GetPermissions();
                if (permissions != null)
                {
                    UserCanEditItem = permissions.EditItems;
                    UserCanMoveTicket = permissions.MoveItems;
                    UserCanTransferItems = permissions.TransferItems;
                    UserCanChangeStatus = permissions.ChangeStatus;
                    UserCanUpdateMeterLevel = permissions.UpdateMeter;
                }

                await SetupPage();
                OnPropertyChanged(nameof(HasActions));
            }

            IsBusy = false;
            FinishedRefreshing?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Whether the organisation shows replacement costs on mobile (and the item has one).
        /// </summary>
        protected async Task<bool> IsReplacementCostForMobile()
        {
            var orgSettings = await GetOrgnizationSettings();
            _isDisplayReplacementCost = orgSettings != null && orgSettings.DisplayReplacementCostInMobile && ReplacementCost.HasValue;
            return _isDisplayReplacementCost;
        }

        public Task<bool> UpdateMeterLevel(string meterLevel)
        {
            return UpdateMeterLevel(ItemId, meterLevel);
        }

        #region Editing

        bool _isEditing;
        public bool IsEditing
        {
            get => _isEditing;
            set
            {
                if (_isEditing == value)
                    return;

                _isEditing = value;
                OnPropertyChanged(nameof(IsEditing));
            }
        }

        /// <summary>
        /// Puts every row into (or out of) edit mode.
        /// </summary>
        public void SetCellsEditMode(bool editMode)
        {
            SetCellsEditMode(Sections, editMode);
        }

        /// <summary>
        /// Puts every form row of the sections into (or out of) edit mode; the model detail page's
        /// rows too.
        /// </summary>
        internal static void SetCellsEditMode(IEnumerable<BaseCellModelCollection> sections, bool editMode)
        {
            foreach (var row in sections.SelectMany(s => s).OfType<FormRowViewCellModel>())
            {
                row.EditingCell = editMode;
            }
        }

        /// <summary>
        /// Drops the edits: the image taken is forgotten and the item is loaded again.
        /// </summary>
        public async Task CancelEditChanges()
        {
            _newImage = null;
            await Refresh();
        }

        /// <summary>
        /// Saves the edited fields of the item.
        /// </summary>
        public Task<bool> SaveItem()
        {
            Barcode = BarcodeCellModel?.Value ?? Barcode;
            Rfid = RfidCellModel?.Value ?? Rfid;

            switch (ItemType)
            {
                case ItemType.QuantityItem:
                    return _toolService.UpdateQuantityItem(ItemId, number: Number, barcode: Barcode, manufacturerName: ManufacturerName, modelName: ModelName, meterLevel: MeterLevel, serialNumber: SerialNumber);
                case ItemType.MaterialItem:
                    return _toolService.UpdateMaterialItem(ItemId, number: Number, barcode: Barcode, manufacturerName: ManufacturerName, modelName: ModelName, meterLevel: MeterLevel, serialNumber: SerialNumber);
                default:
                    return _toolService.UpdateUniqueItem(ItemId, number: Number, barcode: Barcode, rfid: Rfid, manufacturerName: ManufacturerName, modelName: ModelName, meterLevel: MeterLevel, serialNumber: SerialNumber, responsiblePartyId: ResponsiblePartyId);
            }
        }

        /// <summary>
        /// Saves the image taken while editing; true when there is none.
        /// </summary>
        public async Task<bool> SaveImage()
        {
            if (_newImage == null)
            {
                return true;
            }

            bool saved;
            switch (ItemType)
            {
                case ItemType.QuantityItem:
                    saved = await _toolService.UpdateQuantityItem(ItemId, image: _newImage);
                    break;
                case ItemType.MaterialItem:
                    saved = await _toolService.UpdateMaterialItem(ItemId, image: _newImage);
                    break;
                default:
                    saved = await _toolService.UpdateUniqueItem(ItemId, image: _newImage);
                    break;
            }

            if (saved)
            {
                _newImage = null;
            }
            return saved;
        }

        /// <summary>
        /// Keeps the image taken, to be saved by SaveImage.
        /// </summary>
        public void SetImage(Stream image)
        {
            _newImage = image;
        }

        #endregion

        #region Camera

        bool _cameraState;
        /// <summary>
        /// Whether the camera may be used, as found by GetMarshMallowCameraPermisison.
        /// </summary>
        public bool CameraState
        {
            get => _cameraState;
            set
            {
                if (_cameraState == value)
                    return;

                _cameraState = value;
                OnPropertyChanged(nameof(CameraState));
            }
        }

        public bool HasCamera => _deviceDataService.HasCamera();

        public async Task GetMarshMallowCameraPermisison()
        {
            CameraState = await _deviceDataService.PermissionCamera();
        }

        /// <summary>
        /// Takes a photo with the rear camera; null when the camera is unavailable or the user
        /// cancels.
        /// </summary>
        public Task<MediaFile> TakePicture()
        {
            return RearCameraPhoto.Take("item.jpg");
        }

        #endregion
    }
}
