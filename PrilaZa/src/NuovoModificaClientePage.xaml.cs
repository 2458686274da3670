/*
 * Declares a Xamarin.Forms page type whose constructor performs no setup of its own.
 */
using Xamarin.Forms;

namespace PrilaZa
{
    public partial class NuovoModificaClientePage : ContentPage
    {
        public NuovoModificaClientePage()
        {
        }
    }
}
