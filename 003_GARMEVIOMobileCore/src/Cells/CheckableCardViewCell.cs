/*
 * Builds a list cell for a checkable item, with a thumbnail, title, detail, optional info button,
 * and an optional quantity row. It reads everything it shows through string-path bindings on the
 * cell's BindingContext. Taps and quantity edits go back to that context as
 * CheckableCardViewCellModel through its CheckedItem and ClickedIcon commands and FireOnChecked.
 * The check icon is drawn on top of the thumbnail in one absolute-layout overlay. Below the main
 * row sit the quantity entry row and a quantity label, each shown or hidden by its own bound flag.
 */
using System.Threading.Tasks;
using Xamarin.Forms;
using static Xamarin.Forms.VisualElement;

namespace GARMEVIO.Mobile.Core.Cells
{
    public class CheckableCardViewCell : ViewCell
    {
        /// <summary>
        /// Cast with `as`, so this is null whenever the BindingContext is unset or is some other
        /// type; each access re-reads the current context rather than caching it.
        /// </summary>
        public ViewModels.CheckableCardViewCellModel ViewModel => BindingContext as ViewModels.CheckableCardViewCellModel;
        public CheckableCardViewCell()
        {
            //Build UI
            var thumbnail = new Image
            {
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = AppInfo.Material.Size.ThumbnailWidth
            };

            var thumbLayout = new Controls.EStackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Children = { thumbnail }
            };

            var title = new Controls.ELabel(false, false)
            {
                FontSize = AppInfo.Material.Font.Medium,
                MaxLines = 2,
                LineBreakMode = LineBreakMode.WordWrap
            };

            var iconImage = new Controls.EImageButton
            {
                WidthRequest = AppInfo.Material.Size.ThumbnailWidth,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Source = AppInfo.Material.Icons.Info
            };

            var detail = new Label
            {
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Small
            };

            var checkIcon = new Controls.EImageButton
            {
                WidthRequest = AppInfo.Material.Size.ThumbnailWidth,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };


            // These paths are resolved against whatever BindingContext the cell is given, so they
            // must match the view model's property names exactly; a misspelt path does not throw,
            // and the control just keeps its default value.
            iconImage.SetBinding(ClassIdProperty, "IconImageClassId");
            iconImage.SetBinding(IsVisibleProperty, "HasIcon");
            thumbnail.SetBinding(Image.SourceProperty, "ImageUrl");
            title.SetBinding(Label.TextProperty, "Title");
            detail.SetBinding(Label.TextProperty, "Detail");
            title.SetBinding(Label.TextColorProperty, "TextColor");
            detail.SetBinding(Label.TextColorProperty, "TextColor");
            checkIcon.SetBinding(Image.SourceProperty, "CheckboxIconPath");

            // The lambdas read ViewModel at tap time, so a recycled cell runs the command of the
            // item it is currently bound to, not the one it was built for.
            checkIcon.Clicked += (s, e) => ViewModel.CheckedItem.Execute(null);
            iconImage.Clicked += (s, e) => ViewModel.ClickedIcon.Execute(null);


