// Stands in for Xamarin.Essentials (its Android implementation) on the text host: the members the app
// calls. Preferences live in a file, so a sign-in survives a restart; the browser and the clipboard
// print what they are given; the location comes from the setting PRILAZA_LOCATION ("lat,lon").
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Each member answers from the host instead of the device: fixed values for the display and
    /// device, environment settings for network, location and photo, the entry assembly for the app
    /// version, and the console for clipboard and browser.
    /// </summary>
    public static class Preferences
    {
        static readonly string file = Path.Combine(Environment.GetEnvironmentVariable("PRILAZA_DATA")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PrilaZa"), "preferences.json");
        static JObject values;

        /// <summary>
        /// Loaded from the file on first use and then kept in memory; every Set rewrites the whole
        /// file, where Xamarin.Essentials on Android keeps them in shared preferences.
        /// </summary>
        static JObject Values => values ?? (values = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject());

        static T GetValue<T>(string key, T defaultValue)
        {
            lock (file)
                return Values.TryGetValue(key, out var v) ? v.ToObject<T>() : defaultValue;
        }

        static void SetValue<T>(string key, T value)
        {
            lock (file)
            {
                Values[key] = value == null ? null : JToken.FromObject(value);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, Values.ToString());
            }
        }

        public static string Get(string key, string defaultValue) => GetValue(key, defaultValue);
        public static bool Get(string key, bool defaultValue) => GetValue(key, defaultValue);
        public static int Get(string key, int defaultValue) => GetValue(key, defaultValue);
        public static void Set(string key, string value) => SetValue(key, value);
        public static void Set(string key, bool value) => SetValue(key, value);
        public static void Set(string key, int value) => SetValue(key, value);
    }

    public enum NetworkAccess { None, Internet }

    public static class Connectivity
    {
        // The host reaches its servers on 127.0.0.1; PRILAZA_OFFLINE=1 turns the network off.
        public static NetworkAccess NetworkAccess =>
            Environment.GetEnvironmentVariable("PRILAZA_OFFLINE") == "1" ? NetworkAccess.None : NetworkAccess.Internet;
    }

    public struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density) { Width = width; Height = height; Density = density; }
        public double Width { get; }
        public double Height { get; }
        public double Density { get; }
    }

    public static class DeviceDisplay
    {
        /// <summary>
        /// A fixed 1080 by 2340 screen at density 2.75, where Xamarin.Essentials reports the real
        /// display.
        /// </summary>
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1080, 2340, 2.75);
    }

    public enum DeviceType { Virtual }

    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string name;
        DevicePlatform(string name) { this.name = name; }
        public static DevicePlatform Android { get; } = new DevicePlatform("Android");
        public bool Equals(DevicePlatform other) => name == other.name;
        public override bool Equals(object obj) => obj is DevicePlatform p && Equals(p);
        public override int GetHashCode() => name?.GetHashCode() ?? 0;
        public override string ToString() => name ?? "";
        public static bool operator ==(DevicePlatform a, DevicePlatform b) => a.Equals(b);
        public static bool operator !=(DevicePlatform a, DevicePlatform b) => !a.Equals(b);
    }

    /// <summary>
    /// Always Android, model "Text host" and a virtual device, where Xamarin.Essentials reports the
    /// real device.
    /// </summary>
    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;
        public static string Model => "Text host";
        public static string Manufacturer => Environment.MachineName;
        public static string VersionString => Environment.OSVersion.Version.ToString();
        public static DeviceType DeviceType => DeviceType.Virtual;
    }

    public static class AppInfo
    {
        static readonly System.Reflection.AssemblyName app = (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly).GetName();
        public static string Name => app.Name;
        public static string VersionString => app.Version.ToString(3);
        public static string BuildString => app.Version.Revision.ToString();
    }

    public static class VersionTracking
    {
        public static string CurrentVersion => AppInfo.VersionString;
        public static string CurrentBuild => AppInfo.BuildString;
    }

    public static class Clipboard
    {
        /// <summary>
        /// Prints the text instead of placing it on the system clipboard.
        /// </summary>
        public static Task SetTextAsync(string value) { Console.WriteLine("[clipboard] " + value); return Task.CompletedTask; }
    }

    public enum BrowserLaunchMode { SystemPreferred }

    public static class Browser
    {
        public static Task OpenAsync(string uri) => OpenAsync(new Uri(uri), BrowserLaunchMode.SystemPreferred);
        /// <summary>
        /// Prints the address and reports success without opening a browser; the launch mode is
        /// ignored.
        /// </summary>
        public static Task<bool> OpenAsync(Uri uri, BrowserLaunchMode mode)
        {
            Console.WriteLine("[browser] " + uri);
            return Task.FromResult(true);
        }
    }

    public static class MainThread
    {
        public static void BeginInvokeOnMainThread(Action action) => Xamarin.Forms.Device.BeginInvokeOnMainThread(action);
    }

    public class Location
    {
        public Location(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public enum GeolocationAccuracy { Medium, High }

    public class GeolocationRequest
    {
        /// <summary>
        /// Accuracy and timeout are dropped; GetLocationAsync never looks at the request.
        /// </summary>
        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout) { }
    }

    public static class Geolocation
    {
        // The device's position: PRILAZA_LOCATION="lat,lon"; none when unset.
        public static Task<Location> GetLocationAsync() => GetLocationAsync(null);
        public static Task<Location> GetLocationAsync(GeolocationRequest request)
        {
            var s = Environment.GetEnvironmentVariable("PRILAZA_LOCATION")?.Split(',');
            if (s == null || s.Length != 2)
                return Task.FromResult<Location>(null);
            var c = System.Globalization.CultureInfo.InvariantCulture;
            return Task.FromResult(new Location(double.Parse(s[0], c), double.Parse(s[1], c)));
        }
    }

    public static class Geocoding
    {
        // The host has no geocoder: an address gives no location, as on a device without one.
        public static Task<IEnumerable<Location>> GetLocationsAsync(string address)
        {
            Console.WriteLine("[geocoding] no geocoder for: " + address);
            return Task.FromResult(Enumerable.Empty<Location>());
        }
    }

    public class FileResult
    {
        public FileResult(string fullPath) { FullPath = fullPath; }
        public string FullPath { get; }
        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    public static class MediaPicker
    {
        // The camera's picture is the file named by PRILAZA_PHOTO; with none set the user cancels.
        public static Task<FileResult> CapturePhotoAsync()
        {
            var f = Environment.GetEnvironmentVariable("PRILAZA_PHOTO");
            Console.WriteLine("[camera] " + (File.Exists(f) ? f : "no picture (set PRILAZA_PHOTO)"));
            return Task.FromResult(File.Exists(f) ? new FileResult(f) : null);
        }
    }

    public enum PermissionStatus { Granted }

    public static class Permissions
    {
        public abstract class BasePermission { }
        public class Camera : BasePermission { }
        // The host has no permission prompt: what the app asks for is granted.
        public static Task<PermissionStatus> CheckStatusAsync<T>() where T : BasePermission, new() => Task.FromResult(PermissionStatus.Granted);
        public static Task<PermissionStatus> RequestAsync<T>() where T : BasePermission, new() => Task.FromResult(PermissionStatus.Granted);
    }

    public static class Platform
    {
        // The Android activity hooks; the host has nothing to hand over.
        public static void Init(object activity, object bundle) { }
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, object grantResults) { }
    }
}
