/*
 * Builds a compiled XAML view and binds it to the given step-3 view model, if one is passed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WizardIntroStep3Page : ContentView
	{
		/// <summary>
		/// Null when no view model of this type is bound.
		/// </summary>
		WizardIntroStep3ViewModel ViewModel => BindingContext as WizardIntroStep3ViewModel;
		public WizardIntroStep3Page(WizardIntroStep3ViewModel vm3)
		{
			InitializeComponent();
            BindingContext = vm3;
		}
        public WizardIntroStep3Page()
        {
            InitializeComponent();
        }
	}
}
