/*
 * Confirmation popup built on the Xamarin Community Toolkit popup, holding the caller's first text
 * in a property.
 */
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa.Views.MasterDetail.Services
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopUpConfirmation : Popup
    {
        private string text1;
        public string Text1
        {
            get => text1;
            set => text1 = value;
        }

        public PopUpConfirmation(string text1, string text2 = null)
        {
            // Text1 is set before InitializeComponent, so it already holds the caller's value
            // while the XAML is loaded.
            Text1 = text1;
            InitializeComponent();
        }
    }
}
