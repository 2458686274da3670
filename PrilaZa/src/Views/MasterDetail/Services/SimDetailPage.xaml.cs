using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;

namespace PrilaZa.Views.MasterDetail.Services
{
// Learn more about making custom code visible in the Xamarin.Forms previewer
// by visiting https://aka.ms/xamarinforms-previewer
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SimDetailPage : ContentPage
{
    /// <summary>
    /// The page has only the default constructor, so all layout comes from InitializeComponent
    /// loading the XAML compiled at build time because of the XamlCompilation attribute.
    /// </summary>
    public SimDetailPage()
    {
        InitializeComponent();
    }
}
}
