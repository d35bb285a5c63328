using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using Plugin.Media.Abstractions;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// View model of the model detail page: loads the model ("Model/{id}") and its items, lists
    /// them as rows, and edits the model's manufacturer, name, category, description, UPC and
    /// image (saved with a "Model" PUT).
    /// </summary>
    public class ModelDetailViewModel : BaseViewModel
    {
        private readonly IDeviceDataService _deviceDataService;
        private SearchService _searchService;
        private ToolService _toolService;
        private string _trackingMethodCharacter;
        private Stream _newImage;

        public ModelDetailViewModel(Guid modelId)
        {
            ModelId = modelId;
            Title = "Model Details";
            _deviceDataService = Resolver.Resolve<IDeviceDataService>();

            InitBase();
        }

        internal override void Init()
        {
            _searchService = Resolver.Resolve<SearchService>();
            _toolService = Resolver.Resolve<ToolService>();
            _searchService.OnApiErrorMessage += VmOnApiErrorMessage;
            _toolService.OnApiErrorMessage += VmOnApiErrorMessage;

            // Read by the page while it builds its toolbar, so it is set here, before the load.
            var permissions = _appService.GetPermissions();
            UserCanEditItem = permissions != null && permissions.EditItems;

            LogAction();
        }

        #region Model

        public Guid ModelId { get; }

        /// <summary>
        /// The model's first item, which a quantity or material model tracks stock of.
        /// </summary>
        public Guid ItemId { get; private set; }

        public ItemType ItemType { get; private set; }

        public Guid? ManufacturerId { get; set; }
        public string ManufacturerName { get; set; }
        public string ModelName { get; set; }
        public Guid? CategoryId { get; set; }
        public Guid? DescriptionId { get; set; }
        public string Description { get; set; }
        public string ManufacturerUpc { get; set; }

        string _category;
        public string Category
        {
            get => _category;
            set
            {
                if (string.Equals(_category, value, StringComparison.Ordinal))
                    return;
                _category = value;
                OnPropertyChanged(nameof(Category));
            }
        }

        string _itemName;
        public string ItemName
        {
            get => _itemName;
            set
            {
                if (string.Equals(_itemName, value, StringComparison.Ordinal))
                    return;
                _itemName = value;
                OnPropertyChanged(nameof(ItemName));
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

        string _itemTypeName;
        public string ItemTypeName
        {
            get => _itemTypeName;
            set
            {
                if (string.Equals(_itemTypeName, value, StringComparison.Ordinal))
                    return;
                _itemTypeName = value;
                OnPropertyChanged(nameof(ItemTypeName));
            }
        }

        string _itemNotes;
        public string ItemNotes
        {
            get => _itemNotes;
            set
            {
                if (string.Equals(_itemNotes, value, StringComparison.Ordinal))
                    return;
                _itemNotes = value;
                OnPropertyChanged(nameof(ItemNotes));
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
        /// Image shown over the model image while editing.
        /// </summary>
        public string OverlayImageUrl { get; set; }

        #endregion

        #region Rows and actions

        ObservableCollection<BaseCellModelCollection> _sections = new ObservableCollection<BaseCellModelCollection>();
        public ObservableCollection<BaseCellModelCollection> Sections
        {
            get => _sections;
            set
            {
                if (Equals(_sections, value))
                    return;
                _sections = value;
                OnPropertyChanged(nameof(Sections));
            }
        }

        /// <summary>
        /// The actions the page offers for the model.
        /// </summary>
        public List<ModelDetailPageAction> Actions { get; } = new List<ModelDetailPageAction>();

        public bool UserCanEditItem { get; private set; }

        /// <summary>
        /// The add button shows outside edit mode only.
        /// </summary>
        public bool FloatingButtonVisible => !IsEditing;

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
                OnPropertyChanged(nameof(FloatingButtonVisible));
            }
        }

        #endregion

        /// <summary>
        /// Loads the model and its items and builds the rows and actions. A failed load keeps the
        /// page as it was.
        /// </summary>
        public async Task LoadData(bool showBusy)
        {
            if (showBusy)
                IsBusy = true;

            var model = await _searchService.GetModel(ModelId);
            if (model != null)
            {
                ItemType = model.ItemTypeEnum;
                _trackingMethodCharacter = model.TrackingMethodCharacter;
                ManufacturerId = model.ManufacturerId;
                ManufacturerName = model.ManufacturerName;
                ModelName = model.ModelName;
                CategoryId = model.CategoryId;
                Category = model.CategoryName;
                DescriptionId = model.DescriptionId;
                Description = model.DescriptionName;
                ManufacturerUpc = model.ManufacturerUpc;
                ItemName = model.DescriptionName;
                ManufacturerModel = $"{model.ManufacturerName} {model.ModelName}".Trim();
                ItemTypeName = ItemType.ToEnumText();
                ImageUrl = model.Image;

                var items = await _searchService.GetToolsByModel(ModelId);
                var itemList = items?.Results ?? Enumerable.Empty<GARMEVIO.Mobile.Core.DataModels.ItemSummaryModel>();
                ItemId = itemList.Select(x => x.Id).FirstOrDefault();

                var rows = new List<BaseCellModel>
                {
                    FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Manufacturer, ManufacturerName, ItemDetailSection.ModelInfo),
                    FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Model, ModelName, ItemDetailSection.ModelInfo),
                    FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Category, Category, ItemDetailSection.ModelInfo),
                    FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Description, Description, ItemDetailSection.ModelInfo),
                    FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.ManufacturerUpc, ManufacturerUpc, ItemDetailSection.ModelInfo)
                };
                foreach (var item in itemList)
                {
                    var cell = ItemDetailLinkedCellModel.CreateFromKitItem(item);
                    cell.GroupedBy = ItemDetailSection.ItemInfo.ToEnumText();
                    rows.Add(cell);
                }
                Sections = rows.ToGroupedCollection();

                Actions.Clear();
                if (UserCanEditItem)
                    Actions.Add(ModelDetailPageAction.EditModelDetails);
                if (ItemType.ToItemTracking() == ItemTracking.UniqueItem)
                    Actions.Add(ModelDetailPageAction.AddItemsToYourInventoryUsingThisModel);
                else
                    Actions.Add(ModelDetailPageAction.StartInventoryTrackingForThisItem);
                Actions.Add(ModelDetailPageAction.ViewAttachments);
            }

            if (showBusy)
                IsBusy = false;
        }

        #region Editing

        /// <summary>
        /// Puts every row into (or out of) edit mode.
        /// </summary>
        public void SetCellsEditMode(bool editMode)
        {
            ItemDetail.ItemDetailViewModel.SetCellsEditMode(Sections, editMode);
        }

        /// <summary>
        /// Drops the edits: the image taken is forgotten and the model is loaded again.
        /// </summary>
        public async Task CancelEditChanges()
        {
            _newImage = null;
            await LoadData(false);
        }

        /// <summary>
        /// Saves the category, manufacturer and description typed as new names (those without an
        /// id), as the create tool stages do.
        /// </summary>
        public async Task CreateAttributes()
        {
            CategoryId ??= await _toolService.SaveNewCategory(Category, _trackingMethodCharacter);
            ManufacturerId ??= await _toolService.SaveNewManufacturer(ManufacturerName);
            DescriptionId ??= await _toolService.SaveNewDescription(Description, _trackingMethodCharacter);
        }

        /// <summary>
        /// Saves the edited model, with the image taken if any, and loads it again.
        /// </summary>
        public async Task<bool> SaveModel()
        {
            var saved = await _toolService.UpdateModel(ModelId, ManufacturerId, ModelName, CategoryId, DescriptionId, ManufacturerUpc, _newImage);
            if (saved)
            {
                _newImage = null;
            }
            await LoadData(false);
            return saved;
        }

        /// <summary>
        /// Keeps the photo taken, to be saved by SaveModel, and shows it.
        /// </summary>
        public Task SetImage(MediaFile imageFile)
        {
            _newImage = imageFile.GetStream();
            ImageUrl = imageFile.Path;
            return Task.CompletedTask;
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
            return RearCameraPhoto.Take("model.jpg");
        }

        #endregion

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null) => Log(nameof(ModelDetailViewModel), type, message);
    }
}
