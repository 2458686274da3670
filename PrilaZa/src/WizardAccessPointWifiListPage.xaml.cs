/*
 * A compiled XAML view whose bindings read from the view model given to its constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardAccessPointWifiListPage : ContentView
    {
        /// <summary>
        /// Null whenever BindingContext holds another type.
        /// </summary>
        private WizardAccessPointWifiListViewModel ViewModel => base.BindingContext as WizardAccessPointWifiListViewModel;
        public WizardAccessPointWifiListPage(WizardAccessPointWifiListViewModel vm)
		{
			InitializeComponent();
            base.BindingContext = vm;
        }
    }
}
