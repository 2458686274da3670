/*
 * One wizard step with two buttons. SetLeftAttivo and SetRightAttivo each give the chosen button
 * the highlight colour and the other the grey colour, then send the "WizardMoveToNextCommand"
 * message so the wizard moves on. IsSirenaSoloSuInserimentoTotale starts null, and neither method
 * changes it.
 */
using Xamarin.Forms;

namespace PrilaZa
{
    public class WizardSirenaViewModel : ViewModel.ViewModelBaseWizard
    {
        private bool? _isSirenaSoloSuInserimentoTotale;
        /// <summary>
        /// Both buttons start in the grey "#d5d5d5"; the chosen one turns "#3885eb".
        /// </summary>
        private string _colorButtonLeft = "#d5d5d5";
        private string _colorButtonRight = "#d5d5d5";

        public WizardSirenaViewModel()
        {
            // Null stands for no answer chosen yet, as distinct from true or false.
            _isSirenaSoloSuInserimentoTotale = null;
        }

        #region Properties
        public bool? IsSirenaSoloSuInserimentoTotale
        {
            get => _isSirenaSoloSuInserimentoTotale;
            set
            {
                _isSirenaSoloSuInserimentoTotale = value;
                RaisePropertyChanged(() => IsSirenaSoloSuInserimentoTotale);
            }
        }
        #endregion

        #region Public Methods

        public void SetLeftAttivo()
        {
            ColorButtonRight = "#d5d5d5";
            ColorButtonLeft = "#3885eb";
            // The sender is the string "Ok". A handler must subscribe with Subscribe<string> and
            // this message name to receive it. The colours are set before the send, so the
            // highlight is already in place when the step advances.
            MessagingCenter.Send<string>("Ok", "WizardMoveToNextCommand");
        }
        public void SetRightAttivo()
        {
            ColorButtonRight = "#3885eb";
            ColorButtonLeft = "#d5d5d5";
            MessagingCenter.Send<string>("Ok", "WizardMoveToNextCommand");
        }

        #endregion

        #region Properties
        public string ColorButtonRight
        {
            get => _colorButtonRight;
            set
            {
                _colorButtonRight = value;
                RaisePropertyChanged(() => ColorButtonRight);
            }
        }
        public string ColorButtonLeft
        {
            get => _colorButtonLeft;
            set
            {
                _colorButtonLeft = value;
                RaisePropertyChanged(() => ColorButtonLeft);
            }
        }
        #endregion

    }

}
