/*
 * Builds a Xamarin.Forms view from compiled XAML and binds it to the view model passed to its
 * constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ImageCircle.Forms.Plugin.Abstractions;
using System.Runtime.CompilerServices;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardSensoreScansioneRisultatoPage : ContentView
    {
        /// <summary>
        /// The as cast yields null if BindingContext holds another type.
        /// </summary>
        WizardSensoreScansioneRisultatoViewModel ViewModel => BindingContext as WizardSensoreScansioneRisultatoViewModel;

        public WizardSensoreScansioneRisultatoPage(WizardSensoreScansioneRisultatoViewModel vm)
        {
			InitializeComponent();

			BindingContext = vm;
		}
	}
}
