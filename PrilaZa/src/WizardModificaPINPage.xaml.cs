/*
 * Xamarin.Forms view that takes its view model through the constructor as the binding context and
 * sizes the text of both password fields from App.dpi.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardModificaPINPage : ContentView
    {
        /// <summary>
        /// Returns null if BindingContext has been replaced with an object of another type.
        /// </summary>
        private WizardModificaPINViewModel ViewModel
        {
            get { return BindingContext as WizardModificaPINViewModel; }
        }

        public WizardModificaPINPage(WizardModificaPINViewModel vm)
        {
            InitializeComponent();

            BindingContext = vm;

            int premiumAdvantage = 20;

            // The upper bound is 4.0 × 60 + 20 = 260: a dpi from 0.1 up to below 260 gets Micro
            // text, and any other value, including zero or a negative one, gets Default.
            if (App.dpi >= 0.1f && App.dpi < (4.0f * 60f + premiumAdvantage))
            {
                tbPassword1.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                tbPassword2.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
            }
            else
            {
                tbPassword1.FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label));
                tbPassword2.FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label));
            }
        }
    }
}
