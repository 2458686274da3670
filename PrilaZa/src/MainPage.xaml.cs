/*
 * Code-behind for the main page; the constructor only loads the XAML-defined layout.
 */
using Xamarin.Forms;

namespace PrilaZa
{
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
