/*
 * Loads customers from the GetCustomers service and exposes them grouped for display, plus a
 * selection property. A load checks connectivity and the inherited busy flag, then sends one
 * request, resent once on status 999. It then sorts customers by Lastname and groups them by
 * NominativoSort into ClientiGrouped. Selecting an item runs LoadCentraliUtenteCommand, which
 * records the item in Cliente, and the selection is then reset to null.
 */
using System;
using System.Collections.ObjectModel;
using MvvmHelpers;
using Xamarin.Forms;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Microsoft.AppCenter.Crashes;
using System.Linq;
using PrilaZa.ViewModel;
using PrilaZa.Resx;

namespace PrilaZa
{
    public class ClientiViewModel : ViewModelBase
    {
        private ClientiTipoFiltro tipoFiltro;
        private Command loadItemsCommand;
        DataGetCustomers _clienteItem;
        public ClientiViewModel()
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
        private ObservableCollection<DataGetCustomers> clienteItems = new ObservableCollection<DataGetCustomers>();
        public ObservableCollection<DataGetCustomers> ClienteItems
        {
            get { return clienteItems; }
            set
            {
                clienteItems = value;
                OnPropertyChanged();
            }
        }
        readonly ObservableRangeCollection<Grouping<string, DataGetCustomers>> clientiGrouped = new ObservableRangeCollection<Grouping<string, DataGetCustomers>>();
        /// <summary>
        /// Exposed as ObservableCollection but backed by an ObservableRangeCollection, so a load
        /// swaps every group with one ReplaceRange call.
        /// </summary>
        public ObservableCollection<Grouping<string, DataGetCustomers>> ClientiGrouped => clientiGrouped;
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
            // RefreshList is lowered only when a load actually starts; the offline and busy early
            // returns leave it as it was.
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

                RespGetCustomers dataCustomers = await App.talmenexManager.SendRequestGetCustomers(requestGetCustomers);
                if (dataCustomers.Status == 999)
                {
                    dataCustomers = await App.talmenexManager.SendRequestGetCustomers(requestGetCustomers);
                }
                if (dataCustomers.Status == 0)
                {
                    // Groups come out in the order their key first appears in the Lastname-sorted
                    // list. If Bassi, Bianchi and Rossi had NominativoSort B, B and R, the result
                    // is group B with Bassi and Bianchi, then group R with Rossi.
                    var groupedClienti =
                        from cliente in dataCustomers.Data.OrderBy(cliente => cliente.Lastname)
                        group cliente by cliente.NominativoSort into clientiGroup
                        select new Grouping<string, DataGetCustomers>(clientiGroup.Key, clientiGroup);
                    // The query is deferred and runs here. GroupBy copies members into its groups,
                    // so clearing Data afterwards leaves the groups filled, while clearing it
                    // before this line would leave them empty.
                    clientiGrouped.ReplaceRange(groupedClienti);
                    dataCustomers.Data.Clear();
                    // The flat ClienteItems list is emptied on every successful load; only
                    // ClientiGrouped receives the customers.
                    clienteItems.Clear();
                }
                else
                {
                    // Status 19 sends the named message instead of showing an error dialog.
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


        private DataGetCustomers cliente = new DataGetCustomers();
        public DataGetCustomers Cliente
        {
            get { return cliente; }
            set
            {
                cliente = value;
                OnPropertyChanged();
            }
        }

        async Task ExecuteloadCentraliUtenteCommand(DataGetCustomers _cli)
        {
            CentraleItem d = new CentraleItem();
            d.SerialeCentrale = "";
            d.IdCentrale = -1;
            // Assigns the backing field, so no PropertyChanged is raised for Cliente. The method
            // has no await, so it finishes inside Command.Execute.
            cliente = _cli;
        }
        private Command loadCentraliUtenteCommand;
        public Command LoadCentraliUtenteCommand
        {
            get
            {
                // The command parameter is ignored; the lambda reads _clienteItem when it
                // executes.
                return loadCentraliUtenteCommand ?? (loadCentraliUtenteCommand = new Command(async () => await ExecuteloadCentraliUtenteCommand(_clienteItem)));
            }
        }
        public DataGetCustomers SelectedItem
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
                // Execute completes synchronously here, so Cliente is set from the selected item
                // before the next line clears _clienteItem.
                LoadCentraliUtenteCommand.Execute(_clienteItem);
                // Re-enters this setter with null, which stores null and returns at the check
                // above. The selection clears, so the same customer can be picked again.
                SelectedItem = null;
            }
        }
    }
}
