using System;
using System.Globalization;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Helpers
{
    /// <summary>
    /// Shows a date (DateTime or DateTime?) as a short date; null shows nothing. The date is set
    /// through a DatePicker, so the Entry's two-way binding writes nothing back.
    /// </summary>
    public class DateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime date ? date.ToString("d", culture) : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
