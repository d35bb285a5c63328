using System;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// Shows DatePickerDate as text in StringFormat. Its date and time are chosen with
    /// _datePicker and _timePicker, which the containing layout places (hidden) beside it; a tap
    /// on the text opens the date picker and then the time picker.
    /// </summary>
    public class EDateTimePicker : Label
    {
        public static readonly BindableProperty DatePickerDateProperty =
            BindableProperty.Create(nameof(DatePickerDate), typeof(DateTime), typeof(EDateTimePicker), default(DateTime), BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((EDateTimePicker)b).OnDatePickerDateChanged((DateTime)n));

        public static readonly BindableProperty StringFormatProperty =
            BindableProperty.Create(nameof(StringFormat), typeof(string), typeof(EDateTimePicker), "g",
                propertyChanged: (b, o, n) => ((EDateTimePicker)b).UpdateText());

        public readonly DatePicker _datePicker;
        public readonly TimePicker _timePicker;

        /// <summary>
        /// Set by a tap, so only a date the user picks moves on to the time picker.
        /// </summary>
        bool _choosing;

        public EDateTimePicker()
        {
            _datePicker = new DatePicker { IsVisible = false };
            _timePicker = new TimePicker { IsVisible = false };

            _datePicker.DateSelected += (s, e) =>
            {
                DatePickerDate = e.NewDate.Date + DatePickerDate.TimeOfDay;
                if (_choosing)
                {
                    _choosing = false;
                    _timePicker.Focus();
                }
            };
            _timePicker.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == TimePicker.TimeProperty.PropertyName)
                {
                    DatePickerDate = DatePickerDate.Date + _timePicker.Time;
                }
            };

            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) =>
            {
                _choosing = true;
                _datePicker.Focus();
            };
            GestureRecognizers.Add(tap);
        }

        public DateTime DatePickerDate
        {
            get => (DateTime)GetValue(DatePickerDateProperty);
            set => SetValue(DatePickerDateProperty, value);
        }

        public string StringFormat
        {
            get => (string)GetValue(StringFormatProperty);
            set => SetValue(StringFormatProperty, value);
        }

        void OnDatePickerDateChanged(DateTime value)
        {
            _datePicker.Date = value.Date;
            _timePicker.Time = value.TimeOfDay;
            UpdateText();
        }

        void UpdateText()
        {
            Text = DatePickerDate.ToString(StringFormat);
        }
    }
}
