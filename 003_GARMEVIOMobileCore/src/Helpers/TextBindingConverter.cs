using System;
using System.Globalization;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Helpers
{
    /// <summary>
    /// Puts a prefix before the bound value, e.g. "Qty: 3". A null value gives the prefix alone
    /// when setIfNull is set, and no text otherwise.
    /// </summary>
    public class TextBindingConverter : IValueConverter
    {
        readonly string _prefix;
        readonly bool _setIfNull;

        public TextBindingConverter(string prefix, bool setIfNull = false)
        {
            _prefix = prefix;
            _setIfNull = setIfNull;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return _setIfNull ? _prefix : null;
            }
            return _prefix + value;
        }

        /// <summary>
        /// Two-way targets (e.g. ToolDetailHeader's labels) hand their text back: the prefix is
        /// taken off again.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            if (text == null || text == _prefix)
            {
                return null;
            }
            return text.StartsWith(_prefix, StringComparison.Ordinal) ? text.Substring(_prefix.Length) : text;
        }
    }
}
