using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace PrilaZa
{
    /// <summary>
    /// Shows a list as one slim line: its items joined by commas.
    /// </summary>
    public class ListFullToSlimConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is IEnumerable list && !(value is string) ? string.Join(", ", list.Cast<object>()) : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
