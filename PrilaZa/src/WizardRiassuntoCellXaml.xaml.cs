/*
 * Code-behind for a XAML content view whose markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardRiassuntoCellXaml : ContentView
    {
        
        public WizardRiassuntoCellXaml()
        {
            // Builds the paired XAML; its named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
