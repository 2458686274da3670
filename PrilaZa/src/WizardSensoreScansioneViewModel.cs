/*
 * Declares a wizard view model with only a parameterless constructor, so all its behavior comes
 * from ViewModelBaseWizard.
 */
using System.Runtime.ConstrainedExecution;
using Acr.UserDialogs;
using PrilaZa.Resx;
using PrilaZa.ViewModel;
using PrilaZa.Views;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PrilaZa
{
    public class WizardSensoreScansioneViewModel : ViewModelBaseWizard
    {
        public WizardSensoreScansioneViewModel()
        {

        }
    }
}
