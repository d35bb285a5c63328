/*
 * Builds a list cell for a ReturnCardViewCellModel: a large title over a horizontal row of three
 * small labels bound to the requested, transferred and remaining texts, placed at start, centre
 * and end. All controls are created once in the constructor. Their content, the title's line break
 * mode, the background colour and the height all arrive through bindings, so a new BindingContext
 * refreshes the cell in place.
 */
using GARMEVIO.Mobile.Core.Cells.Model;
using GARMEVIO.Mobile.Core.Controls;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Cells
{
    public class ReturnCardViewCell : ViewCell
    {
        /// <summary>
        /// Returns null rather than throwing when BindingContext is missing or not a
        /// ReturnCardViewCellModel.
        /// </summary>
        public ReturnCardViewCellModel ViewModel => BindingContext as ReturnCardViewCellModel;

        public ReturnCardViewCell()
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


            // Paths come from nameof, which is resolved at compile time, so ViewModel is not read
            // and a null context at construction does no harm; renaming a model property keeps
            // these paths in step.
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

            // Once the model supplies CellHeight, it takes over from the CellHeightMedium default
            // given in the initializer.
            parentLayout.SetBinding(VisualElement.HeightRequestProperty, nameof(ViewModel.CellHeight));

            // The finished tree becomes the cell's content only after every binding is attached.
            View = parentLayout;
        }
    }
}
