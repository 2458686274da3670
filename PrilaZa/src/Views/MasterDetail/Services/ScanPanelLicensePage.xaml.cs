/*
 * Runs the panel scan page for licences: it creates its view model, subscribes to three of its
 * events that show alerts, and turns the view model's ScanEnabled flag on or off around each
 * dialog and navigation. Scanning resumes when a dialog is dismissed or the page reappears, and
 * stays off while the user confirms and moves on to ManagementLicensesPage. Manual entry hands a
 * typed serial number to the same ExecuteOnDetectedCommand with a null first argument. On Android,
 * the back button either pops the stack or asks before closing the app.
 */
using System;
using PrilaZa.ViewModel.MasterDetail.Services;
using Rg.Plugins.Popup.Extensions;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa.Views.MasterDetail.Services
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScanPanelLicensePage : ContentPage
    {        
        private bool isSottoscritto;

        /// <summary>
        /// Returns null if BindingContext holds anything other than a ScanPanelLicenseViewModel.
        /// </summary>
        ScanPanelLicenseViewModel ViewModel => BindingContext as ScanPanelLicenseViewModel;
        
        public ScanPanelLicensePage()
        {            
            InitializeComponent();

            // Must run before the subscriptions below, since ViewModel reads BindingContext and
            // would be null before this assignment.
            BindingContext = new ScanPanelLicenseViewModel();

            ViewModel.OnShowSensorDialog += async Message =>
            {
                // The Continue/Cancel result is not read, so scanning resumes whichever button is
                // pressed.
                await DisplayAlert(Resx.AppResources.SensoreIdentificatoText, Message, Resx.AppResources.ContinuaText, Resx.AppResources.AnnullaText);
                ViewModel.ScanEnabled = true;
            };

            ViewModel.OnShowErrorDialog += async (title, msg) =>
            {
                await DisplayAlert(title,msg, Resx.AppResources.OkText);
                ViewModel.ScanEnabled = true;
            };

            // When modelNumber is set, the first argument must hold "cloudId,serialNumber": for
            // "abc,123", info[0] is "abc" and info[1] is "123".
            ViewModel.OnShowSNDetectedDialog += async (idCloudAndSerialNumber, namePanel, modelPanel, modelNumber) =>
            {
                if (modelNumber != null)
                {
                    string[] info = idCloudAndSerialNumber.Split(',');
                    
                    // Maps two-letter model codes to display names, e.g. "PX" becomes "PrimeX";
                    // any other code is shown unchanged.
                    switch (modelPanel)
                    {
                        case "PX":
                            modelPanel = "PrimeX";
                            break;
                        case "PR":
                            modelPanel = "Prime";
                            break;
                        case "SO":
                            modelPanel = "SOL";
                            break;
                    }
					
                    var response = await DisplayAlert(Resx.AppResources.License_Title_1,
                        Resx.AppResources.Alert_PopUp_Scan_Text_7 + " " + modelPanel + " " +
                        Resx.AppResources.Alert_PopUp_Scan_Text_8 + " " + namePanel + "( " + info[1] + ")" + "\n" +
                        Resx.AppResources.Alert_PopUp_Scan_Text_9, Resx.AppResources.SiText, Resx.AppResources.NoText);
                    
                    if (response)
                    {
                        // Pushes onto the Detail stack of the RootPage main page, and turns
                        // scanning off only after the push completes, so no new detection fires
                        // while the licence page is shown.
                        await (Application.Current.MainPage as RootPage).Detail.Navigation.PushAsync(
                           new ManagementLicensesPage(info[0], info[1], namePanel, modelPanel, modelNumber,
                            ViewModel.isOffline, ViewModel.isMyPanel));
                        
                        ViewModel.ScanEnabled = false;
                    }
                    else
                    {
                        ViewModel.ScanEnabled = true;
                    }
                }
                else
                {
                    var response = await DisplayAlert(Resx.AppResources.License_Title_1,
                        Resx.AppResources.Alert_PopUp_Scan_Text_13 + " " +
                        Resx.AppResources.Alert_PopUp_Scan_Text_9, Resx.AppResources.SiText, Resx.AppResources.NoText);
                    
                    if (response)
                    {
                        // With no model number, the whole string is passed as the serial number,
                        // with no cloud id, name or model, and the two flags fixed to true and
                        // false.
                        await (Application.Current.MainPage as RootPage).Detail.Navigation.PushAsync(
                            new ManagementLicensesPage(null, idCloudAndSerialNumber, null, null, null, true ,false));
                        ViewModel.ScanEnabled = false;
                    }
                    else
                    {
                        ViewModel.ScanEnabled = true;
                    }
                }
            };

            if (!isSottoscritto)
            {
                isSottoscritto = true;
            }
        }

        private async void OnManualAddTap(object sender, EventArgs e)
        {
            // Stops scanning while the prompt is open, so a detection cannot start a second
            // dialog.
            ViewModel.ScanEnabled = false;
            
            var prompt = UserDialogs.Instance.PromptAsync(
                new PromptConfig
                {
                    InputType = InputType.Number,
                    Message = Resx.AppResources.EnterSN_Text,
                    OkText = Resx.AppResources.ContinuaText,
                    CancelText = Resx.AppResources.AnnullaText,
                    Title = Resx.AppResources.SN_Text,
                });

            var response = await prompt;

            // Cancel or empty input re-enables scanning; on success scanning stays off and the
            // view model's dialog handlers turn it back on.
            if (response.Ok && response.Text.Length > 0)
            {
                await ViewModel.ExecuteOnDetectedCommand(null, response.Text);
            }
            else
            {
                ViewModel.ScanEnabled = true;
            }            
        }



        protected override bool OnBackButtonPressed()
        {            
            // Returning true on every platform suppresses the default back handling, so only this
            // method decides what back does.
            if (Device.RuntimePlatform == Device.Android)
            {
                if (Navigation.NavigationStack.Count == 1)
                {
                    // The alert is awaited inside BeginInvokeOnMainThread because this override
                    // must return a bool synchronously.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        var response = await DisplayAlert(Resx.AppResources.AttenzioneText,
                            Resx.AppResources.ChiudiAppText, Resx.AppResources.SiText, Resx.AppResources.NoText);

                        if (response)
                        {
                            DependencyService.Get<IAndroidMethods>().CloseApp();
                        }
                    });
                }
                else
                {
                    Navigation.PopAsync();
                }
            }

            return true;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, including the return from ManagementLicensesPage, which is
            // what turns scanning back on after a confirmed detection.
            ViewModel.ScanEnabled = true;
        }
    }
}
