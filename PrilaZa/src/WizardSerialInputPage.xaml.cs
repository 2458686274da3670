/*
 * A view that loads its compiled XAML layout and binds it to the view model passed to its
 * constructor.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardSerialInputPage : ContentView
    {
        /// <summary>
        /// Yields null whenever BindingContext holds anything other than this view model type.
        /// </summary>
        private WizardSerialInputViewModel ViewModel => BindingContext as WizardSerialInputViewModel;

        public WizardSerialInputPage (WizardSerialInputViewModel vm)
		{
			InitializeComponent ();

            // Set after InitializeComponent, so XAML bindings resolve against this view model.
            BindingContext = vm;
		}
	}
}
