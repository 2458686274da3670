/*
 * Turns a boolean binding value into one of two glyph strings, one for each state, and cannot
 * convert back.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace PrilaZa.Helpers.Converters
{
    public class TerminalTypeToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws NullReferenceException on null and InvalidCastException on
            // a non-bool value.
            if ((bool)value) return "\ue936";
            else return "\ue937";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
