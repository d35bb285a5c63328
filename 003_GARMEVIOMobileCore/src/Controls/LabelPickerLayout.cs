/*
 * Builds a tappable form row that pairs a bold label with a stack of detail controls: a
 * placeholder label, a date picker, a general picker and a thin underline bar. Each of these
 * controls binds its visibility to its own bool property, so the caller chooses which ones appear.
 * The LayoutOrientation property places the label either beside the detail stack or above it, and
 * a separator can sit below the row. Every child uses this layout as its binding context, so the
 * bindable properties set on the row drive the children. A tap dims the row, fades it back and
 * raises Clicked.
 */
using System;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// Nothing here stops several detail controls from being visible at once. PlaceholderVisible,
    /// DatePickerVisible, PickerVisible and SelectorVisible all default to false, so a fresh
    /// instance shows only the label.
    /// </summary>
    public class LabelPickerLayout : EStackLayout
    {
        #region bindable property

        /// <summary>
        /// Label Text property
        /// </summary>
        public static readonly BindableProperty LabelTextProperty = BindableProperty.Create(propertyName: nameof(LabelText), typeof(string), typeof(LabelPickerLayout), defaultValue: string.Empty);

        /// <summary>
        /// Placeholder Text property
        /// </summary>
        public static readonly BindableProperty PlaceholderTextProperty = BindableProperty.Create(propertyName: nameof(PlaceholderText), typeof(string), typeof(LabelPickerLayout), defaultValue: string.Empty);

        /// <summary>
        /// Placeholder visible property
        /// </summary>
        public static readonly BindableProperty PlaceholderVisibleProperty = BindableProperty.Create(propertyName: nameof(PlaceholderVisible), typeof(bool), typeof(LabelPickerLayout), defaultValue: false);


        /// <summary>
        /// Date Picker property
        /// </summary>
        public static readonly BindableProperty DatePickerDateProperty = BindableProperty.Create(propertyName: nameof(DatePickerDate), typeof(DateTime), typeof(LabelPickerLayout), defaultValue: default(DateTime));

        /// <summary>
        /// Date Picker visible property
        /// </summary>
        public static readonly BindableProperty DatePickerVisibleProperty = BindableProperty.Create(propertyName: nameof(DatePickerVisible), typeof(bool), typeof(LabelPickerLayout), defaultValue: false);

        /// <summary>
        /// Picker visible property
        /// </summary>
        public static readonly BindableProperty PickerVisibleProperty = BindableProperty.Create(propertyName: nameof(PickerVisible), typeof(bool), typeof(LabelPickerLayout), defaultValue: false);

        /// <summary>
        /// Separator property
        /// </summary>
        public static readonly BindableProperty SeparatorProperty = BindableProperty.Create(propertyName: nameof(Separator), typeof(bool), typeof(LabelPickerLayout), defaultValue: false);

        /// <summary>
        /// Selector visible property
        /// </summary>
        public static readonly BindableProperty SelectorEnabledProperty = BindableProperty.Create(propertyName: nameof(SelectorVisible), typeof(bool), typeof(LabelPickerLayout), defaultValue: false);

        /// <summary>
        /// Layout orientation property
        /// </summary>
        public static readonly BindableProperty LayoutOrientationProperty = BindableProperty.Create(propertyName: nameof(LayoutOrientation), typeof(StackOrientation), typeof(MultipleLabelLayout), defaultValue: StackOrientation.Horizontal);

        /// <summary>
        /// Label font size property
        /// </summary>
        public static readonly BindableProperty LabelFontSizeProperty = BindableProperty.Create(propertyName: nameof(LabelFontSize), typeof(double), typeof(MultipleLabelLayout), defaultValue: (double)AppInfo.Material.Font.Medium);

        /// <summary>
        /// Detail font size property
        /// </summary>
        public static readonly BindableProperty DetailFontSizeProperty = BindableProperty.Create(propertyName: nameof(DetailFontSize), typeof(double), typeof(MultipleLabelLayout), defaultValue: (double)AppInfo.Material.Font.Medium);
        #endregion

        private ELabel _label;

        /// <summary>
        /// Raised from the tap handler with this layout as sender and null event args.
        /// </summary>
        public event EventHandler Clicked;

        public string LabelText
        {
            get => (string)GetValue(LabelTextProperty);
            set
            {
                // The ordinal comparison skips SetValue and the notification when the text is
                // unchanged, so "Date" and "date" count as different values.
                if (string.Equals(LabelText, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(LabelTextProperty, value);
                // Raised explicitly after SetValue so the child bound to nameof(LabelText)
                // refreshes.
                OnPropertyChanged(nameof(LabelText));
            }
        }

        public string PlaceholderText
        {
            get => (string)GetValue(PlaceholderTextProperty);
            set
            {
                if (string.Equals(PlaceholderText, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(PlaceholderTextProperty, value);
                OnPropertyChanged(nameof(PlaceholderText));
            }
        }

        /// <summary>
        /// Controls only the placeholder label (detailHolder), whose text comes from
        /// PlaceholderText.
        /// </summary>
        public bool PlaceholderVisible
        {
            get => (bool)GetValue(PlaceholderVisibleProperty);
            set
            {
                if (PlaceholderVisible.Equals(value))
                {
                    return;
                }

                SetValue(PlaceholderVisibleProperty, value);
                OnPropertyChanged(nameof(PlaceholderVisible));
            }
        }

        /// <summary>
        /// Bound to DatePicker.Date, which binds two-way by default, so a date the user picks flows
        /// back into this property. The default is DateTime's default value until a caller sets
        /// one.
        /// </summary>
        public DateTime DatePickerDate
        {
            get => (DateTime)GetValue(DatePickerDateProperty);
            set
            {
                // DateTime.Equals compares ticks and ignores Kind. A value at the same instant but
                // with a different Kind therefore counts as equal, and the set is skipped.
                if (DateTime.Equals(DatePickerDate, value))
                {
                    return;
                }

                SetValue(DatePickerDateProperty, value);
                OnPropertyChanged(nameof(DatePickerDate));
            }
        }

        public bool DatePickerVisible
        {
            get => (bool)GetValue(DatePickerVisibleProperty);
            set
            {
                if (DatePickerVisible.Equals(value))
                {
                    return;
                }

                SetValue(DatePickerVisibleProperty, value);
                OnPropertyChanged(nameof(DatePickerVisible));
            }
        }

        public bool PickerVisible
        {
            get => (bool)GetValue(PickerVisibleProperty);
            set
            {
                if (PickerVisible.Equals(value))
                {
                    return;
                }

                SetValue(PickerVisibleProperty, value);
                OnPropertyChanged(nameof(PickerVisible));
            }
        }

        public bool Separator
        {
            get => (bool)GetValue(SeparatorProperty);
            set
            {
                if (Separator.Equals(value))
                {
                    return;
                }

                SetValue(SeparatorProperty, value);
                OnPropertyChanged(nameof(Separator));
            }
        }

        /// <summary>
        /// Backs the underline bar through SelectorEnabledProperty, which is why the getter and
        /// setter use that field and not a field named after this property.
        /// </summary>
        public bool SelectorVisible
        {
            get => (bool)GetValue(SelectorEnabledProperty);
            set
            {
                if (SelectorVisible.Equals(value))
                {
                    return;
                }

                SetValue(SelectorEnabledProperty, value);
                OnPropertyChanged(nameof(SelectorVisible));
            }
        }

        /// <summary>
        /// Bound to the orientation of the content stack. Horizontal, the default, puts the label
        /// to the left of the detail stack; Vertical puts the label above it.
        /// </summary>
        public StackOrientation LayoutOrientation
        {
            get => (StackOrientation)GetValue(LayoutOrientationProperty);
            set
            {
                if (LayoutOrientation.Equals(value))
                {
                    return;
                }

                SetValue(LayoutOrientationProperty, value);
                OnPropertyChanged(nameof(LayoutOrientation));
            }
        }

        /// <summary>
        /// Applies only to the bold label. The date picker and picker set a fixed medium FontSize
        /// in the constructor and ignore this property and DetailFontSize.
        /// </summary>
        public double LabelFontSize
        {
            get => (double)GetValue(LabelFontSizeProperty);
            set
            {
                if (LabelFontSize.Equals(value))
                {
                    return;
                }

                SetValue(LabelFontSizeProperty, value);
                OnPropertyChanged(nameof(LabelFontSize));
            }
        }


        /// <summary>
        /// Applies only to the placeholder label.
        /// </summary>
        public double DetailFontSize
        {
            get => (double)GetValue(DetailFontSizeProperty);
            set
            {
                if (DetailFontSize.Equals(value))
                {
                    return;
                }

                SetValue(DetailFontSizeProperty, value);
                OnPropertyChanged(nameof(DetailFontSize));
            }
        }

        /// <summary>
        /// Public fields assigned once in the constructor. The Picker gets only a visibility
        /// binding here, so its items and selection are set by code that holds this field.
        /// </summary>
        public EDatePicker DatePicker;
        public EPicker Picker;

        public LabelPickerLayout()
        {
            HeightRequest = AppInfo.Material.Size.CellHeightSmall;
            Orientation = StackOrientation.Vertical;

            // The label keeps the small cell height and 30% of the screen width. Each detail
            // control requests 60%, so on a 400-wide screen the widths are 120 and 240.
            _label = new ELabel
            {
                HeightRequest = AppInfo.Material.Size.CellHeightSmall,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.3,
                BindingContext = this
            };

            _label.SetBinding(Label.TextProperty, new Binding(nameof(LabelText)));
            _label.SetBinding(Label.FontSizeProperty, new Binding(nameof(LabelFontSize)));

            var detailHolder = new ELabel
            {
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.6,
                BindingContext = this,
				TextColor = AppInfo.Material.Colour.SecondaryDark
			};

            // Text, visibility and font size all come from this layout's properties, which lets
            // the placeholder act as read-only detail text when no picker is shown.
            detailHolder.SetBinding(Label.TextProperty, new Binding(nameof(PlaceholderText)));
            detailHolder.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(PlaceholderVisible)));
            detailHolder.SetBinding(Label.FontSizeProperty, new Binding(nameof(DetailFontSize)));

            // The date text uses PrimaryDark, while the placeholder label uses SecondaryDark, so a
            // chosen date looks different from placeholder text.
            DatePicker = new EDatePicker
            {
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.6,
                BindingContext = this,
                TextColor = AppInfo.Material.Colour.PrimaryDark,
                FontSize = AppInfo.Material.Font.Medium,
                Alignment = TextAlignment.Start
            };

            DatePicker.SetBinding(Xamarin.Forms.DatePicker.DateProperty, new Binding(nameof(DatePickerDate)));
            DatePicker.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(DatePickerVisible)));
            DatePicker.SetBinding(VisualElement.IsFocusedProperty, new Binding("DatePickerFocus", BindingMode.Default));

            // CenterAndExpand lets the picker take any spare vertical room in the detail stack,
            // which the date picker, set to Center, does not do.
            Picker = new EPicker
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.6,
                BindingContext = this,
                TextColor = AppInfo.Material.Colour.PrimaryDark,
                FontSize = AppInfo.Material.Font.Medium,
                Alignment = TextAlignment.Start
            };

            Picker.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(PickerVisible)));
            Picker.SetBinding(VisualElement.IsFocusedProperty, new Binding("PickerFoucs", BindingMode.Default));

            // A 2-unit-high bar as wide as the detail controls. As the last child of the detail
            // stack it draws under whichever detail control is visible, and it shows only when
            // SelectorVisible is true.
            var cellSelector = new BoxView
            {
                Color = AppInfo.Material.Colour.ComplimentaryColour,
                HeightRequest = 2,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.6,
                VerticalOptions = LayoutOptions.End,
                BindingContext = this
            };

            cellSelector.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(SelectorVisible)));

            // Side padding is large and bottom padding is small, which leaves room above the
            // separator. The inner stack keeps the default vertical orientation with 5 units of
            // spacing. Hidden children take no space, so only the visible detail controls stack
            // up.
            var content = new EStackLayout
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, 0, AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BindingContext = this,
                Children =
                {
                    _label,
                    new EStackLayout
                    {
                        Spacing = 5,
                        Children =
                        {
                            detailHolder,
                            DatePicker,
                            Picker,
                            cellSelector
                        }
                    }
                }
            };

            // Rebinding the orientation here is what lets LayoutOrientation switch the label
            // between beside and above the detail stack at runtime.
            content.SetBinding(StackLayout.OrientationProperty, new Binding(nameof(LayoutOrientation)));

            var cellSeperator = new EBoxView
            {
                BindingContext = this
            };

            // Separator defaults to false, so the line below the row stays hidden unless a caller
            // turns it on.
            cellSeperator.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(Separator)));

            Children.Add(content);
            Children.Add(cellSeperator);

            var tgr = new TapGestureRecognizer();
            tgr.Tapped += (s,e) =>
            {
                // The row drops to 0.6 opacity and then animates back to 1 over 250 ms. FadeTo is
                // not awaited, so Clicked fires while the fade is still running.
                Opacity = 0.6;
                this.FadeTo(1, 250);
                Clicked?.Invoke(this, null);
            };

            GestureRecognizers.Add(tgr);
        }

    }
}
