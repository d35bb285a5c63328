/*
 * Shows a read-only label and value pair from its BindingContext, coloured by bound properties. It
 * has an underline that appears only while EditingCell is true. Nothing is written back to the
 * view model and no events are handled.
 */
using Xamarin.Forms;
using static Xamarin.Forms.VisualElement;

namespace GARMEVIO.Mobile.Core.Cells
{
    public class DataViewCell : ViewCell
    {
        public DataViewCell()
        {
            var label = new Controls.ELabel(false, false);

            var value = new Controls.ELabel(false, false);

            // The underline asks for the full screen width; the surrounding padding and stacks
            // decide how much of it is shown.
            var line = new BoxView { Color = AppInfo.Material.Colour.ComplimentaryColour, HeightRequest = 2, WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width };

            label.SetBinding(Label.TextProperty, "Label");
            value.SetBinding(Label.TextProperty, "Value");
            value.SetBinding(Label.HorizontalTextAlignmentProperty, "HorizontalAlignment");
            label.SetBinding(Label.TextProperty, "Label");
            label.SetBinding(Label.TextColorProperty, "LabelColor");
            value.SetBinding(Label.TextProperty, "Value");
            value.SetBinding(Label.TextColorProperty, "ValueColor");
            this.SetBinding(ClassIdProperty, "RowItemClassId");
            line.SetBinding(IsVisibleProperty, "EditingCell");

            View = new Controls.EStackLayout
            {
                HeightRequest = AppInfo.Material.Size.CellHeightSmall,
                Children =
                {
                    new Controls.EStackLayout
                    {
                        // Horizontal padding only, so the row's height stays at CellHeightSmall.
                        Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, 0),
                        Children =
                        {
                            new Controls.EStackLayout
                            {
                                Children =
                                {
                                    label,value,line
                                }
                            },
                        }
                    }
                }
            };
        }
    }
}
