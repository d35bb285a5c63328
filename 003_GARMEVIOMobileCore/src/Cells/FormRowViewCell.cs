/*
 * Builds a two-column form row with a bold caption on the left and a value on the right, at
 * CellHeightSmall. Caption, value and the value's horizontal text alignment bind to Label, Value
 * and HorizontalAlignment on the BindingContext, so the model decides how values line up.
 */
using GARMEVIO.Mobile.Core.Controls;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Cells
{
    public class FormRowViewCell : ViewCell
    {
        public FormRowViewCell()
        {
            var label = new ELabel
            {
                FontAttributes = FontAttributes.Bold,
            };
            
            // The value label is half the screen width, matching its column, so the bound
            // alignment has the whole column to work in.
            var value = new ELabel
            {
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.5
            };

            label.SetBinding(Label.TextProperty, nameof(ViewModels.LabelViewModel.Label));
            value.SetBinding(Label.TextProperty, nameof(ViewModels.LabelViewModel.Value));
            value.SetBinding(Label.HorizontalTextAlignmentProperty, nameof(ViewModels.LabelViewModel.HorizontalAlignment));
            
            var formRow = new EStackLayout
            {
                HeightRequest = AppInfo.Material.Size.CellHeightSmall,
                Children =
                {
                    new EStackLayout
                    {
                        Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, 0),
                        Orientation = StackOrientation.Horizontal,
                        Children =
                        {
                            new Controls.EStackLayout
                            {
                                // The caption column at 40% and the value column at 50% together
                                // take 90% of the screen width; on a 360-wide screen that is 144
                                // and 180.
                                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.4,
                                Children =
                                {
                                    label,
                                }
                            },

                            new EStackLayout
                            {
                                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.5,
                                Orientation = StackOrientation.Horizontal,
                                Children =
                                {
                                    value,
                                }
                            },
                        }
                    }
                }
            };
            
            // The finished row becomes the cell's visible content.
            View = formRow;
        }
    }
}
