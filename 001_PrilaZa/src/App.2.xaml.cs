using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using PrilaZa.View;
using PrilaZa.Pop;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PrilaZaInterfaces;
using PrilaZa.ViewModel;
using Xamarin.Essentials;
using PrilaZa.Data;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public static WebSocketAsyncClient webSocket = null;
        public static string PushToken = string.Empty;

        /// <summary>
        /// Service addresses stay empty here; assign them before building any request.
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

        /// <summary>
        /// Zero until assigned, so guard any division by it.
        /// </summary>
        public static double ScreenHeight = 0;
        /// <summary>
        /// These are #RRGGBB hex strings; letter case does not matter when parsed.
        /// </summary>
        public static string colBgYellow = "#fbb90c";
        public static string colBgRed = "#c41625";
        public static string colBgBlu = "#5b99cb";
        public static string colBgCloud = "#bfd2ea";
        public static string colBgPurple = "#5b22FF";
        /// <summary>
        /// An empty format string formats a DateTime like "G", the general pattern.
        /// </summary>
        public static string DateTimeFormat = "";
        public static string TimeFormat = "";




        #region variabili per buzione


        public static bool isMessageSelezionaUtenteSottoscritto = false;
        public static bool isProgrammingAccessPoint = false;
        public static bool isErrorAssociated = false;

        #endregion

        public static Style SliderStyle = new Style(typeof(Slider));

        public App()
        {

            InitializeComponent();

        }
        /// <summary>
        /// Runs synchronously despite being async void; any exception is only written to the
        /// console, so callers never see a failure.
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
