/*
 * Builds a diagnostic page that reads the stored environment flags, the API token, the push token
 * and the offline-demo setting each time it appears, and shows them in its labels and button
 * captions. Most button handlers ask for confirmation in a dialog before changing anything. The
 * changes they make are: toggling offline demo mode, turning App Center crash reporting on or off,
 * and moving the app between the test, production and production-canary environments. Environment
 * switches write the flags in Settings, call Settings.ClearSettings and then close the app through
 * a platform service. Other buttons copy tokens to the clipboard, request a test push or show the
 * last App Center crash report.
 */
namespace PrilaZa {
    using Acr.UserDialogs;
    using PrilaZa.Resx;
    using Microsoft.AppCenter.Crashes;
    using System;
    using static System.Environment;
    using System.Threading;
    using Xamarin.Essentials;


    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class DebugPage : global::Xamarin.Forms.ContentPage {

        /// <summary>
        /// Sets the canary flag before InitializeComponent, so it is already false when the XAML
        /// elements are built.
        /// </summary>
        public DebugPage() {
            this.IsVisibileCanary = false;
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Backing field for IsVisibileCanary; write it only through the property so change
        /// notification is raised.
        /// </summary>
        bool isVisibileCanary;

        /// <summary>
        /// Raises PropertyChanged on every set, even when the value does not change. OnAppearing
        /// sets it true only in the production environment, which is the only state where the
        /// canary switch is meant to be offered.
        /// </summary>
        public bool IsVisibileCanary {
            get {
                return isVisibileCanary;
            }
            set {
                isVisibileCanary = value;
                OnPropertyChanged("IsVisibileCanary");
            }
        }

        /// <summary>
        /// Runs on every appearance, so the labels pick up settings changed elsewhere. Production
        /// is checked before canary, so if both flags were set the page would report production.
        /// </summary>
        protected override void OnAppearing() {
            lbVer.Text = "Versione: " + VersionTracking.CurrentVersion;
            lbBuild.Text = "Build: " + VersionTracking.CurrentBuild;
            if (Settings.IsProduzione) {
                lbAmbiente.Text = "Applicazione attiva su ambiente di PRODUZIONE";
                btSwitch.Text = "Set URL TEST";
                IsVisibileCanary = true;
            } else if (Settings.IsProduzioneCanary) {
                lbAmbiente.Text = "Applicazione attiva su ambiente di PRODUZIONE CANARY";
                btSwitch.Text = "Set URL TEST";
                IsVisibileCanary = false;
            } else {
                lbAmbiente.Text = "Applicazione attiva su ambiente di TEST";
                btSwitch.Text = "Set URL Produzione";
                IsVisibileCanary = false;
            }
            // A whitespace-only token counts as empty. The placeholder text then becomes what the
            // copy buttons put on the clipboard.
            if (!string.IsNullOrWhiteSpace(Settings.Token)) {
                lbToken.Text = Settings.Token;
            } else {
                lbToken.Text = "[vuoto]";
            }
            if (!string.IsNullOrWhiteSpace(App.PushToken)) {
                lbPushToken.Text = App.PushToken;
            } else {
                lbPushToken.Text = "[vuoto - login non effettuato?]";
            }

            // Uses the same two captions as SwitchInternetRichiesto_Clicked, chosen by
            // IsInternetRequired; keep both places in step.
            if (Settings.IsInternetRequired) {
                btInternetRichiesto.Text = "Programmazione DEMO OffLine: Disattiva";
            } else {
                btInternetRichiesto.Text = "Programmazione DEMO Offline: Attiva";
            }

            base.OnAppearing();
        }

        /// <summary>
        /// Picks the dialog wording from the current flag. On confirmation it inverts the flag and
        /// rewrites the caption to match; cancelling leaves both untouched.
        /// </summary>
        async void SwitchInternetRichiesto_Clicked(System.Object sender, System.EventArgs e)
        {
            var titolo = "DEMO: SI";
            var descrizione = "disattivare";

            if (Settings.IsInternetRequired)
            {
                descrizione = "attivare";
                titolo = "DEMO: NO";
            }

            bool answer = await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig()
            {
                Title = titolo,
                CancelText = "Annulla",
                OkText = "Conferma",
                Message = "Desideri " + descrizione + " programmazione DEMO? (modalità offline)" + System.Environment.NewLine + "(Per funzionare correttamente il telefono dovrà essere posto in modalità Aereo/Offline)"
            });

            if (answer)
            {
                Settings.IsInternetRequired = !Settings.IsInternetRequired;
                if (Settings.IsInternetRequired)
                {
                    btInternetRichiesto.Text = "Programmazione DEMO OffLine: Disattiva";
                }
                else
                {
                    btInternetRichiesto.Text = "Programmazione DEMO Offline: Attiva";
                }
            }
        }

        /// <summary>
        /// Copies the label text, not App.PushToken, so an empty token copies the placeholder
        /// string instead.
        /// </summary>
        async void CopiaPush_Clicked(System.Object sender, System.EventArgs e)
        {
            await Clipboard.SetTextAsync(lbPushToken.Text);

            await UserDialogs.Instance.AlertAsync("PushToken copiato in memoria", "Attenzione", AppResources.ContinuaText);
        }

        async void CopiaTokenAPI_Clicked(System.Object sender, System.EventArgs e)
        {
            await Clipboard.SetTextAsync(lbToken.Text);

            await UserDialogs.Instance.AlertAsync("TokenAPI copiato in memoria", "Attenzione", AppResources.ContinuaText);
        }

        async void CrashTest_Clicked(System.Object sender, System.EventArgs e)
        {
            await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig()
            {
                Title = "Attenzione",
                CancelText = "Annulla",
                OkText = "Conferma",
                Message = "Verrà generata un'eccezione che porterà alla chiusura non gestita dell'app." + NewLine + "Questo comando può essere usato per testare 'Info su AppCenter'"
            });
        }

