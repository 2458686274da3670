// Stands in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android): FormsAppCompatActivity,
// Forms.Init / FormsMaterial.Init with the platform services Xamarin.Forms needs (main-thread queue,
// timers, ticker, idiom Phone, runtime platform Android, named sizes, system resources), and the
// platform's modal stack. Pages are shown by the text renderer (TextHost.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(Android.Content.Context activity, Android.OS.Bundle bundle)
        {
            // The idiom is always Phone in this stub, unlike Xamarin.Forms' Forms.Init on Android,
            // which picks Tablet for a wide enough screen.
            Device.SetIdiom(TargetIdiom.Phone);
            Device.PlatformServices = new Platform.Android.HostPlatformServices();
            Device.Info = new Platform.Android.HostDeviceInfo(activity.Resources.DisplayMetrics);
            DependencyService.Register<Platform.Android.HostResourcesProvider>();
        }
    }

    public static class FormsMaterial
    {
        /// <summary>
        /// Does nothing in this stub, unlike Xamarin.Forms, where it registers the Material
        /// visual's renderers.
        /// </summary>
        public static void Init(Android.Content.Context context, Android.OS.Bundle bundle) { }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }
        Application application;
        bool paused;

        protected void LoadApplication(Application application)
        {
            Application.SetCurrentApplication(application);
            this.application = application;
            var modals = new ModalNavigation();
            application.NavigationProxy.Inner = modals;
            application.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(Application.MainPage)) modals.Reset(); };
            TextHost.Attach(application);
        }

        // Xamarin.Forms sends Start on the first start only; a restart after a stop is a Resume.
        protected override void OnStart()
        {
            if (!paused)
                application?.SendStart();
        }

        protected override void OnResume()
        {
            if (paused)
                application?.SendResume();
            paused = false;
        }

        protected override void OnPause() => paused = true;
        protected override void OnStop() => application?.SendSleep();

        public override void OnBackPressed()
        {
            if (!TextHost.SendBackButtonPressed())
                base.OnBackPressed();
        }

        // Creates the activity's lifecycle on the host's main loop and reads commands until quit.
        public void Run(global::Android.OS.Bundle savedInstanceState = null) => TextHost.Run(this, savedInstanceState);
    }

    // The platform's modal stack (Android keeps it in its Platform, reset when the main page changes).
    class ModalNavigation : INavigation
    {
        readonly List<Page> modals = new List<Page>();
        public IReadOnlyList<Page> ModalStack => modals;
        public IReadOnlyList<Page> NavigationStack => new List<Page>();
        public void Reset() => modals.Clear();
        public Task PushModalAsync(Page page) => PushModalAsync(page, true);
        public Task PushModalAsync(Page page, bool animated) { modals.Add(page); return Task.CompletedTask; }
        public Task<Page> PopModalAsync() => PopModalAsync(true);
        public Task<Page> PopModalAsync(bool animated)
        {
            var page = modals.LastOrDefault();
            if (page != null)
                modals.RemoveAt(modals.Count - 1);
            return Task.FromResult(page);
        }
        static Exception NotSupported() => new InvalidOperationException("PushAsync is not supported globally on Android, please use a NavigationPage.");
        public void InsertPageBefore(Page page, Page before) => throw NotSupported();
        public Task<Page> PopAsync() => throw NotSupported();
        public Task<Page> PopAsync(bool animated) => throw NotSupported();
        public Task PopToRootAsync() => throw NotSupported();
        public Task PopToRootAsync(bool animated) => throw NotSupported();
        public Task PushAsync(Page page) => throw NotSupported();
        public Task PushAsync(Page page, bool animated) => throw NotSupported();
        public void RemovePage(Page page) => throw NotSupported();
    }

    class HostDeviceInfo : DeviceInfo
    {
        readonly global::Android.Util.DisplayMetrics metrics;
        /// <summary>
        /// Orientation stays Portrait in this stub, unlike Xamarin.Forms, which follows the device
        /// as it rotates.
        /// </summary>
        public HostDeviceInfo(global::Android.Util.DisplayMetrics metrics) { this.metrics = metrics; CurrentOrientation = DeviceOrientation.Portrait; }
        public override Size PixelScreenSize => new Size(metrics.WidthPixels, metrics.HeightPixels);
        public override Size ScaledScreenSize => new Size(metrics.WidthPixels / metrics.Density, metrics.HeightPixels / metrics.Density);
        public override double ScalingFactor => metrics.Density;
    }

    // The system resources Xamarin.Forms' Application looks in; the app uses none of Device.Styles.
    class HostResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// Returns an empty dictionary in this stub, unlike Xamarin.Forms on Android, which fills
        /// in the Device.Styles keys.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    // Drives Xamarin.Forms animations from the host's main loop.
    class HostTicker : Ticker
    {
        bool enabled;

        protected override void EnableTimer()
        {
            if (enabled)
                return;
            enabled = true;
            Task.Run(async () =>
            {
                while (enabled)
                {
                    await Task.Delay(16);
                    using (var done = new ManualResetEventSlim())
                    {
                        TextHost.Post(() => { if (enabled) SendSignals(-1); done.Set(); }, false);
                        done.Wait();
                    }
                }
            });
        }

        protected override void DisableTimer() => enabled = false;
    }

    class HostPlatformServices : IPlatformServices
    {
        static readonly System.Net.Http.HttpClient http = new System.Net.Http.HttpClient();
        public bool IsInvokeRequired => !TextHost.IsMainThread;
        public string RuntimePlatform => Device.Android;
        /// <summary>
        /// Always Light in this stub, unlike Xamarin.Forms on Android, which follows the system's
        /// night mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public void BeginInvokeOnMainThread(Action action) => TextHost.Post(action);
        public Ticker CreateTicker() => new HostTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }

        // Android's sizes in dp for each named size.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        // Only the host's own machine is reached.
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) =>
            uri.IsLoopback ? http.GetStreamAsync(uri) : Task.FromResult<Stream>(null);

        public IIsolatedStorageFile GetUserStoreForApplication() => new HostStorage();
        /// <summary>
        /// Only prints the address in this stub, unlike Xamarin.Forms on Android, which starts an
        /// activity to view it.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine("[open] " + uri);
        public void QuitApplication() => TextHost.Quit();

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Task.Delay(interval).ContinueWith(_ => TextHost.Post(() => { if (callback()) StartTimer(interval, callback); }, false));
        }

        // A text line is as wide as its text (7 dp a letter) and one line high.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // Views other than Label, Button and InputView count as empty text, so they come out
            // 40 wide and 20 high, where Xamarin.Forms measures the native view.
            var text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as InputView)?.GetValue(Entry.TextProperty) as string ?? "";
            var width = Math.Min(widthConstraint, Math.Max(40, text.Length * 7));
            return new SizeRequest(new Size(width, 20 * Math.Max(1, Math.Ceiling(text.Length * 7 / width))));
        }
    }

    // The app's private storage, as Android gives each app.
    class HostStorage : IIsolatedStorageFile
    {
        static readonly string root = Path.GetFullPath("store"); // in the app's own folder, where the host runs it
        static string Full(string path) => Path.Combine(root, path);
        public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }
}
