/*
 * A Xamarin.Forms row control that shows a bold caption beside a detail column (placeholder text,
 * detail text and a coloured underline), with an optional location image button and a separator
 * line beneath. Its bindable properties are the single source of state: each child view takes this
 * control as its BindingContext and binds to the property names, so setting a property here
 * restyles or shows/hides the matching child. Taps on the row or on the location button dim the
 * control, fade it back and raise Clicked or GPSClicked.
 */
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Controls
{
    public class MultipleLabelLayout : EStackLayout
    {
        #region Public Events

        /// <summary>
        /// Raised after any tap on the row. Handlers receive this control as sender and null, not
        /// EventArgs.Empty, as the event args.
        /// </summary>
        public event System.EventHandler Clicked;

        /// <summary>
        /// Raised when the location image button is clicked, with this control as sender and null
        /// as the event args.
        /// </summary>
        public event System.EventHandler GPSClicked;

        #endregion Public Events

        #region Public Properties

        /// <summary>
        /// Each property is registered under the name of its CLR property, and the constructor
        /// binds children to those same names, so a renamed property must keep both in step.
        /// </summary>
        public static readonly BindableProperty LabelTextProperty =
            BindableProperty.Create(nameof(LabelText), typeof(string), typeof(MultipleLabelLayout), string.Empty);

        public static readonly BindableProperty DetailLabelTextProperty =
            BindableProperty.Create(nameof(DetailLabelText), typeof(string), typeof(MultipleLabelLayout), string.Empty);

        /// <summary>
        /// The default equals the detail label's hard-coded TextColor, so leaving this unset
        /// matches the constructor's styling.
        /// </summary>
        public static readonly BindableProperty DetailLabelTextColorProperty =
            BindableProperty.Create(nameof(DetailLabelTextColor), typeof(Color), typeof(MultipleLabelLayout), AppInfo.Material.Colour.SecondaryDark);

        public static readonly BindableProperty PlaceholderTextProperty =
            BindableProperty.Create(nameof(PlaceholderText), typeof(string), typeof(MultipleLabelLayout), string.Empty);

        public static readonly BindableProperty PlaceholderVisibleProperty =
            BindableProperty.Create(nameof(PlaceholderVisible), typeof(bool), typeof(MultipleLabelLayout), false);

        public static readonly BindableProperty GPSButtonVisibleProperty =
            BindableProperty.Create(nameof(GPSButtonVisible), typeof(bool), typeof(MultipleLabelLayout), false);

        public static readonly BindableProperty SeparatorProperty =
            BindableProperty.Create(nameof(Separator), typeof(bool), typeof(MultipleLabelLayout), false);

        /// <summary>
        /// No child view in this control binds to this flag; it only stores the value for code
        /// outside this class.
        /// </summary>
        public static readonly BindableProperty FocusedColorProperty =
            BindableProperty.Create(nameof(FocusedColor), typeof(bool), typeof(MultipleLabelLayout), false);

        /// <summary>
        /// Registered under the name "SelectorVisible", which is the path the underline's IsVisible
        /// binding uses, even though the field name differs.
        /// </summary>
        public static readonly BindableProperty SelectorEnabledProperty =
            BindableProperty.Create(nameof(SelectorVisible), typeof(bool), typeof(MultipleLabelLayout), false);

        /// <summary>
        /// Controls only the inner stack holding caption, detail column and button; the outer
        /// control is always vertical. Horizontal (the default) puts the caption beside the
        /// details, Vertical stacks them.
        /// </summary>
        public static readonly BindableProperty LayoutOrientationProperty =
            BindableProperty.Create(nameof(LayoutOrientation), typeof(StackOrientation), typeof(MultipleLabelLayout), StackOrientation.Horizontal);

        public static readonly BindableProperty LabelFontSizeProperty =
            BindableProperty.Create(nameof(LabelFontSize), typeof(double), typeof(MultipleLabelLayout), (double)AppInfo.Material.Font.Medium);

        public static readonly BindableProperty DetailFontSizeProperty =
            BindableProperty.Create(nameof(DetailFontSize), typeof(double), typeof(MultipleLabelLayout), (double)AppInfo.Material.Font.Medium);

        /// <summary>
        /// The caption's FontAttributes binding reads this; its Bold default matches the
        /// initializer on the caption label.
        /// </summary>
        public static readonly BindableProperty BoldLabelProperty =
            BindableProperty.Create(nameof(BoldLabel), typeof(FontAttributes), typeof(MultipleLabelFrameLayout), FontAttributes.Bold);

        public string LabelText
        {
            get => (string)GetValue(LabelTextProperty);
            // Bindings and styles that target the property call SetValue directly, so this guard
            // and the extra OnPropertyChanged run only when code assigns the CLR property.
            set
            {
                // Skipping equal values avoids a redundant PropertyChanged and a needless
                // re-layout of the bound label.
                if (string.Equals(LabelText, value)) return;
                SetValue(LabelTextProperty, value);
                OnPropertyChanged();
            }
        }

        public string DetailLabelText
        {
            get => (string)GetValue(DetailLabelTextProperty);
            set
            {
                if (string.Equals(DetailLabelText, value)) return;
                SetValue(DetailLabelTextProperty, value);
                OnPropertyChanged();
            }
        }

        public Color DetailLabelTextColor
        {
            get => (Color)GetValue(DetailLabelTextColorProperty);
            set
            {
                if (DetailLabelTextColor == value) return;
                SetValue(DetailLabelTextColorProperty, value);
                OnPropertyChanged();
            }
        }

        public string PlaceholderText
        {
            get => (string)GetValue(PlaceholderTextProperty);
            set
            {
                if (string.Equals(PlaceholderText, value)) return;
                SetValue(PlaceholderTextProperty, value);
                OnPropertyChanged();
            }
        }

        public bool PlaceholderVisible
        {
            get => (bool)GetValue(PlaceholderVisibleProperty);
            set
            {
                if (PlaceholderVisible == value) return;
                SetValue(PlaceholderVisibleProperty, value);
                OnPropertyChanged();
            }
        }

        public bool GPSButtonVisible
        {
            get => (bool)GetValue(GPSButtonVisibleProperty);
            set
            {
                if (GPSButtonVisible == value) return;
                SetValue(GPSButtonVisibleProperty, value);
                OnPropertyChanged();
            }
        }

        public bool Separator
        {
            get => (bool)GetValue(SeparatorProperty);
            set
            {
                if (Separator == value) return;
                SetValue(SeparatorProperty, value);
                OnPropertyChanged();
            }
        }

        public bool FocusedColor
        {
            get => (bool)GetValue(FocusedColorProperty);
            set
            {
                if (FocusedColor == value) return;
                SetValue(FocusedColorProperty, value);
                OnPropertyChanged();
            }
        }

        public bool SelectorVisible
        {
            get => (bool)GetValue(SelectorEnabledProperty);
            set
            {
                if (SelectorVisible == value) return;
                SetValue(SelectorEnabledProperty, value);
                OnPropertyChanged();
            }
        }

        public StackOrientation LayoutOrientation
        {
            get => (StackOrientation)GetValue(LayoutOrientationProperty);
            set
            {
                if (LayoutOrientation == value) return;
                SetValue(LayoutOrientationProperty, value);
                OnPropertyChanged();
            }
        }

        public double LabelFontSize
        {
            get => (double)GetValue(LabelFontSizeProperty);
            set
            {
                // Exact double comparison: only an identical size is skipped, and any other value
                // goes on to SetValue.
                if (LabelFontSize == value) return;
                SetValue(LabelFontSizeProperty, value);
                OnPropertyChanged();
            }
        }

        public double DetailFontSize
        {
            get => (double)GetValue(DetailFontSizeProperty);
            set
            {
                if (DetailFontSize == value) return;
                SetValue(DetailFontSizeProperty, value);
                OnPropertyChanged();
            }
        }

        public FontAttributes BoldLabel
        {
            get => (FontAttributes)GetValue(BoldLabelProperty);
            set
            {
                if (BoldLabel == value) return;
                SetValue(BoldLabelProperty, value);
                OnPropertyChanged();
            }
        }

        #endregion Public Properties

        public MultipleLabelLayout()
        {
            // Phones get the medium cell height and every other idiom the small one, so row height
            // is fixed by device type rather than by content.
            HeightRequest = Device.Idiom == TargetIdiom.Phone ? AppInfo.Material.Size.CellHeightMedium : AppInfo.Material.Size.CellHeightSmall;
            // The outer stack is always vertical so the separator sits under the content row.
            Orientation = StackOrientation.Vertical;

            // Widths are fractions of screen width: on a 400-unit screen the caption asks for 120
            // and the detail column pieces for 240, leaving room for padding and the 25-unit
            // button when the inner stack is horizontal.
            var labelText = new ELabel()
            {
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.3,
                BindingContext = this,
            };

            // Binding to this control's own properties means a property change updates the caption
            // without the control holding a reference to the label.
            labelText.SetBinding(Label.TextProperty, nameof(LabelText));
            labelText.SetBinding(Label.FontSizeProperty, nameof(LabelFontSize));
            labelText.SetBinding(Label.FontAttributesProperty, nameof(BoldLabel));

            var detailLabel = new ELabel()
            {
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.6,
                LineBreakMode = LineBreakMode.TailTruncation,
                BindingContext = this,
            };
            // Tail truncation keeps long detail text on one line within the 0.6-width column
            // instead of growing the fixed-height row.
            detailLabel.SetBinding(Label.TextProperty, nameof(DetailLabelText));
            detailLabel.SetBinding(Label.TextColorProperty, nameof(DetailLabelTextColor));
            detailLabel.SetBinding(Label.FontSizeProperty, nameof(DetailFontSize));

            var gpsButton = new ImageButton()
            {
                Source = "location.PNG",
                BackgroundColor = AppInfo.Material.Colour.Transparent,
                HorizontalOptions = LayoutOptions.End,
                WidthRequest = 25,
                HeightRequest = 25,
                BindingContext = this
            };
            // The button is hidden by default because GPSButtonVisible starts false.
            gpsButton.SetBinding(IsVisibleProperty, nameof(GPSButtonVisible));

            var placeholderText = new ELabel()
            {
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.6,
                BindingContext = this,
            };
            placeholderText.SetBinding(Label.TextProperty, nameof(PlaceholderText));
            // Placeholder visibility is set independently of DetailLabelText, so both texts show
            // together if the caller does not hide one of them.
            placeholderText.SetBinding(IsVisibleProperty, nameof(PlaceholderVisible));

            // The 2-unit-high box acts as an underline under the detail column, shown only when
            // SelectorVisible is true.
            var selector = new BoxView()
            {
                Color = AppInfo.Material.Colour.ComplimentaryColour,
                HeightRequest = 2,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.6,
                BindingContext = this
            };
            selector.SetBinding(IsVisibleProperty, nameof(SelectorVisible));

            // Horizontal padding is applied only to this content stack, so the separator below
            // spans the control's full width.
            var valueStack = new EStackLayout()
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, 0, AppInfo.Material.Size.PaddingLarge, 0),
                Children =
                {
                    labelText,
                    new EStackLayout
                    {
                        Spacing = 5,
                        Children = {  placeholderText, detailLabel,selector }
                    },
                    gpsButton,
                },
                BindingContext = this
            };
            valueStack.SetBinding(StackLayout.OrientationProperty, nameof(LayoutOrientation));

            // The separator gets no size or colour here, so its look comes from the EBoxView type
            // itself; only its visibility is bound.
            var separator = new EBoxView
            {
                BindingContext = this,
            };
            separator.SetBinding(IsVisibleProperty, nameof(Separator));

            Children.Add(valueStack);
            Children.Add(separator);

            // Opacity drops to 0.6 at once and FadeTo animates it back to 1 over 250 ms. FadeTo is
            // not awaited, so the event is raised straight away while the fade is still running.
            gpsButton.Clicked += (s, e) => {
                Opacity = 0.6;
                this.FadeTo(1, 250);
                GPSClicked?.Invoke(this, null);

            };

            // The recognizer is attached to the whole control, so a tap anywhere in the row,
            // including on the labels, raises Clicked with the same dim-and-fade feedback.
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (s, e) => {
                Opacity = 0.6;
                this.FadeTo(1, 250);
                Clicked?.Invoke(this, null);
            };

            GestureRecognizers.Add(tapGestureRecognizer);
        }
    }
}
