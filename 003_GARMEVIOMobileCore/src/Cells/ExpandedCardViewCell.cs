/*
 * Builds a two-part list cell for an ExpandedCardViewCellModel. The top area is a card row with an
 * optional thumbnail, title and detail text, a quantity label and a tappable icon, overlaid by
 * picked, counted and verified stamp images. Below it is a row of three tag and amount pairs.
 * Every view is created once in the constructor and filled only through bindings by property name,
 * so the content follows the cell's BindingContext and its property changes. Sizes come from
 * AppInfo material constants and fractions of the device screen width, and the icon's Clicked
 * handler runs the model's ClickedIcon command.
 */
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

using Image = Xamarin.Forms.Image;

namespace GARMEVIO.Mobile.Core.Cells
{
    public class ExpandedCardViewCell : ViewCell
    {
        /// <summary>
        /// Cast with as, so this is null whenever BindingContext is absent or of another type; the
        /// bindings use it only inside nameof, but the icon click handler dereferences it.
        /// </summary>
        public ExpandedCardViewCellModel ViewModel => BindingContext as ExpandedCardViewCellModel;

        public ExpandedCardViewCell()
        {
            // AspectFit scales the thumbnail to fit within ThumbnailWideWidth while keeping its
            // proportions.
            var cellIconImage = new Image
            {
                WidthRequest = AppInfo.Material.Size.ThumbnailWideWidth,
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };

            // Wraps the thumbnail in a column requested at a fifth of the screen width; its
            // IsVisible binding to HasImage hides the whole column, right padding included, when
            // there is no image.
            var imageCell = new EStackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0, 0, AppInfo.Material.Size.ThumbnailRightPadding, 0),
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.2,
                Children = {cellIconImage}
            };

            var labelCell = new ELabel
            {
                FontSize = AppInfo.Material.Font.Large,
            };

            var detailLabelCell = new Label
            {
                TextColor = AppInfo.Material.Colour.TextGrey,
                FontSize = AppInfo.Material.Font.Medium,
            };

            // The button's height equals CellHeightLarge, so the tap target spans the full height
            // of the top row.
            var iconCell = new EImageButton
            {
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                WidthRequest = AppInfo.Material.Size.IconWidth,
                HeightRequest = AppInfo.Material.Size.CellHeightLarge
            };

            // NoWrap keeps the quantity on one line, and its width is screen width divided by 4.5,
            // e.g. 360 gives 80.
            var quantity = new ELabel
            {
                FontSize = AppInfo.Material.Font.Medium,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.NoWrap,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width / 4.5,
            };

            // nameof yields only the member name as a string; each path is looked up at run time
            // on whatever object is the BindingContext, so any context exposing properties with
            // these names fills the cell.
            cellIconImage.SetBinding(Image.SourceProperty, nameof(ViewModel.ImageUrl));
            imageCell.SetBinding(VisualElement.IsVisibleProperty, nameof(ViewModel.HasImage));
            labelCell.SetBinding(Label.TextProperty, nameof(ViewModel.Title));
            labelCell.SetBinding(Label.TextColorProperty, nameof(ViewModel.TextColor));
            detailLabelCell.SetBinding(Label.TextProperty, nameof(ViewModel.Detail));
            detailLabelCell.SetBinding(Label.TextColorProperty, nameof(ViewModel.DetailTextColor));
            labelCell.SetBinding(Label.LineBreakModeProperty, nameof(ViewModel.TitleLineBreakMode));
            detailLabelCell.SetBinding(Label.LineBreakModeProperty, nameof(ViewModel.DetailLineBreakMode));
            iconCell.SetBinding(VisualElement.IsVisibleProperty, nameof(ViewModel.HasIcon));
            iconCell.SetBinding(Image.SourceProperty, nameof(ViewModel.IconUrl));
            iconCell.SetBinding(EImageButton.IsClickableProperty, nameof(ViewModel.IconClickable));
            // The quantity text goes through a TextBindingConverter built with "Qty: " and true
            // rather than showing QuantityValue as is, while its visibility is driven separately
            // by ShowBadge.
            quantity.SetBinding(Label.TextProperty, nameof(ViewModel.QuantityValue), converter: new TextBindingConverter("Qty: ", true));
            quantity.SetBinding(VisualElement.IsVisibleProperty, nameof(ViewModel.ShowBadge));

            // Executes ClickedIcon with a null parameter through ViewModel, so a tap requires the
            // BindingContext to be an ExpandedCardViewCellModel with ClickedIcon set; whether the
            // button reacts is bound from IconClickable above.
            iconCell.Clicked += (s, e) => { ViewModel.ClickedIcon.Execute(null); };

