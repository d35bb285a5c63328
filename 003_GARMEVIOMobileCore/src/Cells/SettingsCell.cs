/*
 * Builds a one-row settings cell whose bound views are a left label, a right label and a trailing
 * icon. The cell becomes its own binding context, so each view reads the cell's own properties.
 * Every setter notifies only on a real change, which lets the bindings made in the constructor
 * refresh the matching label, layout or image. Setting a property after construction updates the
 * views already on screen.
 */
using System;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Forms;
using GARMEVIO.Mobile.Core.Controls;

namespace GARMEVIO.Mobile.Core.Cells
{
    /// <summary>
    /// Public properties are plain CLR properties with change notification rather than bindable
    /// properties, so they work as binding sources for the views inside the cell.
    /// </summary>
    public class SettingsCell : EViewCell
    {
        private bool hasDisclosure;
        /// <summary>
        /// The has disclosure
        /// </summary>
        public bool HasDisclosure
        {
            get { return hasDisclosure; }
            set
            {
                // Skipping equal values avoids notifying the bound labels again when the same
                // value is assigned twice.
                if (hasDisclosure == value) return;
                hasDisclosure = value;
                OnPropertyChanged(nameof(HasDisclosure));
            }
        }

        private string leftText;
        /// <summary>
        /// The left text
        /// </summary>
        public string LeftText
        {
            get { return leftText; }
            set
            {
                if (string.Equals(leftText, value, StringComparison.Ordinal)) return;
                leftText = value;
                OnPropertyChanged(nameof(LeftText));
            }
        }

        private string rightText;
        /// <summary>
        /// The right text
        /// </summary>
        public string RightText
        {
            get { return rightText; }
            set
            {
                if (string.Equals(rightText, value, StringComparison.Ordinal)) return;
                rightText = value;
                OnPropertyChanged(nameof(RightText));
            }
        }

        private Color customBackgroundColor;
        /// <summary>
        /// The background color
        /// </summary>
        public Color CustomBackgroundColor
        {
            get { return customBackgroundColor; }
            set
            {
                // Color equality compares its components, so assigning an equal color built a
                // different way does not notify.
                if (customBackgroundColor == value) return;
                customBackgroundColor = value;
                OnPropertyChanged(nameof(CustomBackgroundColor));
            }
        }

        private Color textColor;
        /// <summary>
        /// The text color
        /// </summary>
        public Color TextColor
        {
            get { return textColor; }
            set
            {
                if (textColor == value) return;
                textColor = value;
                OnPropertyChanged(nameof(TextColor));
            }
        }

        private string iconUrl;
        /// <summary>
        /// The image source
        /// </summary>
        public string IconUrl
        {
            get { return iconUrl; }
            set
            {
                if (string.Equals(iconUrl, value, StringComparison.Ordinal)) return;
                iconUrl = value;
                OnPropertyChanged(nameof(IconUrl));
            }
        }

        private TextAlignment horizontalAlignment;
        /// <summary>
        /// The horizontal alignment
        /// </summary>
        public TextAlignment HorizontalAlignment
        {
            get { return horizontalAlignment; }
            set
            {
                if (horizontalAlignment == value) return;
                horizontalAlignment = value;
                OnPropertyChanged(nameof(HorizontalAlignment));
            }
        }

        private TextAlignment verticalAlignment;
        /// <summary>
        /// The vertical alignment
        /// </summary>
        public TextAlignment VerticalAlignment
        {
            get { return verticalAlignment; }
            set
            {
                if (verticalAlignment == value) return;
                verticalAlignment = value;
                OnPropertyChanged(nameof(VerticalAlignment));
            }
        }

        public SettingsCell()
        {
            // Pointing the context at the cell itself makes every Binding below resolve against
            // the properties declared in this class.
            BindingContext = this;

            // Only the vertical alignment gets an explicit start value. HorizontalAlignment keeps
            // the enum default, TextAlignment.Start, until it is set.
            VerticalAlignment = TextAlignment.Center;

            //Initialize
            ELabel left = new ELabel(false, false) {
                HorizontalTextAlignment = TextAlignment.Start,
                FontSize = AppInfo.Material.Font.Small,
            };

            // The right label takes half the screen width, for example 200 units on a 400-wide
            // screen, whatever the left text's length.
            ELabel right = new ELabel(false,false) {
                WidthRequest = (AppInfo.DeviceSpec.ScreenSize.Width) / 2,
                FontSize = AppInfo.Material.Font.Small,
                HorizontalTextAlignment = TextAlignment.Start,
            };
            // Rendering of the image depends on IconUrl, bound below, where the binding turns the
            // string into the image source.
            Image img = new Image {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.CenterAndExpand,
            };

            // Lays out a horizontal row: the left label first, then a stack that expands into the
            // free space and is inset from the left by ThumbnailRightPadding to hold the right
            // label, then an end-aligned stack holding the icon.
            EStackLayout content = new EStackLayout {
                Orientation = StackOrientation.Horizontal,
                Children = {
                    left, new EStackLayout {
                        Padding = new Thickness(AppInfo.Material.Size.ThumbnailRightPadding, 0, 0, 0),
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        Children = {
                            right
                        },
                    },new EStackLayout
                {
                    HorizontalOptions = LayoutOptions.End, Children = { img }
                },
                },
            };
            // Gives the row a fixed height of CellHeightSmall, with PaddingLarge on the left and
            // right and PaddingSmall on the top and bottom.
            var frameContent = new EStackLayout() {
                HeightRequest = AppInfo.Material.Size.CellHeightSmall,
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge,
                                  AppInfo.Material.Size.PaddingSmall),
                Children = { content },
            };

            //Binding Text
            left.SetBinding(Label.TextProperty, new Binding(nameof(LeftText)));
            // Both labels share the same alignment, color and background bindings, so a single
            // property change restyles the left and right text together.
            left.SetBinding(Label.HorizontalTextAlignmentProperty, new Binding(nameof(HorizontalAlignment)));
            left.SetBinding(Label.VerticalTextAlignmentProperty, new Binding(nameof(VerticalAlignment)));
            left.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor)));
            left.SetBinding(Label.BackgroundColorProperty, new Binding(nameof(CustomBackgroundColor)));
            right.SetBinding(Label.TextProperty, new Binding(nameof(RightText)));
            right.SetBinding(Label.HorizontalTextAlignmentProperty, new Binding(nameof(HorizontalAlignment)));
            right.SetBinding(Label.VerticalTextAlignmentProperty, new Binding(nameof(VerticalAlignment)));
            right.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor)));
            right.SetBinding(Label.BackgroundColorProperty, new Binding(nameof(CustomBackgroundColor)));
            // The background is bound on the row and on the outer stack as well as on the labels,
            // so the whole cell area, padding included, takes CustomBackgroundColor.
            content.SetBinding(Label.BackgroundColorProperty, new Binding(nameof(CustomBackgroundColor)));
            frameContent.SetBinding(Label.BackgroundColorProperty, new Binding(nameof(CustomBackgroundColor)));
            img.SetBinding(Image.SourceProperty, new Binding(nameof(IconUrl)));
       
            // The padded outer stack becomes the cell's view. The inner row and the labels are
            // reached only through it.
            View = frameContent;
      }
    }
}
