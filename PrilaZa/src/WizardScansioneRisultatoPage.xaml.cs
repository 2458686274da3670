/*
 * Shows a list whose rows use WizardCell, and turns each tap into a toggle of the tapped item's
 * IsSelected flag, then clears the list's own selection.
 */
using ImageCircle.Forms.Plugin.Abstractions;
using Xamarin.Forms;

namespace PrilaZa
{
    public partial class WizardScansioneRisultatoPage : ContentView
    {
        /// <summary>
        /// Null when BindingContext is not a WizardScansioneRisultatoViewModel.
        /// </summary>
        WizardScansioneRisultatoViewModel ViewModel => BindingContext as WizardScansioneRisultatoViewModel;
        public WizardScansioneRisultatoPage(WizardScansioneRisultatoViewModel vmRS)
        {
            InitializeComponent();


            BindingContext = vmRS;


            listView.ItemTemplate = new DataTemplate(typeof(WizardCell));
            listView.ItemTapped += (sender, args) =>
            {
                if (listView.SelectedItem == null) return;
                var clist = (listView.SelectedItem as ProgrammazioneCellaItem);
                // The selection is cleared just after, so tapping the same row again toggles the
                // flag back.
                clist.IsSelected = !clist.IsSelected;                
                ((ListView)sender).SelectedItem = null;
            };
        }
    }
}
