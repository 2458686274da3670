/*
 * Runs a SIM scanning page whose single view model also serves as its binding context. The
 * constructor subscribes to the view model's error and detection events. An error shows an alert
 * and then re-enables scanning. A detection shows a confirmation popup and then opens the detail
 * page for that ICCID. A manual path prompts for a 20-character number, asks the view model to
 * insert it, and on success follows the same popup-then-detail sequence.
 */
using System;
using System.Windows.Input;
using Acr.UserDialogs;
using PrilaZa.Resx;
using PrilaZa.ViewModel.MasterDetail.Services;
using Rg.Plugins.Popup.Services;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa.Views.MasterDetail.Services
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewSimScanPage : ContentPage
    {
        /// <summary>
        /// Created by the field initializer before the constructor body runs, so the handlers below
        /// attach to the same instance used as binding context.
        /// </summary>
        private NewSimScanViewModel viewModel = new NewSimScanViewModel();

        public NewSimScanPage()
        {
            InitializeComponent();
            BindingContext = viewModel;

            viewModel.OnShowErrorDialog += async (title, message) =>
            {
                await DisplayAlert(title, message, AppResources.OkText);
                // Scanning resumes only after the user dismisses the alert, because DisplayAlert's
                // task completes on dismissal.
                viewModel.ScanEnabled = true;
            };

            viewModel.OnShowSimDetectedDialog += async (iccid, message) =>
            {
                await Navigation.ShowPopupAsync(new PopUpConfirmation(message, null));
                await Navigation.PushAsync(new SimDetailPage(iccid));
            };
        }

        protected override void OnDisappearing()
        {
            // Stops camera scanning whenever the page is hidden, including when a detail page is
            // pushed over it.
            Camera.IsScanning = false;
            base.OnDisappearing();
        }

        private async void OnManualAddTap(object sender, EventArgs e)
        {
            var promptConfig = new PromptConfig();
            promptConfig.InputType = InputType.Number;
            promptConfig.Message = AppResources.NewSimScan_Text_2;
            promptConfig.OkText = AppResources.ContinuaText;
            promptConfig.CancelText = AppResources.AnnullaText;
            promptConfig.Title = AppResources.SN_Text;

            var result = await UserDialogs.Instance.PromptAsync(promptConfig);

            // A cancelled prompt or any other length, such as 19 digits, falls through to the
            // retry alert.
            if (result.Ok && result.Text.Length == 20)
            {
                if (await viewModel.InsertNewSIM(result.Text))
                {
                    await Navigation.ShowPopupAsync(new PopUpConfirmation(AppResources.PopUp_Sim_Text_1, null));
                    await Navigation.PushAsync(new SimDetailPage(result.Text));
                }
                else
                {
                    await DisplayAlert(AppResources.ErroreText, AppResources.PopUp_Sim_Text_3, " ");
                }
            }
            else
            {
                await DisplayAlert(AppResources.ErroreText, "Try scanning again ", AppResources.OkText);
            }
        }
    }
}
