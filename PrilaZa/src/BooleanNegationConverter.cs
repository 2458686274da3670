using System;
using System.Globalization;
using Xamarin.Forms;

namespace PrilaZa
{
    /// <summary>
    /// Negates a bool both ways ("not" in the pages' resources).
    /// </summary>
    public class BooleanNegationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }
    }
}
