/*
 * Shows access-point setup instructions bound to the view model passed to the constructor, and
 * lets the user copy the panel password to the clipboard or open the device's Wi-Fi settings
 * through a platform service.
 */
using Xamarin.Forms;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardAccessPointInstructionsPage : ContentView
    {
        /// <summary>
        /// Yields null if BindingContext is later set to a different type.
        /// </summary>
        WizardAccessPointInstructionsViewModel ViewModel => BindingContext as WizardAccessPointInstructionsViewModel;
        public WizardAccessPointInstructionsPage(WizardAccessPointInstructionsViewModel vm)
        {
            InitializeComponent();
            BindingContext = vm;
        }

        void OnCopyPasswordClicked(System.Object sender, System.EventArgs e)
        {
            // The clipboard write is queued onto the main thread.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await Clipboard.SetTextAsync(ViewModel.PanelPassword);
            });
        }

        void OnOpenWifiSettingsClicked(System.Object sender, System.EventArgs e)
        {
            DependencyService.Get<Views.IAndroidMethods>().OpenWifiSettings();
        }
    }
}
