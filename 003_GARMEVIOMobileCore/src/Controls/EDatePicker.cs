/*
 * Date picker that keeps its own TextColor, Alignment and FontSize in plain fields. Each setter
 * ignores an unchanged value and otherwise raises PropertyChanged under its own name.
 */
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    public class EDatePicker : DatePicker
    {
        TextAlignment alignment;
        Color textColor;
        int fontSize;

        /// <summary>
        /// `new` hides DatePicker.TextColor. Setting it through an EDatePicker reference stores the
        /// value here, not in the base bindable property.
        /// </summary>
        public new Color TextColor
        {
            get { return textColor; }
            set
            {
                if (textColor == value) return;
                textColor = value;
                OnPropertyChanged();
            }
        }

        public TextAlignment Alignment
        {
            get { return alignment; }
            set
            {
                if (alignment == value) return;
                alignment = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Declared as an int, unlike the double on the base class, so it likewise hides rather
        /// than overrides the inherited FontSize.
        /// </summary>
        public int FontSize
        {
            get { return fontSize; }
            set
            {
                if (fontSize == value) return;
                fontSize = value;
                OnPropertyChanged();
            }
        }
        public EDatePicker()
        {
            TextColor = AppInfo.Material.Colour.Black;
            Alignment = TextAlignment.Start;

            HorizontalOptions = LayoutOptions.Start;
        }
    }
}
