/*
 * Handles barcode scans for adding a SIM. A detected code of the expected length is sent to the
 * server to bind the SIM to the installer, and the outcome is reported through two callback
 * delegates that the page assigns. OnDetectedCommand passes scanner events to
 * ExecuteOnDetectedCommand, which turns scanning off first, and ToggleFlashCommand flips
 * FlashEnabled.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Microsoft.AppCenter.Crashes;
using System.ComponentModel;
using static PrilaZa.Models.Services.ManagementLicenseItem;
using License = PrilaZa.Models.Services.ManagementLicenseItem.License;
using PrilaZa.Data.RemoteType.Response;
using PrilaZa.Resx;

namespace PrilaZa.ViewModel.MasterDetail.Services
{
    class NewSimScanViewModel : ViewModelBase, INotifyPropertyChanged
    {
        Command onDetectedCommand;
        Command toggleFlashCommand;

        public NewSimScanViewModel() : base()
        {
            Title = "Aggiungi SIM";
        }

        public Command OnDetectedCommand => onDetectedCommand ?? (onDetectedCommand = new Command<BarcodeScanner.Mobile.Core.OnDetectedEventArg>(async (result) => await ExecuteOnDetectedCommand(result)));

        public Command ToggleFlashCommand => toggleFlashCommand ?? (toggleFlashCommand = new Command(() => ToggleFlash()));

        /// <summary>
        /// Starts enabled. This setter and the FlashEnabled setter skip the notification when the
        /// value does not change.
        /// </summary>
        bool scanEnabled = true;

        public bool ScanEnabled
        {
            get => scanEnabled;
            set
            {
                if (scanEnabled == value)
                    return;

                scanEnabled = value;
                OnPropertyChanged("ScanEnabled");
            }
        }

        private bool flashEnabled;

        public bool FlashEnabled
        {
            get => flashEnabled;
            set
            {
                if (flashEnabled == value)
                    return;

                flashEnabled = value;
                OnPropertyChanged("FlashEnabled");
            }
        }

        void ToggleFlash()
        {
            FlashEnabled = !FlashEnabled;
        }

        /// <summary>
        /// Both callbacks default to empty lambdas, so invoking them before the page replaces them
        /// does nothing.
        /// </summary>
        public Action<string, string> OnShowSimDetectedDialog = (serialNumber, dialogMessage) => { };

        public Action<string,string> OnShowErrorDialog = (title, errorMessage) => {};

        public async Task ExecuteOnDetectedCommand(BarcodeScanner.Mobile.Core.OnDetectedEventArg arg)
        {
            // barcode is null when no results arrive; the code then stays empty and the
            // scan-again dialog is shown.
            var barcode = arg.BarcodeResults.FirstOrDefault();
            string codeResult = string.Empty;
            codeResult = barcode?.DisplayValue ?? string.Empty;

            // Scanning is switched off before processing and is not switched back on in this
            // method, whatever the outcome.
            ScanEnabled = false;
            try
            {
                // Only a code of exactly 20 characters is sent. Anything else, including the empty
                // code, shows the retry error.
                if (codeResult.Length == 20)
                {
                    // True only when the server replies with status 0. Other statuses show the
                    // failure dialog.
                    if (await InsertNewSIM(codeResult))
                    {
                        OnShowSimDetectedDialog(codeResult, AppResources.PopUp_Sim_Text_18);
                    }
                    else
                    {
                        OnShowErrorDialog("", AppResources.PopUp_Sim_Text_3);
                    }
                }
                else
                {
                    OnShowErrorDialog(AppResources.ErroreText, "Try scanning again");
                    return;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the server call are reported to App Center and shown through the
                // error callback.
                Crashes.TrackError(ex);
                OnShowErrorDialog(AppResources.AttenzioneText, ex.Message);
            }
        }


        /// <summary>
        /// Has no try block of its own, so exceptions propagate to the caller.
        /// ExecuteOnDetectedCommand catches them.
        /// </summary>
        public async Task<bool> InsertNewSIM(string iccid)
        {
            var resp = await App.talmenexManager.SendSimBindInstaller(iccid);
            if (resp.Status == 0)
            {
                return true;
            }
            return false;
        }
    }
}
