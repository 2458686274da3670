/*
 * Defines a Xamarin.Forms view whose constructor builds its content from the paired XAML.
 */
using Xamarin.Forms;

namespace PrilaZa
{
    public partial class TutorialPage : ContentView
    {
        public TutorialPage()
        {
            InitializeComponent();
        }
    }
}
