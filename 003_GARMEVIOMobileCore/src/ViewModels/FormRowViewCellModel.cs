using System;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// A label/value row of a detail page (DataViewCell). ItemCellType says which field of the item
    /// the row shows; GroupedBy is the section title.
    /// </summary>
    public class FormRowViewCellModel : LabelViewModel
    {
        public ItemDetailCellType ItemCellType { get; set; }

        Color _labelColor = AppInfo.Material.Colour.DefaultTextDark;
        public Color LabelColor
        {
            get => _labelColor;
            set
            {
                if (_labelColor == value)
                    return;

                _labelColor = value;
                OnPropertyChanged(nameof(LabelColor));
            }
        }

        Color _valueColor = AppInfo.Material.Colour.DefaultTextDark;
        public Color ValueColor
        {
            get => _valueColor;
            set
            {
                if (_valueColor == value)
                    return;

                _valueColor = value;
                OnPropertyChanged(nameof(ValueColor));
            }
        }

        /// <summary>
        /// The row's ClassId, from its label, so a test can find it.
        /// </summary>
        public string RowItemClassId => Label;

        bool _editingCell;
        /// <summary>
        /// True while the page is in edit mode; the row then shows its edit line.
        /// </summary>
        public bool EditingCell
        {
            get => _editingCell;
            set
            {
                if (_editingCell == value)
                    return;

                _editingCell = value;
                OnPropertyChanged(nameof(EditingCell));
                OnEditingCellChanged();
            }
        }

        protected virtual void OnEditingCellChanged()
        {
        }

        public static FormRowViewCellModel CreateFromItemDetail(ItemDetailCellType cellType, string value, ItemDetailSection section)
        {
            return new FormRowViewCellModel
            {
                ItemCellType = cellType,
                Label = cellType.ToEnumText(),
                Value = value,
                GroupedBy = section.ToEnumText()
            };
        }

        public static FormRowViewCellModel CreateFromEmployeeDetail(string label, string value, EmployeeDetailSection section)
        {
            return new FormRowViewCellModel
            {
                Label = label,
                Value = value,
                GroupedBy = section.ToEnumText()
            };
        }

        public static FormRowViewCellModel CreateFromPermissionDetail(string label, string value)
        {
            return new FormRowViewCellModel
            {
                Label = label,
                Value = value
            };
        }
    }
}
