/*
 * Holds one description string for a wizard step and raises a change notification on every set so
 * bound views refresh; everything else comes from the shared wizard base.
 */
using PrilaZa.ViewModel;
using Xamarin.Forms;

namespace PrilaZa
{
    public class WizardDescrizioneCentraleViewModel : ViewModelBaseWizard
    {
        #region Costruttore

        public WizardDescrizioneCentraleViewModel()
        {
            // Clears the inherited CountPage text, unlike the other wizard step constructors shown
            // here, which leave it alone.
            CountPage = "";
        }
        #endregion Costruttore

        #region Metodi

        #endregion Metodi


        #region VAR

        private string _descrizione = string.Empty;
        
        #endregion VAR


        #region Property

        public string Descrizione
        {
            get { return _descrizione; }
            set
            {
                _descrizione = value;
                RaisePropertyChanged(() => Descrizione);
            }
        }
        #endregion Property
    }
}
