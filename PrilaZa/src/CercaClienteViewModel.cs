/*
 * Loads the customer list from the server into a bindable collection, and links a chosen customer
 * to a device through the SetCustomerDevice call. Both commands follow the same path. First they
 * stop with a dialog when there is no internet, and they skip when IsBusy is already set. Then
 * they build a ReqGenerico from Settings.ClientId and Settings.Token and send it through
 * App.talmenexManager, retrying once on status 999. Finally they branch on status 0, status 19 or
 * anything else. IdCentrale and IdUtente must be assigned before the bind command runs, because
 * the request reads them when it is built.
 */
using PrilaZa.Resx;
using PrilaZa.ViewModel;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PrilaZa
{
    public class CercaClienteViewModel : ViewModelBase
    {
        #region Fields
        private string image;
        private DataGetCustomers cliente;
        /// <summary>
        /// Device id sent as DeviceId by the bind command; it stays 0 until a caller assigns it.
        /// </summary>
        private int idCentrale = 0;
        private int idUtente = 0;
        /// <summary>
        /// The single collection instance that the load command clears and refills in place. Bound
        /// list views follow its own ObservableCollection change events, even though the
        /// ClientiItems property raises no notification.
        /// </summary>
        private ObservableCollection<DataGetCustomers> clientiItems = new ObservableCollection<DataGetCustomers>();
        #endregion

        #region .Ctors
        public CercaClienteViewModel() : base(null)
        {
            Title = AppResources.ScegliClienteText;
        }
        #endregion

        #region Properties
        public string Image { get => image; set { image = value; OnPropertyChanged(nameof(Image)); } }
        public ObservableCollection<DataGetCustomers> ClientiItems { get => clientiItems; set { clientiItems = value; } }

        #endregion

        #region Commands


        /// <summary>
        /// Created on first read and cached in the field, so repeated reads by bindings return the
        /// same Command instance.
        /// </summary>
        Command loadItemsCommand;
        public Command LoadItemsCommand =>
               loadItemsCommand ??
                   (loadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand()));

        async Task ExecuteLoadItemsCommand()
        {
            // Connectivity is checked before the busy flag, so the offline dialog appears even
            // while a previous load is still running.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
                return;
            }

            // IsBusy, from ViewModelBase, works as a re-entrancy guard: a second tap while a
            // request is in flight returns at once instead of starting a parallel request.
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                // Cleared before the request is sent, so on any failure branch or exception the
                // list stays empty rather than showing the previous customers.
                ClientiItems.Clear();

                ReqGenerico req1 = new ReqGenerico();

                req1.Node = "";
                req1.Name = AppResources.CFBundleDisplayName;
                req1.ClientIP = "";
                req1.ClientId = Settings.ClientId;
                req1.Token = Settings.Token;
                req1.Method = "GetCustomers";
                // No field of Params is set for this call.
                req1.Params = new Params();

                var risp = await App.talmenexManager.SendRequestGetCustomers(req1);
                // A status of 999 gets exactly one repeat of the identical request. If the repeat
                // returns 999 again, it falls through to the error dialog below.
                if (risp.Status == 999)
                {
                    risp = await App.talmenexManager.SendRequestGetCustomers(req1);
                }

                if (risp.Status == 0)
                {
                    // Items are appended one at a time, and each Add raises its own collection
                    // change event.
                    foreach (var item in risp.Data)
                    {
                        ClientiItems.Add(item);
                    }
                }
                else if (risp.Status == 19)
                {
                    // Status 19 shows no dialog and instead broadcasts
                    // MessageWShRefreshSetPrefsToResetToken. The return still runs the finally
                    // block, so IsBusy is cleared.
                    MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    return;
                }
                else
                {
                    await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "GetCustomers: " + risp.ErrMsg, AppResources.ContinuaText,
                                                    null);
                }
            }
            catch (Exception ex)
            {
                // The exception is reported to App Center Crashes before its message is shown in
                // the dialog.
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "CercaClienteVM ExecuteLoadItemsCommand: " + ex.Message, AppResources.ContinuaText,
                                                null);
            }
            finally
            {
                // Runs on every exit from the try, including the early return for status 19.
                IsBusy = false;
            }
        }
        /// <summary>
        /// Neither command here reads this property; the bind request uses IdCentrale and IdUtente
        /// instead.
        /// </summary>
        public DataGetCustomers Cliente { get => cliente; set { cliente = value; OnPropertyChanged(nameof(Cliente)); } }
        public int IdCentrale { get => idCentrale; set { idCentrale = value; OnPropertyChanged(nameof(IdCentrale)); } }

        public int IdUtente { get => idUtente; set { idUtente = value; OnPropertyChanged(nameof(IdUtente)); } }

        Command bindUtenteCentraleEsistenteCommand;
        public Command BindUtenteCentraleEsistenteCommand =>
                       bindUtenteCentraleEsistenteCommand ??
                           (bindUtenteCentraleEsistenteCommand = new Command(async () => await ExecuteBindUtenteCentraleEsistenteCommand()));

        /// <summary>
        /// Links customer IdUtente to device IdCentrale. Both start at 0, so if they were never
        /// assigned the request goes out with zeros.
        /// </summary>
        async Task ExecuteBindUtenteCentraleEsistenteCommand()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
                return;
            }

            if (IsBusy)
                return;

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
                reqAssocia.Params.DeviceId = IdCentrale;
                reqAssocia.Params.CustomerId = IdUtente;
                var risp = await App.talmenexManager.SendMetodoGenerico("SetCustomerDevice", reqAssocia);

                if (risp.Status == 999)
                {
                    risp = await App.talmenexManager.SendMetodoGenerico("SetCustomerDevice", reqAssocia);
                }

                if (risp.Status == 0)
                {
                    // These app-wide view models are null-checked because they may not exist yet.
                    // Home only gets its RefreshList flag set, while the alert list is also
                    // refreshed at once and the customer detail reloads its device list.
                    if (App.vmHome != null)
                    {
                        App.vmHome.RefreshList = true;
                    }

                    if (App.vmAlert != null)
                    {
                        App.vmAlert.RefreshList = true;
                        App.vmAlert.RefreshItemsCommand.Execute(null);
                    }

                    if (App.vmDettaglioCliente != null)
                    {
                        App.vmDettaglioCliente.LoadCentraliUtenteCommand.Execute(null);
                    }

                    // Broadcast last, after the other views have been told to refresh.
                    MessagingCenter.Send<string>("Ok", "MessageBindUtenteEsistenteCentraleEffettuato");
                }
                else if (risp.Status == 19)
                {
                    MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    // This method has no finally block, so IsBusy has to be cleared by hand before
                    // this early return. The other branches reach the reset at the end of the
                    // method.
                    IsBusy = false;
                    return;
                }
                else
                {
                    await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "SetCustomerDevice: " + risp.ErrMsg, AppResources.ContinuaText,
                                                    null);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteSaveItemCommand: " + ex.Message, AppResources.ContinuaText,
                                                null);
            }
            // Reached after success, after the error dialog, and after the catch.
            IsBusy = false;
        }
        #endregion
    }
}
