/*
 * Shows a panel's zone licenses and lets the user extend its zone limit or view a license's SEC.
 * The constructor loads the panel data into a view model and binds the page to it, and OnAppearing
 * awaits ExtractZoneLicense on that view model. The extend command takes one of two paths based on
 * IsMyPanel. If it is set, the command sums the zone licenses into a size and opens
 * ExtendZonePage; otherwise it runs a confirm, popup and install flow for a 40-zone license.
 */
using System;
using System.Linq;
using System.Windows.Input;
using static PrilaZa.Models.Services.InstallLicenseItem;
using PrilaZa.ViewModel.MasterDetail.Services;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static PrilaZa.Models.Services.ManagementLicenseItem;
using Xamarin.CommunityToolkit.Extensions;
using PrilaZa.Resx;

namespace PrilaZa.Views.MasterDetail.Services
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LicenseZoneDetailPage
    {
        public ICommand ExtendZoneLicenseCommand { get; }
        public ICommand LicenseVoxDetailCommand { get; }
        private LicenseZoneDetailViewModel viewModel = new LicenseZoneDetailViewModel();
        public LicenseZoneDetailPage(System.Collections.Generic.List<LicenseListGroup> licenses, string serialNumber, string modelPanel, long? modelNumber, bool isMypanel, bool isOffline)
        {
            // The command wraps OnExecuteAsync so the bound control awaits the whole extend flow.
            ExtendZoneLicenseCommand = new Command(async () => await OnExecuteAsync());
            LicenseVoxDetailCommand = new Command<License>(async (license) =>
            {
                try
                {
                    // A null license makes reading SEC throw, and the catch below shows that
                    // error's message in an alert.
                    await DisplayAlert(AppResources.License_PopUp_Detail_1, license.SEC, AppResources.OkText);
                }
                catch (Exception ex)
                {
                    await DisplayAlert(AppResources.ErroreText, ex.Message, AppResources.OkText);
                }
            });

            // These values are set before InitializeComponent and BindingContext, so the bindings
            // already see them when they are first read.
            viewModel.SerialNumber = serialNumber;
            viewModel.AllLicenseList = licenses;
            viewModel.ModelPanel = modelPanel;
            viewModel.ModelNumber = modelNumber;
            viewModel.IsOffline = isOffline;
            viewModel.IsMyPanel = isMypanel;

            InitializeComponent();
            BindingContext = viewModel;
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // This runs on every appearance, so the data is rebuilt when the user comes back from
            // ExtendZonePage or a popup.
            await viewModel.ExtractZoneLicense();
        }
        async System.Threading.Tasks.Task OnExecuteAsync()
        {
            if (viewModel.IsMyPanel)
            {
                // The panel starts from 20 zones, and each zone license adds its size minus 20.
                // For example, one I_ZONES60 gives 20 + 40 = 60.
                LicensesSizePrimeX limitLicenseSelected = LicensesSizePrimeX.Prime_20;
                int limitZone = 20;
                for (int i = 0; i < viewModel.License.Count; i++)
                {
                    for (int j = 0; j < viewModel.License[i].Count; j++)
                    {
                        switch (viewModel.License[i][j].Type)
                        {
                            case LicensesType.I_ZONES40:
                                limitZone += 20;
                                break;
                            case LicensesType.I_ZONES60:
                                limitZone += 40;
                                break;
                            case LicensesType.I_ZONES80:
                                limitZone += 60;
                                break;
                            case LicensesType.I_ZONES100:
                                limitZone += 80;
                                break;
                            default:
                                // Any other license type is skipped, and the loop moves on to the
                                // next item in the group.
                                continue;
                        }
                    }
                }

                // The total is mapped to a size. For example, I_ZONES80 plus I_ZONES40 gives 20 +
                // 60 + 20 = 100, which is Prime_100. A total that matches no case, such as 120,
                // leaves the Prime_20 default in place.
                switch (limitZone)
                {
                    case 20:
                        limitLicenseSelected = LicensesSizePrimeX.Prime_20;
                        break;
                    case 40:
                        limitLicenseSelected = LicensesSizePrimeX.Prime_40;
                        break;
                    case 60:
                        limitLicenseSelected = LicensesSizePrimeX.Prime_60;
                        break;
                    case 80:
                        limitLicenseSelected = LicensesSizePrimeX.Prime_80;
                        break;
                    case 100:
                        limitLicenseSelected = LicensesSizePrimeX.Prime_100;
                        break;
                }
                await Navigation.PushAsync(new ExtendZonePage(limitLicenseSelected, viewModel.SerialNumber, viewModel.UnusedLicense, viewModel.ModelPanel, viewModel.ModelNumber, viewModel.IsOffline));
            }
            else
            {
                // Installing is offered only when the panel has no active license and at least one
                // unused license is available.
                if (viewModel.LicenseAct.Count() < 1)
                {
                    if (viewModel.UnusedLicense.Count() > 0)
                    {
                        bool answer = await DisplayAlert(AppResources.License_Title_1, AppResources.Alert_License_Popup_Text_14, AppResources.SiText, AppResources.NoText);
                        if (answer == true)
                        {
                            // The popup's result counts as confirmed only if its text is "1". A
                            // null or any other value ends the flow silently.
                            var info = await Navigation.ShowPopupAsync(new PopUpLicense(LicensesType.I_ZONES40, 20, 40));
                            if (info != null && info.ToString() == "1")
                            {
                                LicenseResult result = await viewModel.SetLicenseZone(LicenseType.LICENSE_ZONE_40X);
                                // An ErrStatus of 0 means the call succeeded. Installed false
                                // means the license was not installed, so its SEC is shown to the
                                // user.
                                if (result != null && result.ErrStatus == 0)
                                {
                                    if (result.Installed == false)
                                    {
                                        await DisplayAlert(AppResources.AttenzioneText, AppResources.Alert_License_Popup_Text_15 + ": " + result.SEC + "\n" + AppResources.Alert_License_Popup_Text_16, AppResources.OkText);
                                    }
                                    else
                                    {
                                        await DisplayAlert(AppResources.Alert_License_PopUp_Text_1, AppResources.Alert_License_PopUp_Text_2, AppResources.OkText);
                                    }
                                    // The page is popped after either success message so the
                                    // previous page reloads.
                                    await Navigation.PopAsync();
                                }
                                else
                                {
                                    // When result is null, result?.ErrStatus adds nothing to the
                                    // string, so the brackets appear empty.
                                    await DisplayAlert(AppResources.AttenzioneText, AppResources.Alert_PopUp_Scan_Text_14 + "[" + result?.ErrStatus + "]", AppResources.OkText);
                                }
                            }
                        }
                    }
                    else
                    {
                        await DisplayAlert(AppResources.AttenzioneText, AppResources.Alert_License_PopUp_Text_3, AppResources.OkText);
                    }
                }
                else
                {
                    // This alert is shown when the panel already has at least one active license.
                    await DisplayAlert(AppResources.AttenzioneText, AppResources.Alert_License_Popup_Text_13, AppResources.OkText);
                }
            }
        }
    }
}
