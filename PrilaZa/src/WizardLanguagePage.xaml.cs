/*
 * Builds a XAML-compiled view and binds it to the view model passed in.
 */
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardLanguagePage : ContentView
    {

        /// <summary>
        /// Returns null, not an exception, if the binding context is later set to another type.
        /// </summary>
        WizardLanguageViewModel ViewModel => BindingContext as WizardLanguageViewModel;
        
        public WizardLanguagePage(WizardLanguageViewModel vm)
        {
            InitializeComponent();

            BindingContext = vm;
        }
    }
}
