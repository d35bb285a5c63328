/*
 * Builds a tappable form row: a title line with an optional red asterisk above a detail line with
 * an underline, all fed from this control's own bindable properties. Each child label uses the
 * control as its BindingContext and binds by CLR property name. Setting TitleLabelText,
 * DetailLabelText, DetailLabelTextColor or RequiredInfoVisible therefore redraws the matching
 * child. A tap dims the whole row, fades it back and raises Clicked for the page to handle.
 */
using System;
using Xamarin.Forms;
namespace GARMEVIO.Mobile.Core.Controls
{
    public class LabelSelectorLayout : EStackLayout
    {
        /// <summary>
        /// All four properties register with BindingMode.TwoWay, so a binding that names no mode
        /// also writes changes back to its source. Their defaults are an empty string, false and
        /// SecondaryDark.
        /// </summary>
        public static readonly BindableProperty TitleTextProperty = BindableProperty.Create(nameof(TitleLabelText), typeof(string),
            typeof(LabelSelectorLayout), string.Empty,BindingMode.TwoWay);
        public static readonly BindableProperty RequiredInfoVisibleProperty = BindableProperty.Create(nameof(RequiredInfoVisible), typeof(bool),
            typeof(LabelSelectorLayout), default(bool),BindingMode.TwoWay);
        public static readonly BindableProperty DetailTextProperty = BindableProperty.Create(nameof(DetailLabelText), typeof(string),
            typeof(LabelSelectorLayout), string.Empty,BindingMode.TwoWay);
        public static readonly BindableProperty DetailTextColorProperty = BindableProperty.Create(nameof(DetailLabelTextColor), typeof(Color),
           typeof(LabelSelectorLayout), AppInfo.Material.Colour.SecondaryDark,BindingMode.TwoWay);
        /// <summary>
        /// Raised on every tap with the control as sender and null EventArgs.
        /// </summary>
        public event EventHandler Clicked;
        public string TitleLabelText
        {
            set
            {
                // The ordinal comparison treats null and the empty string as different, so
                // switching between them still notifies. An equal value returns early, skipping
                // both SetValue and the PropertyChanged call below.
                if (string.Equals(TitleLabelText, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetValue(TitleTextProperty, value);
                // Raises the change under the CLR name, which is the path the child label's
                // binding uses.
                OnPropertyChanged(nameof(TitleLabelText));
            }
            get => (string)GetValue(TitleTextProperty);
        }
        public bool RequiredInfoVisible
        {
            set
            {
                if (RequiredInfoVisible == value)
                {
                    return;
                }
                SetValue(RequiredInfoVisibleProperty, value);
                OnPropertyChanged(nameof(RequiredInfoVisible));
            }
            get => (bool)GetValue(RequiredInfoVisibleProperty);
        }
        public string DetailLabelText
        {
            set
            {
                if (string.Equals(DetailLabelText, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetValue(DetailTextProperty, value);
                OnPropertyChanged(nameof(DetailLabelText));
            }
            get => (string)GetValue(DetailTextProperty);
        }
        public Color DetailLabelTextColor
        {
            set
            {
                if (DetailLabelTextColor == value)
                {
                    return;
                }
                SetValue(DetailTextColorProperty, value);
                OnPropertyChanged(nameof(DetailLabelTextColor));
            }
            get => (Color)GetValue(DetailTextColorProperty);
        }
        public LabelSelectorLayout()
        {
            // The row padding is small on the left, top and bottom, and large on the right.
            int p = AppInfo.Material.Size.PaddingSmall;
            int p2 = AppInfo.Material.Size.PaddingLarge;
            HeightRequest = AppInfo.Material.Size.CellHeightMedium;
            Padding = new Thickness(p, p, p2, p);
            Spacing = AppInfo.Material.Size.PaddingSmall;
            // Add the important item icon
            var requiredLabel = new ELabel()
            {
                Text = "*",
                HorizontalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Red,
                VerticalOptions = LayoutOptions.Center,
                BindingContext = this,
            };
            requiredLabel.SetBinding(IsVisibleProperty, nameof(RequiredInfoVisible));
            // The fixed width keeps the asterisk column even when the asterisk is hidden, so
            // titles line up whether or not RequiredInfoVisible is set. With p = 8 the width is
            // 12; with p = 5, integer division gives 7.
            var reqInfoLayout = new EStackLayout()
            {
                WidthRequest = p + (p / 2),
                Children =
                {
                    requiredLabel
                }
            };
            // Label
            var label = new ELabel()
            {
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.7 - requiredLabel.WidthRequest,
                BindingContext = this,
            };
            // The width set above is 70% of screen width minus requiredLabel.WidthRequest, which
            // is never set and so keeps the Xamarin.Forms default of -1. A 400-wide screen
            // therefore gives 281.
            label.SetBinding(ELabel.TextProperty, nameof(TitleLabelText));
            // Control
            var labelLayout = new EStackLayout()
            {
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width,
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(p/2, 0),
                HeightRequest = AppInfo.Material.Size.CellHeightSmall,
                Children =
                {
                    reqInfoLayout,
                    label,
                },
            };
            // Both the text and the colour of the detail label follow bindable properties, so
            // callers can restyle it without touching the child.
            var label2 = new ELabel()
            {
                VerticalOptions = LayoutOptions.Center,
                BindingContext = this,
            };
            label2.SetBinding(ELabel.TextProperty, nameof(DetailLabelText));
            label2.SetBinding(ELabel.TextColorProperty, nameof(DetailLabelTextColor));
           BoxView separator = new BoxView
            {
                Color = AppInfo.Material.Colour.ComplimentaryColour,
                HeightRequest = 2,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width
            };
            separator.BindingContext = this;
            // The second line holds the detail label above a 2-unit underline, indented by the
            // large padding on both sides.
            var wait = new EStackLayout()
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, 0),
                HeightRequest = AppInfo.Material.Size.CellHeightSmall,
                Orientation = StackOrientation.Vertical,
                Spacing = AppInfo.Material.Size.PaddingSmall,
                Children =
                {
                   label2,
                   separator,
                },
            };
            // Add Children
            Children.Add(labelLayout);
            Children.Add(wait);
            var controlTapped = new TapGestureRecognizer();

            // Opacity drops at once to 0.6, and FadeTo animates it back to 1 over 250 ms without
            // being awaited. As a result, Clicked fires before the fade ends.
            controlTapped.Tapped += (s, e) =>
            {
                Opacity = 0.6;
                this.FadeTo(1, 250);
                Clicked?.Invoke(this, null);
            };
            GestureRecognizers.Add(controlTapped);
        }
        // Handle the tap
        #region
        private void OnTapped(object s, System.EventArgs e)
        {
            // Gives the same dim-and-fade feedback as the tap handler attached in the constructor.
            this.Opacity = 0.6;
            this.FadeTo(1, 250);
            Clicked?.Invoke(this, null);
        }

        #endregion
    }
}
