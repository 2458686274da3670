/*
 * Hosts the Xamarin.Forms app in a single Android activity and wires the platform plugins, push
 * token and notification extras into it. OnCreate sets up the renderers and plugins, fixes the
 * orientation by device idiom, opens the local SQLite database and builds App with a width value
 * and any token read from the launching intent. ReadExtras turns notification extras into either a
 * login token or App._notificationBroadcast; OnNewIntent runs it again when a notification is
 * tapped while the activity exists. Static members expose the running instance and whether it is
 * in the foreground.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Acr.UserDialogs;
using Plugin.Permissions;
using Rg.Plugins.Popup;
using Xamarin.Forms;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using PrilaZa.Droid.SwipeControllerImplementation;
using Plugin.CurrentActivity;
using Size = Xamarin.Forms.Size;

namespace PrilaZa.Droid
{
    [Activity(Label = "PrilaZa.Droid", Icon = "@mipmap/ic_launcher", Theme = "@style/MyTheme", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class MainActivity : FormsAppCompatActivity
    {
        /// <summary>
        /// Static, so it outlives activity recreation within the process: Firebase is initialized
        /// at most once per process, and a throwing InitializeApp leaves it false so the next
        /// OnCreate tries again.
        /// </summary>
        private static bool dbExist;
        /// <summary>
        /// True only between OnResume and OnPause, i.e. while the activity is in the foreground.
        /// </summary>
        public static bool IsRunning { get; private set; }

        public static MainActivity CurrentActivity => instance;
        /// <summary>
        /// Assigned at the start of each OnCreate, so it refers to the most recently created
        /// activity.
        /// </summary>
        public static MainActivity instance;
        private NotificationPage notificationPage;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            instance = this;
            notificationPage = null;

            // A token saved by an earlier Register call is restored into App before App is
            // constructed.
            if (!string.IsNullOrEmpty(Settings.PushToken))
            {
                App.PushToken = Settings.PushToken; 
            }

            // These layout resources must be set before base.OnCreate, which inflates the tab bar
            // and toolbar from them.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            BarcodeScanner.Mobile.XamarinForms.Droid.RendererInitializer.Init();

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            CarouselView.FormsPlugin.Droid.CarouselViewRenderer.Init();
            ImageCircle.Forms.Plugin.Droid.ImageCircleRenderer.Init();
            FFImageLoading.Forms.Platform.CachedImageRenderer.Init(true);
            Acr.UserDialogs.UserDialogs.Init(this);
            base.OnCreate(savedInstanceState);
           

             Rg.Plugins.Popup.Popup.Init(this);
            Forms.Init(this, savedInstanceState);
            Xamarin.Forms.FormsMaterial.Init(this, savedInstanceState);
            Xamarin.FormsGoogleMaps.Init(this, savedInstanceState); 
            CrossCurrentActivity.Current.Init(this, savedInstanceState);

            // Desktop, TV and other idioms keep the orientation declared on the activity.
            switch (Device.Idiom)
            {
                case TargetIdiom.Phone:
                    RequestedOrientation = ScreenOrientation.SensorPortrait;
                    break;
                case TargetIdiom.Tablet:
                    RequestedOrientation = ScreenOrientation.SensorLandscape;
                    break;
            }

            
            // On phones the value passed to App is the Height of a Size built from DensityDpi on
            // both sides, so it equals the screen's dpi (e.g. 420).
            double screenWidth = new global::Xamarin.Forms.Size((int)Resources.DisplayMetrics.DensityDpi, (int)Resources.DisplayMetrics.DensityDpi).Height;
            

            var displayMetrics = Resources.DisplayMetrics;
            var dpHeight = PixelsToDp(this, displayMetrics.HeightPixels);
         

            // On tablets the display height in dp replaces it, e.g. 1600 px at density 2.0 gives
            // 800.
            if (Device.Idiom == TargetIdiom.Tablet) { 
                screenWidth = dpHeight;
            }




            LoginToken _token = ReadExtras();

            // The database lives in the app's personal documents folder and is created or opened
            // before App is constructed.
            var documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            string path = System.IO.Path.Combine(documentsPath, "installers.db3");
            DatabaseHelper.CreateDatabase(path);
            DatabaseHelper.CreateIfNotExists();

            var app = new App(screenWidth, _token, App._notificationBroadcast);

            var options = new Firebase.FirebaseOptions.Builder()
                .SetApplicationId("YOUR_FIREBASE_APP_ID")
                .SetGcmSenderId("YOUR_GCM_SENDER_ID")
                .Build();

            // The Firebase app is initialized after App is constructed but before LoadApplication,
            // and only while dbExist is still false.
            if (!dbExist)
            {
                try
                {

                    Firebase.FirebaseApp.InitializeApp(Android.App.Application.Context, options);
                    dbExist = true;
                }
                catch (Exception ex)
                {


                }
            }


            LoadApplication(app);
            
        }

        // The extras of the notification that started the activity or was tapped while it runs: a "NOT" one
        // becomes App._notificationBroadcast, another with a title the LoginToken that Home shows.
        LoginToken ReadExtras()
        {
            LoginToken _token = null;
	      

            if (Intent.Extras != null)
            {
                

                string titolo = Intent.Extras.GetString("titolo", "");
                string body = Intent.Extras.GetString("body", "");
                string descrizione = Intent.Extras.GetString("EventDescription", "");
                string classe = Intent.Extras.GetString("EventClass", "");
                string tipo = Intent.Extras.GetString("EventType", "");
                string image = Intent.Extras.GetString("Image", "");
                int id = Intent.Extras.GetInt("NotificationID");
                global::MyFirebaseMessagingService.TipoNotificaCloudType TipoNotificaCloud = (global::MyFirebaseMessagingService.TipoNotificaCloudType)Intent.Extras.GetInt("ContentType");

                if (tipo.ToString() == "NOT")
                {

                    // 666 is the fallback GetIntExtra returns when no ContentType extra exists, so
                    // the broadcast is built only when the intent carries one. The value stored in
                    // Broadcast.ContentType comes from the GetInt read above, which yields 0 when
                    // the extra is missing.
                    TipoNotificaType _TipoNotifica = (TipoNotificaType)Intent.GetIntExtra("ContentType", 666); // comming from notification
                    if ((int)_TipoNotifica != 666)
                    {
                        App._notificationBroadcast = new Models.BroadcastNotificationModel.Broadcast(); // comming from notification bar
                        App._notificationBroadcast.Title = titolo;
                        App._notificationBroadcast.Content = body;
                        App._notificationBroadcast.Id = id;
                        App._notificationBroadcast.ContentType = TipoNotificaCloud.ToString();
                        App._notificationBroadcast.Image = image;
                    }


                }
                else if (!string.IsNullOrWhiteSpace(titolo))
                {
                    _token = new LoginToken();
                    _token.token_type = titolo;
                    _token.access_token = body;
                    _token.id_token = descrizione;
                }
            }
            return _token;
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            // Replacing Intent is what makes ReadExtras read the new extras instead of those of
            // the intent that created the activity. The result goes to App.notifica rather than to
            // a new App.
            Intent = intent;
            App.notifica = ReadExtras();
            ((App)Xamarin.Forms.Application.Current).TapNotificationFromPush();
        }

        protected override void OnPause()
        {
            IsRunning = false;
            base.OnPause();
        }
      
        protected override void OnResume()
        {
            IsRunning = true;
            base.OnResume();
        }

         /// <summary>
         /// Converts density-independent pixels to pixels using the current display metrics, e.g.
         /// 10 dp at density 2.0 gives 20 px.
         /// </summary>
         public static float DpToPixels(Context context, float valueInDp)
        {
            DisplayMetrics metrics = context.Resources.DisplayMetrics;
            return TypedValue.ApplyDimension(ComplexUnitType.Dip, valueInDp, metrics);
        }
        public static int PixelsToDp(Context context, float pixelValue)
        {
            // The cast truncates, e.g. 1601 px at density 2.0 gives 800 dp, not 801.
            var dp = (int)(pixelValue / context.Resources.DisplayMetrics.Density);
            return dp;
        }



        /// <summary>
        /// Because the activity declares Orientation and ScreenSize changes, a rotation arrives
        /// here instead of recreating the activity. Whatever the new orientation, phones are locked
        /// to portrait and tablets to landscape; orientations other than Portrait and Landscape
        /// change nothing.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            switch (newConfig.Orientation)
            {
                case Android.Content.Res.Orientation.Portrait:
                    switch (Device.Idiom)
                    {
                        case TargetIdiom.Phone:
                            LockRotation(global::Android.Content.Res.Orientation.Portrait);
                            break;
                        case TargetIdiom.Tablet:
                            LockRotation(global::Android.Content.Res.Orientation.Landscape);
                            break;
                    }
                    break;
                case Android.Content.Res.Orientation.Landscape:
                    switch (Device.Idiom)
                    {
                        case TargetIdiom.Phone:
                            LockRotation(global::Android.Content.Res.Orientation.Portrait);
                            break;
                        case TargetIdiom.Tablet:
                            LockRotation(global::Android.Content.Res.Orientation.Landscape);
                            break;
                    }
                    break;
            }
        }



        /// <summary>
        /// Replaces the sensor-based orientation chosen in OnCreate with a fixed portrait or
        /// landscape one, so after the first configuration change the screen no longer follows the
        /// sensor.
        /// </summary>
        private void LockRotation(global::Android.Content.Res.Orientation orientation)
        {

            switch (orientation)
            {
                case global::Android.Content.Res.Orientation.Portrait:
                    this.RequestedOrientation = global::Android.Content.PM.ScreenOrientation.Portrait;

                    break;
                case global::Android.Content.Res.Orientation.Landscape:

                    this.RequestedOrientation = global::Android.Content.PM.ScreenOrientation.Landscape;


                    break;
            }
        }



		public void Register(string Token)
        {
            // The token is stored in memory and in Settings before the message is sent, so
            // subscribers already see the new value. PushTokenSync is reset to false on every
            // call.
            App.PushToken = Token;
            Settings.PushTokenSync = false;
            Settings.PushToken = Token;
            MessagingCenter.Send("AA", "MessageWSPushRefresh", "whatever you want");
            return;
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] global::Android.Content.PM.Permission[] grantResults)
        {
            // The result is passed to Plugin.Permissions and to Xamarin.Essentials so each can
            // complete the permission requests it started, then to the base class.
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

		
		protected override void OnDestroy()
        {
            // Any exception from the base teardown is caught and discarded rather than propagated.
            try
            {
                base.OnDestroy();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

    }
}
