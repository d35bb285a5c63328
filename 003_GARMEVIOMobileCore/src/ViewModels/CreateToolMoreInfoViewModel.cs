/*
 * Collects the fields needed to create an item, in one of three modes set by the constructor: a
 * unique item when _pageType is UniqueItem, new stock of an existing item when _model is null, or
 * otherwise a new quantity or material item together with its model. Init resolves the services
 * and may fill the tool or item number with the next free number. Each text setter also raises a
 * change for the matching colour property. Save only checks the fields and raises one of three
 * events. SubmitTool does no checks of its own, and SaveUserNumber records the number that was
 * used.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using Xamarin.Forms;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Last step of creating an item: a unique item on a model (tool number, serial, barcode,
    /// RFID, assignment), stock of an existing quantity or material item (stock location,
    /// quantity), or a new quantity or material item with its model (item number, barcode).
    /// Save checks the required fields and the numbers; SubmitTool creates the item.
    /// </summary>
    public class CreateToolMoreInfoViewModel : BaseViewModel
    {
        /// <summary>
        /// _pageType and _model together choose the mode, and Save, SubmitTool and SaveUserNumber
        /// all branch on them in the same way.
        /// </summary>
        private readonly ItemTracking _pageType;
        private readonly ItemType _itemType;
        /// <summary>
        /// Set only by the existing-item constructor; it stays Guid.Empty in the other modes.
        /// </summary>
        private readonly Guid _itemId;
        private readonly ModelDataModel _model;

        private ToolService _toolService;
        private NextNumberService _nextNumberService;

        /// <summary>
        /// Stays Guid.Empty until UpdateAssignmentSelected runs, and Save treats Guid.Empty as no
        /// assignment chosen.
        /// </summary>
        private Guid _assignmentId;

        public event EventHandler SaveFailed;
        public event EventHandler DupilcateNumberValidationFailed;
        public event EventHandler SaveSuccessful;

        /// <summary>
        /// A unique item on an existing model.
        /// </summary>
        public CreateToolMoreInfoViewModel(ItemTracking pageType, Guid modelId)
        {
            _pageType = pageType;
            // The item type is fixed to UniqueItem here; the branching in Save and SubmitTool
            // still depends on the pageType argument.
            _itemType = ItemType.UniqueItem;
            ModelId = modelId;
            InitBase();
        }

        /// <summary>
        /// Stock of an existing quantity or material item.
        /// </summary>
        public CreateToolMoreInfoViewModel(ItemType itemType, Guid itemId, Guid modelId)
        {
            // Forcing QuantityItem, with _model left null, sends both quantity and material stock
            // down the existing-item path.
            _pageType = ItemTracking.QuantityItem;
            _itemType = itemType;
            _itemId = itemId;
            ModelId = modelId;
            InitBase();
        }

        /// <summary>
        /// A new quantity or material item with the model chosen in the earlier steps.
        /// </summary>
        public CreateToolMoreInfoViewModel(ItemTracking pageType, ItemType itemType, ModelDataModel model)
        {
            _pageType = pageType;
            _itemType = itemType;
            _model = model;
            // A model without an id gives Guid.Empty until CreateQuantityItemAndModel returns the
            // new one.
            ModelId = model.ModelId ?? Guid.Empty;
            InitBase();
        }

        internal override void Init()
        {
            _toolService = Resolver.Resolve<ToolService>();
            _nextNumberService = new NextNumberService();
            _toolService.OnApiErrorMessage += VmOnApiErrorMessage;
            LogAction(LogActionType.Open);

            // The numbered field is offered the next number; the user may change it only where
            // the organization allows user numbers.
            if (_pageType == ItemTracking.UniqueItem || _model != null)
            {
                // Existing-stock mode skips this lookup. A null result leaves both numbers empty
                // and ItemNumberEditable at its default of true.
                var next = _nextNumberService.GetNextNumber(NumberType.ItemNumber);
                if (next != null)
                {
                    // A unique item receives the number as ToolNumber; a new model receives it as
                    // ItemNumber.
                    if (_pageType == ItemTracking.UniqueItem)
                        ToolNumber = next.Number;
                    else
                        ItemNumber = next.Number;
                    ItemNumberEditable = next.AllowUserNumbers;
                }
            }
        }

        /// <summary>
        /// SubmitTool replaces this with the id of a newly created model.
        /// </summary>
        public Guid ModelId { get; private set; }

        /// <summary>
        /// The number already in use, for the duplicate message.
        /// </summary>
        public string DuplicateMessage { get; private set; }

        string _toolNumber;
        public string ToolNumber
        {
            get => _toolNumber;
            set
            {
                // The colour changes only when SetProperty reports a new value.
                if (SetProperty(ref _toolNumber, value))
                    OnPropertyChanged(nameof(ToolNumberTextColor));
            }
        }

        string _serialNumber;
        public string SerialNumber
        {
            get => _serialNumber;
            set
            {
                if (SetProperty(ref _serialNumber, value))
                    OnPropertyChanged(nameof(SerialNumberTextColor));
            }
        }

        string _barCode;
        public string BarCode
        {
            get => _barCode;
            set
            {
                if (SetProperty(ref _barCode, value))
                    OnPropertyChanged(nameof(BarCodeTextColor));
            }
        }

        string _rfidCode;
        public string RfidCode
        {
            get => _rfidCode;
            set
            {
                if (SetProperty(ref _rfidCode, value))
                    OnPropertyChanged(nameof(RfidCodeTextColor));
            }
        }

        string _assignmentName;
        public string AssignmentName
        {
            get => _assignmentName;
            set
            {
                if (SetProperty(ref _assignmentName, value))
                    OnPropertyChanged(nameof(AssignmentTextColor));
            }
        }

        string _itemNumber;
        public string ItemNumber
        {
            get => _itemNumber;
            set
            {
                if (SetProperty(ref _itemNumber, value))
                    OnPropertyChanged(nameof(ItemNumberTextColor));
            }
        }

        /// <summary>
        /// Defaults to true, so the field stays editable when no next number is offered.
        /// </summary>
        bool _itemNumberEditable = true;
        public bool ItemNumberEditable
        {
            get => _itemNumberEditable;
            set => SetProperty(ref _itemNumberEditable, value);
        }

        /// <summary>
        /// Starts at 1, and Save does not check it; QuantityTextColor is fixed because a quantity
        /// is always shown.
        /// </summary>
        int _quantity = 1;
        public int Quantity
        {
            get => _quantity;
            set => SetProperty(ref _quantity, value);
        }

        public Color ToolNumberTextColor => TextColor(ToolNumber);
        public Color SerialNumberTextColor => TextColor(SerialNumber);
        public Color BarCodeTextColor => TextColor(BarCode);
        public Color RfidCodeTextColor => TextColor(RfidCode);
        public Color AssignmentTextColor => TextColor(AssignmentName);
        public Color ItemNumberTextColor => TextColor(ItemNumber);
        public Color QuantityTextColor => AppInfo.Material.Colour.PrimaryDark;

        /// <summary>
        /// Null, empty or whitespace text such as "  " gives SecondaryDark; any other text gives
        /// PrimaryDark.
        /// </summary>
        private static Color TextColor(string value) => string.IsNullOrWhiteSpace(value)
            ? AppInfo.Material.Colour.SecondaryDark
            : AppInfo.Material.Colour.PrimaryDark;

        /// <summary>
        /// Each prompt opens with the field's current value; the answer comes back through
        /// SetValuesForOption.
        /// </summary>
        public PromptConfig AddToolNumberConfig() => UserDialogsConfigFactory.ToolNumberConfig(ToolNumber);
        public PromptConfig ItemNumberConfig() => UserDialogsConfigFactory.ItemNumberConfig(ItemNumber);
        public PromptConfig SerialNumberConfig() => UserDialogsConfigFactory.SerialNumberConfig(SerialNumber);
        public PromptConfig BarCodeNumberConfig() => UserDialogsConfigFactory.BarCodeConfig(BarCode);
        public PromptConfig RfidNumberConfig() => UserDialogsConfigFactory.RfidConfig(RfidCode);

        public void SetValuesForOption(PromptCategory category, string value)
        {
            // Any category not handled here is ignored and leaves every field unchanged.
            switch (category)
            {
                case PromptCategory.ToolNumber:
                    ToolNumber = value;
                    break;
                case PromptCategory.ItemNumber:
                    ItemNumber = value;
                    break;
                case PromptCategory.SerialNumber:
                    SerialNumber = value;
                    break;
                case PromptCategory.BarCode:
                    BarCode = value;
                    break;
                case PromptCategory.RfidCode:
                    RfidCode = value;
                    break;
            }
        }

        public void UpdateAssignmentSelected(Guid id, string name)
        {
            // The name is kept as well as the id because CreateUniqueItem also receives the name.
            _assignmentId = id;
            AssignmentName = name;
        }

        /// <summary>
        /// Raises SaveFailed when a required field is empty, DupilcateNumberValidationFailed when
        /// the entered number is already in use, and SaveSuccessful otherwise.
        /// </summary>
        public void Save()
        {
            string number = null;
            bool valid;
            // A unique item needs a tool number and an assignment, existing stock needs only an
            // assignment, and a new model needs only an item number. For example, a unique item
            // with tool number "T-1" but no assignment raises SaveFailed.
            if (_pageType == ItemTracking.UniqueItem)
            {
                number = ToolNumber;
                valid = !string.IsNullOrWhiteSpace(ToolNumber) && _assignmentId != Guid.Empty;
            }
            else if (_model == null)
            {
                // number stays null here, so existing stock skips the duplicate check.
                valid = _assignmentId != Guid.Empty;
            }
            else
            {
                number = ItemNumber;
                valid = !string.IsNullOrWhiteSpace(ItemNumber);
            }

            if (!valid)
            {
                SaveFailed?.Invoke(this, EventArgs.Empty);
                return;
            }

            if (number != null)
            {
                // The number is checked exactly as entered; a null or empty list of matches counts
                // as no duplicate.
                var duplicates = _nextNumberService.CheckOtherInstancesOfUserNumber(number, NumberType.ItemNumber);
                if (duplicates != null && duplicates.Any())
                {
                    // This holds the duplicate number itself, not a finished message.
                    DuplicateMessage = number;
                    DupilcateNumberValidationFailed?.Invoke(this, EventArgs.Empty);
                    return;
                }
            }

            SaveSuccessful?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Creates the item. Returns the new unique item's id, the new model's id, Guid.Empty
        /// when stock of an existing item was tracked, or null when the server refused.
        /// </summary>
        public async Task<Guid?> SubmitTool()
        {
            // The branches match Save's, so SubmitTool relies on Save having passed first.
            if (_pageType == ItemTracking.UniqueItem)
            {
                return await _toolService.CreateUniqueItem(ModelId, ToolNumber, SerialNumber, BarCode, RfidCode, _assignmentId, AssignmentName);
            }

            if (_model == null)
            {
                var tracked = _itemType == ItemType.MaterialItem
                    ? await _toolService.TrackNewMaterialItem(ModelId, _itemId, _assignmentId, Quantity)
                    : await _toolService.TrackNewQuantityItem(ModelId, _itemId, _assignmentId, Quantity);
                // The tracking call returns only a flag. Success gives Guid.Empty and failure
                // gives null, so callers can tell the two apart without an id.
                return tracked ? Guid.Empty : (Guid?)null;
            }

            // ModelId is updated only when an id comes back; after a null result it keeps its
            // earlier value.
            var modelId = await _toolService.CreateQuantityItemAndModel(_model, ItemNumber, BarCode, Quantity, _itemType);
            if (modelId.HasValue)
            {
                ModelId = modelId.Value;
            }
            return modelId;
        }

        /// <summary>
        /// Records the number the item was given, so later duplicate checks find it.
        /// </summary>
        public async Task SaveUserNumber()
        {
            // The number is taken from the same field Save checked for each mode; a blank number
            // is not recorded.
            var number = _pageType == ItemTracking.UniqueItem ? ToolNumber : ItemNumber;
            if (!string.IsNullOrWhiteSpace(number))
            {
                await _nextNumberService.SaveUserNumber(number, NumberType.ItemNumber);
            }
        }

        /// <summary>
        /// Logs under the label "Create Tool More Info".
        /// </summary>
        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null) => Log("Create Tool More Info", type, message);
    }
}
