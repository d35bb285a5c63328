using System;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// Cross platform View Class to simplify implementation of Selectors
    /// </summary>
    public class SelectorLayout : EStackLayout
    {
        /// <summary>
        /// Event Handler for handling Selector Clicks
        /// </summary>
        public event EventHandler Clicked;

        /// <summary>
        /// BindableProperty for the LabelText on the Selector
        /// </summary>
        public static readonly BindableProperty LabelTextProperty =
            BindableProperty.Create("LabelText", typeof(string), typeof(SelectorLayout), string.Empty);

        /// <summary>
        /// Get/Set variable for the LabelText on the Selector
        /// </summary>
        public string LabelText
        {
            get { return (string)GetValue(LabelTextProperty); }
            set
            {
                // Returning early on an unchanged value skips a redundant SetValue and an extra
                // property-changed notification.
                if (LabelText == value)
                    return;
                SetValue(LabelTextProperty, value);
                OnPropertyChanged(nameof(LabelText));
            }
        }

        /// <summary>
        /// Constructor for our SelectorLayout class
        /// </summary>
        public SelectorLayout() : base()
        {//Initiate local variables
            // Set up our default sizes and orientation

            HeightRequest = AppInfo.Material.Size.CellHeightSmall;
            Orientation = StackOrientation.Horizontal;

            // Setup Screen specific settings
            if (Device.RuntimePlatform == Device.iOS)
            {
                // Only iOS gets this padding and spacing. Other platforms keep the base layout's
                // defaults.
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall);
                Spacing = AppInfo.Material.Size.PaddingSmall;
            }


            var layoutLabel = new ELabel(false, false)
            {
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                VerticalTextAlignment = TextAlignment.Center,
                BindingContext = this,
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            };
            // BindingContext is this control, so the path must match the LabelText property name.
            // Renaming the property breaks the label without any compile error.
            layoutLabel.SetBinding(Label.TextProperty, "LabelText");
            var layoutBoxView = new EBoxView() { BindingContext = this };

            Children.Add(layoutLabel);
            Children.Add(layoutBoxView);

            var layoutTapped = new TapGestureRecognizer();

            layoutTapped.Tapped += (s, e) =>
                                    {
                                        // Opacity drops at once, then fades back to full over 250
                                        // ms. FadeTo is not awaited, so Clicked fires immediately,
                                        // before the fade ends. Handlers receive null EventArgs.
                                        Opacity = 0.6f;
                                        FadeTo(1.0f, 250);
                                        Clicked?.Invoke(this, null);
                                    };
            GestureRecognizers.Add(layoutTapped);
        }
    }
}
