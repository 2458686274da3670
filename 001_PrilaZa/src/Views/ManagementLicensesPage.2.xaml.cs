using PrilaZa.Models;
using PrilaZa.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa.Views {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class ManagementLicensesPage : ContentPage
    {
        public ManagementLicensesPage()
        {
            // Builds the XAML layout; named elements stay null until this call returns.
            InitializeComponent();
        }

        
    }
}
