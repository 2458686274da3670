/*
 * Xamarin Forms wizard step; its view-model constructor sets the binding context and sizes the
 * password field's font from App.dpi.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardPINPage : ContentView
    {
        WizardPINViewModel ViewModel { get => BindingContext as WizardPINViewModel; }

        public WizardPINPage()
        {
            InitializeComponent();
        }

        public WizardPINPage(WizardPINViewModel vm)
        {           
            InitializeComponent();
            BindingContext = vm;

            int width = 20;
            // App.dpi from 0.1 up to but not including 260 gives Micro, so 240 gets Micro; values
            // below 0.1, including zero, and 260 or more get Medium.
            if (App.dpi >= 0.1f && App.dpi < (240 + width))
                tbPassword.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
            else
                tbPassword.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
        }
    }
}
