/*
 * Xamarin.Forms view for a wizard step whose XAML bindings read from a view model, supplied either
 * through the second constructor or assigned later.
 */
using Xamarin.Forms;

namespace PrilaZa
{
    public partial class WizardConfermaProgrammaAPPage : ContentView
    {
        public WizardConfermaProgrammaAPPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Yields null when no binding context is set or it holds another type.
        /// </summary>
        private WizardConfermaProgrammaAPViewModel ViewModel => BindingContext as WizardConfermaProgrammaAPViewModel;

        public WizardConfermaProgrammaAPPage(WizardConfermaProgrammaAPViewModel vm)
        {
            InitializeComponent();
            BindingContext = vm;
        }
    }
}
