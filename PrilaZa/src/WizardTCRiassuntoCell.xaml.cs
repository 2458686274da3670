/*
 * Code-behind for a Xamarin.Forms view whose layout comes from its XAML, compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardTCRiassuntoCell : ContentView
    {
        public WizardTCRiassuntoCell()
        {
            // Builds the XAML-declared elements, which must exist before any of them is used.
            InitializeComponent();
        }
    }
}
