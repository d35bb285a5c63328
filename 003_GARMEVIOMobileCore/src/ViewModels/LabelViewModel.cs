using System;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// A label beside its value (Value is the base cell's); the value may be aligned either way.
    /// </summary>
    public class LabelViewModel : BaseCellModel
    {
        string _label;
        public string Label
        {
            get => _label;
            set
            {
                if (string.Equals(_label, value, StringComparison.Ordinal))
                    return;

                _label = value;
                OnPropertyChanged(nameof(Label));
            }
        }

        TextAlignment _horizontalAlignment = TextAlignment.End;
        public TextAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set
            {
                if (_horizontalAlignment == value)
                    return;

                _horizontalAlignment = value;
                OnPropertyChanged(nameof(HorizontalAlignment));
            }
        }
    }
}
