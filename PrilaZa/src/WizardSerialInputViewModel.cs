/*
 * Holds a serial number for the wizard and starts a camera scan to obtain it. ScanSerial asks
 * CheckPermission for camera access. Only when access is granted does it push a
 * WizardScansionePage, given this view model and the serial scan type, onto the detail navigation
 * of the app's RootPage. Serial raises a change notification whenever it is assigned, so any value
 * written to it reaches bindings.
 */
using PrilaZa.Resx;
using PrilaZa.ViewModel;
using PrilaZa.Views;
using Microsoft.AppCenter.Crashes;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace PrilaZa
{
    public class WizardSerialInputViewModel : ViewModelBaseWizard
    {
        #region Fields

        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        string _serial = string.Empty;

        #endregion

        #region Properties

        public string Serial
        {
            get { return _serial; }
            set
            {
                _serial = value;
                this.RaisePropertyChanged(() => Serial);
            }
        }

        #endregion

        #region Commands
        Command scanSerialCommand;
        public Command ScanSerialCommand => scanSerialCommand ?? (scanSerialCommand = new Command(() => ScanSerial()));

        #endregion

        #region Methods
        /// <summary>
        /// Resolves true only when the final camera status is Granted. It checks first, requests
        /// only when not already granted, and keeps the checked status if the request result has no
        /// camera entry. Denied, Unknown and exceptions all give false; an exception first shows a
        /// dialog with its message.
        /// </summary>
        private async Task<bool> CheckPermission()
        {
            try
            {
                PermissionStatus status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
                if (status != PermissionStatus.Granted)
                {
                    System.Collections.Generic.Dictionary<Permission, PermissionStatus> results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera);
                    if (results.ContainsKey(Permission.Camera))
                    {
                        status = results[Permission.Camera];
                    }
                }

                if (status == PermissionStatus.Granted)
                {
                    return true;
                }
                else if (status != PermissionStatus.Unknown)
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "Error: " + ex.Message, AppResources.ContinuaText);
                return false;
            }
            // Reached when the status is still Unknown after the request, which is treated the
            // same as a refusal.
            return false;
        }
        /// <summary>
        /// The command calls this without awaiting; the method returns to it at the first await.
        /// </summary>
        public async void ScanSerial()
        {
            if (await CheckPermission())
            {
                WizardScansionePage scanPage = new WizardScansionePage(this, TipoScansioneQRCodeType.SERIALE);
                // Application.Current.MainPage must be a RootPage here, because the scan page is
                // pushed onto the navigation of its Detail page.
                await ((RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(scanPage);
            }
        }
        #endregion
    }
}
