/*
 * Holds the access point name and password for a wizard step, both derived from a panel serial by
 * SetAccessPoint. Each setter raises a property-changed notification so bound views refresh.
 */
using PrilaZa.Resx;
using PrilaZa.ViewModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PrilaZa
{
    public class WizardAccessPointInstructionsViewModel : ViewModelBaseWizard
    {

        private string _panelAccessPoint = string.Empty;
        public string PanelAccessPoint
        {
            get => _panelAccessPoint;
            set
            {
                _panelAccessPoint = value;
                RaisePropertyChanged(() => PanelAccessPoint);
            }
        }

        private string _panelPassword = string.Empty;
        public string PanelPassword 
        {
            get => _panelPassword;
            set
            {
                _panelPassword = value;
                RaisePropertyChanged(() => PanelPassword);
            }
        }


        public WizardAccessPointInstructionsViewModel()
        {
        }

        public void SetAccessPoint(string serial, ModelloCentraleType model)
        {
            PanelPassword = serial;

            string modelTypeString = model == ModelloCentraleType.Prime ? "prime" : "sol";

            // Substring(12) keeps the serial from index 12 onward. A serial of exactly 12
            // characters gives an empty suffix, and a shorter one throws
            // ArgumentOutOfRangeException.
            PanelAccessPoint = "talmenex_" + modelTypeString + "_" + serial.Substring(12);
        }
    }



}
