/*
 * Summary view for the configured wireless sensors, which shares one view model through
 * BindingContext with the pages it opens. Tapping a row either asks to undo a pending deletion or
 * copies the sensor's editable values into its backup members and pushes the programming page for
 * that same item. The scan button opens the QR scan page only if camera permission is granted and
 * the sensor limit has not been reached. The delete button removes the row through the view model
 * and hides the remove control once the list is empty.
 */
using PrilaZa.Resx;
using PrilaZa.Views;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    public partial class WizardSensoreRiassuntoPage : ContentView
    {
        bool _isOnCloud;

        /// <summary>
        /// Yields null when BindingContext is not this view model type, and every handler
        /// dereferences it, so a view model must be bound before any event fires.
        /// </summary>
        WizardSensoreRiassuntoViewModel ViewModel => BindingContext as WizardSensoreRiassuntoViewModel;

        public WizardSensoreRiassuntoPage()
        {
            InitializeComponent();
        }

        public WizardSensoreRiassuntoPage(WizardSensoreRiassuntoViewModel vm)
        {
            InitializeComponent();
            BindingContext = vm;
        }

        async void Handle_ItemTappedAsync(object sender, System.EventArgs e)
        {
            var row = (View)sender;
            // The cast throws unless the tapped row is bound to a SensoreItem.
            var selected = (SensoreItem)row.BindingContext;


            // A row already marked for deletion does not open for editing. Answering yes clears
            // the mark and resets the outline to the RedWarningBoxColor resource.
            if (selected.IsBeingDeleted)
            {

                await App.dialog.ShowMessage(AppResources.AttenzioneText, "'" + selected.Etichetta + "' " + AppResources.ProgSensWirelessCancelDeletion, AppResources.SiText, AppResources.NoText, async (obj) =>
                {
                    if (obj == true)
                    {
                        try
                        {
                            selected.IsBeingDeleted = false;
                            selected.OutlineColor = (Color)Application.Current.Resources["RedWarningBoxColor"];
                            
                        }
                        catch (System.Exception ex)
                        {
                            Crashes.TrackError(ex);
                            // A missing colour resource or a failing setter lands here and is both
                            // tracked and shown to the user.
                            await App.dialog.ShowMessage(AppResources.EccezioneText, "ItemTapped ex: " + ex.Message, AppResources.ContinuaText);
                        }
                    }
                });
            }
            else
            {
                // Each backup collection is cleared before it is refilled, so it holds exactly the
                // current selection rather than adding to a previous snapshot.
                selected.BackupEtichetta = selected.Etichetta;

                selected.BackupSelectedTipoZonaItems.Clear();
                foreach (var item in selected.SelectedTipoZonaItems)
                {
                    selected.BackupSelectedTipoZonaItems.Add(item);
                }

                selected.BackupSelectedTransreceiverItems.Clear();
                foreach (var item in selected.SelectedTransreceiverItems)
                {
                    selected.BackupSelectedTransreceiverItems.Add(item);
                }

                selected.BackupSelected_IN_OpzioniItems.Clear();
                foreach (var item in selected.Selected_IN_OpzioniItems)
                {
                    selected.BackupSelected_IN_OpzioniItems.Add(item);
                }

                selected.BackupSelectedAreaAppartenenzaItems.Clear();
                foreach (var item in selected.SelectedAreaAppartenenzaItems)
                {
                    selected.BackupSelectedAreaAppartenenzaItems.Add(item);
                }


                selected.BackupSelectedMC300TipoItems.Clear();
                foreach (var item in selected.SelectedMC300TipoItems)
                {
                    selected.BackupSelectedMC300TipoItems.Add(item);
                }

                selected.BackupBypassSupervision = selected.BypassSupervision;
                selected.BackupBypassTamper = selected.BypassTamper;

                var nextPage = new WizardSensoreProgrammazionePage(selected, ViewModel);
                // Assumes MainPage is a RootPage and pushes onto its Detail navigation stack.
                await ((RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(nextPage);
            }
        }


        async void Scansione_Clicked(System.Object sender, System.EventArgs e)
        {
            if (await CheckPermission())
            {
                // The limit is checked only after permission is granted. For example, with a
                // maximum of 8 and 8 sensors, the add control is hidden and no scan starts.
                if (ViewModel.WizardSectionSensoriWirelessItems.Count >= ViewModel.MaxWirelessConfigurabili)
                {
                    ViewModel.IsAddVisible = false;
                    return;
                }

                var nextPage = new WizardScansionePage(ViewModel, TipoScansioneQRCodeType.SENSWIRELESS);
                await ((RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(nextPage);
            }
        }

        /// <summary>
        /// Returns true only when the final camera status is Granted. If the request result lacks
        /// the Camera key, the earlier status is kept. Unknown, any other status and any exception
        /// all lead to false.
        /// </summary>
        async System.Threading.Tasks.Task<bool> CheckPermission()
        {
            try
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Plugin.Permissions.Abstractions.Permission.Camera);

                if (status != PermissionStatus.Granted)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Plugin.Permissions.Abstractions.Permission.Camera);
                    //Best practice to always check that the key exists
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
            }

            return false;
        }

        private async void Handle_DeleteRowClicked(object sender, EventArgs e)
        {
            // The add control is shown again first, because removing a sensor frees a slot under
            // the limit.
            ViewModel.IsAddVisible = true;

            var row = (View)sender;
            var sensore = (SensoreItem)row.BindingContext;

            // The removal runs on the UI thread and is awaited before the count is checked.
            await ViewModel.ExecuteRemoveItemListaCommand(sensore);

            // The count is read only after the awaited removal, so an empty list reliably hides
            // the remove control.
            if (ViewModel.WizardSectionSensoriWirelessItems.Count == 0)
            {
                ViewModel.IsRemoveVisible = false;
            }
        }
    }
}
