/*
 * Code-behind for a Xamarin.Forms view whose content is defined in partner XAML.
 */
using Xamarin.Essentials;
using Xamarin.Forms;


namespace PrilaZa
{
    public partial class WizardRiassuntoSwipeCellXaml : ContentView
    {
        public WizardRiassuntoSwipeCellXaml()
        {
            // Builds the XAML layout, so named elements stay null until this runs.
            this.InitializeComponent();
        }
    }
}
