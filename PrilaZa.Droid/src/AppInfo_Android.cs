using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using PrilaZa.Droid;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Dependency(typeof(AppInfo_Android))]
namespace PrilaZa.Droid
{
    /// <summary>
    /// The app's version and name, the platform, and the device id (like ANDROID_ID: 16 hex digits,
    /// fixed for this device and user).
    /// </summary>
    public class AppInfo_Android : IAppInfo
    {
        public string GetVersion() => AppInfo.VersionString;

        public string GetAppName() => AppInfo.Name;

        public string GetPlatform() => DeviceInfo.Platform + " " + DeviceInfo.VersionString;

        public string GetDeviceID()
        {
            using (var sha = SHA256.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName)).Take(8).Select(b => b.ToString("x2")));
        }
    }
}
