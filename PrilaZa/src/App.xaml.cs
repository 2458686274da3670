/*
 * Sets up the Xamarin.Forms application and holds the app-wide state that other classes read
 * through public static fields: the current App, view models, user, database helper, endpoint
 * URLs, web socket and notification state. The three-argument constructor sets the culture,
 * creates the view model and services, and links MessagingCenter messages to AppViewModel
 * commands. It then picks one endpoint set from Settings, prepares storage and chooses the first
 * page by whether a client id is stored. The lifecycle overrides stop or restore the web socket
 * and reset the badge counter, and OnResume also asks for re-authentication.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PrilaZa.ViewModel;
using Xamarin.Essentials;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter;
using Newtonsoft.Json;
using PrilaZa.Data;
using PrilaZa.Models;
using PrilaZa.Resx;
using ImageCircle.Forms.Plugin.Abstractions;

using CarouselView.FormsPlugin.Abstractions;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// Only the three-argument constructor assigns this; the parameterless constructor leaves
        /// it as it was.
        /// </summary>
        public static App current;
        public static DialogService dialog;

        public static double dpi;
        public static LoginToken notifica;

        /// <summary>
        /// Gives null when BindingContext is not an AppViewModel. Only the three-argument
        /// constructor assigns one, and the message handlers and lifecycle overrides call commands
        /// on it.
        /// </summary>
        private AppViewModel ViewModel => BindingContext as AppViewModel;

        public static HomeViewModel vmHome { get; set; }
        public static AlertViewModel vmAlert { get; set; }
        public static ClientiViewModel vmClienti { get; set; }
        public static ClientiViewModelCopia vmClientiCopia { get; set; }
        public static DettaglioClienteViewModel vmDettaglioCliente { get; set; }
        public static EventiViewModel vmEventi { get; set; }
        /// <summary>
        /// The setter is private; each three-argument construction replaces it with a manager
        /// around a new RestService.
        /// </summary>
        public static SelneTraaManager talmenexManager { get; private set; }

        public static User user { get; set; }

        public static DatabaseHelper db;

        public static NotificationPage _notificationPage;
        public static bool _notificationPageShow;
        public static BroadcastNotificationModel.Broadcast _notificationBroadcast;
        /// <summary>
        /// Starts null and is not assigned in this class, so OnStart, OnSleep and OnResume each
        /// check it before use.
        /// </summary>
        public static WebSocketAsyncClient webSocket = null;
        public static string PushToken = string.Empty;

        /// <summary>
        /// These endpoint strings stay empty until the three-argument constructor fills them from
        /// CustomizationSettings, so anything reading them earlier gets empty strings.
        /// </summary>
        public static string RestUrl = string.Empty;
        public static string RestUrlPost = string.Empty;

        public static string DataRestUrl = string.Empty;
        public static string DataRestUrlPost = string.Empty;

        public static string SubscribeUrl = string.Empty;
        public static string ActivateUrl = string.Empty;
        public static string SetPrefsUrl = string.Empty;

        public static string SetBadgeUrl = string.Empty;

        public static string WSUrl = string.Empty;

        public static double ScreenHeight = 0;
        /// <summary>
        /// Hex RGB colour strings kept as shared static values.
        /// </summary>
        public static string colBgYellow = "#fbb90c";
        public static string colBgRed = "#c41625";
        public static string colBgBlu = "#5b99cb";
        public static string colBgCloud = "#bfd2ea";
        public static string colBgPurple = "#5b22FF";
        public static string DateTimeFormat = "";
        public static string TimeFormat = "";

        #region variabili per buzione

        public static bool isMessageSelezionaUtenteSottoscritto = false;
        /// <summary>
        /// When true, OnResume skips sending the re-authenticate message.
        /// </summary>
        public static bool isProgrammingAccessPoint = false;
        public static bool isErrorAssociated = false;

        #endregion

        /// <summary>
        /// A shared Style aimed at Slider; no setters are added to it in this class.
        /// </summary>
        public static Style SliderStyle = new Style(typeof(Slider));

        public static bool IsWindows10 { get; set; } = false;

        /// <summary>
        /// Lighter start-up path: it skips the culture setup, BindingContext, subscriptions and URL
        /// selection that the other constructor does. The three toolkit objects are created and
        /// thrown away.
        /// </summary>
        public App()
        {
            InitializeComponent();
            new Xamarin.CommunityToolkit.Effects.TouchEffect();
            new Xamarin.CommunityToolkit.Converters.IsNotNullOrEmptyConverter();
            new Xamarin.CommunityToolkit.Converters.IsNullOrEmptyConverter();
            MainPage = new PrilaZa.Views.RootPage(false);
        }

        /// <summary>
        /// Stores the screen dpi and the notification token in statics and marks the notification
        /// page as to be shown.
        /// </summary>
        public App(double myDpi, LoginToken myNotifica, BroadcastNotificationModel.Broadcast notificationBroadcast)
        {
            dpi = myDpi;
            notifica = myNotifica;
            _notificationPageShow = true;

            try
            {
                // Culture is read and applied only on iOS and Android. Any exception, such as no
                // ILocalize being registered, is caught and ignored, so the default culture stays.
                if (Device.RuntimePlatform == Device.iOS || Device.RuntimePlatform == Device.Android)
                {
                    System.Globalization.CultureInfo ci = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();
                    AppResources.Culture = ci;
                    DependencyService.Get<ILocalize>().SetLocale(ci);
                }
            }
            catch (Exception)
            {
            }

            current = this;
            // Clears any home view model left by an earlier App instance.
            vmHome = null;
            InitializeComponent();
            // This must come before the subscriptions and the push-refresh send below, because
            // their handlers dereference ViewModel.
            this.BindingContext = new AppViewModel();
            dialog = new DialogService();
            talmenexManager = new SelneTraaManager(new RestService());

            Analytics.SetEnabledAsync(true);

            // The string "AA" is the subscriber object, not a sender filter, so any Send<string,
            // string> with this message name reaches the handler whatever the sender value. A push
            // refresh also resets the badge counter.
            MessagingCenter.Subscribe<string, string>("AA", "MessageWSPushRefresh", (sender, args) =>
            {
                this.ViewModel.RefreshPushCommand.Execute(null);
                this.ViewModel.ResetBadgeCounterCommand.Execute(null);
            });


            MessagingCenter.Subscribe<string, string>("AA", "MessageWSResetBadge", (sender, args) =>
            {
                this.ViewModel.ResetBadgeCounterCommand.Execute(null);
            });


            MessagingCenter.Subscribe<string, string>("AA", "MessageWShRefreshAuthenticate", (sender, args) =>
            {
                this.ViewModel.RefreshAuthenticate.Execute(null);
            });

            MessagingCenter.Subscribe<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", (sender, args) =>
            {
                this.ViewModel.RefreshSetPrefsToResetToken.Execute(null);
            });

            // Pops the RootPage detail navigation stack back to its root, with animation.
            MessagingCenter.Subscribe<string>(this, "GoToHomePageMessage", async (sender) =>
            {
                await (Xamarin.Forms.Application.Current.MainPage as PrilaZa.Views.RootPage).Detail.Navigation.PopToRootAsync(true);
            });

            // IsProduzione is checked first. The canary set differs from production only in the
            // two API URLs and shares the production data, push and web socket endpoints. Any
            // other case takes the test set.
            if (Settings.IsProduzione)
            {
                RestUrl = CustomizationSettings.API_PROD();
                RestUrlPost = CustomizationSettings.API_PROD_POST();
                DataRestUrl = CustomizationSettings.DATA_PROD();
                DataRestUrlPost = CustomizationSettings.DATA_PROD_POST();
                SubscribeUrl = CustomizationSettings.PUSH_PROD_SUBSCRIBE();
                ActivateUrl = CustomizationSettings.PUSH_PROD_ACTIVATE();
                SetPrefsUrl = CustomizationSettings.PUSH_PROD_SET_PREFS();
                SetBadgeUrl = CustomizationSettings.PUSH_PROD_SET_BADGE();
                WSUrl = CustomizationSettings.WS_PROD();
            }
            else if (Settings.IsProduzioneCanary)
            {
                RestUrl = CustomizationSettings.API_PROD_CANARY();
                RestUrlPost = CustomizationSettings.API_PROD_POST_CANARY();
                DataRestUrl = CustomizationSettings.DATA_PROD();
                DataRestUrlPost = CustomizationSettings.DATA_PROD_POST();
                SubscribeUrl = CustomizationSettings.PUSH_PROD_SUBSCRIBE();
                ActivateUrl = CustomizationSettings.PUSH_PROD_ACTIVATE();
                SetPrefsUrl = CustomizationSettings.PUSH_PROD_SET_PREFS();
                SetBadgeUrl = CustomizationSettings.PUSH_PROD_SET_BADGE();
                WSUrl = CustomizationSettings.WS_PROD();
            }
            else
            {
                RestUrl = CustomizationSettings.API_TEST();
                RestUrlPost = CustomizationSettings.API_TEST_POST();
                DataRestUrl = CustomizationSettings.DATA_TEST();
                DataRestUrlPost = CustomizationSettings.DATA_TEST_POST();
                SubscribeUrl = CustomizationSettings.PUSH_TEST_SUBSCRIBE();
                ActivateUrl = CustomizationSettings.PUSH_TEST_ACTIVATE();
                SetPrefsUrl = CustomizationSettings.PUSH_TEST_SET_PREFS();
                SetBadgeUrl = CustomizationSettings.PUSH_TEST_SET_BADGE();
                WSUrl = CustomizationSettings.WS_TEST();
            }

            db = new DatabaseHelper();

            // Path.Combine with a single argument returns it unchanged. CreateDirectory is reached
            // only when Profiles is missing under the documents folder.
            string folder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments));
            if (!Directory.Exists(Path.Combine(folder, "Profiles")))
            {
                Directory.CreateDirectory(Path.Combine(folder, "Profiles"));
            }

            // A stored push token that is not yet synced triggers the refresh message subscribed
            // above. Its handler runs RefreshPushCommand and ResetBadgeCounterCommand, so this has
            // to come after the subscriptions and the BindingContext.
            if (! Settings.PushTokenSync && ! String.IsNullOrWhiteSpace(Settings.PushToken))
                MessagingCenter.Send<string, string>("AA", "MessageWSPushRefresh", "whatever you want");

            // With no client id the onboarding carousel becomes the main page and the method
            // returns early, so no RootPage is built.
            if (String.IsNullOrWhiteSpace(Settings.ClientId))
            {
                MainPage = new StarterCarouselPage();
                return;
            }

            MainPage = new PrilaZa.Views.RootPage(false);
        }

        protected override void OnStart()
        {
            // Handle when your app starts
            AppCenter.Start("ios=YOUR_IOS_APP_SECRET;android=YOUR_ANDROID_APP_SECRET",
                   typeof(Analytics), typeof(Crashes));

            // The socket is restored only when it exists and both ClientId and Token are
            // non-empty. The returned task is not awaited.
            if (webSocket != null && !String.IsNullOrEmpty(Settings.ClientId) && !String.IsNullOrEmpty(Settings.Token))
            {
                webSocket.RestoreSocketAsync();
            }

            this.ViewModel.ResetBadgeCounterCommand.Execute(null);
        }

        /// <summary>
        /// Being async void, sleep handling returns to the platform before StopSocketAsync
        /// finishes.
        /// </summary>
        protected override async void OnSleep()
        {
            if (webSocket != null)
            {
                await webSocket.StopSocketAsync();
            }
            // Handle when your app sleeps
        }

        /// <summary>
        /// This test uses OR with != String.Empty, so it passes when either value is non-empty or
        /// null. The restore below needs both to be non-empty: ClientId "x" with Token "" sends the
        /// re-authenticate message but does not restore the socket.
        /// </summary>
        protected override void OnResume()
        {
            // Handle when your app resumes
            if (Settings.ClientId != String.Empty || Settings.Token != String.Empty)
            {
                if (!isProgrammingAccessPoint)
                    MessagingCenter.Send<string, string>("AA", "MessageWShRefreshAuthenticate", "whatever you want");
            }

            if (webSocket != null && !String.IsNullOrEmpty(Settings.ClientId) && !String.IsNullOrEmpty(Settings.Token))
            {
                webSocket.RestoreSocketAsync();
            }

            this.ViewModel.ResetBadgeCounterCommand.Execute(null);
        }

        /// <summary>
        /// Builds a new BroadcastNotificationPage and calls TapNotification on it without pushing
        /// the page here. There is no await, so it runs synchronously, and any exception is only
        /// written to the console.
        /// </summary>
        public async void TapNotificationFromPush()
        {

            try
            {
                BroadcastNotificationPage notificationPage = new BroadcastNotificationPage();
                notificationPage.TapNotification();

            }
            catch (Exception e)
            {
                Console.Write(e.Message);
            }
        }
    }
}
