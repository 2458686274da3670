/*
 * Signs the user in against the remote service and, on success, stores the session in Settings and
 * replaces the app's main page. The login command first checks connectivity. Without internet it
 * either stops with a message (when Settings.IsInternetRequired) or skips the server and treats
 * the user as authenticated. Otherwise it validates the credentials, builds a RegisterClient
 * request describing the app and device, and sends it, resending once on status 999. A successful
 * reply can be followed by a push-preferences request. ClientInfoClass supplies the JSON device
 * description sent with the login, and the class also switches the password field between masked
 * and visible with a matching icon.
 */
using PrilaZa.Resx;
using PrilaZa.Views;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PrilaZa.ViewModel
{
    public class LoginViewModel : ViewModelBase
    {
        #region Attributes

        private Command togglePasswordVisibilityCommand;
        private Command loginCommand;

        /// <summary>
        /// Drives the loading indicator. ExecuteLoginCommand also reads it as a guard, so a second
        /// login cannot start while one is running.
        /// </summary>
        private bool showLoading;
        public bool ShowLoading
        {
            get { return showLoading; }
            set
            {
                // Raises a change notification only when the value actually changes, so setting
                // the same value again is silent.
                if (showLoading != value)
                {
                    showLoading = value;
                    OnPropertyChanged(nameof(ShowLoading));
                }
            }
        }
        #endregion

        public LoginViewModel(INavigation navigation)
             : base(navigation)
        {
            this.page = new ContentPage();
        }

        public bool IsDebug
        {
            get { return isDebug; }
            set
            {
                if (isDebug != value)
                {
                    isDebug = value;
                    OnPropertyChanged(nameof(IsDebug));
                }
            }
        }

        /// <summary>
        /// Initialized from Settings.IsDebug when the view model is constructed. The property does
        /// not follow later changes to the setting unless it is set explicitly.
        /// </summary>
        bool isDebug = Settings.IsDebug;

        /// <summary>
        /// Username and Password start empty rather than null, so the whitespace check at login
        /// also covers an untouched form.
        /// </summary>
        string username = string.Empty;
        public string Username
        {
            get { return username; }
            set { SetProperty(ref username, value); }
        }

        string password = string.Empty;
        public string Password
        {
            get { return password; }
            set { SetProperty(ref password, value); }
        }

        /// <summary>
        /// True means the password entry is masked. It starts true to match the initial icon.
        /// </summary>
        bool _passInvisible = true;
        public bool PassInvisible
        {
            get { return _passInvisible; }
            // Unlike ShowLoading, this raises PropertyChanged on every set, even when the value is
            // unchanged.
            set { _passInvisible = value; OnPropertyChanged("PassInvisible"); }
        }

        /// <summary>
        /// The initial icon uses the same glyph that TogglePassword assigns when PassInvisible
        /// becomes true, so icon and masking agree before the first toggle.
        /// </summary>
        private FontImageSource _passwordIconSource = new FontImageSource
        {
            Glyph = "\ue8f4",
            Size = 24,
            FontFamily = "MaterialOutlined",
            Color = Color.FromHex("#3885eb")
        };
        public FontImageSource PasswordIconSource
        {
            get
            {
                return _passwordIconSource;
            }
            set
            {
                _passwordIconSource = value;
                OnPropertyChanged(nameof(PasswordIconSource));
            }
        }

        /// <summary>
        /// Created on first read and cached in the backing field, so every binding shares one
        /// Command instance.
        /// </summary>
        public Command TogglePasswordVisibilityCommand => togglePasswordVisibilityCommand ?? (togglePasswordVisibilityCommand = new Command(() =>
        {
            TogglePassword();
        }));

        public void TogglePassword()
        {
            // Flips the masking first, then builds a fresh icon for the new state. From the
            // initial true, one toggle gives false and the second glyph; a second toggle returns
            // to true and the initial glyph.
            PassInvisible = !PassInvisible;

            if (PassInvisible)
            {
                PasswordIconSource = new FontImageSource
                {
                    Glyph = "\ue8f4",
                    Size = 24,
                    FontFamily = "MaterialOutlined",
                    Color = Color.FromHex("#3885eb")
                };
            }
            else
            {
                PasswordIconSource = new FontImageSource
                {
                    Glyph = "\ue8f5",
                    Size = 24,
                    FontFamily = "MaterialOutlined",
                    Color = Color.FromHex("#3885eb")
                };
            }
        }

        /// <summary>
        /// Wraps the async login so it can be bound. The can-execute delegate returns !IsBusy, and
        /// ExecuteLoginCommand repeats the IsBusy check itself.
        /// </summary>
        public Command LoginCommand => loginCommand ?? (loginCommand = new Command(async () => await ExecuteLoginCommand(), () => { return !IsBusy; }));
        async Task ExecuteLoginCommand()
        {
            // Set to true either on the offline path or on a status-0 reply. It alone decides
            // whether the main page is replaced at the end.
            bool isAutenticato = false;

            // Controlla Connessione
            bool usaSimulatore = false;
            // Anything other than full internet access counts as offline here, including local or
            // constrained access.
            if (Xamarin.Essentials.Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                if (Settings.IsInternetRequired)
                {
                    await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
                    // Returns before any busy flag is set, so nothing needs resetting.
                    return;
                }
                else
                    usaSimulatore = true;
            }

            // prova simulatore
            if (usaSimulatore)
            {
                // When offline and internet is not required, no request is sent and no Settings
                // are written, but the user still reaches RootPage.
                isAutenticato = true;
            }
            else
            {
                // These guards sit before the try, so returning here leaves the flags of the login
                // already in progress untouched.
                if (IsBusy)
                    return;

                if (((ShowLoading)))
                    return;

                try
                {
                    // Whitespace-only input counts as missing. The return inside the try still
                    // passes through finally, which clears the busy flags.
                    if (string.IsNullOrWhiteSpace(Username) || string.IsNullOrWhiteSpace(Password))
                    {
                        await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.InserisciCredenzialiText, AppResources.ContinuaText, null);
                        return;
                    }
                    else
                    {
                        //// Predispone una richiesta
                        var req = new ReqGenerico();

                        req.Node = "";
                        req.Name = AppResources.CFBundleDisplayName;
                        req.ClientIP = "";
                        req.Method = "RegisterClient";
                        // The device ID from the IAppInfo dependency service is sent both on the
                        // request envelope and in Params. It is later stored in Settings.ClientId.
                        req.ClientId = DependencyService.Get<IAppInfo>().GetDeviceID();

                        // Credentials are URL-encoded before sending. For example, "a b&c" becomes
                        // "a+b%26c".
                        req.Params.Username = WebUtility.UrlEncode(Username);
                        req.Params.Password = WebUtility.UrlEncode(Password);
                        req.Params.ClientApp = "it.talmenex.prilaza";
                        req.Params.ClientVersion = AppInfo.VersionString;
                        // The platform name, a space, then the OS version string, for example
                        // "Android 11".
                        req.Params.ClientPlatform = DeviceInfo.Platform.ToString() + " " + DeviceInfo.VersionString;
                        req.Params.ClientId = DependencyService.Get<IAppInfo>().GetDeviceID();
                        req.Params.Role = 2;

                        // Virtual devices get a " (Simulator)" suffix, giving "<model> Android
                        // (Simulator)". This name is also saved to Settings.ClientName on success.
                        if (DeviceInfo.DeviceType == DeviceType.Virtual)
                            req.Params.ClientName = DeviceInfo.Model + " " + DeviceInfo.Platform.ToString() + " (Simulator)";
                        else
                            req.Params.ClientName = DeviceInfo.Model + " " + DeviceInfo.Platform.ToString();

                        var clientInfo = new ClientInfoClass();
                        if (clientInfo != null)
                        {
                            // Serializes the device description built by ClientInfoClass. Its
                            // public fields become JSON keys under their own lowercase names.
                            req.Params.ClientInfo = JsonConvert.SerializeObject(clientInfo);
                        }
                        else
                        {
                            req.Params.ClientInfo = "{version:" + DependencyService.Get<IAppInfo>().GetVersion() + "}";
                        }

                        // The flags are raised only after validation and request building, just
                        // before the network call. The finally block clears both whatever the
                        // outcome.
                        IsBusy = true;
                        ShowLoading = true;

                        var resp = await App.talmenexManager.SendRequestRegisterClient(req);
                        // Status 999 triggers exactly one resend. The second response is used as
                        // it is, even if it is 999 again.
                        if (resp.Status == 999)
                        {
                            resp = await App.talmenexManager.SendRequestRegisterClient(req);
                        }

                        // Svolge la richiesta
                        if (resp.Status == 0)
                        {
                            //Ok authenticato in scs
                            isAutenticato = true;

                            // The session values from the reply are persisted in Settings before
                            // any further call, together with the client name, ID and info that
                            // were sent.
                            Settings.Token = resp.Data.Token;
                            Settings.Language = resp.Data.Language;
                            Settings.Company = resp.Data.Company;
                            Settings.Email = resp.Data.Email;
                            Settings.Firstname = resp.Data.Firstname;
                            Settings.Lastname = resp.Data.Lastname;
                            Settings.ClientName = req.Params.ClientName;
                            Settings.ClientId = req.Params.ClientId;
                            Settings.ClientInfo = req.Params.ClientInfo;

                            // Push preferences are sent only when a push token is already known.
                            // The new session token from this reply authenticates that request.
                            if (!string.IsNullOrEmpty(App.PushToken))
                            {

                                // Comanda l'applicazione SCS
                                var reqSet = new ReqSetPrefs();
                                reqSet.AppId = "it.talmenex.prilaza";
                                reqSet.Classe = "sconosciuta";
                                reqSet.PushToken = App.PushToken;
                                reqSet.ClientId = req.Params.ClientId;
                                reqSet.Token = resp.Data.Token;

                                var respSet = await App.talmenexManager.SendRequestSetPrefs(reqSet);
                                // The same single resend on 999 applies as for RegisterClient.
                                if (respSet.Status == 999)
                                {
                                    // Reinvia una nuova richiesta
                                    respSet = await App.talmenexManager.SendRequestSetPrefs(reqSet);
                                }
                                if (respSet.Status == 0)
                                {

                                }
                                else
                                {
                                    // A failed preferences call is logged and shown to the user.
                                    // isAutenticato stays true, so the user is still taken to
                                    // RootPage.
                                    Console.WriteLine(" ------> ExecuteLoginCommand SetPrefs ko - resp: " + respSet.ToString());
                                    await App.dialog.ShowMessage(AppResources.AttenzioneText, respSet.ErrMsg, AppResources.ContinuaText, null);
                                }
                            }
                        }
                        else if (resp.Status == 16 || resp.Status == 17)
                        {
                            // Statuses 16 and 17 both show the LoginErratoText message, and 22
                            // shows the RuoloErratoText message. Any other non-zero status shows
                            // the server's ErrMsg prefixed with "RegisterClient: ".
                            await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.LoginErratoText, AppResources.ContinuaText, null);
                        }
                        else if (resp.Status == 22)
                        {
                            await App.dialog.ShowMessage(AppResources.RispostaNegativaText, AppResources.RuoloErratoText, AppResources.ContinuaText, null);
                        }
                        else
                        {
                            await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "RegisterClient: " + resp.ErrMsg, AppResources.ContinuaText, null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is reported through App Center Crashes and then shown. If it
                    // is thrown after isAutenticato was set, for example during the preferences
                    // call, navigation at the end still happens.
                    Crashes.TrackError(ex);
                    await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteLoginCommand: " + ex.Message, AppResources.ContinuaText, null);
                }
                finally
                {
                    
                    IsBusy = false;
                    ShowLoading = false;
                }
            }

            // Replacing MainPage discards the login page. This runs after finally has already
            // cleared the busy flags.
            if (isAutenticato)
                Xamarin.Forms.Application.Current.MainPage = new RootPage(true);
        }
    }

    /// <summary>
    /// Snapshot of app and device details taken in the constructor, serialized with Json.NET into
    /// the ClientInfo login parameter.
    /// </summary>
    public class ClientInfoClass
    {
        public String version = "";
        public String name = "";
        public String platform = "";
        public String device = "";
        public String screen_height = "";
        public String screen_width = "";
        public String brand = "";
        public String osversion = "";

        public ClientInfoClass()
        {
            // Version, name and platform come from the platform-specific IAppInfo dependency
            // service; the other values come from Xamarin.Essentials.
            version = DependencyService.Get<IAppInfo>().GetVersion();
            name = DependencyService.Get<IAppInfo>().GetAppName();
            platform = DependencyService.Get<IAppInfo>().GetPlatform();
            device = DeviceInfo.Model;
            // Screen size is the main display's pixel height and width, formatted as strings.
            screen_height = DeviceDisplay.MainDisplayInfo.Height.ToString() ?? "";
            screen_width = DeviceDisplay.MainDisplayInfo.Width.ToString() ?? "";
            brand = DeviceInfo.Manufacturer;
            // For example "iOS v.14.4", with " (Simulator)" appended on virtual devices.
            osversion = DeviceInfo.Platform.ToString() + " v." + DeviceInfo.VersionString;
            if (DeviceInfo.DeviceType == DeviceType.Virtual)
                osversion += " (Simulator)";
        }
    }
}
