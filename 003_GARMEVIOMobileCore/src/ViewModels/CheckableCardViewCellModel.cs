/*
 * Backs a checkable item card in a list, with bindable properties for check state, icon, quantity
 * entry and expected quantity; each setter raises a change notification only when the value really
 * changes. Two commands made in the constructor turn taps into the instance events OnChecked and
 * OnClicked. FireOnChecked lets code raise OnChecked or SetCheckedOn directly. The static
 * factories build a cell from a SqlExpressTicketItem, choosing the alert text, badge and quantity
 * field by whether the cell is editable, and send icon clicks to the static ItemInfoClicked event.
 */
using System;
using System.Windows.Input;
using Ninject;
using GARMEVIO.Mobile.Core.ComponentModel;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class CheckableCardViewCellModel : CardViewCellModel
    {
        /// <summary>
        /// Raised by the CheckedItem command and by FireOnChecked without forceOn. The cell never
        /// flips Checked itself, so subscribers must set the new state.
        /// </summary>
        public event EventHandler OnChecked;
        /// <summary>
        /// Static, so one subscription receives info clicks from every cell built by
        /// CreateCellModel.
        /// </summary>
        public static event EventHandler<CheckableCardViewCellModel> ItemInfoClicked;


        /// <summary>
        /// Raised only by FireOnChecked(true); it is kept apart from OnChecked so subscribers can
        /// tell a forced check from a normal one.
        /// </summary>
        public event EventHandler SetCheckedOn;

        public event EventHandler OnClicked;
 
        private double _imageOpacity;
        public double ImageOpacity
        {
            get { return _imageOpacity; }
            set
            {
                if (_imageOpacity == value) return;
                _imageOpacity = value;
                RaisePropertyChanged(() => ImageOpacity);
            }
        }
        private bool _checked;
        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value) return;
                _checked = value;
                RaisePropertyChanged(() => Checked);
                // The icon follows the check state after the Checked notification. The field
                // default below is the unchecked icon, so a cell that was never checked shows the
                // blank box.
                CheckboxIconPath = value ? "filled_checkbox.png" : "empty_checkbox_blank.png";
            }
        }

        private string _checkboxIconPath = "empty_checkbox_blank.png";
        public string CheckboxIconPath
        {
            get { return _checkboxIconPath; }
            set
            {
                // Ordinal comparison; null and empty count as different values, so switching
                // between them still notifies.
                if (string.Equals(_checkboxIconPath, value, StringComparison.Ordinal)) return;
                _checkboxIconPath = value;
                RaisePropertyChanged(() => CheckboxIconPath);
            }
        }
        private bool _hasIcon;
        public bool HasIcon
        {
            get { return _hasIcon; }
            set
            {
                if (_hasIcon == value) return;
                _hasIcon = value;
                RaisePropertyChanged(() => HasIcon);
            }
        }
        private ICommand _checkedItem;
        public ICommand CheckedItem
        {
            get { return _checkedItem; }
            protected set
            {
                if (Equals(_checkedItem, value)) return;
                _checkedItem = value;
                RaisePropertyChanged(() => CheckedItem);
            }
        }

        private ICommand _clickedIcon;
        public ICommand ClickedIcon
        {
            get { return _clickedIcon; }
            protected set
            {
                if (!Equals(_clickedIcon, value))
                {
                    _clickedIcon = value;
                    RaisePropertyChanged(() => ClickedIcon);
                }
            }
        }

        private bool _hasQuantityField;
        public bool HasQuantityField
        {
            get { return _hasQuantityField; }
            set
            {
                if (_hasQuantityField != value)
                {
                    _hasQuantityField = value;
                    RaisePropertyChanged(() => HasQuantityField);
                }
            }
        }
        private bool _showExpected;
        public bool ShowExpected
        {
            get { return _showExpected; }
            set
            {
                if (_showExpected != value)
                {
                    _showExpected = value;
                    RaisePropertyChanged(() => ShowExpected);
                }
            }
        }

        private string _quantityEntryText;
        public string QuantityEntryText
        {
            get { return _quantityEntryText; }
            set
            {
                if (string.Equals(_quantityEntryText, value, StringComparison.Ordinal)) return;
                _quantityEntryText = value;
                RaisePropertyChanged(() => QuantityEntryText);
            }
        }

        private int? _expectedQuantity;
        public int? ExpectedQuantity
        {
            get { return _expectedQuantity; }
            set
            {
                // Nullable.Equals treats two nulls as equal, so clearing a value that is already
                // empty raises nothing.
                if (Nullable.Equals(_expectedQuantity, value)) return;
                _expectedQuantity = value;
                RaisePropertyChanged(() => ExpectedQuantity);
            }
        }

        private string _expectedText;
        public string ExpectedText
        {
            get { return _expectedText; }
            set
            {
                if (string.Equals(_expectedText, value, StringComparison.Ordinal)) return;
                _expectedText = value;
                RaisePropertyChanged(() => ExpectedText);
            }
        }
        private string _quantityText;
        public string QuantityText
        {
            get { return _quantityText; }
            set
            {
                if (string.Equals(_quantityText, value, StringComparison.Ordinal)) return;
                _quantityText = value;
                RaisePropertyChanged(() => QuantityText);
            }
        }

        private string _quantityInput;
        public string QuantityInput
        {
            get { return _quantityInput; }
            set
            {
                if (string.Equals(_quantityInput, value, StringComparison.Ordinal)) return;
                _quantityInput = value;
                RaisePropertyChanged(() => QuantityInput);
            }
        }

        /// <summary>
        /// Both commands ignore their parameter and do nothing when no handler is attached.
        /// </summary>
        public CheckableCardViewCellModel()
        {
            CheckedItem = new Xamarin.Forms.Command((key) =>
            {
                if (OnChecked == null) return;
                OnChecked(this, null);
            });
            ClickedIcon = new Xamarin.Forms.Command((key) =>
            {
                if (OnClicked != null)
                {
                    OnClicked(this, null);
                }
            });
        }

        /// <summary>
        /// With forceOn false this acts like tapping the checkbox. With true it raises SetCheckedOn
        /// instead and does not raise OnChecked.
        /// </summary>
        public void FireOnChecked(bool forceOn = false)
        {

            if (!forceOn)
            {
                OnChecked?.Invoke(this, null);
            }
            else
            {
                SetCheckedOn?.Invoke(this, null);

            }
        }

        /// <summary>
        /// Editable variant: shows the quantity entry for quantity-tracked items and never shows
        /// the badge.
        /// </summary>
        public static CheckableCardViewCellModel Create(SqlExpressTicketItem source)
        {
            return CreateCellModel(source, true);
        }

        /// <summary>
        /// Read-only variant: hides the quantity entry and shows a badge for a quantity above 1 or
        /// for material and quantity item types.
        /// </summary>
        public static CheckableCardViewCellModel CreateNonEditable(SqlExpressTicketItem source)
        {
            return CreateCellModel(source, false);
        }

        private static CheckableCardViewCellModel CreateCellModel(SqlExpressTicketItem source, bool editable)
        {
            // The retired check runs second, so an item that is both in a kit and retired gets the
            // reinstate message; an item that is neither gets an empty alert.
            var alert = "";
            if (!string.IsNullOrEmpty(source.KitNumber))
            {
                alert = "Will be removed from the parent kit";
            }
            if (source.Retired)
            {
                alert = "This item will be reinstated";
            }
            // A non-editable tool with quantity 1 shows no badge, and with quantity 3 it does.
            // Detail joins ModelDescription and the item number through the comma helpers, adding
            // "Item #" text only when ItemNumber is not empty. Checked starts true only if the
            // item is both marked to transfer and selected.
            var cell = new CheckableCardViewCellModel
            {
                Title = source.Name,
                ShowBadge = !editable && (source.Quantity > 1 || source.Type == ItemType.MaterialItem || source.Type == ItemType.QuantityItem),
                QuantityValue = source.Quantity,
                Type = source.Type,
                Id = source.ToolId,
                Detail = ExtensionHelpers.TrimStartPrefixComma($"{source.ModelDescription}" + ExtensionHelpers.PrefixComma(source.ItemNumber) +
                         (string.IsNullOrEmpty(source.ItemNumber) ? "" : $"Item #{source.ItemNumber}")),
                Alert = alert,
                ImageUrl = source.ImageUrl,
                ImageOpacity = 1,
                HasIcon = true,
                HasQuantityField = editable && source.Type.ToItemTracking() == ItemTracking.QuantityItem,
                Checked = source.ShouldTransfer && source.IsSelected,
                QuantityText = "In: ",
                ShowExpected = false,
                ExpectedQuantity = source.Expected,
                IconImageClassId = $"{source.ModelDescription} i"
            };
            // The sender is the clicked cell itself. The event args are a new cell that carries
            // only Id, Value, Type and QuantityValue.
            cell.OnClicked += (s, e) =>
            {
                var item = (CheckableCardViewCellModel) s;
                ItemInfoClicked?.Invoke(s, 
                    new CheckableCardViewCellModel {Id = item.Id, Value = item.Value, Type = item.Type, QuantityValue = item.QuantityValue});
            };
            return cell;
        }
    }
}
