using System;
using System.Globalization;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Helpers
{
    /// <summary>
    /// Shows a DateTimeOffset in local time: ConverterParameter DATE gives the short date, TIME the
    /// short time, and no parameter both. Null shows nothing.
    /// </summary>
    public class DateTimeOffsetConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is DateTimeOffset date))
            {
                return string.Empty;
            }

            var local = date.ToLocalTime();
            switch (parameter as string)
            {
                case "DATE":
                    return local.ToString("d", culture);
                case "TIME":
                    return local.ToString("t", culture);
                default:
                    return local.ToString("g", culture);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
