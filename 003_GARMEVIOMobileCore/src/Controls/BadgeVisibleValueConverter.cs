/*
 * Value converter that turns a bound value into a visibility flag: true only for a string with at
 * least one character.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    class BadgeVisibleValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-string value such as an int makes `as` give null, so it counts as empty and
            // returns false.
            return !string.IsNullOrEmpty(value as string);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Throws on use, so the converter only supports bindings that flow from source to
            // target.
            throw new NotImplementedException();
        }
    }
}
