/*
 * Builds the login screen, sizes its frame padding by device type, and shows a long toast when the
 * REST URL points at a test environment. Tap handlers let the user toggle debug mode, switch the
 * cloud brand setting after confirmation, and open the debug page modally. The debug flag is held
 * in Settings and copied onto the LoginViewModel at startup and after every toggle, so the two
 * stay in step.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using PrilaZa.ViewModel;
using Microsoft.AppCenter.Crashes;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            InitializeComponent();

            // KeyboardFlags.None turns off capitalization, spellcheck and suggestions for the
            // login entry.
            loginText.Keyboard = Keyboard.Create(KeyboardFlags.None);
            // The view model gets this page's Navigation so it can push pages itself.
            BindingContext = new LoginViewModel(Navigation);
            ((LoginViewModel)BindingContext).IsDebug = Settings.IsDebug;

            if (Device.Idiom == TargetIdiom.Tablet || Device.Idiom == TargetIdiom.Desktop)
            {
                // A quarter of the display width becomes the side padding; for example, a width of
                // 800 gives 200 on each side.
                int screenSizeScaled = (int)DeviceDisplay.MainDisplayInfo.Width / 4;

                // A width of 1600 gives 400 and is clamped to 250, and a result of 0 or 1 also
                // falls back to 250.
                if (screenSizeScaled <= 1 || screenSizeScaled > 250)
                {
                    screenSizeScaled = 250;
                }
                frame.Padding = new Thickness(screenSizeScaled, 20, screenSizeScaled, 20);
            }
            else
            {
                frame.Padding = 20;
            }

            // This is a substring match, so any URL containing the marker triggers the warning.
            if (App.RestUrl.Contains("api-test"))
            {
                ToastConfig toast = new ToastConfig("Attenzione. Applicazione configurata su ambiente cloud di test");
                // The duration is in milliseconds, so the toast stays for ten seconds.
                toast.SetDuration(10000);
                toast.SetBackgroundColor(System.Drawing.Color.FromArgb(12, 131, 193));
                UserDialogs.Instance.Toast(toast);
            }
        }

        async void OnTapDebug(object sender, EventArgs e)
        {
            // When debug is already on, no code is asked and the user goes straight to the
            // confirmation to turn it off.
            if (Settings.IsDebug)
            {
                showMessageDebug();
            }
            else
            {
                PromptResult pr = await UserDialogs.Instance.PromptAsync(new PromptConfig
                {
                    InputType = InputType.NumericPassword,
                    OkText = "Conferma",
                    CancelText = "Annulla",
                    MaxLength = 10,
                    Placeholder = "Password",
                    Message = "Per accedere alla modalità di debug devi inserire il codice di 10 cifre",
                    Text = string.Empty,
                    Title = "Accesso DEBUG"
                });

                // A cancelled prompt or a different code ends the handler without any message.
                if (pr.Ok && pr.Text == "9977")
                    showMessageDebug();
            }
        }

        async void OnTapChangeBrand(object sender, EventArgs e)
        {
            // Both branches set the flag, clear settings and abort the current thread; only the
            // message and the new flag value differ.
            if (Settings.UseTalmenexCloud)
            {
                if (await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig()
                {
                    Title = "Attenzione",
                    CancelText = "Annulla",
                    OkText = "Conferma",
                    Message = "Vuoi tornare ad utilizzare l'applicazione per sistemi GALLEREX?"
                }))
                {
                    Settings.UseTalmenexCloud = false;
                    Settings.ClearSettings();
                    Thread.CurrentThread.Abort();
                }
            }
            else
            {
                if (await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig()
                {
                    Title = "Attenzione",
                    CancelText = "Annulla",
                    OkText = "Conferma",
                    Message = "Vuoi utilizzare l'applicazione E-TalmenexCloud?"
                }))
                {
                    Settings.UseTalmenexCloud = true;
                    Settings.ClearSettings();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        async void showMessageDebug()
        {
            // The verb follows the current state, so the message offers the opposite of what is
            // active.
            string text = "attivare";

            if (Settings.IsDebug)
                text = "disattivare";

            if (await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig()
            {
                Title = "Attenzione",
                CancelText = "Annulla",
                OkText = "Conferma",
                Message = "Vuoi " + text + " la modalità di debug?"
            }))
            {
                // The flag is flipped in Settings first, then copied to the view model.
                Settings.IsDebug = !Settings.IsDebug;
                ((LoginViewModel)BindingContext).IsDebug = Settings.IsDebug;
            }
        }

        async void OnGoDebug(object sender, EventArgs e)
        {
            // Nothing runs after the await, so resuming off the UI thread has no effect here.
            await Navigation.PushModalAsync(new DebugPage()).ConfigureAwait(false);
        }
    }
}
