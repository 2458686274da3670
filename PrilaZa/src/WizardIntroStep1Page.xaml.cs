using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ImageCircle.Forms.Plugin.Abstractions;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardIntroStep1Page : ContentView
    {
        /// <summary>
        /// Yields null when BindingContext is unset or is not a WizardIntroStep1ViewModel, because
        /// it casts with "as".
        /// </summary>
        private WizardIntroStep1ViewModel ViewModel => BindingContext as WizardIntroStep1ViewModel;

        /// <summary>
        /// Leaves BindingContext unset here, so bindings use whatever context is inherited or
        /// assigned later.
        /// </summary>
        public WizardIntroStep1Page()
        {
            InitializeComponent();
        }

        public WizardIntroStep1Page(WizardIntroStep1ViewModel vm1) 
        {
            InitializeComponent();
            // Binds the XAML-built view to the supplied view model.
            BindingContext = vm1;
        }
    }
}
