/*
 * Builds a labelled value row. A caption sits on the left; to its right is a stack of an optional
 * placeholder line, a framed box showing the detail text and an optional underline, with an
 * optional separator below the whole row. Every child uses the control as its BindingContext and
 * binds to the control's bindable properties by CLR name. Setting LabelText, DetailText,
 * PlaceholderText or one of the visibility flags therefore updates the matching child directly.
 * One shared TapGestureRecognizer is attached to the row and to both layers of the framed box. Any
 * tap dims the row, fades it back and raises Clicked.
 */
using System;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    public class MultipleLabelFrameLayout : EStackLayout
    {
        /// <summary>
        /// Every property registers as TwoWay, so bindings that name no mode write back to their
        /// source. The defaults are empty strings, false flags, a SecondaryDark detail colour and a
        /// Bold caption.
        /// </summary>
        public static readonly BindableProperty LabelTextProperty = BindableProperty.Create(nameof(LabelText), typeof(string),
            typeof(MultipleLabelFrameLayout), string.Empty,BindingMode.TwoWay);
        public static readonly BindableProperty DetailLabelTextProperty = BindableProperty.Create(nameof(DetailText), typeof(string),
            typeof(MultipleLabelFrameLayout), string.Empty,BindingMode.TwoWay);
        public static readonly BindableProperty DetailLabelTextColorProperty = BindableProperty.Create(nameof(DetailTextColor), typeof(Color),
            typeof(MultipleLabelFrameLayout), AppInfo.Material.Colour.SecondaryDark,BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderTextProperty = BindableProperty.Create(nameof(PlaceholderText), typeof(string),
            typeof(MultipleLabelFrameLayout), string.Empty,BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderVisibleProperty = BindableProperty.Create(nameof(PlaceholderVisible), typeof(bool),
            typeof(MultipleLabelFrameLayout), default(bool),BindingMode.TwoWay);
        public static readonly BindableProperty SeparatorProperty = BindableProperty.Create(nameof(Separator), typeof(bool),
           typeof(MultipleLabelFrameLayout), false,BindingMode.TwoWay);
        public static readonly BindableProperty FocusedColorProperty = BindableProperty.Create(nameof(FocusedColor), typeof(bool),
            typeof(MultipleLabelFrameLayout), false,BindingMode.TwoWay);
        /// <summary>
        /// Registered under the name SelectorVisible, which is the path the underline's IsVisible
        /// binding uses.
        /// </summary>
        public static readonly BindableProperty SelectorEnabledProperty = BindableProperty.Create(nameof(SelectorVisible), typeof(bool),
          typeof(MultipleLabelFrameLayout), default(bool),BindingMode.TwoWay);
        /// <summary>
        /// Holds a FontAttributes value that is applied to the caption. Setting None gives a plain
        /// caption, and flags can be combined, as in Bold | Italic.
        /// </summary>
        public static readonly BindableProperty BoldLabelProperty = BindableProperty.Create(nameof(BoldLabel), typeof(FontAttributes),
            typeof(MultipleLabelFrameLayout), FontAttributes.Bold, BindingMode.TwoWay);
        /// <summary>
        /// Raised with the control as sender and null EventArgs.
        /// </summary>
        public event EventHandler Clicked;
        public string LabelText
        {
            set
            {
                // The ordinal comparison treats null and the empty string as different. An
                // unchanged value returns before SetValue and OnPropertyChanged, so bindings see
                // no event.
                if (string.Equals(LabelText, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetValue(LabelTextProperty, value);
                OnPropertyChanged(nameof(LabelText));
            }
            get => (string)GetValue(LabelTextProperty);
        }
        public string DetailText
        {
            set
            {
                if (string.Equals(DetailText, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetValue(DetailLabelTextProperty, value);
                OnPropertyChanged(nameof(DetailText));
            }
            get => (string)GetValue(DetailLabelTextProperty);
        }
        public Color DetailTextColor
        {
            set
            {
                // Color equality compares the component values, so assigning the same colour again
                // raises nothing.
                if (DetailTextColor == value)
                {
                    return;
                }
                SetValue(DetailLabelTextColorProperty, value);
                OnPropertyChanged(nameof(DetailTextColor));
            }
            get => (Color)GetValue(DetailLabelTextColorProperty);
        }
        public string PlaceholderText
        {
            set
            {
                if (string.Equals(PlaceholderText, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetValue(PlaceholderTextProperty, value);
                OnPropertyChanged(nameof(PlaceholderText));
            }
            get => (string)GetValue(PlaceholderTextProperty);
        }
        public bool PlaceholderVisible
        {
            set
            {
                if (PlaceholderVisible == value)
                {
                    return;
                }
                SetValue(PlaceholderVisibleProperty, value);
                OnPropertyChanged(nameof(PlaceholderVisible));
            }
            get => (bool)GetValue(PlaceholderVisibleProperty);
        }
        public bool Separator
        {
            set
            {
                // Toggles only the border view at the bottom of the row, not the underline beneath
                // the framed box.
                if (Separator== value)
                {
                    return;
                }
                SetValue(SeparatorProperty, value);
                OnPropertyChanged(nameof(Separator));
            }
            get => (bool)GetValue(SeparatorProperty);
        }
        public bool FocusedColor
        {
            set
            {
                if (FocusedColor == value)
                {
                    return;
                }
                SetValue(FocusedColorProperty, value);
                OnPropertyChanged(nameof(FocusedColor));
            }
            get => (bool)GetValue(FocusedColorProperty);
        }
        public bool SelectorVisible
        {
            set
            {
                // Controls the underline drawn beneath the framed box.
                if (SelectorVisible == value)
                {
                    return;
                }
                SetValue(SelectorEnabledProperty, value);
                OnPropertyChanged(nameof(SelectorVisible));
            }
            get => (bool)GetValue(SelectorEnabledProperty);
        }
        public FontAttributes BoldLabel
        {
            set
            {
                if (BoldLabel == value)
                {
                    return;
                }
                SetValue(BoldLabelProperty, value);
                OnPropertyChanged(nameof(BoldLabel));
            }
            get => (FontAttributes)GetValue(BoldLabelProperty);
        }
        public MultipleLabelFrameLayout()
        {
            // The row asks for CellHeightSmall, which is the same height the framed box requests
            // on its own.
            HeightRequest = AppInfo.Material.Size.CellHeightSmall;
            Orientation = StackOrientation.Vertical;
            // Label
            var label = new ELabel()
            {
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.30,
                BindingContext = this,
            };
            // The caption takes 30% of screen width, so a 400-wide screen gives 120. Its
            // FontAttributes follow BoldLabel.
            label.SetBinding(ELabel.TextProperty, nameof(LabelText));
            label.SetBinding(ELabel.FontAttributesProperty, nameof(BoldLabel));
            // Label 2 display
            var label2 = new ELabel()
            {
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.50,
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                BindingContext = this,
            };
            // The TextColor set above on label2 is only an initial value. Once the binding is in
            // place, DetailTextColor drives it, and that property defaults to the same colour.
            label2.SetBinding(ELabel.TextProperty, nameof(DetailText));
            label2.SetBinding(ELabel.TextColorProperty, nameof(DetailTextColor));
            // Layout for display
            var labelDisplayBinding = new EStackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = AppInfo.Material.Colour.PrimaryBackground,
                Padding = 2,
                Children = { label2 },
            };
            // A PrimaryBackground layout with Padding 2 is nested inside a SecondaryBackground
            // one, which leaves a 2-unit ring of the outer colour that acts as the frame. The box
            // is 60% of screen width, or 240 on a 400-wide screen. The detail label inside it is
            // 50%, or 200.
            var displayColor = new EStackLayout()
            {
                HeightRequest = AppInfo.Material.Size.CellHeightSmall,
                BackgroundColor = AppInfo.Material.Colour.SecondaryBackground,
                Padding = 2,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width*0.60,
                Children = {labelDisplayBinding },
            };
            // Placefolder Label
            var textPlaceholder = new ELabel()
            {
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.60,
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                BindingContext = this,
            };
            textPlaceholder.SetBinding(ELabel.TextProperty, nameof(PlaceholderText));
            // The placeholder is hidden unless PlaceholderVisible is true. It does not react to
            // DetailText, so callers toggle it themselves.
            textPlaceholder.SetBinding(IsVisibleProperty, nameof(PlaceholderVisible));
            BoxView framer = new BoxView
            {
                Color = AppInfo.Material.Colour.ComplimentaryColour,
                HeightRequest = 2,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.60
            };
            framer.BindingContext = this;
            // The underline appears only while SelectorVisible is true.
            framer.SetBinding(IsVisibleProperty, nameof(SelectorVisible));
            // Stacks the placeholder, the framed box and the underline in that order, 5 units
            // apart.
            EStackLayout innerDisplay = new EStackLayout()
            {
                Spacing = 5,
                Children = { textPlaceholder, displayColor, framer },
            };
            // Places the caption and the inner stack side by side, with large padding on the left
            // and right.
            var mainLayout = new EStackLayout()
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, 0, AppInfo.Material.Size.PaddingLarge, 0),
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                   label,
                   innerDisplay,
                },
            };
            EBoxView borderView = new EBoxView()
            {
                BindingContext = this,
            };
            // The bottom border view appears only while Separator is true.
            borderView.SetBinding(IsVisibleProperty, nameof(Separator));
            // Add Children
            Children.Add(mainLayout);
            Children.Add(borderView);
            var controlTapped = new TapGestureRecognizer();
            // Opacity drops to 0.6 and FadeTo brings it back to 1 over 250 ms without being
            // awaited. Clicked fires immediately rather than after the fade.
            controlTapped.Tapped += (s, e) =>
            {
                Opacity = 0.6;
                this.FadeTo(1, 250);
                Clicked?.Invoke(this, null);
            };
            GestureRecognizers.Add(controlTapped);
            // The same recognizer instance is also added to both layers of the framed box, so taps
            // that land on them run this handler and raise Clicked.
            displayColor.GestureRecognizers.Add(controlTapped);
            labelDisplayBinding.GestureRecognizers.Add(controlTapped);
        }
        // Handle the tap
        #region
        private void TapGestureRecognizer_Tapped(object s, System.EventArgs e)
        {
            // Gives the same dim-and-fade feedback as the constructor's handler. The discard drops
            // the FadeTo task without awaiting it.
            this.Opacity = 0.6;
            _=this.FadeTo(1, 250);
            Clicked?.Invoke(this, null);
        }

        #endregion
    }
}
