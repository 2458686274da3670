using PrilaZa.Resx;
using Xamarin.Forms;

namespace PrilaZa
{
    /// <summary>
    /// The menu's calendar entry.
    /// </summary>
    public class CalendarioPage : ContentPage
    {
        public CalendarioPage()
        {
            Title = AppResources.CalendarioButton;
        }
    }
}