            #region Icon layout
            // PositionProportional with 0.5, 0.5 and AutoSize centres the thumbnail inside the
            // overlay at its natural size.
            AbsoluteLayout.SetLayoutFlags(thumbLayout, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(thumbLayout, new Rectangle(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

            // With all flags proportional, the bounds (0, 0, 0.5, 0.5) put the check icon in the
            // top-left quarter of the overlay, at half its width and height.
            AbsoluteLayout.SetLayoutFlags(checkIcon, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(checkIcon, new Rectangle(0, 0, 0.5, 0.5));

            // The check icon is added after the thumbnail, so it is drawn over it. The width adds
            // ThumbnailRightPadding and the same amount is set as right padding, so the thumbnail
            // area stays ThumbnailWidth square; for example, 40 plus 8 gives a 48-wide overlay
            // with a 40-wide content area.
            var iconOverlay = new AbsoluteLayout
            {
                WidthRequest = AppInfo.Material.Size.ThumbnailWidth + AppInfo.Material.Size.ThumbnailRightPadding,
                HeightRequest = AppInfo.Material.Size.ThumbnailWidth,
                Padding = new Thickness(0, 0, AppInfo.Material.Size.ThumbnailRightPadding, 0),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children =
                {
                    thumbLayout,
                    checkIcon
                }
            };
            #endregion

            #region Share layout
            var shareSection = new Controls.EStackLayout
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            shareSection.BackgroundColor = AppInfo.Material.Colour.PrimaryBackground;
            // The info button is bound to HasIcon, but only the button is hidden; this wrapper and
            // the share section stay in the row either way.
            shareSection.Children.Add(new Controls.EStackLayout
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Children = { iconImage }
            });
            #endregion

            #region Stack Layout
            var stackLayout = new Controls.EStackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            stackLayout.BackgroundColor = AppInfo.Material.Colour.PrimaryBackground;
            stackLayout.HeightRequest = AppInfo.Material.Size.CellHeightMedium;
            // Fixing the row to the full screen width, rather than the parent's width, makes the
            // three horizontal children share that width.
            stackLayout.WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width;

            stackLayout.Children.Add(iconOverlay);
            stackLayout.Children.Add(new Controls.EStackLayout()
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width - AppInfo.Material.Size.ThumbnailWidth,
                Children =
                {
                    title, detail
                }
            });
            stackLayout.Children.Add(shareSection);
            #endregion

            #region Additions layout
            var expectedText = new Controls.ELabel(false, false)
            {
                HorizontalOptions = LayoutOptions.Start,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width - AppInfo.Material.Size.IconWidth
            };
            // OneWay: the view model drives whether the expected text shows and what it says; the
            // label never writes back.
            expectedText.SetBinding(IsVisibleProperty, "ShowExpected", BindingMode.OneWay);
            expectedText.SetBinding(Label.TextProperty, "ExpectedText", BindingMode.OneWay);

            var quantityText = new Controls.ELabel(false, false)
            {
                HorizontalOptions = LayoutOptions.End,
            };
            quantityText.SetBinding(Label.TextProperty, "QuantityText", BindingMode.TwoWay);

            // Numeric keyboard with a six-character limit; the width is a quarter of the screen,
            // independent of the label widths beside it.
            var quantityEntry = new Controls.EEntry()
            {
                HorizontalOptions = LayoutOptions.End,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width / 4,
                Keyboard = Keyboard.Numeric,
                CharacterLimit = 6,
            };
            // The check is fired 150 ms after focus leaves, and ViewModel is re-read after the
            // wait, so it acts on whatever context the cell has at that moment and is skipped if
            // the context was cleared meanwhile.
            quantityEntry.Unfocused += async (sender, args) =>
            {
                await Task.Delay(150);
                if (ViewModel != null)
                    ViewModel.FireOnChecked(true);
            };
            quantityEntry.SetBinding(Entry.PlaceholderProperty, "QuantityEntryText", BindingMode.TwoWay);
            // TwoWay, so what the user types lands in QuantityInput, which FireOnChecked can then
            // read.
            quantityEntry.SetBinding(Entry.TextProperty, "QuantityInput", BindingMode.TwoWay);

            var quantityLayout = new Controls.EStackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Children =
                {
                    expectedText,
                    quantityText,
                    quantityEntry
                }
            };
            // One flag hides the expected text, quantity text and entry together.
            quantityLayout.SetBinding(IsVisibleProperty, "HasQuantityField");


            // Despite its name this is a single label; its text, colour and visibility are all
            // driven by the view model.
            var quantityStack = new Controls.ELabel(false, false)
            {
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            quantityStack.SetBinding(Label.TextProperty, "QuantityString");
            quantityStack.SetBinding(IsVisibleProperty, "ShowBadge");
            quantityStack.SetBinding(Label.TextColorProperty, "QuantityTextColor");

            #endregion

            #region Main layout
            // Thickness with two values gives PaddingLarge on the left and right and PaddingSmall
            // on the top and bottom. The children stack vertically in this order: the main row,
            // the quantity row, then the quantity label.
            View = new Controls.EStackLayout
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                Children =
                {
                    stackLayout,
                    quantityLayout,
                    quantityStack
                }
            };
            #endregion
        }
    }
}
