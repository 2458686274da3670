using PrilaZa.Droid;
using PrilaZa.Views;
using Plugin.CurrentActivity;
using Xamarin.Forms;

[assembly: Dependency(typeof(AndroidMethods))]
namespace PrilaZa.Droid
{
    /// <summary>
    /// Closes the app by finishing its activity.
    /// </summary>
    public class AndroidMethods : IAndroidMethods
    {
        public void CloseApp()
        {
            CrossCurrentActivity.Current.Activity.Finish();
        }
    }
}
