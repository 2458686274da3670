/*
 * Holds the two PIN strings a wizard step collects, a new PIN and its repeat, each raising a
 * change notification when set so bound entries stay in sync. Both start empty, and the setters
 * store any value, including null, without comparing the two.
 */
using PrilaZa.ViewModel;
using Xamarin.Forms;

namespace PrilaZa
{
    public class WizardModificaPINViewModel : ViewModelBaseWizard
    {
        #region Costruttore

        public WizardModificaPINViewModel()
        {

        }
        #endregion Costruttore

        #region Metodi

        #endregion Metodi


        #region VAR

        private string _pinAggiornato = string.Empty;

        private string _pinVerificaAggiornato = string.Empty;
        
        
        #endregion VAR


        #region Property

        public string PINAggiornato
        {
            get { return _pinAggiornato; }
            set
            {
                _pinAggiornato = value;
                RaisePropertyChanged(() => PINAggiornato);
            }
        }

        public string PINVerificaAggiornato
        {
            get { return _pinVerificaAggiornato; }
            set
            {
                _pinVerificaAggiornato = value;
                RaisePropertyChanged(() => PINVerificaAggiornato);
            }
        }


        #endregion Property
    }
}
