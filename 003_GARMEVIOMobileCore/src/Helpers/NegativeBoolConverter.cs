/*
 * Negates a bound bool in both directions for Xamarin.Forms bindings.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Helpers
{
    /// <summary>
    /// Inverts a bool, both ways.
    /// </summary>
    public class NegativeBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or any non-bool value counts as false and gives true; ConvertBack does the
            // same.
            return !(value is bool b && b);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }
    }
}
