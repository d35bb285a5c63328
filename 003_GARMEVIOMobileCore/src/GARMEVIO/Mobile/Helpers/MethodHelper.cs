/*
 * Builds Xamarin.Forms layouts for wizard-style and framed screen pieces, plus a text-shortening
 * helper. Each builder creates a fresh tree of StackLayout or EStackLayout, ELabel and Image
 * views. Colours and font sizes come from AppInfo.Material, and most widths from
 * AppInfo.DeviceSpec.ScreenSize.Width, read when each view is built. The frame builders wrap the
 * finished tree in an EFrame. No state is kept between calls, and two of the builders restyle a
 * Label the caller passes in rather than creating one.
 */
using System;
using GARMEVIO.Mobile.Core;
using GARMEVIO.Mobile.Core.Controls;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Helpers
{
    /// <summary>
    /// Extension methods.
    /// Centralize common methods used in the application.
    /// </summary>
    public static class MethodHelper
    {
        /// <summary>
        /// AsStackLayout
        /// Convert to a stack layout without padding
        /// </summary>
        public static StackLayout AsStackLayout(this View source, int padding = 0)
        {
            // Makes the view the only child of a new layout, with equal padding on all four sides:
            // padding 8 gives Thickness(8), and the default 0 adds no space.
            var theLayout = new StackLayout();
            theLayout.Children.Add(source);
            theLayout.Padding = new Thickness(padding);

            return theLayout;
        }

        /// <summary>
        /// CreateFrame
        /// Create a wizard type frame
        /// </summary>
        public static EFrame CreateFrame(string labelText, Label label)
        {
            // The caller's label is restyled in place and then placed in the frame, so the caller
            // keeps a reference it can later use to change the shown value.
            label.TextColor = AppInfo.Material.Colour.PrimaryDark;
            label.FontAttributes = FontAttributes.Bold;
            label.FontSize = 16.0;

            // The outer horizontal row asks for half the screen width, for example 200 on a
            // 400-wide screen.
            var eStackLayout = new StackLayout
            {
                Children = {
                    new StackLayout {
                        // This inner stack keeps StackLayout's default vertical orientation, so
                        // the passed label sits above the smaller caption. StartAndExpand lets it
                        // take the spare width of the outer row.
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        Padding = new Thickness(5),
                        Children = {
                            label,
                            new ELabel(removeSpaces: false)
                            {
                                Text = labelText,
                                TextColor = AppInfo.Material.Colour.BlueGrey,
                                FontAttributes = FontAttributes.Bold,
                                FontSize = 13
                            }
                        },
                    }
                },
                Padding = new Thickness(5),
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width / 2,
                BackgroundColor = Color.White,
                Orientation = StackOrientation.Horizontal
            };

            return new EFrame(eStackLayout);
        }

        /// <summary>
        /// CreateFrame
        /// Create a wizard type frame
        /// </summary>
        public static EFrame CreateFrame(string labelText, string imageUrl)
        {
            // Same half-width row as the label overload, but its content is a 20-wide image
            // followed by a size 16 title. The two sit side by side because this inner stack is
            // horizontal.
            var eStackLayout = new StackLayout
            {
                Children = {
                    new StackLayout {
                        Orientation = StackOrientation.Horizontal,
                        VerticalOptions = LayoutOptions.Center,
                        Padding = new Thickness(5),
                        Children = {
                            new Image { Source = imageUrl, WidthRequest = 20 },
                            new ELabel(removeSpaces: false)
                            {
                                Text = labelText,
                                TextColor = AppInfo.Material.Colour.DarkBlue,
                                FontAttributes = FontAttributes.Bold,
                                FontSize = 16
                            }
                        },
                    }
                },
                Padding = new Thickness(5),
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width / 2,
                BackgroundColor = AppInfo.Material.Colour.SecondaryBackground,
                Orientation = StackOrientation.Horizontal
            };

            return new EFrame(eStackLayout);
        }


        /// <summary>
        /// CreateFloatingFrame
        /// Create a frame that will be dropped on the bottom of the screen
        /// </summary>
        public static EFrame CreateFloatingFrame(string labelText)
        {
            // Unlike both CreateFrame overloads, this row sets no WidthRequest, so its width is
            // left to its text and the layout that holds the frame. Only one label is shown.
            var eStackLayout = new StackLayout
            {
                Children
                =
                {
                    new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        VerticalOptions = LayoutOptions.Center,
                        Children = {
                            new ELabel(removeSpaces: false)
                            {
                                // Centring applies to the label inside its horizontal row; that
                                // row has no padding of its own, only the outer stack's 5.
                                HorizontalOptions = LayoutOptions.Center,
                                Text = labelText,
                                TextColor = AppInfo.Material.Colour.DarkBlue,
                                FontAttributes = FontAttributes.Bold,
                                FontSize = 16
                            }
                        }
                    }
                },
                Padding = new Thickness(5),
                BackgroundColor = AppInfo.Material.Colour.PrimaryBackground,
                Orientation = StackOrientation.Horizontal
            };

            return new EFrame(eStackLayout);
        }

        /// <summary>
        /// LabelEntryLayout
        /// Create a wizard type frame
        /// </summary>
        public static EStackLayout LabelEntryLayout(string labelText, Label label)
        {
            // Builds the same tree as the label overload of CreateFrame, but from EStackLayout and
            // with no EFrame around it, so the caller can nest it directly. The passed label is
            // again restyled in place.
            label.TextColor = AppInfo.Material.Colour.PrimaryDark;
            label.FontAttributes = FontAttributes.Bold;
            label.FontSize = 16.0;

            return new EStackLayout
            {
                Children = {
                    new EStackLayout {
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        Padding = new Thickness(5),
                        Children = {
                            label,
                            new ELabel(removeSpaces: false)
                            {
                                Text = labelText,
                                TextColor = AppInfo.Material.Colour.BlueGrey,
                                FontAttributes = FontAttributes.Bold,
                                FontSize = 13
                            }
                        },
                    }
                },
                Padding = new Thickness(5),
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width / 2,
                BackgroundColor = Color.White,
                Orientation = StackOrientation.Horizontal
            };
        }

        /// <summary>
        /// WizardLayout
        /// Layout for wizard type screens; its title is clickable unless isClicable is false (the
        /// create-item steps subscribe to its Clicked)
        /// </summary>
        public static EStackLayout WizardLayout(string titleText, string detailText, double height, bool isClicable = true)
        {
            // Widths are fractions of the screen width: on a 400-wide screen the icon asks for 40,
            // the title for 240, the detail text for 360 and the whole block for 400. PaddingLarge
            // is applied on the left and right only.
            var eStackLayout = new EStackLayout
            {
                Children = {
                    new EStackLayout {
                        Orientation = StackOrientation.Horizontal,
                        Children =
                        {
                            new Image
                            {
                                // The title label beside this image takes isClicable as its first
                                // constructor argument.
                                Source = "newfile_image",
                                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.1
                            },
                            new ELabel(isClicable, removeSpaces: false)
                            {
                                TextColor = AppInfo.Material.Colour.Brand,
                                FontSize = AppInfo.Material.Font.Large,
                                Text = titleText,
                                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.6,
                            }
                        }
                    },
                    new ELabel(removeSpaces: false)
                    {
                        Text = detailText,
                        TextColor = AppInfo.Material.Colour.SecondaryDark,
                        FontSize = AppInfo.Material.Font.Small,
                        WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.9
                    }
                },
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, 0),
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width,
            };

            return eStackLayout;
        }


        /// <summary>
        /// TrailOff
        /// Shorten the string by passing a length.  If the string exceeds the
        /// length specified by (100) then NNN...
        /// </summary>
        public static string TrailOff(this string source, int length = 100)
        {
            // Null passes straight through, so callers can chain this on optional text.
            if (source == null)
            {
                return null;
            }

            // The test is strictly less than, so a string exactly length long still gets dots:
            // with the default 100, a 100-character string comes back whole plus "...".
            if (source.Length < length)
            {
                return source;
            }

            // Longer text keeps its first length characters and gains three dots, so "abcdef" with
            // length 4 gives "abcd...", a result of length plus 3. A negative length makes
            // Substring throw.
            return $"{source.Substring(0, length)}...";
        }
    }
}
