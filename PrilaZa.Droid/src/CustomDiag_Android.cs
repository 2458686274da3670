using PrilaZa.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(CustomDiag_Android))]
namespace PrilaZa.Droid
{
    /// <summary>
    /// Closes the app's open dialogs through its dialog service.
    /// </summary>
    public class CustomDiag_Android : ICustomDiag
    {
        public void CloseDial()
        {
            App.dialog.CloseAllDialogs();
        }
    }
}