        /// <summary>
        /// Pops the modal stack, so this page must have been pushed modally for the back button to
        /// return to its caller.
        /// </summary>
        async void OnBackClick(System.Object sender, System.EventArgs e) {
            await Navigation.PopModalAsync();
        }

        /// <summary>
        /// Reads the enabled state once before the dialog and writes the opposite value on
        /// confirmation. For example, enabled = true shows "disabilitare" and then sets reporting
        /// to false.
        /// </summary>
        async void SwitchCrashTest_Clicked(System.Object sender, System.EventArgs e)
        {
            var crashAbilitato = await Crashes.IsEnabledAsync();
            var descrizione = "abilitare";
            if (crashAbilitato)
            {
                descrizione = "disabilitare";
            }

            bool answer = await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig()
            {
                Title = "Attenzione",
                CancelText = "Annulla",
                OkText = "Conferma",
                Message = "Desideri " + descrizione + " l'invio degli errori ad AppCenter?"
            });

            if (answer)
            {
                if (crashAbilitato)
                {
                    await Crashes.SetEnabledAsync(false);
                }
                else
                {
                    await Crashes.SetEnabledAsync(true);
                }
            }
        }

        /// <summary>
        /// Delegates to the manager held on App; no confirmation is asked and no result is shown
        /// here.
        /// </summary>
        async void TestPush_Clicked(System.Object sender, System.EventArgs e)
        {
            await App.talmenexManager.SendRequestTestPush();
        }

        /// <summary>
        /// Shows three App Center flags, then fetches the last crash report only if the previous
        /// session crashed. The iOS detail fields use null-conditional access, so where iOSDetails
        /// is null they add empty lines instead of throwing.
        /// </summary>
        async void AppCenterTest_Clicked(System.Object sender, System.EventArgs e)
        {
            await UserDialogs.Instance.AlertAsync("App Center Crashes is enabled? " + (await Crashes.IsEnabledAsync()).ToString() + NewLine +
                                                  "hadMemoryWarning? " + (await Crashes.HasReceivedMemoryWarningInLastSessionAsync()).ToString() + NewLine +
                                                  "didAppCrash previous session? " + (await Crashes.HasCrashedInLastSessionAsync()).ToString() + NewLine + NewLine + NewLine, "Attenzione", AppResources.ContinuaText);

            if (await Crashes.HasCrashedInLastSessionAsync()) {
                var report = await Crashes.GetLastSessionCrashReportAsync();
                await UserDialogs.Instance.AlertAsync("Crash detail: " + NewLine +
                                                  report.StackTrace + NewLine +
                                                  report.iOSDetails?.ExceptionName + NewLine +
                                                  report.iOSDetails?.ExceptionReason + NewLine, "Attenzione", AppResources.ContinuaText);
            }
        }

        /// <summary>
        /// Toggles between test and production. From test (both flags false), IsProduzione becomes
        /// true; from production it becomes false; from canary it is forced false. The canary flag
        /// is cleared on every path, so a confirmed switch always ends in production or test.
        /// nomeAmbiente follows the same rule and names production only when starting from test.
        /// </summary>
        async void SwitchReleaseTest_Clicked(System.Object sender, System.EventArgs e)
        {
            var nomeAmbiente = "test";
            if (!Settings.IsProduzione && !Settings.IsProduzioneCanary) {
                nomeAmbiente = "produzione";
            }

            bool answer = await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig() { Title = "Attenzione", CancelText="Annulla", OkText="Conferma", Message= "Desideri passare all'ambiente di " + nomeAmbiente + "?" + NewLine + "L'app verrà chiusa, tutte le impostazioni, anche quelle di debug, verranno resettate al default e dovrai rieffettuare il login utente" });

            if (answer)
            {
                if (Settings.IsProduzioneCanary)
                {
                    Settings.IsProduzione = false;
                }
                else {
                    Settings.IsProduzione = !Settings.IsProduzione;
                }

                Settings.IsProduzioneCanary = false;

                Settings.ClearSettings();

                // Reached only after the flags and settings are updated, so the chosen environment
                // is stored before the app closes.
                Xamarin.Forms.DependencyService.Get<Views.IAndroidMethods>().CloseApp();
            }
        }

        /// <summary>
        /// Always sets the canary flag and clears IsProduzione, so the two flags are never both
        /// true after this path. The dialog names production only when IsProduzione is false.
        /// </summary>
        async void SwitchReleaseCanary_Clicked(System.Object sender, System.EventArgs e)
        {

            var nomeAmbiente = "produzione_canary";
            if (!Settings.IsProduzione)
            {
                nomeAmbiente = "produzione";
            }

            bool answer = await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig() { Title = "Attenzione", CancelText="Annulla", OkText="Conferma", Message= "Desideri passare all'ambiente di " + nomeAmbiente + "?" + NewLine + "L'app verrà chiusa, tutte le impostazioni, anche quelle di debug, verranno resettate al default e dovrai rieffettuare il login utente" });

            if (answer)
            {
                Settings.IsProduzioneCanary = true;
                if (Settings.IsProduzioneCanary)
                {
                    Settings.IsProduzione = false;
                }

                Settings.ClearSettings();

                Xamarin.Forms.DependencyService.Get<Views.IAndroidMethods>().CloseApp();
            }
        }
    }
}
