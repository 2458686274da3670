/*
 * Holds one string, Risposta, for a scanning wizard step and raises a change notification whenever
 * it is set; it starts empty.
 */
using Xamarin.Forms;
using PrilaZa.ViewModel;
using BarcodeScanner.Mobile;

namespace PrilaZa
{
    public class WizardScansioneViewModel : ViewModelBaseWizard
    {
        #region Costruttore

        public WizardScansioneViewModel()
        {
            _risposta = string.Empty;
        }
        #endregion Costruttore

        #region Metodi

        #endregion Metodi


        #region VAR

        private string _risposta = "";
        
        #endregion VAR


        #region Property

        public string Risposta
        {
            get { return _risposta; }
            set
            {
                _risposta = value;
                // Bound views update only through this notification, so writes should go through
                // the property rather than the field.
                RaisePropertyChanged(() => Risposta);
            }
        }
        #endregion Property
    }
}
