using System.Threading.Tasks;
using PrilaZa.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(NotificationManager_Android))]
namespace PrilaZa.Droid
{
    /// <summary>
    /// Asks for the permission to post notifications; the host has no prompt and grants it.
    /// </summary>
    public class NotificationManager_Android : INotificationManager
    {
        public Task RequestPermission()
        {
            return Task.CompletedTask;
        }
    }
}
