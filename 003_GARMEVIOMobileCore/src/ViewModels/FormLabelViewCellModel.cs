/*
 * Holds the badge state of a form section label: the quantity text and whether the badge shows.
 * Each property raises PropertyChanged only when its value really changes.
 */
using System;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// A form section label (FormLabelViewCell) with a quantity badge at its right end.
    /// </summary>
    public class FormLabelViewCellModel : LabelViewModel
    {
        string _quantityValue;
        public string QuantityValue
        {
            get => _quantityValue;
            set
            {
                // The comparison is ordinal, so null and "" count as different values and raise a
                // change.
                if (string.Equals(_quantityValue, value, StringComparison.Ordinal))
                    return;

                _quantityValue = value;
                OnPropertyChanged(nameof(QuantityValue));
            }
        }

        bool _showBadge;
        public bool ShowBadge
        {
            get => _showBadge;
            set
            {
                if (_showBadge == value)
                    return;

                _showBadge = value;
                OnPropertyChanged(nameof(ShowBadge));
            }
        }
    }
}
