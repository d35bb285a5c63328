using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// RadioButton with its label as Text and its state as Checked; buttons in the same layout
    /// form one group.
    /// </summary>
    public class CustomRadioButton : RadioButton
    {
        public string Text
        {
            get => Content as string;
            set => Content = value;
        }

        public bool Checked
        {
            get => IsChecked;
            set => IsChecked = value;
        }
    }
}
