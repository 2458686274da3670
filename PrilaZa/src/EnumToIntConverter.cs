using System;
using System.Globalization;
using Xamarin.Forms;

namespace PrilaZa
{
    /// <summary>
    /// Gives an enum value as its number, so that triggers can compare it with Value="1".
    /// </summary>
    public class EnumToIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Enum ? System.Convert.ToInt32(value) : 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
