using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using InimPrime;
using InimPrime.Model;
using PrilaZa.Services.Api;
using PrilaZa.Controls.UI;
using PrilaZa.Common.Exceptions.Server;
using PrilaZa.Common;
using static PrilaZa.Common.Constants;
using PrilaZa.Services.DB.Service;
using static PrilaZa.Common.Utils;
using PrilaZa.Model;
using PrilaZa.Common.Extension;
using InimPrime.Model.Iot.Connection.Commands.Response;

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
