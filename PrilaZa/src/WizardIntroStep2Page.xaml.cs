/*
 * Content view for the second intro wizard step; one constructor only builds the XAML, the other
 * also binds a given view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardIntroStep2Page : ContentView
    {
        /// <summary>
        /// Null when the binding context is unset or another type, because the as cast yields null
        /// rather than throwing.
        /// </summary>
        WizardIntroStep2ViewModel ViewModel => BindingContext as WizardIntroStep2ViewModel;
        public WizardIntroStep2Page()
        {
            InitializeComponent();
        }

        public WizardIntroStep2Page(WizardIntroStep2ViewModel vm2)
        {
            InitializeComponent();

            BindingContext = vm2;
        }
    }
}
