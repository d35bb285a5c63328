/*
 * Lays out a caption beside or above a column that can show a detail label, a date-time picker, a
 * plain picker and an underline, followed by an optional separator. Each piece reads its text,
 * font size or visibility from a bindable property on the layout through bindings whose context is
 * the layout itself, so callers drive the control by setting those properties. All visibility
 * flags start false, so only the caption shows until the caller turns parts on. A tap on the
 * layout dims it, fades it back and raises Clicked.
 */
using System;
using Xamarin.Forms;
namespace GARMEVIO.Mobile.Core.Controls
{
    public class LabelDateTimePickerLayout : EStackLayout
    {


        public static readonly BindableProperty LabelTextProperty = BindableProperty.Create(nameof(LabelText), typeof(string), typeof(LabelDateTimePickerLayout), string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderTextProperty = BindableProperty.Create(nameof(PlaceholderText), typeof(string), typeof(LabelDateTimePickerLayout), string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderVisibleProperty = BindableProperty.Create(nameof(PlaceholderVisible), typeof(bool), typeof(LabelDateTimePickerLayout), false, BindingMode.TwoWay);
        /// <summary>
        /// The default is default(DateTime), the first day of year 1, so a layout whose date is
        /// never set carries that minimum value.
        /// </summary>
        public static readonly BindableProperty DatePickerDateProperty = BindableProperty.Create(nameof(DatePickerDate), typeof(DateTime), typeof(LabelDateTimePickerLayout), default(DateTime), BindingMode.TwoWay);
        public static readonly BindableProperty DatePickerVisibleProperty = BindableProperty.Create(nameof(DatePickerVisible), typeof(bool), typeof(LabelDateTimePickerLayout), false, BindingMode.TwoWay);
        public static readonly BindableProperty PickerVisibleProperty = BindableProperty.Create(nameof(PickerVisible), typeof(bool), typeof(LabelDateTimePickerLayout), false, BindingMode.TwoWay);
        public static readonly BindableProperty SeparatorProperty = BindableProperty.Create(nameof(Separator), typeof(bool), typeof(LabelDateTimePickerLayout), false, BindingMode.TwoWay);
        /// <summary>
        /// This property is registered under the name SelectorVisible, matching the CLR property
        /// and the binding path used for the underline.
        /// </summary>
        public static readonly BindableProperty SelectorEnabledProperty = BindableProperty.Create(nameof(SelectorVisible), typeof(bool), typeof(LabelDateTimePickerLayout), false, BindingMode.TwoWay);
        public static readonly BindableProperty LayoutOrientationProperty = BindableProperty.Create(nameof(LayoutOrientation), typeof(StackOrientation), typeof(MultipleLabelLayout), StackOrientation.Horizontal, BindingMode.TwoWay);
        /// <summary>
        /// The default is cast to double so the boxed value matches the declared double type of the
        /// property.
        /// </summary>
        public static readonly BindableProperty LabelFontSizeProperty = BindableProperty.Create(nameof(LabelFontSize), typeof(double), typeof(MultipleLabelLayout), (double)AppInfo.Material.Font.Medium, BindingMode.TwoWay);
        public static readonly BindableProperty DetailFontSizeProperty = BindableProperty.Create(nameof(DetailFontSize), typeof(double), typeof(MultipleLabelLayout), (double)AppInfo.Material.Font.Medium, BindingMode.TwoWay);
        /// <summary>
        /// The default pattern gives month, day and four-digit year, then a 12-hour clock time with
        /// an AM/PM designator.
        /// </summary>
        public static readonly BindableProperty DateTimeFormateTextProperty = BindableProperty.Create(nameof(DateTimeFormate), typeof(string), typeof(LabelDateTimePickerLayout), "MM/dd/yyyy hh:mm tt", BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                // The callback runs only when the value changes, not for the default, so the
                // constructor copies the initial format itself; the null check skips the push when
                // no picker is assigned.
                var layout = (LabelDateTimePickerLayout)bindable;
                if (layout.DatePicker != null)
                    layout.DatePicker.StringFormat = (string)newValue;
            });

        /// <summary>
        /// Like the other wrappers here, the setter returns early on an ordinal match and otherwise
        /// stores the value and raises PropertyChanged for the name; two-way bindings bypass this
        /// wrapper and call SetValue directly.
        /// </summary>
        public string LabelText
        {
            get
            {
                return (string)GetValue(LabelTextProperty); ;
            }
            set
            {
                if (String.Equals(LabelText, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetValue(LabelTextProperty, value);
                OnPropertyChanged(nameof(LabelText));
            }
        }
        public string PlaceholderText
        {
            get
            {
                return (string)GetValue(PlaceholderTextProperty); ;
            }
            set
            {
                if (String.Equals(PlaceholderText, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetValue(PlaceholderTextProperty, value);
                OnPropertyChanged(nameof(PlaceholderText));
            }
        }
        public bool PlaceholderVisible
        {
            get
            {
                return (bool)GetValue(PlaceholderVisibleProperty);
            }
            set
            {
                if (PlaceholderVisible == value)
                {
                    return;
                }
                SetValue(PlaceholderVisibleProperty, value);
                OnPropertyChanged(nameof(PlaceholderVisible));
            }
        }
        /// <summary>
        /// DateTime.Equals compares ticks only, so two values with the same ticks but a different
        /// Kind count as equal and the assignment is skipped.
        /// </summary>
        public DateTime DatePickerDate
        {
            get
            {
                return (DateTime)GetValue(DatePickerDateProperty);
            }
            set
            {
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
            get
            {
                return (bool)GetValue(DatePickerVisibleProperty);
            }
            set
            {
                if (DatePickerVisible == value)
                {
                    return;
                }
                SetValue(DatePickerVisibleProperty, value);
                OnPropertyChanged(nameof(DatePickerVisible));
            }
        }
        public bool PickerVisible
        {
            get
            {
                return (bool)GetValue(PickerVisibleProperty);
            }
            set
            {
                if (PickerVisible == value)
                {
                    return;
                }
                SetValue(PickerVisibleProperty, value);
                OnPropertyChanged(nameof(PickerVisible));
            }
        }
        public bool Separator
        {
            get
            {
                return (bool)GetValue(SeparatorProperty);
            }
            set
            {
                if (Separator == value)
                {
                    return;
                }
                SetValue(SeparatorProperty, value);
                OnPropertyChanged(nameof(Separator));
            }
        }
        public bool SelectorVisible
        {
            get
            {
                return (bool)GetValue(SelectorEnabledProperty);
            }
            set
            {
                if (SelectorVisible == value)
                {
                    return;
                }
                SetValue(SelectorEnabledProperty, value);
                OnPropertyChanged(nameof(SelectorVisible));
            }
        }
        /// <summary>
        /// This property is bound to the inner row's Orientation: Horizontal, the default, puts the
        /// caption to the left of the picker column, and Vertical puts it above.
        /// </summary>
        public StackOrientation LayoutOrientation
        {
            get
            {
                return (StackOrientation)GetValue(LayoutOrientationProperty);
            }
            set
            {
                if (LayoutOrientation == value)
                {
                    return;
                }
                SetValue(LayoutOrientationProperty, value);
                OnPropertyChanged(nameof(LayoutOrientation));
            }
        }
        public double LabelFontSize
        {
            get
            {
                return (double)GetValue(LabelFontSizeProperty);
            }
            set
            {
                if (LabelFontSize == value)
                {
                    return;
                }
                SetValue(LabelFontSizeProperty, value);
                OnPropertyChanged(nameof(LabelFontSize));
            }
        }
        public double DetailFontSize
        {
            get
            {
                return (double)GetValue(DetailFontSizeProperty);
            }
            set
            {
                if (DetailFontSize == value)
                {
                    return;
                }
                SetValue(DetailFontSizeProperty, value);
                OnPropertyChanged(nameof(DetailFontSize));
            }
        }
        /// <summary>
        /// Changes here also reach DatePicker through the property-changed callback declared with
        /// the bindable property.
        /// </summary>
        public string DateTimeFormate
        {
            get
            {
                return (string)GetValue(DateTimeFormateTextProperty); ;
            }
            set
            {
                if (String.Equals(DateTimeFormate, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetValue(DateTimeFormateTextProperty, value);
                OnPropertyChanged(nameof(DateTimeFormate));
            }
        }

        /// <summary>
        /// This event is raised from the tap handler with null event arguments, so handlers receive
        /// no data beyond the sender.
        /// </summary>
        public event EventHandler Clicked;
        /// <summary>
        /// _label is the caption; the detail label below stays local and is reachable only through
        /// its bindings.
        /// </summary>
        ELabel _label;
        /// <summary>
        /// These are public so callers can reach the pickers directly, for example to fill Picker's
        /// items, which this class never sets.
        /// </summary>
        public EDateTimePicker DatePicker;
        public EPicker Picker;
        /// <summary>
        /// Widths are fractions of screen width, 30% for the caption and 60% for each column
        /// element, so a 400-unit screen gives 120 and 240, leaving the remaining 10% for padding
        /// and spacing.
        /// </summary>
        public LabelDateTimePickerLayout()
        {
            Orientation = StackOrientation.Vertical;


            _label = new ELabel(false, false)
            {
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.3,
                BindingContext = this,
            };
            _label.SetBinding(Label.TextProperty, "LabelText");
            _label.SetBinding(Label.FontSizeProperty, "LabelFontSize");
            var _detail = new ELabel(false, false)
            {
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.6,
                BindingContext = this,
            };
            _detail.SetBinding(Label.TextProperty, "PlaceholderText");
            // The detail label is shown only while PlaceholderVisible is true, and that flag
            // starts false.
            _detail.SetBinding(VisualElement.IsVisibleProperty, "PlaceholderVisible");
            _detail.SetBinding(Label.FontSizeProperty, "DetailFontSize");

            // StringFormat is copied here once because the format callback does not fire for the
            // default value, and later changes arrive through that callback. The picker's font
            // size is fixed at the medium font rather than following DetailFontSize as the detail
            // label does.
            DatePicker = new EDateTimePicker
            {
                TextColor = AppInfo.Material.Colour.PrimaryDark,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.6,
                BindingContext = this,
                FontSize = (double)AppInfo.Material.Font.Medium,
                StringFormat = DateTimeFormate
            };
            // This links the picker's date property to DatePickerDate on the layout; no mode is
            // given, so the direction values flow depends on the picker property's default binding
            // mode.
            DatePicker.SetBinding(EDateTimePicker.DatePickerDateProperty, "DatePickerDate");
            DatePicker.SetBinding(VisualElement.IsVisibleProperty, "DatePickerVisible");
            DatePicker.SetBinding(VisualElement.IsFocusedProperty, "DatePickerFocus");

            Picker = new EPicker
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.6,
                BindingContext = this,
                TextColor = AppInfo.Material.Colour.PrimaryDark,
                FontSize = (double)AppInfo.Material.Font.Medium,
                Alignment = TextAlignment.Start,
            };
            Picker.SetBinding(VisualElement.IsVisibleProperty, "PickerVisible");
            Picker.SetBinding(VisualElement.IsFocusedProperty, "PickerFoucs");
            // The underline is two units high under the picker column and is visible only when
            // SelectorVisible is true.
            var boxView = new BoxView
            {
                Color = AppInfo.Material.Colour.ComplimentaryColour,
                HeightRequest = 2,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.6,
                VerticalOptions = LayoutOptions.End,
                BindingContext = this
            };
            boxView.SetBinding(VisualElement.IsVisibleProperty, "SelectorVisible");

            // The stacks are nested: the outer one holds the caption and a column, and the column
            // lists DatePicker's inner date and time pickers, then DatePicker itself, Picker and
            // the underline, with 2 units between them.
            EStackLayout label = new EStackLayout
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, 0, AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BindingContext = this,
                Children =
                {
                    _label,
                    new EStackLayout
                    {
                        Spacing = 2,
                        Children =
                        {
                            DatePicker._datePicker,
                            DatePicker._timePicker,
                        DatePicker,
                        Picker,
                        boxView
                        }
                    }
                }
            };
            label.SetBinding(StackLayout.OrientationProperty, "LayoutOrientation");
            // A separator line under the row, hidden until Separator is set to true.
            EBoxView sp = new EBoxView { BindingContext = this };
            sp.SetBinding(VisualElement.IsVisibleProperty, "Separator");
            Children.Add(label);
            Children.Add(sp);
            TapGestureRecognizer tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) =>
            {

                // Opacity drops to 0.6 and FadeTo animates it back to 1 over 250 ms; the task is
                // not awaited, so Clicked fires at once while the fade is still running.
                Opacity = 0.6;
                this.FadeTo(1, 250);

                if (Clicked != null)
                    Clicked(this, null);
            };
            GestureRecognizers.Add(tap);
        }
    }

}
