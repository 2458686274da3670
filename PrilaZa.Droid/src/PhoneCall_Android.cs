using Android.Content;
using PrilaZa.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(PhoneCall_Android))]
namespace PrilaZa.Droid
{
    /// <summary>
    /// Calls a number with the dialer (an ACTION_CALL intent) and gives the app's version.
    /// </summary>
    public class PhoneCall_Android : IPhoneCall
    {
        public string Version => Xamarin.Essentials.AppInfo.VersionString;

        public void MakeQuickCall(string phoneNumber)
        {
            Android.App.Application.Context.StartActivity(new Intent(Intent.ActionCall, new System.Uri("tel:" + phoneNumber)));
        }
    }
}
