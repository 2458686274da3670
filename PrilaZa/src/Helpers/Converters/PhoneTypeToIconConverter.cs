/*
 * Maps a NumeroTelefonicoTipoType value to a one-character glyph string for a Xamarin.Forms
 * binding. The mapping is one-way, because ConvertBack throws NotSupportedException.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace PrilaZa.Helpers.Converters
{
    public class PhoneTypeToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-enum value skips the switch and falls through to the same glyph that
            // Vocale gets.
            if (value is NumeroTelefonicoTipoType)
            {
                switch ((NumeroTelefonicoTipoType)value)
                {
                    case NumeroTelefonicoTipoType.Sconosciuto:
                        return "\ue93b";
                    case NumeroTelefonicoTipoType.Vocale:
                        return "\ue938";
                    // ContactID, Ademco10, Ademco14, Franklin, Radionics and Scantronic all return
                    // one shared glyph, so these six types look the same; SIAIP gets its own.
                    case NumeroTelefonicoTipoType.ContactID:
                        return "\ue939";
                    case NumeroTelefonicoTipoType.Ademco10:
                        return "\ue939";
                    case NumeroTelefonicoTipoType.Ademco14:
                        return "\ue939";
                    case NumeroTelefonicoTipoType.Franklin:
                        return "\ue939";
                    case NumeroTelefonicoTipoType.Radionics:
                        return "\ue939";
                    case NumeroTelefonicoTipoType.Scantronic:
                        return "\ue939";
                    case NumeroTelefonicoTipoType.SIAIP:
                        return "\ue93a";
                }
            }
            // Also reached by any enum value not listed in the switch.
            return "\ue938";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
