/*
 * Lets the user pick a larger zone size and, after confirmation, installs a zone license through
 * ExtendZoneViewModel. The constructor copies its arguments into the view model before binding it.
 * PanelSizeSelected stores the chosen size index in idSizePrimeSelected, and PanelSelectedCommand
 * runs OnExecuteAsymc. That method turns PrimeX into a start size and the index into an end size,
 * then shows PopUpLicense, checks the UnusedLicense count, calls SetLicenseZone and reports the
 * result. Offline mode adds a yes/no alert before the same steps.
 */
using static PrilaZa.Models.Services.InstallLicenseItem;
using PrilaZa.ViewModel.MasterDetail.Services;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa.Views.MasterDetail.Services
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExtendZonePage : ContentPage
    {
        /// <summary>
        /// Size index chosen in the view: OnExecuteAsymc maps 0..4 to 20..100, so the default 0
        /// means 20.
        /// </summary>
        public int idSizePrimeSelected = 0;

        /// <summary>
        /// Receives the size index as a string, which ChangePrimeSelected parses.
        /// </summary>
        public ICommand PanelSizeSelected { get; }

        public ICommand PanelSelectedCommand { get; }

        ExtendZoneViewModel viewModel = new ExtendZoneViewModel();

        public ExtendZonePage(LicensesSizePrimeX primeX, string serialNumber, List<Models.Services.ManagementLicenseItem.License> unusedLicense, string modelPanel, long? modelNumber, bool isOffline)
        {
            // Both commands are get-only, so the constructor is the only place they can be
            // assigned.
            PanelSizeSelected = new Xamarin.Forms.Command<string>(async arg => { await ChangePrimeSelected(arg); });
            PanelSelectedCommand = new Xamarin.Forms.Command(async () => { await OnExecuteAsymc(); });

            // The view model is filled before it becomes the BindingContext, so bindings read
            // these values when they are first evaluated.
            viewModel.PrimeX = primeX;
            viewModel.UnusedLicense = unusedLicense;
            viewModel.SerialNumber = serialNumber;
            viewModel.ModelPanel = modelPanel;
            viewModel.ModelNumber = modelNumber;
            viewModel.IsOffline = isOffline;

            InitializeComponent();

            this.BindingContext = viewModel;
        }

        private async Task ChangePrimeSelected(string arg)
        {
            // Convert.ToInt32 throws FormatException on non-numeric text and returns 0 for null.
            idSizePrimeSelected = Convert.ToInt32(arg);

            // Only index 1 changes a control's color; the other indices only update
            // idSizePrimeSelected.
            if (idSizePrimeSelected == 1)
            {
                Prime_40.BackgroundColor = Color.FromHex("#91CDFF");
            }
        }

        private async Task OnExecuteAsymc()
        {
            var start = 0;
            var end = 0;

            // A PrimeX outside these five cases leaves start at 0.
            switch (viewModel.PrimeX)
            {
                case LicensesSizePrimeX.Prime_20: start = 20; break;
                case LicensesSizePrimeX.Prime_40: start = 40; break;
                case LicensesSizePrimeX.Prime_60: start = 60; break;
                case LicensesSizePrimeX.Prime_80: start = 80; break;
                case LicensesSizePrimeX.Prime_100: start = 100; break;
            }

            // An index outside 0..4 leaves end at 0.
            switch (idSizePrimeSelected)
            {
                case 0: end = 20; break;
                case 1: end = 40; break;
                case 2: end = 60; break;
                case 3: end = 80; break;
                case 4: end = 100; break;
            }

            // For example, Prime_20 with index 1 gives start 20 and end 40, so the difference is
            // 20 and the flow continues. Choosing the current size or a smaller one goes to the
            // alert at the end.
            if (end - start > 0)
            {
                LicenseType licenseType;

                if (viewModel.IsOffline)
                {
                    // Answering no ends the method without any further message.
                    if (await DisplayAlert(Resx.AppResources.License_Title_1,
                    Resx.AppResources.Alert_License_Popup_Text_14,
                    Resx.AppResources.SiText,
                    Resx.AppResources.NoText))
                    {
                        // The popup result is compared as text with "1". A null or any other
                        // result ends the method silently.
                        var result = await this.Navigation.ShowPopupAsync(new PopUpLicense(LicensesType.I_ZONESDefault, start, end));

                        if (result != null && result.ToString() == "1")
                        {
                            // Integer division sets how many unused licenses are needed: 40/20-1 =
                            // 1, 100/20-1 = 4, and 100/40-1 = 1 because 100/40 truncates to 2.
                            if (viewModel.UnusedLicense.Count >= ((end / start) - 1))
                            {
                                // LICENSE_VOX stays for indices 2..4, because the switch maps only
                                // 0 and 1 to other types.
                                licenseType = LicenseType.LICENSE_VOX;

                                switch (idSizePrimeSelected)
                                {
                                    case 0: licenseType = LicenseType.LICENSE_FREE_1; break;
                                    case 1: licenseType = LicenseType.LICENSE_ZONE_40X; break;
                                }

                                // The license is applied only after the user confirms in the popup
                                // and the unused-license count is enough.
                                var licenseResult = await viewModel.SetLicenseZone(licenseType);

                                // A null result or a nonzero ErrStatus goes to the error alert.
                                // With a null result the brackets are empty.
                                if (licenseResult != null && licenseResult.ErrStatus == 0)
                                {
                                    // ErrStatus can be 0 while Installed is false. In that case
                                    // the SEC value is shown to the user.
                                    if (!licenseResult.Installed)
                                    {
                                        await DisplayAlert(Resx.AppResources.AttenzioneText, Resx.AppResources.Alert_License_Popup_Text_15 + ": " + licenseResult.SEC + "\n" + Resx.AppResources.Alert_License_Popup_Text_16, Resx.AppResources.OkText);
                                    }
                                    else
                                    {
                                        // ModelNumber is updated only for LICENSE_ZONE_40X.
                                        if (licenseType == LicenseType.LICENSE_ZONE_40X) { viewModel.ModelNumber = 40; }
                                        await DisplayAlert(Resx.AppResources.Alert_License_PopUp_Text_1, Resx.AppResources.Alert_License_PopUp_Text_5, Resx.AppResources.OkText);
                                    }
                                    // The page pops to root after either outcome with ErrStatus 0,
                                    // but it stays open after the error alerts.
                                    await this.Navigation.PopToRootAsync();
                                }
                                else
                                {
                                    await DisplayAlert(Resx.AppResources.AttenzioneText, Resx.AppResources.Alert_PopUp_Scan_Text_14 + "[" + licenseResult?.ErrStatus + "]", Resx.AppResources.OkText);
                                }
                            }
                            else { await DisplayAlert(Resx.AppResources.AttenzioneText, Resx.AppResources.Alert_License_PopUp_Text_6, Resx.AppResources.OkText); }
                        }
                    }
                }
                else
                {
                    // The online branch repeats the offline steps without the confirmation alert,
                    // so any change must be made in both branches.
                    var result = await this.Navigation.ShowPopupAsync(new PopUpLicense(LicensesType.I_ZONESDefault, start, end));

                    if (result != null && result.ToString() == "1")
                    {
                        if (viewModel.UnusedLicense.Count >= ((end / start) - 1))
                        {
                            licenseType = LicenseType.LICENSE_VOX;

                            switch (idSizePrimeSelected)
                            {
                                case 0: licenseType = LicenseType.LICENSE_FREE_1; break;
                                case 1: licenseType = LicenseType.LICENSE_ZONE_40X; break;
                            }

                            var licenseResult = await viewModel.SetLicenseZone(licenseType);

                            if (licenseResult != null && licenseResult.ErrStatus == 0)
                            {
                                if (!licenseResult.Installed)
                                {
                                    await DisplayAlert(Resx.AppResources.AttenzioneText, Resx.AppResources.Alert_License_Popup_Text_15 + ": " + licenseResult.SEC + "\n" + Resx.AppResources.Alert_License_Popup_Text_16, Resx.AppResources.OkText);
                                }
                                else
                                {
                                    if (licenseType == LicenseType.LICENSE_ZONE_40X) { viewModel.ModelNumber = 40; }
                                    await DisplayAlert(Resx.AppResources.Alert_License_PopUp_Text_1, Resx.AppResources.Alert_License_PopUp_Text_5, Resx.AppResources.OkText);
                                }
                                await this.Navigation.PopToRootAsync();
                            }
                            else
                            {
                                await DisplayAlert(Resx.AppResources.AttenzioneText, Resx.AppResources.Alert_PopUp_Scan_Text_14 + "[" + licenseResult?.ErrStatus + "]", Resx.AppResources.OkText);
                            }
                        }
                        else { await DisplayAlert(Resx.AppResources.AttenzioneText, Resx.AppResources.Alert_License_PopUp_Text_6, Resx.AppResources.OkText); }
                    }
                }
            }
            else
            {
                // Reached when end is not greater than start, including when both stayed 0.
                await DisplayAlert(Resx.AppResources.AttenzioneText, Resx.AppResources.Alert_License_Popup_Text_13, Resx.AppResources.OkText);
            }
        }
    }
}
