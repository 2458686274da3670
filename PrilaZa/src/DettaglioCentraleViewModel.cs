/*
 * Edits a single CentraleItem through two service calls. DeleteCommand asks for confirmation, then
 * sends SetCustomerDevice with the item's IdCentrale and customer id 0. SaveItemCommand sends
 * SetDeviceInfo with the id, address, name and, when both are positive, the coordinates. Both
 * check connectivity and the inherited busy flag first, resend once on status 999, and on success
 * reload App.vmDettaglioCliente's list when it exists and broadcast a MessagingCenter message.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using PrilaZa.ViewModel;
using PrilaZa.Resx;
using Xamarin.Forms;
using Microsoft.AppCenter.Crashes;

namespace PrilaZa
{
    public class DettaglioCentraleViewModel : ViewModelBase
    {
        public DettaglioCentraleViewModel()
            : base()
        {
            Title = AppResources.NuovoClienteText;
        }
        private CentraleItem centraleItem = new CentraleItem();
        public CentraleItem CentraleItem
        {
            get { return centraleItem; }
            set
            {
                centraleItem = value;
                OnPropertyChanged();
            }
        }
        private Command deleteCommand;
        public Command DeleteCommand
        {
            get
            {
                return deleteCommand ??
                    (deleteCommand = new Command(async () => await ExecuteDeleteItemCommand()));
            }
        }
        async Task ExecuteDeleteItemCommand()
        {
            // Offline is reported before the busy check, so the message appears even while a
            // request is running.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
                return;
            }
            // Busy is checked before the confirmation dialog but set only after the user confirms.
            if (IsBusy)
                return;

            await App.dialog.ShowMessage(AppResources.UnbindCentraleTitoloText, AppResources.UnbindCentraleMessaggioText, AppResources.SiText, AppResources.NoText, async (obj) =>
            {
                if (obj)
                {
                    IsBusy = true;
                    try
                    {
                        ReqGenerico reqAssocia = new ReqGenerico();
                        reqAssocia.Node = "";
                        reqAssocia.Name = AppResources.CFBundleDisplayName;
                        reqAssocia.ClientIP = "";
                        reqAssocia.ClientId = Settings.ClientId;
                        reqAssocia.Token = Settings.Token;
                        reqAssocia.Method = "SetCustomerDevice";
                        reqAssocia.Params = new Params();
                        reqAssocia.Params.DeviceId = CentraleItem.IdCentrale;
                        // The customer id is fixed at 0; only DeviceId comes from CentraleItem.
                        reqAssocia.Params.CustomerId = 0;

                        RespBase dati = await App.talmenexManager.SendMetodoGenerico("SetCustomerDevice", reqAssocia);
                        // One identical resend on status 999; the second result is final.
                        if (dati.Status == 999)
                        {
                            dati = await App.talmenexManager.SendMetodoGenerico("SetCustomerDevice", reqAssocia);
                        }

                        if (dati.Status == 0)
                        {
                            // The detail view model is reloaded only if App holds one; the message
                            // is sent either way.
                            if (App.vmDettaglioCliente != null)
                            {
                                App.vmDettaglioCliente.LoadCentraliUtenteCommand.Execute(null);
                            }
                            MessagingCenter.Send<string>("CentraleDisassociata", "MessageCentraleDisassociata");
                        }
                        else
                        {
                            // Status 19 shows no dialog, only the named message.
                            if (dati.Status == 19)
                            {
                                MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                                // Cleared here because this return skips the IsBusy reset after
                                // the catch block.
                                IsBusy = false;
                                return;
                            }
                            else
                                await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "SetCustomerDevice: " + dati.ErrMsg, AppResources.ContinuaText, null);
                        }

                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                        await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteSaveItemCommand: " + ex.Message, AppResources.ContinuaText, null);

                    }
                    // Not in a finally, so any path that returns early inside the try must clear
                    // the flag itself, as the status 19 branch does.
                    IsBusy = false;
                }
            });

        }
        private Command saveItemCommand;
        public Command SaveItemCommand
        {
            get
            {
                return saveItemCommand ??
                    (saveItemCommand = new Command(async () => await ExecuteSaveItemCommand()));
            }
        }
        async Task ExecuteSaveItemCommand()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
                return;
            }
            if (IsBusy)
                return;
            IsBusy = true;
            ReqSetDeviceInfo reqAssocia = new ReqSetDeviceInfo();
            reqAssocia.Node = "";
            reqAssocia.Name = AppResources.CFBundleDisplayName;
            reqAssocia.ClientIP = "";
            reqAssocia.ClientId = Settings.ClientId;
            reqAssocia.Token = Settings.Token;
            reqAssocia.Method = "SetDeviceInfo";
            // Uses the SetDeviceInfo request and params types rather than the generic ones, which
            // carry Address, Name, Lat and Lng.
            reqAssocia.Params = new ParamsSetDeviceInfo();
            reqAssocia.Params.DeviceId = CentraleItem.IdCentrale;
            reqAssocia.Params.Address = CentraleItem.IndirizzoCentrale;
            reqAssocia.Params.Name = CentraleItem.Name;
            // Coordinates are sent only when both are positive. Lat 45.4 with Lng 9.1 is sent as
            // floats, while Lat -33.9 or Lng 0 leaves both unset in the request.
            if (CentraleItem.Lng > 0 && CentraleItem.Lat > 0)
            {
                reqAssocia.Params.Lat = (float)CentraleItem.Lat;
                reqAssocia.Params.Lng = (float)CentraleItem.Lng;
            }

            RespSetDeviceInfo dati = await App.talmenexManager.SendRequestSetDeviceInfo(reqAssocia);
            // Resent once with the same request when the first status is 999.
            if (dati.Status == 999)
            {
                dati = await App.talmenexManager.SendRequestSetDeviceInfo(reqAssocia);
            }

            if (dati.Status == 0)
            {
                // The refreshes run inside the dialog callback, in this order: the alert list is
                // flagged and reloaded, the customer's list is reloaded, then
                // MessageCentraleModificata is sent.
                await App.dialog.ShowMessage(AppResources.OperazioneCompletataText, AppResources.CentraleAggiornataText, AppResources.ContinuaText, () =>
                {
                    if (App.vmAlert != null)
                    {
                        App.vmAlert.RefreshList = true;
                        App.vmAlert.RefreshItemsCommand.Execute(null);
                    }

                    if (App.vmDettaglioCliente != null)
                    {
                        App.vmDettaglioCliente.LoadCentraliUtenteCommand.Execute(null);
                    }
                    MessagingCenter.Send<string>("CentraleModificata", "MessageCentraleModificata");
                });
            }
            else
            {
                if (dati.Status == 19)
                {
                    MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    // Cleared here since this return skips the final IsBusy reset.
                    IsBusy = false;
                    return;
                }
                else
                    await App.dialog.ShowMessage(AppResources.AttenzioneText, dati.ErrMsg, AppResources.ContinuaText, null);
            }
            // Reached after the success or error dialog call returns.
            IsBusy = false;
        }
    }
}
