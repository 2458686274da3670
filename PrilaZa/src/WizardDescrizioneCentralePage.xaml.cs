/*
 * Builds the wizard description view, binds it to the supplied view model and picks the
 * description label's font size from App.dpi.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WizardDescrizioneCentralePage : ContentView
    {
        private WizardDescrizioneCentraleViewModel ViewModel => BindingContext as WizardDescrizioneCentraleViewModel;

        public WizardDescrizioneCentralePage (WizardDescrizioneCentraleViewModel vm)
		{
			InitializeComponent ();
            // Binding
            BindingContext = vm;
            int x = 20;
            // Values from 0.1 up to but not including 260 (240 + 20) get Micro text, so 250 gives
            // Micro, while 0 and 260 give Medium.
            if (App.dpi >= 0.1f && App.dpi < 240 + x)
            {
                lbDescrizione.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
            }
            else
            {
                lbDescrizione.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
            }
        }
	}
}
