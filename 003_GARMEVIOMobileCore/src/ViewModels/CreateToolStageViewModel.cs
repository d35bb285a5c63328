/*
 * Backs one step of the create-item wizard, chosen by the CreateToolType given to the constructor.
 * SetupPage copies the item type, tracking method, breadcrumb and earlier choices from the shared
 * CreateItem into bindable properties, and the Set...Property methods write the user's pick for a
 * step back into it. At the end, CreateNewModel or CreateAttributesForQuantityModel first saves
 * any category, manufacturer or description that has a name but no id. Each then goes on only when
 * all three ids are present. The two services are resolved in Init, so they are null until Init
 * has run.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using static GARMEVIO.Mobile.Core.AppInfo;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Shared.Model;
using Xamarin.Forms;
using XLabs.Ioc;
using XLabs.Platform.Services.Geolocation;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class CreateToolStageViewModel : BaseViewModel, INotifyPropertyChanged
    {
        private SearchService _searchService;
        private ToolService _toolService;
        /// <summary>
        /// Public and changed in place, so any step holding the same instance sees the earlier
        /// picks.
        /// </summary>
        public ModelDataModel CreateItem;
        private readonly CreateToolType _pageType;

        private string _itemType;
        public string ItemType
        {
            get => _itemType;
            set
            {
                // The ordinal comparison keeps PropertyChanged from firing when the value is
                // unchanged; the other string properties below follow the same pattern.
                if (string.Equals(_itemType, value, StringComparison.Ordinal))
                    return;
                _itemType = value;
                OnPropertyChanged(nameof(ItemType));
            }
        }

        private string _trackingMethod;
        public string TrackingMethod
        {
            get => _trackingMethod;
            set
            {
                if (string.Equals(_trackingMethod, value, StringComparison.Ordinal))
                    return;
                _trackingMethod = value;
                OnPropertyChanged(nameof(TrackingMethod));
            }
        }

        private string _category;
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

        private string _description;
        public string Description
        {
            get => _description;
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal))
                    return;
                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        private string _manufacturer;
        public string Manufacturer
        {
            get => _manufacturer;
            set
            {
                if (string.Equals(_manufacturer, value, StringComparison.Ordinal))
                    return;
                _manufacturer = value;
                OnPropertyChanged(nameof(Manufacturer));
            }
        }

        private string _model;
        public string Model
        {
            get => _model;
            set
            {
                if (string.Equals(_model, value, StringComparison.Ordinal))
                    return;
                _model = value;
                OnPropertyChanged(nameof(Model));
            }
        }

        private string _wizardLabelText;
        public string WizardLabelText
        {
            get => _wizardLabelText;
            set
            {
                if (string.Equals(_wizardLabelText, value, StringComparison.Ordinal))
                    return;
                _wizardLabelText = value;
                OnPropertyChanged(nameof(WizardLabelText));
            }
        }

        private string _selectorPlaceholder;
        public string SelectorPlaceholder
        {
            get => _selectorPlaceholder;
            set
            {
                if (string.Equals(_selectorPlaceholder, value, StringComparison.Ordinal))
                    return;
                _selectorPlaceholder = value;
                OnPropertyChanged(nameof(SelectorPlaceholder));
            }
        }

        public CreateToolStageViewModel(CreateToolType pageType, ModelDataModel createItem)
        {
            _pageType = pageType;
            CreateItem = createItem;
            Title = "Create New Item";
            InitBase();
        }

        internal override void Init()
        {
            // Resolved here rather than in the constructor; SetupPage does not use them.
            _searchService = Resolver.Resolve<SearchService>();
            _toolService = Resolver.Resolve<ToolService>();
            LogAction();
            SetupPage();
        }

        public void SetupPage()
        {
            ItemType = CreateItem.ItemTypeEnum.ToEnumAndText();
            TrackingMethod = CreateItem.ItemTrackingMethod.ToEnumText();
            WizardLabelText = CreateItem.WizardBreadcrumbTitle;
            
            // Each page type shows only the earlier picks that matter to it: the Category page
            // shows none, Manufacturer shows the category, Model shows the category and
            // manufacturer, and Description shows all three. Properties not set here keep their
            // earlier value, which is null at first.
            switch (_pageType)
            {
                case CreateToolType.Category:
                    SelectorPlaceholder = "Choose a Category";
                    break;
                case CreateToolType.Description:
                    Manufacturer = CreateItem.ManufacturerName;
                    Category = CreateItem.CategoryName;
                    Model = CreateItem.ModelName;
                    SelectorPlaceholder = "Choose Description";
                    break;
                case CreateToolType.Manufacturer:
                    Category = CreateItem.CategoryName;
                    SelectorPlaceholder = "Choose a Manufacturer";
                    break;
                case CreateToolType.Model:
                    Manufacturer = CreateItem.ManufacturerName;
                    Category = CreateItem.CategoryName;
                    SelectorPlaceholder = "Choose a Model";
                    break;
		    }
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("createToolStageViewModel", type, message);
        }

        /// <summary>
        /// The id may be null, which CreateAttributes reads as a name with no saved entry yet.
        /// </summary>
        public void SetCategoryProperty(Guid? id, string name)
        {
            CreateItem.CategoryId = id;
            CreateItem.CategoryName = name;
        }

        public void SetManufacturerProperty(Guid? id, string name)
        {
            CreateItem.ManufacturerId = id;
            CreateItem.ManufacturerName = name;
        }

        public void SetModelProperty(Guid? id, string name)
        {
            CreateItem.ModelId = id;
            CreateItem.ModelName = name;
        }

        public void SetDescriptionProperty(Guid? id, string name)
        {
            CreateItem.DescriptionId = id;
            CreateItem.DescriptionName = name;
        }
        
        /// <summary>
        /// Returns the new model's id from the tool service, or null when any of the three required
        /// ids is still missing after CreateAttributes; the model id itself is not checked.
        /// </summary>
        public async Task<Guid?> CreateNewModel()
        {
            IsBusy = true;
            await CreateAttributes();
            if (CreateItem.CategoryId != null && CreateItem.ManufacturerId != null && CreateItem.DescriptionId != null)
            {
                // Number is cleared to an empty string before the item is sent.
                CreateItem.Number = "";
                var result = await _toolService.CreateNewModel(CreateItem);
                IsBusy = false;
                return result;
            }
            IsBusy = false;
            return null;
        }
        
        /// <summary>
        /// Does the same preparation as CreateNewModel but sends nothing, returning the same
        /// CreateItem instance with its ids filled in, or null when any of them is still missing.
        /// </summary>
        public async Task<ModelDataModel> CreateAttributesForQuantityModel()
        {
            await CreateAttributes();
            if (CreateItem.CategoryId != null && CreateItem.ManufacturerId != null && CreateItem.DescriptionId != null)
            {
                CreateItem.Number = "";
                return CreateItem;
            }
            return null;
        }
        
        /// <summary>
        /// The ??= calls the service only when an id is null, so an entry picked from a list is
        /// kept, and a repeat call does not save a second time once an id has come back. If a save
        /// returns null, the id stays null and the callers above return null. Category and
        /// description are saved with the tracking method character; manufacturer is not.
        /// </summary>
        private async Task CreateAttributes()
        {
            IsBusy = true;
            CreateItem.CategoryId ??= await _toolService.SaveNewCategory(CreateItem.CategoryName, CreateItem.TrackingMethodCharacter);
            CreateItem.ManufacturerId ??= await _toolService.SaveNewManufacturer(CreateItem.ManufacturerName);
            CreateItem.DescriptionId ??= await _toolService.SaveNewDescription(CreateItem.DescriptionName, CreateItem.TrackingMethodCharacter);
            IsBusy = false;
        }
    }
}
