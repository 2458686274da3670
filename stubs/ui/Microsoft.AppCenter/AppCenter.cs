// Stands in for Microsoft.AppCenter, .Analytics and .Crashes: events and errors are written to the
// console; an unhandled exception is kept in a file (in the app's own folder, the host's working
// directory) so the next session can report it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        /// <summary>
        /// The app secret is ignored and nothing is sent to App Center. Of the services passed in,
        /// only Crashes has a start step here.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
            if (services.Contains(typeof(Crashes.Crashes)))
                Crashes.Crashes.Start();
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        /// <summary>
        /// This flag lives only as long as the process. App Center keeps the enabled setting across
        /// launches of the app.
        /// </summary>
        static bool enabled = true;
        public static Task SetEnabledAsync(bool enabled) { Analytics.enabled = enabled; return Task.CompletedTask; }

        /// <summary>
        /// Events are tracked here whether or not Analytics was passed to Start, whereas App Center
        /// does not send the events of a service that was not started.
        /// </summary>
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            if (enabled)
                Console.WriteLine("[analytics] " + name + (properties == null ? "" : " " + string.Join(", ", properties.Select(p => p.Key + "=" + p.Value))));
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class ErrorAttachmentLog
    {
        public string FileName { get; private set; }
        public string Text { get; private set; }
        public static ErrorAttachmentLog AttachmentWithText(string text, string fileName) => new ErrorAttachmentLog { Text = text, FileName = fileName };
    }

    public class iOSErrorDetails
    {
        public string ExceptionName { get; set; }
        public string ExceptionReason { get; set; }
    }

    public class ErrorReport
    {
        public string StackTrace { get; set; }
        // Only an iOS report carries these; this host is not iOS.
        public iOSErrorDetails iOSDetails { get; set; }
    }

    public static class Crashes
    {
        static bool enabled = true;
        static string lastCrash;
        const string crashFile = "PrilaZa.crash.txt";

        internal static void Start()
        {
            if (File.Exists(crashFile))
            {
                lastCrash = File.ReadAllText(crashFile);
                File.Delete(crashFile);
            }
            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            {
                if (enabled)
                    File.WriteAllText(crashFile, e.ExceptionObject.ToString());
            };
        }

        public static Task<bool> IsEnabledAsync() => Task.FromResult(enabled);
        public static Task SetEnabledAsync(bool enabled) { Crashes.enabled = enabled; return Task.CompletedTask; }
        public static Task<bool> HasCrashedInLastSessionAsync() => Task.FromResult(lastCrash != null);
        // This host sends no memory warnings.
        public static Task<bool> HasReceivedMemoryWarningInLastSessionAsync() => Task.FromResult(false);
        /// <summary>
        /// Only StackTrace is filled, with the full text of the saved exception. The App Center
        /// report also carries an id, crash times and device details.
        /// </summary>
        public static Task<ErrorReport> GetLastSessionCrashReportAsync() => Task.FromResult(lastCrash == null ? null : new ErrorReport { StackTrace = lastCrash });

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null, params ErrorAttachmentLog[] attachments)
        {
            if (!enabled)
                return;
            Console.WriteLine("[crashes] " + exception + (properties == null ? "" : Environment.NewLine + string.Join(", ", properties.Select(p => p.Key + "=" + p.Value))));
            foreach (var a in attachments ?? new ErrorAttachmentLog[0])
                Console.WriteLine("[crashes] " + a.FileName + ": " + a.Text);
        }
    }
}
