/*
 * Runs a scan page that shows dialogs raised by its view model and offers a manual path where a
 * typed serial number is checked with a remote manager. Depending on the reply, that path shows
 * alerts, requests an unlock, runs a view-model command or pushes an InstallerBindCountDownPage.
 * The constructor subscribes three view-model events to alerts. Scanning is switched off while a
 * dialog or remote call is in progress and switched back on at the end of many paths. The
 * serialNum field keeps the last serial the user acted on, so OnAppearing can reopen the bind page
 * for it when App.isErrorAssociated is set.
 */
using System;
using Acr.UserDialogs;
using BarcodeScanner.Mobile;
using PrilaZa.Data.RemoteType.Response;
using PrilaZa.Resx;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomScanPage : ContentPage
    {
        bool isSottoscritto = false;

        /// <summary>
        /// Reads BindingContext through a soft cast, so it is null if BindingContext holds anything
        /// other than a CustomScanViewModel.
        /// </summary>
        CustomScanViewModel ViewModel
        {
            get
            {
                return BindingContext as CustomScanViewModel;
            }
        }

        /// <summary>
        /// Stays empty until a serial is chosen in one of the dialogs; OnAppearing passes whatever
        /// it holds, even the empty string, to the bind page.
        /// </summary>
        string serialNum = "";

        public CustomScanPage()
        {
            InitializeComponent();
            // Has to run before any ViewModel access, because until then the cast yields null and
            // the subscriptions below would throw.
            BindingContext = new CustomScanViewModel();
            ViewModel.OnShowSensorDialog += async (message) =>
            {
                // The button chosen is ignored; either answer ends with scanning re-enabled.
                await DisplayAlert(AppResources.SensoreIdentificatoText, message, AppResources.ContinuaText, AppResources.AnnullaText);
                ViewModel.ScanEnabled = true;
            };
            ViewModel.OnShowErrorDialog += async (title, message) =>
            {
                await DisplayAlert(title, message, AppResources.OkText);
                ViewModel.ScanEnabled = true;
            };
            ViewModel.OnShowSecDetectedDialog += async (serialNumber, message, bind) =>
            {
                string serial = AppResources.SNText + " " + serialNumber;

                // With bind equal to 1, accepting records the serial and navigates to the
                // countdown page, and this branch leaves scanning disabled either way. Any other
                // value asks the same question but only shows a warning before scanning is
                // re-enabled.
                if (bind == 1)
                {
                    if (await DisplayAlert(serial, message, AppResources.AssociaText, AppResources.NonAssociareText))
                    {                        
                        serialNum = serialNumber;
                        await(App.Current.MainPage as RootPage).Detail.Navigation.PushAsync(new InstallerBindCountDownPage(serialNumber));
                    }
                }
                else
                {
                    if (await DisplayAlert(serial, message, AppResources.AssociaText, AppResources.NonAssociareText))
                    {
                        serialNum = serialNumber;
                        await DisplayAlert(AppResources.AttenzioneText, AppResources.Alert_PopUp_Scan_Text_1, AppResources.OkText);
                    }
                        
                    ViewModel.ScanEnabled = true;
                }

            };

            if (!isSottoscritto)
            {
                isSottoscritto = true;
            }
        }

        /// <summary>
        /// Turns scanning off first so the camera does not raise dialogs on top of the prompt. A
        /// cancelled or empty numeric entry only re-enables scanning.
        /// </summary>
        async void OnManualAddTap(object sender, EventArgs e)
        {
            ViewModel.ScanEnabled = false;
            var result = await UserDialogs.Instance.PromptAsync(new PromptConfig
            {
                InputType = InputType.Number,
                Message = AppResources.EnterSN_Text,
                OkText = AppResources.ContinuaText,
                CancelText = AppResources.AnnullaText,
                Title = AppResources.SN_Text,
            });
            if (result.Ok && result.Text.Length > 0)
            {
                // A nonzero Status counts as failure; the else branch shows the status in
                // brackets, so status 3 ends the message with "[3]".
                RespGetDeviceUnlockInfo ret = await App.talmenexManager.GetDeviceInfo(result.Text);
                if (ret.Status == 0)
                {
                    // The checks are tried in order and the first match wins: SEC unlock, region
                    // unlock, a region present with the Italian language setting, then a plain
                    // bind offer.
                    if (ret.Data.CanUnlockSEC)
                    {
                        RespUnlockRegion res = new RespUnlockRegion();
                        // Requests the unlock with a null region, unlike the region branch, which
                        // passes the region id from the device info.
                        res = await App.talmenexManager.SetUnlockRegion(result.Text, null);
                        if (res.Status == 0)
                        {
                            // Installed equal to 0 means the reply carries an SEC value, which is
                            // appended to the alert text.
                            if (res.Data.Installed == 0)
                            {
                                await DisplayAlert(result.Text, AppResources.Alert_PopUp_Scan_Text_2 + res.Data.SEC, AppResources.OkText);
                            }
                            else
                            {
                                if (res.Data.Response != null)
                                {
                                    if (res.Data.Response.Result != 2 && res.Data.Response.Result == 1)
                                    {
                                        await DisplayAlert(AppResources.AttenzioneText, AppResources.Alert_PopUp_Scan_Text_3, AppResources.OkText);
                                    }
                                    // A CanDoNewBind of 1 lets the user choose to bind now. Any
                                    // other value records the serial and shows only a warning.
                                    if (ret.Data.CanDoNewBind == 1)
                                    {
                                        if (await DisplayAlert(result.Text, AppResources.Alert_PopUp_Scan_Text_11, AppResources.AssociaText, AppResources.NonAssociareText))
                                        {
                                            serialNum = result.Text;
                                            await (App.Current.MainPage as RootPage).Detail.Navigation.PushAsync(new InstallerBindCountDownPage(result.Text));
                                        }
                                    }
                                    else
                                    {
                                        serialNum = result.Text;
                                        await DisplayAlert(AppResources.AttenzioneText, AppResources.Alert_PopUp_Scan_Text_5, AppResources.OkText);
                                    }
                                }
                                else
                                {
                                    // A reply without a Response object still records the serial,
                                    // so a later error flag can reopen binding for it.
                                    serialNum = result.Text;
                                    await DisplayAlert(result.Text, AppResources.OkText, AppResources.OkText);
                                }
                            }
                            
                        }
                        else
                        {
                            await DisplayAlert(result.Text, AppResources.Alert_PopUp_Scan_Text_14 + "[" + res.Status.ToString() + "]", AppResources.OkText);
                        }
                    }
                    else if (ret.Data.CanUnlockRegions == 1)
                    {
                        // Reads ret.Data.Region.Id directly, so this path depends on the device
                        // info carrying a region whenever CanUnlockRegions is 1.
                        RespUnlockRegion res = await App.talmenexManager.SetUnlockRegion(result.Text, ret.Data.Region.Id);
                        if (res.Status == 0)
                        {
                            if (res.Data.Installed == 0)
                            {
                                await DisplayAlert(result.Text, AppResources.Alert_PopUp_Scan_Text_2 + res.Data.SEC, AppResources.OkText);
                            }
                            else
                            {
                                // The null check comes first in the && chain, so Result is read
                                // only when Response exists.
                                if (res.Data.Response != null && res.Data.Response.Result != 2 && res.Data.Response.Result == 1)
                                {
                                    await DisplayAlert(AppResources.AttenzioneText, AppResources.Alert_PopUp_Scan_Text_3, AppResources.OkText);
                                }
                                if (ret.Data.CanDoNewBind == 1)
                                {
                                    if (await DisplayAlert(result.Text, AppResources.Alert_PopUp_Scan_Text_4, AppResources.AssociaText, AppResources.NonAssociareText))
                                    {
                                        serialNum = result.Text;
                                        await (App.Current.MainPage as RootPage).Detail.Navigation.PushAsync(new InstallerBindCountDownPage(result.Text));
                                    }
                                }
                                else
                                {
                                    serialNum = result.Text;
                                    await DisplayAlert(result.Text, AppResources.Alert_PopUp_Scan_Text_5, AppResources.OkText);
                                }
                            }
                            
                        }
                        else
                        {
                            await DisplayAlert(result.Text, AppResources.Alert_PopUp_Scan_Text_14 + "[" + res.Status.ToString() + "]", AppResources.OkText);
                            ViewModel.ScanEnabled = true;
                        }
                    }
                    else if (ret.Data.Region != null && Settings.Language == "it")
                    {
                        serialNum = result.Text;
                        // From here the view model command handles the serial; this page does not
                        // re-enable scanning on this path.
                        await ViewModel.ExecuteGetSECCentraleCommand(result.Text);
                    }
                    else if (await DisplayAlert(result.Text, AppResources.Alert_PopUp_Scan_Text_6, AppResources.AssociaText, AppResources.NonAssociareText))
                    {
                        serialNum = result.Text;
                        await (App.Current.MainPage as RootPage).Detail.Navigation.PushAsync(new InstallerBindCountDownPage(result.Text));
                    }
                }
                else
                {
                    await DisplayAlert(result.Text, AppResources.Alert_PopUp_Scan_Text_14 + "[" + ret.Status.ToString() + "]", AppResources.OkText);
                    ViewModel.ScanEnabled = true;
                }
            }
            else
            {
                ViewModel.ScanEnabled = true;
            }
        }

        /// <summary>
        /// Returns true on every platform, so the default back navigation never runs. Only Android
        /// gets custom handling: pop the page, or ask before closing the app when this is the only
        /// page on the stack.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (Device.RuntimePlatform == "Android")
            {
                int stackStackSize = Navigation.NavigationStack.Count;

                if (stackStackSize == 1)
                {
                    // The override must return synchronously, so the async confirmation is posted
                    // to the main thread and true is returned before the user answers.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (await DisplayAlert(AppResources.AttenzioneText, AppResources.ChiudiAppText, AppResources.SiText, AppResources.NoText))
                        {
                            DependencyService.Get<IAndroidMethods>().CloseApp();
                        }
                    });
                }
                else
                {
                    // Not awaited, so the method returns while the pop animation runs.
                    Navigation.PopAsync();
                }
            }
            return true;
        }

        /// <summary>
        /// Runs on every appearance, including the return from the countdown page. If that flow set
        /// App.isErrorAssociated, scanning stays off and the user is offered another bind attempt
        /// for serialNum.
        /// </summary>
        protected override async void OnAppearing()
        {            
            base.OnAppearing();
            if (!App.isErrorAssociated) {
                ViewModel.ScanEnabled = true;
            }
            else {
                ViewModel.ScanEnabled = false;
                if (await DisplayAlert(AppResources.ErroreText, AppResources.Alert_PopUp_Scan_Text_12, AppResources.AssociaText, AppResources.NonAssociareText))
                {
                    await (App.Current.MainPage as RootPage).Detail.Navigation.PushAsync(new InstallerBindCountDownPage(serialNum));
                }
                else
                {
                    // Only declining clears the flag. After accepting, the flag stays set, so the
                    // next appearance asks again.
                    App.isErrorAssociated = false;
                }
            }
        }
    }
}
