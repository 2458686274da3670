using PrilaZa.Droid;
using PrilaZa.Views;
using Plugin.CurrentActivity;
using Xamarin.Forms;

[assembly: Dependency(typeof(AndroidMethods))]
namespace PrilaZa.Droid
{
    /// <summary>
    /// Closes the app by finishing its activity; opens the system's Wi-Fi settings.
    /// </summary>
    public class AndroidMethods : IAndroidMethods
    {
        public void CloseApp()
        {
            CrossCurrentActivity.Current.Activity.Finish();
        }

        public void OpenWifiSettings()
        {
            CrossCurrentActivity.Current.Activity.StartActivity(new Android.Content.Intent("android.settings.WIFI_SETTINGS"));
        }
    }
}
