/*
 * Keeps the app's push registration and session in step with a remote service reached through
 * App.talmenexManager, exposed as four lazily created Xamarin.Forms commands. Each command returns
 * silently unless Xamarin.Essentials reports internet access, then builds a request, sends it and
 * resends it once when the reply status is 999. When a session refresh fails twice, control passes
 * to the prefs-reset path, which clears local Settings, shows a warning and replaces the main page
 * with StarterCarouselPage. Three commands can execute only while IsBusy is false, and only the
 * reset path sets it. Exceptions are logged with App Center Crashes and shown through App.dialog.
 * The rest of the file holds a base that raises property changes from lambdas, message-key
 * constants and a text-plus-command pair.
 */
using System;
using MvvmHelpers;
using PrilaZa.ViewModel;
using PrilaZa.Resx;
using Xamarin.Forms;
using System.Windows.Input;
using System.Threading.Tasks;
using PrilaZa.Views;
using Xamarin.Essentials;
using Microsoft.AppCenter.Crashes;
using System.Reflection;
using System.Linq.Expressions;

namespace PrilaZa
{
    public class AppViewModel : ViewModelBase
    {
        /// <summary>
        /// Passes null to the base constructor and keeps no state of its own beyond the four cached
        /// command fields.
        /// </summary>
        public AppViewModel() : base(null)
        {

        }

        #region ResetBadgeCounterCommand

        /// <summary>
        /// Created on first read of the property below, so every binding gets the same Command
        /// instance.
        /// </summary>
        Command resetBadgeCounterCommand;
        public Command ResetBadgeCounterCommand
        {
            get
            {
                // The can-execute delegate is constant true, so unlike the other three commands
                // this one is never disabled by IsBusy.
                return resetBadgeCounterCommand ?? (resetBadgeCounterCommand = new Command(async () => await ExecuteResetBadgeCounterCommand(), () => true));
            }
        }

        /// <summary>
        /// Asks the server to reset the badge count for this device's push token, and does nothing
        /// when App.PushToken is null, empty or whitespace.
        /// </summary>
        async Task ExecuteResetBadgeCounterCommand()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                return;

