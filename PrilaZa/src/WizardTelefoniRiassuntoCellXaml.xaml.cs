/*
 * Code-behind for a XAML-defined view compiled at build time; its constructor only loads the
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PrilaZa.Helpers.Converters;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardTelefoniRiassuntoCellXaml : ContentView
    {
        public WizardTelefoniRiassuntoCellXaml()
        {
            // Builds the elements declared in the XAML; without this call the view shows nothing.
            InitializeComponent();
        }
    }
}
