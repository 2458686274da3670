/*
 * Holds a three-state choice and the colours of two buttons for one wizard step. Each Set method
 * gives one button #3885eb and the other #d5d5d5, then broadcasts "WizardMoveToNextCommand"
 * through MessagingCenter. Neither Set method changes IsProgrammazioneRichiesta, so the choice and
 * the colours are updated separately.
 */
using Acr.UserDialogs;
using MvvmHelpers;
using MvvmHelpers.Commands;
using Xamarin.Forms;

namespace PrilaZa
{
    /// <summary>
    /// VIEW MODEL DELLA CONFERMA DELLA PROGRAMMAZIONE
    /// </summary>
    public class WizardAskConfermaProgrammareViewModel : PrilaZa.ViewModel.ViewModelBaseWizard
    {

        private bool? _isProgrammazioneRichiesta;
        public WizardAskConfermaProgrammareViewModel()
        {
            _isProgrammazioneRichiesta = null; //non fare scelte quando apre
            CountPage = "";
        }

        public bool? IsProgrammazioneRichiesta
        {
            get
            {
                return _isProgrammazioneRichiesta;
            }
            set
            {
                _isProgrammazioneRichiesta = value;
                this.RaisePropertyChanged(() => IsProgrammazioneRichiesta);
            }
        }

        public void SetLeftAttivo()
        {
            ColorButtonRight = "#d5d5d5";
            ColorButtonLeft = "#3885eb";
            // MessagingCenter sends "Ok" as the sender with "WizardMoveToNextCommand" as the
            // message, so only subscribers registered for string senders and that message receive
            // it.
            MessagingCenter.Send("Ok", "WizardMoveToNextCommand");
        }

        public void SetRightAttivo()
        {
            ColorButtonRight = "#3885eb";
            ColorButtonLeft = "#d5d5d5";
            MessagingCenter.Send("Ok", "WizardMoveToNextCommand");
        }

        /// <summary>
        /// Both colours start at #d5d5d5, so neither button looks chosen until a Set method runs.
        /// </summary>
        string _colorButtonRight = "#d5d5d5";
        public string ColorButtonRight
        {
            get { return _colorButtonRight; }
            set
            {
                _colorButtonRight = value;
                this.RaisePropertyChanged(() => ColorButtonRight);
            }
        }

        string _colorButtonLeft = "#d5d5d5";
        public string ColorButtonLeft
        {
            get { return _colorButtonLeft; }
            set
            {
                _colorButtonLeft = value;
                this.RaisePropertyChanged(() => ColorButtonLeft);
            }
        }
    }


}