            try
            {
                if (!string.IsNullOrWhiteSpace(App.PushToken))
                {
                    var req = new ReqResetBadge();
                    req.AppId = "com.example.installatori";
                    req.PushToken = App.PushToken;
                    var esito = await App.talmenexManager.SendRequestResetBadge(req);
                    // A 999 status gets one identical resend; any other status, including a second
                    // 999, ends the method with no further action.
                    if (esito.Status == 999)
                        esito = await App.talmenexManager.SendRequestResetBadge(req);
                }
            }
            catch (Exception e)
            {
                // The error is both logged and shown, with the call name put before the exception
                // message.
                Crashes.TrackError(e);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "Send RequestResetBadge: " + e.Message, AppResources.ContinuaText);
            }
        }
        #endregion

        #region RefreshAuthenticate

        Command refreshAuthenticate;
        public Command RefreshAuthenticate
        {
            get
            {
                // Enabled only while IsBusy is false, which the reset path below sets while it
                // runs.
                return refreshAuthenticate ?? (refreshAuthenticate = new Command(async () => await ExecuteRefreshAuthenticate(), () => !IsBusy));
            }
        }

        /// <summary>
        /// Re-authenticates with the stored ClientId and Token. A non-zero status gets one more
        /// attempt, re-reading Settings.Token just before it, and if that also fails the next step
        /// depends on whether a push token exists.
        /// </summary>
        async Task ExecuteRefreshAuthenticate()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                return;
            }

            try
            {
                var reqGen = new ReqGenerico();
                reqGen.Name = AppResources.CFBundleDisplayName;
                // ClientIP and Node go as empty strings and Params as a new, empty object.
                reqGen.ClientIP = "";
                reqGen.Node = "";
                reqGen.Method = "Authenticate";
                reqGen.ClientId = Settings.ClientId;
                reqGen.Token = Settings.Token;
                reqGen.Params = new Params();

                RespBase esitoAuth = await App.talmenexManager.SendMetodoAuthenticate(reqGen);
                if (esitoAuth.Status != 0)
                {
                    reqGen.Token = Settings.Token;
                    RespBase esitoAuth2 = await App.talmenexManager.SendMetodoAuthenticate(reqGen);
                    if (esitoAuth2.Status != 0)
                    {
                        // The reset path sends App.PushToken in its request, so with no token only
                        // local settings are cleared and the user is sent back to the starter
                        // page.
                        if (string.IsNullOrEmpty(App.PushToken))
                        {
                            // PushToken non e' disponibile, reimposto a null i dati di ripristino
                            Settings.ClearSettings();

                            Xamarin.Forms.Application.Current.MainPage = new StarterCarouselPage();
                        }
                        else
                        {
                            // Se il refresh token non funziona faccio il reset dopo aver notificato
                            await ExecuteRefreshSetPrefsToResetToken();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteRefreshAuthenticate: " + e.Message, AppResources.ContinuaText);
            }
        }
        #endregion

        #region RefreshSetPrefsToFixToken

        Command refreshSetPrefsToResetToken;
        public Command RefreshSetPrefsToResetToken
        {
            get
            {
                return refreshSetPrefsToResetToken ?? (refreshSetPrefsToResetToken = new Command(async () => await ExecuteRefreshSetPrefsToResetToken(), () => !IsBusy));
            }
        }

        /// <summary>
        /// Clears this device's prefs record on the server by sending the push token with empty
        /// ClientId and Token and class "sconosciuta", then clears local settings, warns the user
        /// and restarts at StarterCarouselPage.
        /// </summary>
        async Task ExecuteRefreshSetPrefsToResetToken()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                return;
            }

            // One reset at a time: a call while one is under way returns at once.
            if (IsBusy)
                return;
            // Set after the guard and cleared in finally, so every exit, including the early
            // return after two 999 replies, releases it.
            IsBusy = true;

            try
            {
                // Imposto la classe del token
                var reqSet = new ReqSetPrefs();
                reqSet.AppId = "com.example.installatori";
                reqSet.Classe = "sconosciuta";
                reqSet.PushToken = App.PushToken;
                reqSet.ClientId = string.Empty;
                reqSet.Token = string.Empty;

                // Reimposto a null il record del prefs sul server
                RespBase respSet = await App.talmenexManager.SendRequestSetPrefs(reqSet);
                if (respSet.Status == 999)
                    respSet = await App.talmenexManager.SendRequestSetPrefs(reqSet);

                // Two 999 replies in a row end the method before any local state is touched, so
                // Settings keep their values.
                if (respSet.Status == 999)
                    return;

                // Reimposto a null le impostazioni locali
                Settings.ClearSettings();

                // Local settings are already cleared when this warning appears, so they stay
                // cleared even if the dialog throws.
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.TokenClientIdErroreText, AppResources.ContinuaText);

                // Any status other than 999 reaches this point, and both branches set
                // StarterCarouselPage as the main page.
                if (respSet.Status == 0)
                {
                    Xamarin.Forms.Application.Current.MainPage = new StarterCarouselPage();
                }
                else
                {
                    Xamarin.Forms.Application.Current.MainPage = new StarterCarouselPage();
                }
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteRefreshSetPrefs: " + e.Message, AppResources.ContinuaText);
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion

        #region RefreshPushCommand

        Command refreshPushCommand;
        public Command RefreshPushCommand
        {
            get
            {
                return refreshPushCommand ?? (refreshPushCommand = new Command(async () => await ExecuteRefreshPushCommand(), () => !IsBusy));
            }
        }

        /// <summary>
        /// Registers the push token in two steps: activation with the platform class, then the
        /// prefs record, which is sent only if activation returns 0. Offline or with a blank push
        /// token it does nothing.
        /// </summary>
        async Task ExecuteRefreshPushCommand()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                return;
            }

            try
            {
                if (!string.IsNullOrWhiteSpace(App.PushToken))
                {
                    // Imposto la classe del token
                    var reqSub = new ReqActivate();
                    reqSub.AppId = "com.example.installatori";
                    // The class is "ios" or "android" from Device.RuntimePlatform and
                    // "sconosciuta" on any other platform; the prefs request repeats the same
                    // mapping.
                    if (Xamarin.Forms.Device.RuntimePlatform == Device.iOS)
                        reqSub.Classe = "ios";
                    else if (Xamarin.Forms.Device.RuntimePlatform == Device.Android)
                        reqSub.Classe = "android";
                    else
                        reqSub.Classe = "sconosciuta";

                    reqSub.PushToken = App.PushToken;

                    // imposto il record del token classe sul server
                    RespBase esito = await App.talmenexManager.SendRequestActivate(reqSub);
                    if (esito.Status == 999)
                        esito = await App.talmenexManager.SendRequestActivate(reqSub);

                    if (esito.Status == 0)
                    {
                        // Marked as synced as soon as activation succeeds, whatever the prefs
                        // request returns afterwards.
                        Settings.PushTokenSync = true;
                        // imposto il record del prefs sul server
                        var reqSet = new ReqSetPrefs();
                        reqSet.AppId = "com.example.installatori";
                        if (Xamarin.Forms.Device.RuntimePlatform == Device.iOS)
                            reqSet.Classe = "ios";
                        else if (Xamarin.Forms.Device.RuntimePlatform == Device.Android)
                            reqSet.Classe = "android";
                        else
                            reqSet.Classe = "sconosciuta";
                        reqSet.PushToken = App.PushToken;

                        // Both values must be non-empty to be sent; if either is missing both go
                        // as empty strings, so a saved ClientId with an empty Token sends two
                        // empty strings.
                        if (!string.IsNullOrEmpty(Settings.ClientId) && !string.IsNullOrEmpty(Settings.Token))
                        {
                            // Alleghiamo sempre ClientId e Token se vuoto inviamo stringa vuota altrimenti se esiste il salvato
                            reqSet.ClientId = Settings.ClientId;
                            reqSet.Token = Settings.Token;
                        }
                        else
                        {
                            reqSet.ClientId = string.Empty;
                            reqSet.Token = string.Empty;
                        }

                        var respSet = await App.talmenexManager.SendRequestSetPrefs(reqSet);
                        if (respSet.Status == 999)
                            respSet = await App.talmenexManager.SendRequestSetPrefs(reqSet);

                        if (respSet.Status == 0)
                        {
                            // Only a final status of 0 is written to the console; any other prefs
                            // status leaves no message for the user.
                            Console.WriteLine(" ------> ExecuteRefreshPushCommand SendRequestSetPrefs Esito OK: " + respSet.ToString());
                        }
                    }
                    else
                    {
                        // Se non riesco ad impostare per la seconda volta tolgo il token dalla applicazione cosi alla prossima riesegue la stessa procedura
                        App.PushToken = string.Empty;
                        // With App.PushToken now empty, later runs of this command and of the
                        // badge reset return early until a token is set again; the message shown
                        // is ErrMsg from the activation reply.
                        await App.dialog.ShowMessage(AppResources.AttenzioneText, esito.ErrMsg, AppResources.ContinuaText);
                    }
                }
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "SendRequestSetPrefs: " + e.Message, AppResources.ContinuaText);
            }
        }
        #endregion
    }

    /// <summary>
    /// Lets subclasses raise PropertyChanged from a lambda instead of a string, so
    /// RaisePropertyChanged(() =&gt; Count) raises "Count".
    /// </summary>
    public class ExtendedBindableObject : BindableObject
    {
        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var name = GetMemberInfo(property).Name;
            OnPropertyChanged(name);
        }

        MemberInfo GetMemberInfo(Expression expression)
        {
            var lambda = (LambdaExpression)expression;
            MemberExpression memberExpression;
            // When T differs from the member's type, as when a value-type property is read as
            // object, the compiler wraps the member access in a Convert node, which is unwrapped
            // here; a body that is not a member access, such as () => a + b, makes the cast throw
            // InvalidCastException.
            if (lambda.Body is UnaryExpression)
            {
                var unaryExpression = (UnaryExpression)lambda.Body;
                memberExpression = (MemberExpression)unaryExpression.Operand;
            }
            else
            {
                memberExpression = (MemberExpression)lambda.Body;
            }
            return memberExpression.Member;
        }
    }

    /// <summary>
    /// String constants whose values equal their own names, giving one shared spelling for each
    /// message key.
    /// </summary>
    public class MessengerKeys
    {
        public const string NextCard = "NextCard";
        public const string CloseCard = "CloseCard";
        public const string LastCard = "LastCard";
        public const string IsValid = "IsValid";
        public const string BookingRequested = "BookingRequested";
        public const string BookingFinished = "BookingFinished";
        public const string BookingReloadRequest = "BookingReloadRequest";
        public const string ReportSent = "ReportSent";
        public const string GoBackFromReportRequest = "GoBackFromReportRequest";
        public const string ProfileUpdated = "ProfileUpdated";
        public const string iOSMainPageCurrentChanged = "iOSMainPageCurrentChanged";
    }

    /// <summary>
    /// Pairs a display text with the ICommand to run; both are settable and neither is checked for
    /// null.
    /// </summary>
    public class CommandViewModel
    {
        public string Text { get; set; }
        public ICommand Command { get; set; }
    }
}
