using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// The app's Picker; Alignment places the chosen text.
    /// </summary>
    public class EPicker : Picker
    {
        public TextAlignment Alignment
        {
            get => HorizontalTextAlignment;
            set => HorizontalTextAlignment = value;
        }
    }
}
