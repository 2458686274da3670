/*
 * Shows a XAML-defined view whose bindings read from the view model passed to the constructor,
 * which becomes its binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardTCRiassuntoPage : ContentView
    {
        /// <summary>
        /// Yields null if the binding context is later replaced by an object of another type.
        /// </summary>
        WizardTCRiassuntoViewModel ViewModel => BindingContext as WizardTCRiassuntoViewModel;

        public WizardTCRiassuntoPage(WizardTCRiassuntoViewModel vm)
        {
            InitializeComponent();

            BindingContext = vm;
        }

    }
}
