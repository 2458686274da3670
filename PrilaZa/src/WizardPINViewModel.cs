/*
 * Backs a PIN entry step with a visibility toggle: PIN holds the typed value, PinInvisible says
 * whether it is masked, and PinIconSource supplies the icon shown on the toggle.
 * TogglePinVisibilityCommand calls TogglePin, which flips the flag and swaps the icon so the two
 * change together.
 */
using PrilaZa.ViewModel;
using Xamarin.Forms;

namespace PrilaZa
{
    public class WizardPINViewModel : ViewModelBaseWizard
    {
        #region Costruttore

        public WizardPINViewModel()
        {

        }
        #endregion Costruttore

        #region Metodi

        #endregion Metodi


        #region VAR

        private string _pin = string.Empty;
        private bool _pinInvisible = true;
        /// <summary>
        /// Starts with the same glyph that TogglePin uses for the masked state, matching the
        /// initial true value of _pinInvisible.
        /// </summary>
        private FontImageSource _pinIconSource = new FontImageSource { Glyph = "\uE8F4", Size = 24, FontFamily = "MaterialOutlined", Color = Color.FromHex("#3885eb") };
        Command togglePinVisibilityCommand;
        #endregion VAR



        #region Property

        public string PIN
        {
            get { return _pin; }
            set
            {
                _pin = value;
                RaisePropertyChanged(() => PIN);
            }
        }

        public bool PinInvisible
        {
            get { return _pinInvisible; }
            set
            {
                _pinInvisible = value;
                RaisePropertyChanged(() => PinInvisible);
            }
        }
        public FontImageSource PinIconSource
        {
            get { return _pinIconSource; }
            set
            {
                _pinIconSource = value;
                RaisePropertyChanged(() => PinIconSource);
            }
        }

        public Command TogglePinVisibilityCommand
        {
            // Created on first read and cached, so every binding gets the same Command instance.
            get { return togglePinVisibilityCommand ?? (togglePinVisibilityCommand = new Command(() => TogglePin())); }
        }

        public void TogglePin()
        {
            PinInvisible = !PinInvisible;
            // The flag is flipped first, so this test sees the new state; a fresh FontImageSource
            // is assigned each time so the setter raises its notification.
            if (PinInvisible)
                PinIconSource = new FontImageSource { Glyph = "\uE8F4", Size = 24, FontFamily = "MaterialOutlined", Color = Color.FromHex("#3885eb") };
            else
                PinIconSource = new FontImageSource { Glyph = "\uE8F5", Size = 24, FontFamily = "MaterialOutlined", Color = Color.FromHex("#3885eb") };
        }

        #endregion Property
    }
}
