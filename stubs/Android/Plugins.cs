// Stands in for the Android parts that MainActivity initialises and no UI stand-in (stubs/ui) has:
// FFImageLoading's renderer Init, Plugin.CurrentActivity, and Firebase (FirebaseApp, FirebaseOptions and the messaging
// service that is handed a new registration token, as Firebase does once per installation).
using System;
using System.IO;
using System.Linq;

namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer { public static void Init(bool? enableFastRenderer) { } }
}

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Android.App.Activity Activity { get; set; }
        void Init(Android.App.Activity activity, Android.OS.Bundle bundle);
    }

    public static class CrossCurrentActivity
    {
        class Current_ : ICurrentActivity
        {
            public Android.App.Activity Activity { get; set; }
            public void Init(Android.App.Activity activity, Android.OS.Bundle bundle) => Activity = activity;
        }
        public static ICurrentActivity Current { get; } = new Current_();
    }
}

namespace Firebase
{
    public sealed class FirebaseOptions
    {
        public sealed class Builder
        {
            public Builder SetApplicationId(string id) => this;
            public Builder SetGcmSenderId(string id) => this;
            public FirebaseOptions Build() => new FirebaseOptions();
        }
    }

    public sealed class FirebaseApp
    {
        public static FirebaseApp Instance { get; private set; }

        // Like Firebase, hands the app's messaging service a registration token the first time.
        public static FirebaseApp InitializeApp(Android.Content.Context context, FirebaseOptions options)
        {
            if (Instance != null)
                throw new InvalidOperationException("FirebaseApp name [DEFAULT] already exists!");
            Instance = new FirebaseApp();
            // Kept in the app's own folder, which the host runs the app in.
            var file = "firebase-token";
            if (!File.Exists(file))
            {
                File.WriteAllText(file, Guid.NewGuid().ToString("N"));
                var service = System.Reflection.Assembly.GetEntryAssembly().GetTypes()
                    .FirstOrDefault(t => t.IsSubclassOf(typeof(Messaging.FirebaseMessagingService)) && !t.IsAbstract);
                if (service != null)
                    ((Messaging.FirebaseMessagingService)Activator.CreateInstance(service)).OnNewToken(File.ReadAllText(file));
            }
            return Instance;
        }
    }
}

namespace Firebase.Messaging
{
    public abstract class FirebaseMessagingService : Android.Content.Context
    {
        public virtual void OnNewToken(string token) { }
    }
}
