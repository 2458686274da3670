/*
 * Backs a list screen whose content depends on TipoCella: acknowledgeable alarm or fault events,
 * devices whose network status is neither 0 nor 4, or devices for installation and sharing.
 * ExecuteLoadItemsCommand fetches records through App.talmenexManager, turns each into an
 * AlertItem appended to AlertItems, then rebuilds AlertGrouped from the whole of AlertItems by a
 * date key. Event lists are paged through startId and isFiniti, while device lists arrive in one
 * call. Every network command checks connectivity, returns early while IsBusy is set, repeats a
 * request once on status 999 and sends a token-reset message on status 19. Other commands
 * acknowledge all events of the current class, load a customer and bind a device to a customer.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Essentials;
using Microsoft.AppCenter.Crashes;
using PrilaZa.Resx;

using MvvmHelpers;
namespace PrilaZa
{
    public class AlertViewModel : ViewModel.ViewModelBase
    {

        /// <summary>
        /// These start as empty delegates, so the Select commands below can invoke them before the
        /// view assigns a handler and nothing happens.
        /// </summary>
        public Action OnTampersClicked = delegate { };
        public Action OnFaultsClicked = delegate { };
        public Action OnInstallationsClicked = delegate { };
        public Action OnOfflineClicked = delegate { };
        public Action OnShareClicked = delegate { };

        public AlertViewModel() : base(null)
        {
            Title = AppResources.AlertTitleText;

            isFiniti = false;
        }

        /// <summary>
        /// Chooses which request ExecuteLoadItemsCommand sends, which event class ExecuteSetAllAck
        /// acknowledges, and which colour and icon each AlertItem gets.
        /// </summary>
        private AlertCellaType tipoCella;
        public AlertCellaType TipoCella
        {
            get => tipoCella;
            set
            {
                tipoCella = value;
                OnPropertyChanged("TipoCella");
            }
        }
        private Command selectTampersCommand;
        /// <summary>
        /// Each Select command is created on first access and then reused, so bindings always
        /// receive the same Command instance.
        /// </summary>
        public Command SelectTampersCommand => selectTampersCommand ?? (selectTampersCommand = new Command(() =>
        {
            OnTampersClicked();
        }));

        private Command selectFaultsCommand;
        public Command SelectFaultsCommand => selectFaultsCommand ?? (selectFaultsCommand = new Command(() =>
        {
            OnFaultsClicked();
        }));

        private Command selectInstallationsCommand;
        public Command SelectInstallationsCommand => selectInstallationsCommand ?? (selectInstallationsCommand = new Command(() =>
        {
            OnInstallationsClicked();
        }));

        private Command selectOfflineCommand;
        public Command SelectOfflineCommand => selectOfflineCommand ?? (selectOfflineCommand = new Command(() =>
        {
            OnOfflineClicked();
        }));
        private Command selectShareCommand;
        public Command SelectShareCommand => selectShareCommand ?? (selectShareCommand = new Command(() =>
        {
            OnShareClicked();
        }));

        /// <summary>
        /// Set to true once no further page can be loaded: a short or empty event page, or any
        /// successful device list.
        /// </summary>
        private bool isFiniti;

        /// <summary>
        /// Paging cursor for event lists. Zero means start from the first page, so
        /// ExecuteLoadItemsCommand clears both lists first. Otherwise it is the last loaded Id
        /// minus one.
        /// </summary>
        private int startId;

        /// <summary>
        /// Flat list of every item loaded so far, across all pages since the last reset. The
        /// grouping methods always rebuild AlertGrouped from all of it.
        /// </summary>
        private ObservableCollection<AlertItem> alertItems = new ObservableCollection<AlertItem>();

        public ObservableCollection<AlertItem> AlertItems
        {
            get => alertItems;
            set => alertItems = value;
        }
        /// <summary>
        /// DeviceId and CustomerId are read only by ExecuteBindUtenteCentraleCommand and sent as
        /// they are, null included.
        /// </summary>
        private System.Nullable<int> deviceId;

        private int? customerId;

        private string nomeCentrale;

        /// <summary>
        /// Grouped view bound by the list. It is filled with ReplaceRange, so one whole new
        /// grouping replaces the old contents at once.
        /// </summary>
        private MvvmHelpers.ObservableRangeCollection<MvvmHelpers.Grouping<string, AlertItem>> alertGrouped = new ObservableRangeCollection<MvvmHelpers.Grouping<string, AlertItem>>();

        public ObservableCollection<MvvmHelpers.Grouping<string, AlertItem>> AlertGrouped
        {
            get => alertGrouped;
            set
            {
                // The cast means the setter accepts only an ObservableRangeCollection. Any other
                // ObservableCollection passed in throws InvalidCastException.
                alertGrouped = (MvvmHelpers.ObservableRangeCollection<MvvmHelpers.Grouping<string, AlertItem>>)value;
                OnPropertyChanged("AlertGrouped");
            }
        }
        public bool IsFiniti
        {
            get => isFiniti;
            set
            {
                isFiniti = value;
                OnPropertyChanged("IsFiniti");
            }
        }

        public int StartId
        {
            get => startId;
            set
            {
                startId = value;
                OnPropertyChanged("StartId");
            }
        }
        /// <summary>
        /// Unlike the properties above, these three raise no change notification.
        /// </summary>
        public int? DeviceId { get => deviceId; set => deviceId = value; }
        public int? CustomerId { get => customerId; set => customerId = value; }
        public string NomeCentrale { get => nomeCentrale; set => nomeCentrale = value; }

        private Command setAllAck;
        public Command SetAllAck => setAllAck ?? (setAllAck = new Command(async () => await ExecuteSetAllAck()));

        /// <summary>
        /// Acknowledges every event of the current class with one AcknowledgeAllAlerts request,
        /// then resets the matching counter on the home view model.
        /// </summary>
        async Task ExecuteSetAllAck()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText);
                return;
            }
            if (IsBusy)
                return;

            // Cleared before the request. Only the home view model's flag is raised again on
            // success.
            RefreshList = false;

            // IsBusy is set only on Android. On other platforms it keeps its value, so the IsBusy
            // check above does not stop a second call while this one is running.
            if (Device.RuntimePlatform == "Android")
            {
                IsBusy = true;
            }

            try
            {
                ReqGenerico reqAck = new ReqGenerico();
                reqAck.Node = "";
                reqAck.Name = AppResources.CFBundleDisplayName;
                reqAck.ClientIP = "";
                reqAck.ClientId = Settings.ClientId;
                reqAck.Token = Settings.Token;
                reqAck.Method = "AcknowledgeAllAlerts";
                reqAck.Params = new Params();
                // Class starts at -1 as a marker. Only GuastiCell (2) and AllarmeCell (1) replace
                // it, the same class numbers that ExecuteLoadItemsCommand requests for faults and
                // alarms.
                reqAck.Params.Flag = 2;
                reqAck.Params.Class = -1;

                switch (tipoCella)
                {
                    case AlertCellaType.GuastiCell:
                        reqAck.Params.Class = 2;
                        break;
                    case AlertCellaType.AllarmeCell:
                        reqAck.Params.Class = 1;
                        break;
                }
                // For any other cell type no request is sent. For example, in OffLineCell the
                // method returns here after clearing IsBusy.
                if (reqAck.Params.Class == -1)
                {
                    IsBusy = false;
                    return;
                }

                var vAck = await App.talmenexManager.SendRequestAcknowledgeAllAlerts(reqAck);
                // A 999 status leads to exactly one more identical request. If that one also
                // returns 999, the negative-response dialog below shows its ErrMsg.
                if (vAck.Status == 999)
                {
                    vAck = await App.talmenexManager.SendRequestAcknowledgeAllAlerts(reqAck);
                }
                if (vAck.Status == 0)
                {
                    // Only the counter for the acknowledged class is zeroed. The home buttons are
                    // redrawn for that class, and the home list is flagged for reloading.
                    if (App.vmHome != null)
                    {
                        switch (tipoCella)
                        {
                            case AlertCellaType.GuastiCell:
                                App.vmHome.TotGuasti = 0;
                                App.vmHome.refreshNumberButtons(tipoCella);
                                break;
                            case AlertCellaType.AllarmeCell:
                                App.vmHome.TotAllarmi = 0;
                                App.vmHome.refreshNumberButtons(tipoCella);
                                break;
                        }
                        App.vmHome.RefreshList = true;


                    }


                    await App.dialog.ShowMessage(AppResources.OperazioneCompletataText, AppResources.SilenziareOkText, AppResources.ContinuaText);

                }
                else if (vAck.Status == 19)
                {
                    // Status 19 is not shown to the user. The token-reset message is published,
                    // and the method ends without a dialog.
                    MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    IsBusy = false;
                    return;
                }
                else
                {
                    await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "AcknowledgeAllAlerts: " + vAck.ErrMsg, AppResources.ContinuaText);
                }

            }
            catch (Exception ex)
            {
                // The exception is reported to App Center and also shown with its message, and
                // execution then falls through to clear IsBusy.
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "AlertVM ExecuteSetAllAck: " + ex.Message, AppResources.ContinuaText);
            }
            // Reached after success, after a negative response and after an exception; the early
            // returns for status 19 or an unmapped cell type reset IsBusy themselves.
            IsBusy = false;
        }
        /// <summary>
        /// Holds the first customer returned by the last successful GetCustomers call. It starts as
        /// an empty instance, not null.
        /// </summary>
        private DataGetCustomers cliente = new DataGetCustomers();
        public DataGetCustomers Cliente { get => cliente; set => cliente = value; }

        private Command<int> loadClienteCommand;
        /// <summary>
        /// The command is typed Command&lt;int&gt; but exposed as Command. The value passed to
        /// Execute becomes the customerId argument.
        /// </summary>
        public Command LoadClienteCommand => loadClienteCommand ?? (loadClienteCommand = new Command<int>(async (int customerId) => await ExecuteLoadClienteCommand(customerId)));

        /// <summary>
        /// The customerId parameter hides the customerId field, so the request uses the argument
        /// and never the CustomerId property.
        /// </summary>
        async Task ExecuteLoadClienteCommand(int customerId)
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText);
                return;
            }
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                ReqGenerico req1 = new ReqGenerico();
                req1.Node = "";
                req1.Name = AppResources.CFBundleDisplayName;
                req1.ClientIP = "";
                req1.ClientId = Settings.ClientId;
                req1.Token = Settings.Token;
                req1.Method = "GetCustomers";
                req1.Params = new Params();
                req1.Params.CustomerId = customerId;

                var vData = await App.talmenexManager.SendRequestGetCustomers(req1);
                // Only a status of 0 is acted on. A second 999, status 19 or any other status ends
                // silently, with no dialog and no message.
                if (vData.Status == 999)
                {
                    vData = await App.talmenexManager.SendRequestGetCustomers(req1);
                }
                if (vData.Status == 0)
                {
                    // With several matches only Data[0] is used. The page is opened by sending it
                    // with MessageOpenUtenteCentrale, using the customer's Nominativo as the
                    // sender.
                    if (vData.Data.Count > 0)
                    {
                        Cliente = vData.Data[0];

                        MessagingCenter.Send<string, DataGetCustomers>(Cliente.Nominativo, "MessageOpenUtenteCentrale", Cliente);
                    }
                }


            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "CercaClienteVM ExecuteLoadItemsCommand: " + ex.Message, AppResources.ContinuaText);
            }
            finally
            {
                IsBusy = false;
            }
        }
        private Command refreshItemsCommand;
        /// <summary>
        /// Passing 0 makes ExecuteLoadItemsCommand reset StartId and clear both lists, so the
        /// screen reloads from the first page.
        /// </summary>
        public Command RefreshItemsCommand => refreshItemsCommand ?? (refreshItemsCommand = new Command(async () => await ExecuteLoadItemsCommand(0)));

        private Command loadItemsCommand;
        /// <summary>
        /// The 100 only marks the call as "not a reset", because any nonzero id is treated the
        /// same. Paging continues from the current StartId.
        /// </summary>
        public Command LoadItemsCommand => loadItemsCommand ?? (loadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand(100)));

        private bool refreshList = false;
        /// <summary>
        /// SetProperty raises the change notice only when the value differs. Other view models set
        /// this flag to ask for a reload.
        /// </summary>
        public bool RefreshList { get { return refreshList; } set { SetProperty(ref refreshList, value); } }

        /// <summary>
        /// Loads one page of events, or the full device list, for the current TipoCella. Results
        /// are appended to AlertItems and AlertGrouped is rebuilt. The id argument only decides,
        /// when zero, whether paging starts again.
        /// </summary>
        async Task ExecuteLoadItemsCommand(int id)
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText);
                return;
            }
            if (IsBusy)
                return;

            RefreshList = false;

            // On Android the busy indicator covers every call. On iOS it is set below only for
            // first-page loads, so paging calls there leave IsBusy unset.
            if (Device.RuntimePlatform == "Android")
            {
                IsBusy = true;
            }

            try
            {
                // Refresh path: id 0 forces StartId to 0, which triggers the clearing block just
                // below.
                if (id == 0)
                {
                    StartId = 0;
                }
                // StartId is 0 on a refresh, on the first load, and on any later load when no
                // event page has moved the cursor. Each of these wipes the loaded items and resets
                // isFiniti before new data arrives.
                if (StartId == 0)
                {
                    if (Device.RuntimePlatform == "iOS")
                    {
                        IsBusy = true;
                    }
                    AlertItems.Clear();
                    AlertGrouped.Clear();
                    isFiniti = false;
                }

                // Both event branches send GetDeviceEvents and differ only in Class (2 faults, 1
                // alarms), tag, colour and icon. Both device branches send GetDevices and keep the
                // whole response at once.
                switch (tipoCella)
                {
                    case AlertCellaType.GuastiCell:

                        ReqGenerico reqGuasti = new ReqGenerico();
                        reqGuasti.Node = "";
                        reqGuasti.Name = AppResources.CFBundleDisplayName;
                        reqGuasti.ClientIP = "";
                        reqGuasti.ClientId = Settings.ClientId;
                        reqGuasti.Token = Settings.Token;
                        reqGuasti.Method = "GetDeviceEvents";
                        reqGuasti.Params = new Params();
                        // Requests new acknowledgeable fault events, 20 per page, starting at
                        // StartId with Reverse set. The same values appear in the alarm branch.
                        reqGuasti.Params.Class = 2;
                        reqGuasti.Params.Acknowledgeable = 1;
                        reqGuasti.Params.New = 1;
                        reqGuasti.Params.StartId = StartId;
                        reqGuasti.Params.Limit = 20;
                        reqGuasti.Params.Reverse = 1;

                        var vGuasti = await App.talmenexManager.SendRequestGetDeviceEvents(reqGuasti);
                        if (vGuasti.Status == 999)
                        {
                            vGuasti = await App.talmenexManager.SendRequestGetDeviceEvents(reqGuasti);
                        }
                        if (vGuasti.Status == 0)
                        {

                            AlertItem alertItem = null;

                            foreach (var item in vGuasti.Data)
                            {

                                alertItem = new AlertItem();
                                alertItem.TipoCella = AlertCellaType.GuastiCell;
                                alertItem.CustomerFirstname = item.CustomerFirstname;
                                // The customer's last name goes into CustomerName, next to
                                // CustomerFirstname.
                                alertItem.CustomerName = item.CustomerLastname;
                                alertItem.Title = item.Type;

                                alertItem.Description = item.Description;
                                // A nonzero IsRestore adds the restore text after the description,
                                // so a restore event reads as its original description plus that
                                // word.
                                if (item.IsRestore != 0)
                                {
                                    alertItem.Description += " " + AppResources.Restore_Text;
                                }
                                alertItem.DeviceName = item.DeviceName;

                                alertItem.CustomerMobile = item.CustomerMobile;
                                alertItem.CustomerPhone = item.CustomerPhone;

                                alertItem.Id = item.Id;
                                alertItem.DeviceId = item.DeviceId;
                                alertItem.EventDate = item.EventDate;
                                alertItem.EventLocalDate = item.EventLocalDate;
                                alertItem.Category = item.Category;

                                // Fault rows use the yellow background and their own icon glyph.
                                // Alarm rows use red.
                                alertItem.BackgroundColor = App.colBgYellow;
                                alertItem.Image = "\uE869";

                                AlertItems.Add(alertItem);

                            }

                            // A page shorter than Limit marks the end. With Limit 20, a page of 12
                            // sets isFiniti, while a full page of 20 leaves further loading open.
                            if (vGuasti.Data.Count > 0)
                            {
                                if (vGuasti.Data.Count < reqGuasti.Params.Limit)
                                {
                                    isFiniti = true;
                                }

                                RefreshGroupedFault();

                                // The next page starts just below the last item received. If the
                                // last Id is 5013, the next request sends StartId 5012. The field
                                // is written directly, so no StartId change notice is raised.
                                startId = vGuasti.Data.ElementAt(vGuasti.Data.Count - 1).Id - 1;
                            }
                            else
                            {
                                // An empty page marks the end without regrouping, so AlertGrouped
                                // keeps its earlier pages, or stays empty after a reset.
                                isFiniti = true;
                            }

                        }
                        else if (vGuasti.Status == 19)
                        {
                            // Status 19 clears IsBusy and returns right away, so neither the
                            // negative-response dialog nor the closing IsBusy reset runs.
                            MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                            IsBusy = false;
                            return;
                        }
                        else
                        {
                            await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "GetDeviceEvents 2: " + vGuasti.ErrMsg, AppResources.ContinuaText);
                        }

                        break;
                    case AlertCellaType.AllarmeCell:

                        ReqGenerico reqAlert = new ReqGenerico();
                        reqAlert.Node = "";
                        reqAlert.Name = AppResources.CFBundleDisplayName;
                        reqAlert.ClientIP = "";
                        reqAlert.ClientId = Settings.ClientId;
                        reqAlert.Token = Settings.Token;
                        reqAlert.Method = "GetDeviceEvents";
                        reqAlert.Params = new Params();
                        reqAlert.Params.Class = 1;
                        reqAlert.Params.Acknowledgeable = 1;
                        reqAlert.Params.New = 1;
                        reqAlert.Params.StartId = StartId;
                        reqAlert.Params.Limit = 20;
                        reqAlert.Params.Reverse = 1;

                        var vAlert = await App.talmenexManager.SendRequestGetDeviceEvents(reqAlert);
                        if (vAlert.Status == 999)
                        {
                            vAlert = await App.talmenexManager.SendRequestGetDeviceEvents(reqAlert);
                        }
                        if (vAlert.Status == 0)
                        {

                            AlertItem alertItem = null;

                            foreach (var item in vAlert.Data)
                            {

                                alertItem = new AlertItem();
                                alertItem.TipoCella = AlertCellaType.AllarmeCell;
                                alertItem.CustomerFirstname = item.CustomerFirstname;
                                alertItem.CustomerName = item.CustomerLastname;
                                alertItem.Title = item.Type;

                                alertItem.Description = item.Description;
                                if (item.IsRestore != 0)
                                {
                                    alertItem.Description += " " + AppResources.Restore_Text;
                                }
                                alertItem.DeviceName = item.DeviceName;

                                alertItem.CustomerMobile = item.CustomerMobile;
                                alertItem.CustomerPhone = item.CustomerPhone;

                                alertItem.Id = item.Id;
                                alertItem.DeviceId = item.DeviceId;
                                alertItem.EventDate = item.EventDate;
                                alertItem.EventLocalDate = item.EventLocalDate;
                                alertItem.Category = item.Category;

                                // Alarm rows are red, with a different glyph from fault rows. The
                                // paging rules below are the same as in the fault branch.
                                alertItem.BackgroundColor = App.colBgRed;
                                alertItem.Image = "\uE7F4";

                                AlertItems.Add(alertItem);

                            }

                            if (vAlert.Data.Count > 0)
                            {
                                if (vAlert.Data.Count < reqAlert.Params.Limit)
                                {
                                    isFiniti = true;
                                }

                                RefreshGroupedAlert();

                                // Same cursor step as for faults: the last Id minus one becomes
                                // the next StartId.
                                startId = vAlert.Data.ElementAt(vAlert.Data.Count - 1).Id - 1;
                            }
                            else
                            {
                                isFiniti = true;
                            }

                        }
                        else if (vAlert.Status == 19)
                        {
                            MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                            IsBusy = false;
                            return;
                        }
                        else
                        {
                            await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "GetDeviceEvents 2: " + vAlert.ErrMsg, AppResources.ContinuaText);
                        }

                        break;

                    // Requests non-archived devices and keeps only those whose NetworkStatus is
                    // neither 0 nor 4. There is no paging, so the whole list arrives in one call.
                    case AlertCellaType.OffLineCell:
                        ReqGenerico reqOff = new ReqGenerico();
                        reqOff.Node = "";
                        reqOff.Name = AppResources.CFBundleDisplayName;
                        reqOff.ClientIP = "";
                        reqOff.ClientId = Settings.ClientId;
                        reqOff.Token = Settings.Token;
                        reqOff.Method = "GetDevices";
                        reqOff.Params = new Params();
                        reqOff.Params.ArchivedStatus = 0;

                        var vOff = await App.talmenexManager.SendRequestGetDevices(reqOff);
                        if (vOff.Status == 999)
                        {
                            vOff = await App.talmenexManager.SendRequestGetDevices(reqOff);
                        }
                        if (vOff.Status == 0)
                        {

                            AlertItem alertItem = null;

                            foreach (var item in vOff.Data)
                            {
                                // For example, a device with NetworkStatus 2 is listed, and
                                // devices with 0 or 4 are skipped.
                                if (item.NetworkStatus != 0 && item.NetworkStatus != 4)
                                {

                                    alertItem = new AlertItem();
                                    // Offline rows are tagged InstallazioneCell, not OffLineCell,
                                    // and ShowAdd is false, so they carry no add action.
                                    alertItem.TipoCella = AlertCellaType.InstallazioneCell;

                                    alertItem.NetworkStatus = (NetWorkStatusType)item.NetworkStatus;

                                    // The title joins name, model family and model number, for
                                    // example "Hall (AB12)" from Hall, AB and 12, with no
                                    // separator between family and number.
                                    alertItem.Title = item.Name + " (" + item.ModelFamily + item.ModelNumber + ")";
                                    alertItem.DeviceId = item.Id;
                                    alertItem.CustomerId = item.CustomerId;
                                    alertItem.ShowAdd = false;
                                    alertItem.Description = "FW: " + item.FirmwareVersionMajor + "." + item.FirmwareVersionMinor + Environment.NewLine + "SN: " + item.SerialNumber;

                                    // The last communication time, converted to local time, goes
                                    // into EnrollDate, so RefreshGroupedInstall sorts and groups
                                    // these rows by last contact. Without a value, EnrollDate
                                    // keeps its default.
                                    if (item.LastCommunicationDate.HasValue)
                                        alertItem.EnrollDate = item.LastCommunicationDate.Value.ToLocalTime();

                                    alertItem.BackgroundColor = App.colBgRed;
                                    alertItem.Image = "\uF1BF";

                                    AlertItems.Add(alertItem);
                                }

                            }
                            // Regrouping runs even when no device passed the filter, so
                            // AlertGrouped then becomes empty.
                            RefreshGroupedInstall();

                            // One call returns the whole device list, so nothing further can be
                            // loaded.
                            isFiniti = true;
                        }
                        else if (vOff.Status == 19)
                        {
                            MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                            IsBusy = false;
                            return;
                        }
                        else
                        {
                            await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "GetDevices 3: " + vOff.ErrMsg, AppResources.ContinuaText);
                        }

                        break;
                    // Installations and sharing share one GetDevices request. Only installations
                    // send CustomerId 0, while sharing leaves CustomerId unset.
                    case AlertCellaType.InstallazioneCell:
                    case AlertCellaType.ShareCell:
                        ReqGenerico reqInst = new ReqGenerico();
                        reqInst.Node = "";
                        reqInst.Name = AppResources.CFBundleDisplayName;
                        reqInst.ClientIP = "";
                        reqInst.ClientId = Settings.ClientId;
                        reqInst.Token = Settings.Token;
                        reqInst.Method = "GetDevices";
                        reqInst.Params = new Params();


                        if (tipoCella == AlertCellaType.InstallazioneCell)
                            reqInst.Params.CustomerId = 0;

                        reqInst.Params.ArchivedStatus = 0;

                        var vInst = await App.talmenexManager.SendRequestGetDevices(reqInst);
                        if (vInst.Status == 999)
                        {
                            vInst = await App.talmenexManager.SendRequestGetDevices(reqInst);
                        }
                        if (vInst.Status == 0)
                        {

                            AlertItem alertItem = null;

                            foreach (var item in vInst.Data)
                            {

                                // An item is created for every device but added only if it passes
                                // the test below: all devices for installations, and only devices
                                // with CanBindUsers 1 for sharing.
                                alertItem = new AlertItem();

                                if (tipoCella == AlertCellaType.InstallazioneCell || (tipoCella == AlertCellaType.ShareCell && item.CanBindUsers == 1))
                                {
                                    alertItem.TipoCella = tipoCella;
                                    alertItem.CanBindUsers = (item.CanBindUsers == 1);

                                    // Installation rows show the add action. CanBindUsers is then
                                    // forced false for them, so it can be true only on share rows.
                                    alertItem.ShowAdd = (tipoCella == AlertCellaType.InstallazioneCell)
                                        ;
                                    if (tipoCella != AlertCellaType.ShareCell)
                                    {
                                        alertItem.CanBindUsers = false;
                                    }
                                    alertItem.Title = item.Name;
                                    alertItem.DeviceId = item.Id;

                                    alertItem.Description = item.Description;
                                    alertItem.EnrollDate = item.EnrollDate;

                                    // Share rows are purple and installation rows blue. Both use
                                    // the same device icon.
                                    if (tipoCella == AlertCellaType.ShareCell)
                                    {
                                        alertItem.BackgroundColor = App.colBgPurple;
                                    }
                                    else
                                    {
                                        alertItem.BackgroundColor = App.colBgBlu;
                                    }

                                    alertItem.Image = "\uF1BF";

                                    AlertItems.Add(alertItem);
                                }
                            }
                            RefreshGroupedInstall();

                            // As with offline devices, the complete list has been received, so
                            // paging ends here.
                            isFiniti = true;
                        }
                        else if (vInst.Status == 19)
                        {
                            MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                            IsBusy = false;
                            return;
                        }
                        else
                        {
                            await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "GetDevices 3: " + vInst.ErrMsg, AppResources.ContinuaText);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "AlertVM ExecuteLoadItemsCommand: " + ex.Message, AppResources.ContinuaText);
            }

            // Cleared on every path; the status 19 returns clear it themselves.
            IsBusy = false;
        }
        /// <summary>
        /// Sorts all loaded items newest first by EventDate and groups them by EventDateSort. LINQ
        /// GroupBy keeps the order in which each key first appears, so the group holding the newest
        /// item comes first, and items inside a group stay newest first.
        /// </summary>
        private void RefreshGroupedAlert()
        {
            var grouped = from alert in AlertItems.OrderByDescending(alert => alert.EventDate)
                          group alert by alert.EventDateSort into alertGroup
                          select new Grouping<string, AlertItem>(alertGroup.Key, alertGroup);

            // ReplaceRange swaps the whole grouping in one step. The result always covers every
            // page loaded so far, not just the latest.
            alertGrouped.ReplaceRange(grouped);
        }

        /// <summary>
        /// Uses the same query as RefreshGroupedAlert, because fault rows carry the same EventDate
        /// fields.
        /// </summary>
        private void RefreshGroupedFault()
        {
            var grouped = from alert in AlertItems.OrderByDescending(alert => alert.EventDate)
                          group alert by alert.EventDateSort into alertGroup
                          select new Grouping<string, AlertItem>(alertGroup.Key, alertGroup);

            alertGrouped.ReplaceRange(grouped);
        }
        /// <summary>
        /// Device rows have no event date, so they are ordered by EnrollDate and grouped by
        /// EnrollDateSort. For offline rows, EnrollDate holds the last communication time.
        /// </summary>
        private void RefreshGroupedInstall()
        {
            var grouped = from alert in AlertItems.OrderByDescending(alert => alert.EnrollDate)
                          group alert by alert.EnrollDateSort into alertGroup
                          select new Grouping<string, AlertItem>(alertGroup.Key, alertGroup);

            alertGrouped.ReplaceRange(grouped);
        }

        private Command deleteCommand;
        public Command DeleteCommand => deleteCommand ?? (deleteCommand = new Command(async () => await ExecuteDeleteCommand()));

        /// <summary>
        /// Uses the same connectivity and IsBusy checks as the other commands around a single
        /// completion dialog.
        /// </summary>
        async Task ExecuteDeleteCommand()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText);
                return;
            }
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                await App.dialog.ShowMessage(AppResources.OperazioneCompletataText, "ExecuteDeleteCommand", AppResources.ContinuaText);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "AlertVM ExecuteDeleteCommand: " + ex.Message, AppResources.ContinuaText);
            }

            IsBusy = false;
        }


        private Command bindUtenteCentraleCommand;
        public Command BindUtenteCentraleCommand => bindUtenteCentraleCommand ?? (bindUtenteCentraleCommand = new Command(async () => await ExecuteBindUtenteCentraleCommand()));

        /// <summary>
        /// Links DeviceId to CustomerId through SetCustomerDevice, then asks the other open view
        /// models to reload so they reflect the new link.
        /// </summary>
        async Task ExecuteBindUtenteCentraleCommand()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText);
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
                // Both values come from the plain DeviceId and CustomerId properties, which must
                // be set before the command runs. Nulls are sent as they are.
                reqAssocia.Params.DeviceId = DeviceId;
                reqAssocia.Params.CustomerId = CustomerId;

                // This goes through the generic send method with the method name, unlike the typed
                // calls used elsewhere. The retry on 999 follows the same rule.
                var vAssocia = await App.talmenexManager.SendMetodoGenerico("SetCustomerDevice", reqAssocia);
                if (vAssocia.Status == 999)
                {
                    vAssocia = await App.talmenexManager.SendMetodoGenerico("SetCustomerDevice", reqAssocia);
                }
                if (vAssocia.Status == 0)
                {
                    if (App.vmHome != null)
                    {
                        App.vmHome.RefreshList = true;
                    }
                    // Each view model held in App is refreshed only if it exists. App.vmAlert gets
                    // its flag set and a reload from the first page through RefreshItemsCommand.
                    if (App.vmAlert != null)
                    {
                        App.vmAlert.RefreshList = true;
                        App.vmAlert.RefreshItemsCommand.Execute(null);
                    }
                    if (App.vmDettaglioCliente != null)
                    {
                        App.vmDettaglioCliente.LoadCentraliUtenteCommand.Execute(null);
                    }

                    // Other pages learn that the binding succeeded from this message, which is
                    // sent only after the refresh requests above.
                    MessagingCenter.Send<string>("Ok", "MessageBindUtenteCentraleEffettuato");
                }
                else if (vAssocia.Status == 19)
                {
                    // As in the other commands, an expired-token status ends the method quietly
                    // after the reset message and clears IsBusy here.
                    MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    IsBusy = false;
                    return;
                }
                else
                {
                    await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "SetCustomerDevice: " + vAssocia.ErrMsg, AppResources.ContinuaText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteSaveItemCommand: " + ex.Message, AppResources.ContinuaText);
            }

            IsBusy = false;
        }
    }
}
