/*
 * Value converter that widens a badge as its text grows, starting from a base width fixed at
 * construction.
 */
using Acr.UserDialogs;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    class BadgeWidthConverter : IValueConverter
{
        private readonly double _baseWidth;

        private const double WidthRatio = 0.33;

        public BadgeWidthConverter(double baseWidth)
        {
            _baseWidth = baseWidth;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value as string;

            if (text != null && text.Length > 1)
            {
                // Each character after the first adds a third of the base width. For example, base
                // 20 and text "123" give 20 * (1 + 2 * 0.33) = 33.2. Null, empty and one-character
                // text all keep the base width.
                return _baseWidth * (1d + ((text.Length - 1) * WidthRatio));
            }

            return _baseWidth;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
