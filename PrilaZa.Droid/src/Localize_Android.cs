using System.Globalization;
using System.Threading;
using PrilaZa.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(Localize_Android))]
namespace PrilaZa.Droid
{
    /// <summary>
    /// The device's culture, and setting the culture the app's threads use.
    /// </summary>
    public class Localize_Android : ILocalize
    {
        public CultureInfo GetCurrentCultureInfo()
        {
            return CultureInfo.CurrentUICulture;
        }

        public void SetLocale(CultureInfo ci)
        {
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
        }
    }
}
