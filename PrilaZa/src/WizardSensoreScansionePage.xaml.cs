/*
 * Xamarin.Forms view whose code-behind only loads its compiled XAML and, through the second
 * constructor, attaches a view model as binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardSensoreScansionePage : ContentView
    {
        /// <summary>
        /// Yields null when BindingContext is unset or holds another type.
        /// </summary>
        private WizardSensoreScansioneViewModel ViewModel { get => BindingContext as WizardSensoreScansioneViewModel; }

        public WizardSensoreScansionePage()
        {
            InitializeComponent();
        }

        public WizardSensoreScansionePage(WizardSensoreScansioneViewModel vm)
        {
            InitializeComponent();
            // Set after InitializeComponent, so the XAML elements already exist when their
            // bindings pick up this view model.
            this.BindingContext = vm;
        }
    }
}
