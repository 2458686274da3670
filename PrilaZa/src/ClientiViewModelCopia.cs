/*
 * Fetches customers through SendRequestGetCustomersCopia and publishes them as groups, plus a
 * selection property that records the picked customer. Loading is skipped when offline or already
 * busy. A 999 status gets one resend, and a zero status gets customers ordered by Lastname and
 * grouped by NominativoSort into ClientiGrouped. Picking an item runs LoadCentraliUtenteCommand,
 * which stores it in Cliente, and then clears the selection.
 */
using System;
using System.Collections.ObjectModel;
using MvvmHelpers;
using Xamarin.Forms;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System.Linq;
using PrilaZa.ViewModel;
using PrilaZa.Resx;

namespace PrilaZa
{
    public class ClientiViewModelCopia : ViewModelBase
    {
        private ClientiTipoFiltro tipoFiltro;
        private Command loadItemsCommand;
        DataGetCustomersCopia _clienteItem;
        public ClientiViewModelCopia()
            : base()
        {
            Title = AppResources.ClientiTitleText;
        }

        public ClientiTipoFiltro TipoFiltro
        {
            get { return tipoFiltro; }
            set
            {
                tipoFiltro = value;
                OnPropertyChanged();
            }
        }
        private ObservableCollection<DataGetCustomersCopia> clienteItems = new ObservableCollection<DataGetCustomersCopia>();
        public ObservableCollection<DataGetCustomersCopia> ClienteItems
        {
            get { return clienteItems; }
            set
            {
                clienteItems = value;
                OnPropertyChanged();
            }
        }
        readonly ObservableRangeCollection<Grouping<string, DataGetCustomersCopia>> clientiGrouped = new ObservableRangeCollection<Grouping<string, DataGetCustomersCopia>>();
        /// <summary>
        /// Backed by an ObservableRangeCollection so that each successful load replaces all groups
        /// in one ReplaceRange call.
        /// </summary>
        public ObservableCollection<Grouping<string, DataGetCustomersCopia>> ClientiGrouped => clientiGrouped;

        public Command LoadItemsCommand
        {
            get
            {
                return loadItemsCommand ??
                  (loadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand()));
            }
        }
        bool refreshList;
        public bool RefreshList
        {
            get { return refreshList; }
            set { SetProperty(ref refreshList, value); }
        }
        async Task ExecuteLoadItemsCommand()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
                return;
            }
            if (IsBusy)
                return;
            // Lowered only once a load really begins; returning early for no network or busy
            // leaves RefreshList unchanged.
            RefreshList = false;
            IsBusy = true;
            try
            {
                ReqGenerico requestGetCustomers = new ReqGenerico();
                requestGetCustomers.Node = "";
                requestGetCustomers.Name = AppResources.CFBundleDisplayName;
                requestGetCustomers.ClientIP = "";
                requestGetCustomers.ClientId = Settings.ClientId;
                requestGetCustomers.Token = Settings.Token;
                requestGetCustomers.Method = "GetCustomers";
                requestGetCustomers.Params = new Params();

                RespGetCustomersCopia dataCustomers = await App.talmenexManager.SendRequestGetCustomersCopia(requestGetCustomers);
                if (dataCustomers.Status == 999)
                {
                    dataCustomers = await App.talmenexManager.SendRequestGetCustomersCopia(requestGetCustomers);
                }
                if (dataCustomers.Status == 0)
                {
                    // Group order follows each key's first appearance after sorting by Lastname.
                    // With NominativoSort values B, R, B for Bassi, Rossi, Bianchi, the sorted
                    // order Bassi, Bianchi, Rossi yields group B (Bassi, Bianchi) then group R
                    // (Rossi).
                    var groupedClienti =
                        from cliente in dataCustomers.Data.OrderBy(cliente => cliente.Lastname)
                        group cliente by cliente.NominativoSort into clientiGroup
                        select new Grouping<string, DataGetCustomersCopia>(clientiGroup.Key, clientiGroup);
                    // A failure while filling the groups is only logged to App Center; no dialog
                    // appears and the code goes on to clear Data and ClienteItems.
                    try
                    {
                        clientiGrouped.ReplaceRange(groupedClienti);
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                    }
                    // Must stay after ReplaceRange. The grouping query runs only when enumerated
                    // there, and once enumerated the groups hold their own copies of the
                    // customers.
                    dataCustomers.Data.Clear();
                    // ClienteItems is emptied on each successful load; customers go only into
                    // ClientiGrouped.
                    clienteItems.Clear();

                }
                else
                {
                    // For status 19 the named message is sent and no error dialog is shown.
                    if (dataCustomers.Status == 19)
                    {
                        MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    }
                    else
                        await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "GetCustomers: " + dataCustomers.ErrMsg, AppResources.ContinuaText, null);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "ClientiVM ExecuteLoadItemsCommand: " + ex.Message, AppResources.ContinuaText, null);
            }
            finally
            {
                IsBusy = false;
            }
        }
        private DataGetCustomersCopia cliente = new DataGetCustomersCopia();
        public DataGetCustomersCopia Cliente
        {
            get { return cliente; }
            set
            {
                cliente = value;
                OnPropertyChanged();
            }
        }

        async Task ExecuteloadCentraliUtenteCommand(DataGetCustomersCopia _cli)
        {
            CentraleItem d = new CentraleItem();
            d.SerialeCentrale = "";
            d.IdCentrale = -1;
            // Sets the field directly, so Cliente raises no change notification. With no await
            // inside, the method completes within Command.Execute.
            cliente = _cli;
        }
        private Command loadCentraliUtenteCommand;
        public Command LoadCentraliUtenteCommand
        {
            get
            {
                // Ignores the command parameter and reads _clienteItem at execution time.
                return loadCentraliUtenteCommand ?? (loadCentraliUtenteCommand = new Command(async () => await ExecuteloadCentraliUtenteCommand(_clienteItem)));
            }
        }
        public DataGetCustomersCopia SelectedItem
        {
            get
            {
                return _clienteItem;
            }
            set
            {
                _clienteItem = value;
                if (_clienteItem == null)
                    return;
                // Because Execute completes synchronously, Cliente holds the picked item before
                // _clienteItem is reset on the next line.
                LoadCentraliUtenteCommand.Execute(_clienteItem);
                // Setting null re-enters the setter, stores null and exits at the null check. This
                // clears the selection so tapping the same customer fires again.
                SelectedItem = null;
            }
        }
    }
}
