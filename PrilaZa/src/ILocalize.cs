/*
 * Platform contract to read and set the current culture.
 */
using System.Globalization;

namespace PrilaZa
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();
        void SetLocale(CultureInfo ci);
    }
}