            // Top row at fixed CellHeightLarge: thumbnail column, then title over detail in a
            // column requested at 70% of screen width, then quantity and icon in an end-aligned
            // column requested at 10%.
            var firstRowLayout = new EStackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                HeightRequest = AppInfo.Material.Size.CellHeightLarge,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width,
                Children =
                {
                    imageCell,
                    new EStackLayout
                    {
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.7,
                        Children = {labelCell, detailLabelCell}
                    },
                    new EStackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.1,
                        Children = {quantity, iconCell}
                    }
                }
            };

            // CellBackgroundColour is bound here and again on outerContainer, so the top row and
            // the padded area around the cell share one colour.
            firstRowLayout.SetBinding(VisualElement.BackgroundColorProperty, nameof(ViewModel.CellBackgroundColour));

            // The picked stamp is drawn at half scale and is given the same full bounds as the row
            // below, so it sits over the row and shows only while IsPicked is true.
            var checkImage = new Image
            {
                HeightRequest = AppInfo.Material.Size.CellHeightLarge,
                Source = AppInfo.Material.Icons.PickedStamp,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.2,
                Scale = 0.5
            };

            checkImage.SetBinding(VisualElement.IsVisibleProperty, nameof(ViewModel.IsPicked));

            // The counted stamp shows only while IsCounted is true; its placement comes from the
            // layout bounds below, not from this WidthRequest alone.
            var countedImage = new Image
            {
                HeightRequest = AppInfo.Material.Size.CellHeightLarge,
                HorizontalOptions = LayoutOptions.Center,
                Source = AppInfo.Material.Icons.CountedStamp,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.35
            };

            countedImage.SetBinding(VisualElement.IsVisibleProperty, nameof(ViewModel.IsCounted));

            var verifiedImage = new Image
            {
                HeightRequest = AppInfo.Material.Size.CellHeightLarge,
                HorizontalOptions = LayoutOptions.Center,
                Source = AppInfo.Material.Icons.VerifiedStamp,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.35
            };

            verifiedImage.SetBinding(VisualElement.IsVisibleProperty, nameof(ViewModel.IsVerified));

            // The All flag makes every bound value a proportion of the AbsoluteLayout's size
            // instead of device units.
            AbsoluteLayout.SetLayoutFlags(firstRowLayout, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutFlags(checkImage, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutFlags(countedImage, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutFlags(verifiedImage, AbsoluteLayoutFlags.All);

            // The row and picked stamp fill the whole layout. The counted and verified stamps take
            // 60% of width and height. A proportional x puts a child at (layoutWidth − childWidth)
            // × 0.85, so a 400-wide layout gives a 240-wide stamp at x = 136, and y 0.5 centres it
            // vertically.
            AbsoluteLayout.SetLayoutBounds(firstRowLayout, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutBounds(checkImage, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutBounds(countedImage, new Rectangle(0.85, 0.5, 0.6, 0.6));
            AbsoluteLayout.SetLayoutBounds(verifiedImage, new Rectangle(0.85, 0.5, 0.6, 0.6));

            // Later children draw over earlier ones, so all stamps appear above the row. The
            // counted and verified stamps share bounds and overlap if both are visible.
            var absoluteLayout = new AbsoluteLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = {firstRowLayout, checkImage, countedImage, verifiedImage}

            };

            // Holds the overlaid card area at CellHeightLarge above the amounts row.
            var firstLayout = new EStackLayout
            {
                HeightRequest = AppInfo.Material.Size.CellHeightLarge,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = {absoluteLayout}
            };

            // Three columns, each with a tag label aligned to its end beside an amount label
            // aligned to its start, so tag and value meet mid-column; CenterAndExpand shares spare
            // width among the columns.
            var lastLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width,
                Children =
                {
                    new StackLayout
                    {
                        // Each label is configured in its initializer, then gets its Text binding
                        // through Do, which keeps the binding inside the Children list.
                        Children =
                        {
                            new ELabel()
                            {
                                // Tags use SecondaryDark, while the amount labels keep the default
                                // text colour.
                                TextColor = AppInfo.Material.Colour.SecondaryDark,
                                HorizontalTextAlignment = TextAlignment.End,
                            }
                            .Do(c => c.SetBinding(Label.TextProperty, nameof(ViewModel.LeftLabelTag))),
                            new ELabel()
                            {
                                HorizontalTextAlignment = TextAlignment.Start,
                            }
                            .Do(c => c.SetBinding(Label.TextProperty, nameof(ViewModel.LeftAmount)))
                        },
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.CenterAndExpand
                    },

                    new StackLayout
                    {
                        Children =
                        {
                            new ELabel()
                            {
                                TextColor = AppInfo.Material.Colour.SecondaryDark,
                                HorizontalTextAlignment = TextAlignment.End,
                            }
                            .Do(c => c.SetBinding(Label.TextProperty, nameof(ViewModel.MiddleLabelTag))),
                            new ELabel()
                            {
                                HorizontalTextAlignment = TextAlignment.Start,
                            }
                            .Do(c => c.SetBinding(Label.TextProperty, nameof(ViewModel.MiddleAmount))),
                        },
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.CenterAndExpand
                    },

                    new StackLayout
                    {
                        Children =
                        {
                            new ELabel()
                            {
                                TextColor = AppInfo.Material.Colour.SecondaryDark,
                                HorizontalTextAlignment = TextAlignment.End,
                            }
                            .Do(c => c.SetBinding(Label.TextProperty, nameof(ViewModel.RightLabelTag))),
                            new ELabel()
                            {
                                HorizontalTextAlignment = TextAlignment.Start,
                            }
                            .Do(c => c.SetBinding(Label.TextProperty, nameof(ViewModel.RightAmount))),
                        },
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.CenterAndExpand
                    },
                }
            };

            // Stacks the card area over the amounts row with no spacing between them, padded
            // PaddingLarge horizontally and PaddingSmall vertically.
            var outerContainer = new StackLayout
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                Spacing = 0,
                Orientation = StackOrientation.Vertical,
                Children = {firstLayout, lastLayout}
            };

            outerContainer.SetBinding(VisualElement.BackgroundColorProperty, nameof(ViewModel.CellBackgroundColour));
            // The model's CellHeight sets the height requested for the whole cell.
            outerContainer.SetBinding(VisualElement.HeightRequestProperty, nameof(ViewModel.CellHeight));
            
            // The outer container becomes the cell's visible content.
            View = outerContainer;
        }
    }
}
