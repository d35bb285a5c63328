/*
 * Builds a list cell showing a large title above a row of three small figures (requested,
 * transferred and remaining) placed at the start, centre and end. The whole view tree is built
 * once in the constructor. Every shown value comes from bindings to the cell's BindingContext,
 * which is expected to be a RequestCardViewCellModel; so do the title's line break mode, the
 * background colour and the height. Changing the context updates the labels without rebuilding the
 * layout.
 */
using Xamarin.Forms;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.ViewModels;

namespace GARMEVIO.Mobile.Core.Cells
{
    public class RequestCardViewCell : ViewCell
    {
        /// <summary>
        /// Typed view of the binding context; it is null when the context is unset or of another
        /// type, because the as-cast does not throw.
        /// </summary>
        public RequestCardViewCellModel ViewModel => BindingContext as RequestCardViewCellModel;

        public RequestCardViewCell()
        {
            var titleLabel = new ELabel
            {
                FontSize = AppInfo.Material.Font.Large
            };

            var requested = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Small
            };

            var transferred = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Small
            };

            var remaining = new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Small
            };
            var numbers = new EStackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children = { requested, transferred, remaining }
            };


            // nameof only yields the property name as a path string and never reads ViewModel, so
            // these bindings can be set while the context is still null.
            titleLabel.SetBinding(Label.TextProperty, nameof(ViewModel.Title));
            requested.SetBinding(Label.TextProperty, nameof(ViewModel.RequestedText));
            transferred.SetBinding(Label.TextProperty, nameof(ViewModel.TransferredText));
            remaining.SetBinding(Label.TextProperty, nameof(ViewModel.RemainingText));

            titleLabel.SetBinding(Label.LineBreakModeProperty,nameof(ViewModel.TitleLineBreakMode));

            // Layout our parent view
            var parentLayout = new EStackLayout
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = AppInfo.Material.Size.CellHeightMedium,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width,
                Children =
                {

                    new EStackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Children =
                        {
                            titleLabel,
                            numbers
                        }
                    }
                }
            };

            parentLayout.SetBinding(VisualElement.BackgroundColorProperty, nameof(ViewModel.CellBackgroundColour));

            // Once the bound model provides CellHeight, this binding replaces the fixed
            // CellHeightMedium height request set above, so each row can size itself.
            parentLayout.SetBinding(VisualElement.HeightRequestProperty, nameof(ViewModel.CellHeight));

            View = parentLayout;
        }
    }
}
