/*
 * Loads the customer list from the server for a SIM management screen, groups it for display, and
 * binds a SIM to an owner. LoadItemsCommand runs ExecuteLoadItemsCommand, which checks
 * connectivity and IsBusy, then sends a GetCustomers request built from stored settings. A status
 * of 999 triggers one retry, and a successful reply replaces ClientiGrouped with customers sorted
 * by Lastname and grouped by NominativoSort. Sim must be set before SetOwnerSim, which picks the
 * owner email and type and forwards them with the SIM's Iccid.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Microsoft.AppCenter.Crashes;
using PrilaZa.Resx;
using static PrilaZa.Models.Services.ManagementSimItem;
using MvvmHelpers;
using Xamarin.Essentials;

namespace PrilaZa.ViewModel.MasterDetail.Services
{
    class ListClientViewModel : ViewModelBase
    {
        public ICommand RefreshCommand { get; }

        public ListClientViewModel() : base()
        {
            Title = "Gestione SIM";
        }

        private bool isVisibleEmptyList;

        public bool IsVisibleEmptyList
        {
            get
            {
                return isVisibleEmptyList;
            }
            set
            {
                isVisibleEmptyList = value;
                OnPropertyChanged("IsVisibleEmptyList");
            }
        }

        private Sim sim;
        public Sim Sim
        {
            get
            {
                return sim;
            }
            set
            {
                sim = value;
                OnPropertyChanged("Sim");
            }
        }


        ClientiTipoFiltro tipoFiltro;
        public ClientiTipoFiltro TipoFiltro
        {
            get => tipoFiltro;
            set
            {
                tipoFiltro = value;
                OnPropertyChanged("TipoFiltro");
            }
        }

        private ObservableCollection<DataGetCustomers> clienteItems = new ObservableCollection<DataGetCustomers>();

        public ObservableCollection<DataGetCustomers> ClienteItems
        {
            get
            {
                return clienteItems;
            }
            set
            {
                clienteItems = value;
                OnPropertyChanged("ClienteItems");
            }
        }

        /// <summary>
        /// The same collection instance lives for the whole view model. Loads swap its contents
        /// with ReplaceRange instead of replacing the object.
        /// </summary>
        private readonly ObservableRangeCollection<Grouping<string, DataGetCustomers>> clientiGrouped = new ObservableRangeCollection<Grouping<string, DataGetCustomers>>();
        public ObservableCollection<Grouping<string, DataGetCustomers>> ClientiGrouped => clientiGrouped;

        Command loadItemsCommand;

        /// <summary>
        /// The command is created on first access and reused afterwards.
        /// </summary>
        public Command LoadItemsCommand => loadItemsCommand ?? (loadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand()));

        private bool refreshList;

        public bool RefreshList
        {
            get => refreshList;
            set => SetProperty(ref refreshList, value);
        }

        /// <summary>
        /// Connectivity is checked before IsBusy, so the no-connection dialog appears even while a
        /// load is running.
        /// </summary>
        async Task ExecuteLoadItemsCommand()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText);
                return;
            }

            if (IsBusy)
                return;

            // Clears the refresh flag and marks busy before the request, so a second trigger
            // returns early.
            RefreshList = false;
            IsBusy = true;

            try
            {
                var request = new ReqGenerico()
                {
                    Node = "",
                    Name = AppResources.CFBundleDisplayName,
                    ClientIP = "",
                    ClientId = Settings.ClientId,
                    Token = Settings.Token,
                    Method = "GetCustomers",
                    Params = new Params()
                };

                var response = await App.talmenexManager.SendRequestGetCustomers(request);
                // Retries exactly once, and the second response is used whatever its status.
                if (response.Status == 999)
                {
                    response = await App.talmenexManager.SendRequestGetCustomers(request);//-- ritento una seconda volta la stessa richiesta
                }
                if (response.Status == 0)
                {
                    // GroupBy keeps groups in order of their first member, so groups follow the
                    // surname order of their first customer, and customers inside each group stay
                    // sorted by Lastname.
                    var clients = response.Data.OrderBy(cliente => cliente.Lastname).GroupBy(cliente => cliente.NominativoSort).Select(clientiGroup => new Grouping<string, DataGetCustomers>(clientiGroup.Key, clientiGroup));

                    // ReplaceRange enumerates the lazy query here. That must happen before
                    // response.Data is cleared below.
                    this.clientiGrouped.ReplaceRange(clients);

                    // The empty-list flag is taken from the reply count before the list is
                    // cleared.
                    if (response.Data.Count > 0)
                    {
                        IsVisibleEmptyList = false;
                    }
                    else
                    {
                        IsVisibleEmptyList = true;
                    }

                    response.Data.Clear();
                    this.ClienteItems.Clear();
                }
                else if (response.Status == 19)
                {
                    MessagingCenter.Send("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                }
                else
                {
                    // Any other status shows the server's ErrMsg prefixed with the method name.
                    await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "GetCustomers: " + response.ErrMsg, AppResources.ContinuaText);
                }

            }            
            catch (Exception ex)
            {
                // Exceptions are reported to App Center and shown in a dialog. The finally block
                // still clears IsBusy.
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "ClientiVM ExecuteLoadItemsCommand: " + ex.Message, AppResources.ContinuaText);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private DataGetCustomers _clienteItem;

        /// <summary>
        /// Backed by the cliente field declared below, not by _clienteItem, which SelectedItem
        /// uses.
        /// </summary>
        public DataGetCustomers Cliente
        {
            get
            {
                return cliente;
            }
            set
            {
                cliente = value;
                OnPropertyChanged("Cliente");
            }
        }

        DataGetCustomers cliente = new DataGetCustomers();

        /// <summary>
        /// Setting a non-null item stores it, then sets the property to null. That re-enters the
        /// setter once, stores null and stops, so the selection always ends cleared, with no
        /// notification.
        /// </summary>
        public DataGetCustomers SelectedItem
        {
            get => _clienteItem;
            set
            {
                _clienteItem = value;
                if (_clienteItem == null) return;
                SelectedItem = null;
            }
        }

        /// <summary>
        /// owner "I" (exact, case-sensitive) binds with type 1 to Sim.InstallerEmail. Any other
        /// value uses type 0 with the selected customer's email, or the given email when no
        /// customer is selected.
        /// </summary>
        public async Task<RespBase> SetOwnerSim(string owner, DataGetCustomers clientSelected, string email)
        {
            RespBase resp = new RespBase();
            try
            {
                string ownerEmail = "";
                int type = 0;
                if (owner == "I")
                { 
                    type = 1;
                    ownerEmail = Sim.InstallerEmail;
                }
                else
                {
                    type = 0;
                    if(clientSelected != null)
                    {
                        ownerEmail = clientSelected.Email;
                    }
                    else
                    {
                        ownerEmail = email;
                    }
                }
                // Sim must be set, since its Iccid is sent. If it is null, the exception lands in
                // the catch below.
                resp = await App.talmenexManager.SendSimBindOwner(Sim.Iccid, ownerEmail, type);
                return resp;
            }
            catch (Exception ex)
            {
                // Any exception is turned into a response with Status -1, the exception message
                // and the current local time, so callers always get a RespBase.
                resp.Data = null;
                resp.ErrMsg = ex.Message;
                resp.Status = -1;
                resp.ts = DateTime.Now;
                return resp;
            }
        }
    }
}
