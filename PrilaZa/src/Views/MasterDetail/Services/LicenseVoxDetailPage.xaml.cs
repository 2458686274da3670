/*
 * Shows the Vox license details for one panel and lets the user install an unused Vox license on
 * it. The constructor sets up two commands, copies the license groups, serial number and panel
 * flags into a private view model, and binds the page to it. Each time the page appears, the view
 * model extracts the Vox license from that list. Installing needs at least one unused license,
 * asks for confirmation when offline, shows a license popup, and calls SetLicenseVox only when the
 * popup returns "1", then reports the result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using PrilaZa.Models;
using PrilaZa.Models.Services;
using static PrilaZa.Models.Services.InstallLicenseItem;
using static PrilaZa.Models.Services.ManagementLicenseItem;
using PrilaZa.Resx;
using PrilaZa.ViewModel;
using PrilaZa.ViewModel.MasterDetail.Services;
using MvvmHelpers;
using Rg.Plugins.Popup.Services;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using FontAttributes = Xamarin.Forms.FontAttributes;
using FontAttributesConverter = Xamarin.Forms.FontAttributesConverter;
using FontImageSource = Xamarin.Forms.FontImageSource;
using Frame = Xamarin.Forms.Frame;
using Image = Xamarin.Forms.Image;
using Label = Xamarin.Forms.Label;
using Page = Xamarin.Forms.Page;

namespace PrilaZa.Views.MasterDetail.Services
{
    public partial class LicenseVoxDetailPage : ContentPage
    {
        public ICommand AddVoxLicenseCommand { get; }
        public ICommand LicenseVoxDetailCommand { get; }


        /// <summary>
        /// Created by a field initializer, so it already exists when the constructor's command
        /// lambdas capture it.
        /// </summary>
        LicenseVoxDetailViewModel viewModel = new LicenseVoxDetailViewModel();

        public LicenseVoxDetailPage(List<LicenseListGroup> licenses, string serialNumber, bool isMyPanel, bool isOffline)
        {
            AddVoxLicenseCommand = new Command(async () => await OnExecuteAsync());
            // License.SEC is read when the command runs, not when it is built, so the alert shows
            // whatever ExtractVoxLicense last stored.
            LicenseVoxDetailCommand = new Command(async () =>
                await DisplayAlert(AppResources.License_PopUp_Detail_1, viewModel.License.SEC,
                    AppResources.OkText));
            // These values are set before InitializeComponent and before BindingContext is
            // assigned, so the first binding pass already sees them.
            viewModel.AllLicenseList = licenses;
            viewModel.SerialNumber = serialNumber;
            viewModel.IsOffline = isOffline;
            viewModel.IsMyPanel = isMyPanel;
            InitializeComponent();
            BindingContext = viewModel;
        }

        /// <summary>
        /// Runs on every appearance, so the Vox license is extracted again each time the page is
        /// shown. Because the method is async void, its exceptions cannot be awaited by any caller.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await viewModel.ExtractVoxLicense();
        }

        private async Task OnExecuteAsync()
        {
            // With no unused licenses, the only result is the warning in the else branch and no
            // popup opens.
            if (viewModel.UnusedLicense.Count > 0)
            {
                // In offline mode an extra yes/no alert comes first, and answering no ends the
                // method without showing the popup.
                if (viewModel.IsOffline)
                {
                    var answerOffLine = await DisplayAlert(AppResources.License_Title_1,
                        AppResources.Alert_License_Popup_Text_14, AppResources.SiText, AppResources.NoText);
                    if (answerOffLine)
                    {
                        var result = await Navigation.ShowPopupAsync<object>(new PopUpLicense(LicensesType.I_Vox, null, null));
                        // The popup result is compared through ToString, so only a value whose
                        // text is "1" goes on. A null result, for example from a dismissed popup,
                        // does nothing.
                        if (result != null && result.ToString() == "1")
                        {
                            var license = await viewModel.SetLicenseVox();
                            // ErrStatus 0 means success. A null license or any nonzero status
                            // leads to the error alert, which puts the status in brackets. For a
                            // null license the brackets are empty, because the null-conditional
                            // yields null and it is concatenated as an empty string.
                            if (license != null && license.ErrStatus == 0)
                            {
                                // Installed false still counts as success here: the alert shows
                                // the SEC code and an extra message, and the page is still popped
                                // afterwards.
                                if (license.Installed == false)
                                {
                                    await DisplayAlert(AppResources.AttenzioneText,
                                        AppResources.Alert_License_Popup_Text_15 + ": " + license.SEC + "\n" +
                                        AppResources.Alert_License_Popup_Text_16,
                                        AppResources.OkText);
                                }
                                else
                                {
                                    await DisplayAlert(AppResources.Alert_License_PopUp_Text_1,
                                        AppResources.Alert_License_PopUp_Text_2, AppResources.OkText);
                                }

                                // The page is popped after both the installed and the
                                // not-installed alerts.
                                await Navigation.PopAsync();
                            }
                            else
                            {
                                await DisplayAlert(AppResources.AttenzioneText,
                                    AppResources.Alert_PopUp_Scan_Text_14 + "[" +
                                    license?.ErrStatus.ToString() + "]", AppResources.OkText);
                            }
                        }
                    }
                }
                else
                {
                    // The online path repeats the offline flow, but without the confirmation
                    // alert.
                    var result = await Navigation.ShowPopupAsync<object>(new PopUpLicense(LicensesType.I_Vox, null, null));
                    if (result != null && result.ToString() == "1")
                    {
                        var license = await viewModel.SetLicenseVox();
                        if (license != null && license.ErrStatus == 0)
                        {
                            if (license.Installed == false)
                            {
                                await DisplayAlert(AppResources.AttenzioneText,
                                    AppResources.Alert_License_Popup_Text_15 + ": " + license.SEC + "\n" +
                                    AppResources.Alert_License_Popup_Text_16,
                                    AppResources.OkText);
                            }
                            else
                            {
                                await DisplayAlert(AppResources.Alert_License_PopUp_Text_1,
                                    AppResources.Alert_License_PopUp_Text_2, AppResources.OkText);
                            }

                            await Navigation.PopAsync();
                        }
                        else
                        {
                            await DisplayAlert(AppResources.AttenzioneText,
                                AppResources.Alert_PopUp_Scan_Text_14 + "[" +
                                license?.ErrStatus.ToString() + "]", AppResources.OkText);
                        }
                    }
                }
            }
            else
            {
                await DisplayAlert(AppResources.AttenzioneText, AppResources.Alert_License_PopUp_Text_3,
                    AppResources.OkText);
            }
        }
    }
}
