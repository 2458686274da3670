/*
 * Holds the Ssid and Password text entered by the user and lets the user show or hide the
 * password. TogglePasswordVisibilityCommand calls TogglePassword, which flips PassInvisible and
 * swaps PasswordIconSource to the MaterialOutlined glyph for the new state.
 */
using System.Net.Http;
using Xamarin.Forms;
using Microsoft.AppCenter.Crashes;
using Xamanimation;
using MvvmHelpers;
using PrilaZa.Resx;

namespace PrilaZa
{
    public class WizardWifiViewModel : ViewModel.ViewModelBaseWizard
    {
        #region Variabili
        private Command togglePasswordVisibilityCommand;
        private string _ssid = string.Empty;
        private string _password = string.Empty;
        private bool _passInvisible = true;
        /// <summary>
        /// Starts with the same glyph TogglePassword uses for the hidden state, matching
        /// _passInvisible being true, so the two have to be changed together.
        /// </summary>
        private FontImageSource _passwordIconSource = new FontImageSource { Glyph = "\uE8F4", Size = 24, FontFamily = "MaterialOutlined", Color = Color.FromHex("#3885eb") };
        #endregion

        public WizardWifiViewModel()
        {
            CountPage = "";
        }


        #region property
        public string Ssid
        {
            get => _ssid;
            set { _ssid = value; RaisePropertyChanged(() => Ssid); }
        }

        public string Password
        {
            get => _password;
            set { _password = value; RaisePropertyChanged(() => Password); }
        }

        public bool PassInvisible
        {
            get => _passInvisible;
            set { _passInvisible = value; RaisePropertyChanged(() => PassInvisible); }
        }

        public FontImageSource PasswordIconSource
        {
            get => _passwordIconSource;
            set { _passwordIconSource = value; RaisePropertyChanged(() => PasswordIconSource); }
        }

        public Command TogglePasswordVisibilityCommand =>
         togglePasswordVisibilityCommand ??
         (togglePasswordVisibilityCommand = new Command(() => { TogglePassword(); }));

        #endregion

        #region - Metodi

        /// <summary>
        /// The flag is flipped first and the icon is chosen from the new value, so after every call
        /// the icon matches the visibility state. A new FontImageSource is assigned each time, so
        /// the setter raises a notification.
        /// </summary>
        public void TogglePassword()
        {
            PassInvisible = !PassInvisible;

            if (PassInvisible)
            {
                PasswordIconSource = new FontImageSource { Glyph = "\uE8F4", Size = 24, FontFamily = "MaterialOutlined", Color = Color.FromHex("#3885eb") };
            }
            else
            {
                PasswordIconSource = new FontImageSource { Glyph = "\uE8F5", Size = 24, FontFamily = "MaterialOutlined", Color = Color.FromHex("#3885eb") };
            }
        }

        #endregion

    }
}
