/*
 * A wizard view that binds to the view model it is given and copies the checkbox's checked state
 * into that view model's UseDHCP flag.
 */
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace PrilaZa
{
    public partial class WizardAccessPointWifiPassword : ContentView
    {

		/// <summary>
		/// Yields null if BindingContext holds any other type, so the checkbox handler needs this
		/// view model to stay set.
		/// </summary>
		WizardAccessPointWifiPasswordViewModel ViewModel { get => BindingContext as WizardAccessPointWifiPasswordViewModel; }

		public WizardAccessPointWifiPassword(WizardAccessPointWifiPasswordViewModel vm)
		{
			InitializeComponent();
			BindingContext = vm;
		}
		private void OnCheckBoxCheckedChanged(object sender, CheckedChangedEventArgs e)
		{
			if (((CheckBox)sender).IsChecked) { ViewModel.UseDHCP = true; }
			else { ViewModel.UseDHCP = false; }
		}
    }
}
