/*
 * Builds a license-extension popup whose title and two text lines come from localized resources in
 * the constructor. It uses a fixed one-license message for I_Vox and a zone-count message for
 * every other license type. The view binds to these properties and to ExtendCommand, whose string
 * argument becomes the popup's result.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa.Views.MasterDetail.Services
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopUpLicense : Xamarin.CommunityToolkit.UI.Views.Popup
    {
        private string text1;

        public string Text1
        {
            get { return text1; }
            set
            {
                text1 = value;
                OnPropertyChanged("Text1");
            }
        }

        private string text2;

        public string Text2
        {
            get { return text2; }
            set
            {
                text2 = value;
                OnPropertyChanged("Text2");
            }
        }

        private string titlePopUp;

        public string TitlePopUp
        {
            get { return titlePopUp; }
            set
            {
                titlePopUp = value;
                OnPropertyChanged("TitlePopUp");
            }
        }

        public ICommand ExtendCommand { get; }

        public PopUpLicense(LicensesType type, int? numberZoneStarted, int? numberZonesSelected)
        {
            // The command parameter arrives as a string and is passed on unchanged to
            // OnExecuteAsync.
            ExtendCommand = new Command<string>(async (arg) => await OnExecuteAsync(arg));

            if (type == LicensesType.I_Vox)
            {
                TitlePopUp = Resx.AppResources.Alert_License_PopUp_Title_1;
                Text1 = Resx.AppResources.Alert_License_PopUp_Text_7;
                Text2 = Resx.AppResources.Alert_License_PopUp_Text_8 + " 1 " + Resx.AppResources.License_Text_21;

            }
            else
            {
                TitlePopUp = Resx.AppResources.Alert_License_PopUp_Title_2;
                Text1 = Resx.AppResources.License_Text_15 + " Prime X " + Resx.AppResources.Alert_License_PopUp_Text_10 + " " + numberZoneStarted + " " + Resx.AppResources.Alert_License_PopUp_Text_11 + " " + numberZonesSelected + " ?";
                // Both counts are unwrapped with .Value, which throws if either is null, so
                // callers of non-I_Vox types must supply both.
                Text2 = Resx.AppResources.Alert_License_PopUp_Text_8 + (getLicenseRequired(numberZoneStarted.Value, numberZonesSelected.Value)).ToString() + " " + Resx.AppResources.License_Text_21;
            }


            // Runs after the texts are assigned, so the XAML bindings find them already filled in
            // on first load.
            InitializeComponent();
        }

        private int getLicenseRequired(int x, int y)
        {
            try
            {
                // Integer division truncates: started 10 and selected 55 give 45 / 20 = 2, and any
                // difference under 20 gives 0.
                return (y - x) / 20;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        private async Task OnExecuteAsync(string choice)
        {
            //choice == 0 no
            //choice == 1 oke
            Dismiss(choice);
        }
    }
}
