using System;
using System.Globalization;
using Xamarin.Forms;

namespace PrilaZa
{
    /// <summary>
    /// Gives a LicensesSizePrimeX as the panel's zone count (Prime_20 -> 20 … Prime_100 -> 100).
    /// </summary>
    public class EnumToSizePanelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is LicensesSizePrimeX size ? ((int)size + 1) * 20 : 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
