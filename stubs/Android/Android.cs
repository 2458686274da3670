// Stands in for the Android types (Mono.Android) that the head uses: an activity with its lifecycle,
// intents and their extras, resources and display metrics, configuration, and the enums.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class GeneratedEnumAttribute : Attribute { }
}

namespace Android.OS
{
    public class Bundle
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void Put(string key, object value) => values[key] = value;
        public override string ToString() => string.Join(" ", values.Select(v => v.Key + "=" + v.Value));
        public string GetString(string key, string defaultValue = null) => values.TryGetValue(key, out var v) && v != null ? v.ToString() : defaultValue;
        public int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && int.TryParse(v?.ToString(), out var i) ? i : defaultValue;
    }
}

namespace Android.Util
{
    public enum ComplexUnitType { Dip = 1 }

    public class DisplayMetrics
    {
        // A 1080 x 2340 phone at 420 dpi.
        public int DensityDpi { get; set; } = 420;
        public float Density { get; set; } = 2.625f;
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 2340;
    }

    public static class TypedValue
    {
        /// <summary>
        /// Ignores unit and always multiplies by Density; Android converts by the unit, leaving
        /// pixels as they are and scaling sp by the font scale.
        /// </summary>
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) => value * metrics.Density;
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }
    public enum ScreenOrientation { Landscape = 0, Portrait = 1, SensorLandscape = 6, SensorPortrait = 7 }
    public enum Permission { Denied = -1, Granted = 0 }
}

namespace Android.Content.Res
{
    public enum Orientation { Portrait = 1, Landscape = 2 }

    public class Configuration
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
    }

    public class Resources
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }
}

namespace Android.Content
{
    public class Context
    {
        public virtual Android.Content.Res.Resources Resources { get; } = new Android.Content.Res.Resources();

        // What would start another activity is printed, as the host has no other apps.
        public virtual void StartActivity(Intent intent) => Console.WriteLine("[start] " + intent.Action + " " + intent.Data + (intent.Extras == null ? "" : " " + intent.Extras));
    }

    public class Intent
    {
        public Intent() { }
        public Intent(string action, Uri data = null) { Action = action; Data = data; }
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionSend = "android.intent.action.SEND";
        public string Action { get; set; }
        public Uri Data { get; set; }
        public Android.OS.Bundle Extras { get; private set; }

        public Intent PutExtra(string key, object value)
        {
            (Extras ?? (Extras = new Android.OS.Bundle())).Put(key, value);
            return this;
        }

        /// <summary>
        /// A string extra that parses as an int comes back as that int here; Android gives the
        /// default for an extra that is not an int.
        /// </summary>
        public int GetIntExtra(string key, int defaultValue) => Extras == null ? defaultValue : Extras.GetInt(key, defaultValue);
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    public static class Application
    {
        public static Android.Content.Context Context { get; internal set; } = new Android.Content.Context();
    }

    public class Activity : Android.Content.Context
    {
        public Activity() { Application.Context = this; }
        public Android.Content.Intent Intent { get; set; } = new Android.Content.Intent();
        public Android.Content.PM.ScreenOrientation RequestedOrientation { get; set; }
        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        public virtual void OnBackPressed() => Finish();
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }
        /// <summary>
        /// Only sets the flag here; on Android, Finish also leads to OnPause, OnStop and OnDestroy
        /// being called.
        /// </summary>
        public virtual void Finish() => IsFinishing = true;

        // The lifecycle as Android drives it: created, started and resumed; paused, stopped and destroyed.
        public void Launch(Android.OS.Bundle savedInstanceState) { OnCreate(savedInstanceState); OnStart(); OnResume(); }
        public void Close() { OnPause(); OnStop(); OnDestroy(); }
        // Home pressed (paused and stopped), then the app opened again from the recent apps (restarted and resumed).
        public void Leave() { OnPause(); OnStop(); }
        public void Return() { OnStart(); OnResume(); }
        // A notification tapped while the activity runs comes to it paused, as a new intent, then it resumes.
        public void NewIntent(Android.Content.Intent intent) { OnPause(); OnNewIntent(intent); OnResume(); }
        protected virtual void OnNewIntent(Android.Content.Intent intent) { }
    }
}
