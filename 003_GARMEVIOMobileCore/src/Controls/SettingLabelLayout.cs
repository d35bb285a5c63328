using System;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// Cross platform View Class to simplify Setting Selection Pages
    /// </summary>
    public class SettingLabelLayout : EStackLayout
    {
        /// <summary>
        /// Event Handler for handling Selector Clicks
        /// </summary>
        public event EventHandler Clicked;

        /// <summary>
        /// BindableProperty for the LabelText on the Selector
        /// </summary>
        public static readonly BindableProperty LabelTextProperty =
            BindableProperty.Create("LabelText", typeof(string), typeof(SettingLabelLayout), string.Empty);

        /// <summary>
        /// Get/Set variable for the LabelText on the Selector
        /// </summary>
        public string LabelText
        {
            get { return (string)GetValue(LabelTextProperty); }
            set
            {
                // Returning early on an unchanged value skips a redundant SetValue and an extra
                // notification. The same pattern is used for Separator and IconURL.
                if (LabelText == value)
                    return;
                SetValue(LabelTextProperty, value);
                OnPropertyChanged(nameof(LabelText));
            }
        }
        /// <summary>
        /// BindableProperty for the Separator on the Selector
        /// </summary>
        public static readonly BindableProperty SeparatorProperty =
            BindableProperty.Create("Separator", typeof(bool), typeof(SettingLabelLayout), false);

        /// <summary>
        /// Get/Set variable for Separator on The Selector
        /// </summary>
        public bool Separator
        {
            get { return (bool)GetValue(SeparatorProperty); }
            set
            {
                if (Separator == value)
                    return;

                SetValue(SeparatorProperty, value);

                OnPropertyChanged(nameof(Separator));
            }
        }
        /// <summary>
        /// BindableProperty for IconURL on the Selector
        /// </summary>
        public static readonly BindableProperty IconURLProperty =
            BindableProperty.Create("IconURL", typeof(string), typeof(SettingLabelLayout), string.Empty);

        /// <summary>
        /// Get/Set variable for the IconURL on the Selector
        /// </summary>
        public string IconURL
        {
            get { return (string)GetValue(IconURLProperty); }
            set
            {
                if (IconURL == value)
                    return;
                SetValue(IconURLProperty, value);
                OnPropertyChanged(nameof(IconURL));
            }
        }

        /// <summary>
        /// Constructor for our SettingLabelLayout class
        /// </summary>
        public SettingLabelLayout() : base()
        {//Initiate local variables


            // Set up our default sizes and orientation

            HeightRequest = AppInfo.Material.Size.CellHeightSmall;
            // The orientation is vertical so the label-and-icon row sits above the separator line.
            Orientation = StackOrientation.Vertical;


            // The label takes 80% of the screen width, leaving the rest of the row for the icon.
            // For example, a 400-wide screen gives a 320-wide label.
            var layoutLabel = new ELabel(false, false)
            {
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * .8,
                VerticalTextAlignment = TextAlignment.Center,
                BindingContext = this,
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            };
            // The binding paths here must match the property names exactly, because BindingContext
            // is this control.
            layoutLabel.SetBinding(Label.TextProperty, "LabelText");
            var layoutImage = new Image()
            {
                Aspect = Aspect.AspectFit,
                WidthRequest = AppInfo.Material.Size.ThumbnailWidth,
                VerticalOptions = LayoutOptions.Center,
                BindingContext = this
            };
            // IconURL is a string, so the binding converts it to the Image source. It defaults to
            // an empty string.
            layoutImage.SetBinding(Image.SourceProperty, "IconURL");

            var layoutBody = new EStackLayout()
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, 0, AppInfo.Material.Size.PaddingLarge, 0),
                Orientation = StackOrientation.Horizontal,
                Children = { layoutLabel, layoutImage },
            };

            var layoutBoxView = new EBoxView() { BindingContext = this };
            // Separator defaults to false, so the line stays hidden unless it is set to true.
            layoutBoxView.SetBinding(BoxView.IsVisibleProperty, "Separator");

            Children.Add(layoutBody);
            Children.Add(layoutBoxView);

            var layoutTapped = new TapGestureRecognizer();

            layoutTapped.Tapped += (s, e) =>
                                    {
                                        // Opacity drops, then fades back over 250 ms. The fade is
                                        // not awaited, so Clicked is raised right away with null
                                        // EventArgs.
                                        Opacity = 0.6;
                                        FadeTo(1.0, 250);
                                        Clicked?.Invoke(this, null);
                                    };
            GestureRecognizers.Add(layoutTapped);
        }

    }
}
