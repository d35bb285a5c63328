/*
 * Builds a bold form heading with a quantity badge on the right, in a row of height
 * CellHeightSmall. The label text binds to Label, and the badge text and visibility bind to
 * QuantityValue and ShowBadge. Although the nameof expressions name two model types, the paths are
 * plain strings, so one BindingContext must expose all three names.
 */
using GARMEVIO.Mobile.Core.Controls;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Cells
{
    public class FormLabelViewCell : ViewCell
    {
        public FormLabelViewCell()
        {
            var label = new ELabel
            {
                FontAttributes = FontAttributes.Bold,
            };
            
            // The badge is built with 24 and the medium font size and filled with
            // ComplimentaryColour; ShowBadge decides whether it appears at all.
            var badge = new Badge(24, AppInfo.Material.Font.Medium)
            {
                BoxColor = AppInfo.Material.Colour.ComplimentaryColour
            };

            label.SetBinding(Label.TextProperty, nameof(ViewModels.LabelViewModel.Label));
            badge.SetBinding(Badge.TextProperty, nameof(ViewModels.FormLabelViewCellModel.QuantityValue));
            badge.SetBinding(VisualElement.IsVisibleProperty, nameof(ViewModels.FormLabelViewCellModel.ShowBadge));
            
            // Inside PaddingLarge on both sides, the label column takes 80% of screen width and
            // the badge column 20%, end-aligned and vertically centred; a 360-wide screen gives
            // 288 and 72.
            var formLabel = new EStackLayout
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
                                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.8,
                                Children =
                                {
                                    label,
                                }
                            },

                           new EStackLayout
                            {
                                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.2,
                                HorizontalOptions = LayoutOptions.EndAndExpand,
                                VerticalOptions = LayoutOptions.Center,
                                Children =
                                {
                                    badge
                                }
                            }

                        }
                    }
                }
            };
            
            // The finished row becomes the cell's visible content.
            View = formLabel;
        }
    }
}
