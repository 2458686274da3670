/*
 * Shows the Wi-Fi step of a wizard as a Xamarin.Forms view: the constructor builds the XAML
 * layout, binds it to the given view model and picks label font sizes from the app's screen
 * density.
 */
namespace PrilaZa{
    using SkiaSharp;
    using Rg.Plugins.Popup.Pages;
    using Xamarin.Forms.Xaml;
    using System.Timers;
    using Xamarin.Forms;
    using Xamarin.Essentials;
    using Newtonsoft.Json;
    using MvvmHelpers;
    using Command = Xamarin.Forms.Command;



    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardWifiPage : ContentView
    {
        /// <summary>
        /// Yields null if the binding context is anything other than a WizardWifiViewModel.
        /// </summary>
        private WizardWifiViewModel ViewModel => BindingContext as WizardWifiViewModel;
        
        
        

        public WizardWifiPage(WizardWifiViewModel vm)
        {
            #region STANDARD
            InitializeComponent();
            BindingContext = vm;
            int offset = 20;
            // Densities from 0.1 up to just under 260 get Micro labels; for example, 240 gives
            // Micro, while 320, or any value below 0.1, gives Medium.
            if (App.dpi >= 0.1 && App.dpi < (240 + offset)) //FONT SIZE IN PX su ANDROID
            {
                lbSsid.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                lbPassword.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
            }
            else
            {
                lbSsid.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                lbPassword.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
            }

            
            #endregion
        }
    }
}
