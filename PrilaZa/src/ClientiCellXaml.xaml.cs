/*
 * Code-behind for a XAML content view whose markup is compiled at build time.
 */
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClientiCellXaml : ContentView
    {
        public ClientiCellXaml()
        {
            // Builds the controls declared in the paired XAML; without this call the view stays
            // empty.
            InitializeComponent();
        }
    }
}
