/*
 * Loads the installer's SIM cards from a remote manager, sorts each one into a "new", "urgent" or
 * "active" bucket, and publishes them as grouped rows in SimList for the view. Refresh runs
 * GetGetCustomersInfo first, which clears every bucket, fetches the user's cloud ID once and fills
 * Panel with devices. GetSimInfo then builds each Sim, matches it to a device in Panel, flags how
 * it relates to the current user, and calls SimFilter to rebuild SimList for the current
 * TipoFiltro. SimSearch narrows the same buckets by name. On iOS each rebuild assigns a new
 * collection; on Android the existing one is cleared and refilled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using PrilaZa.Data.RemoteType.Response;
using PrilaZa.Models;
using static PrilaZa.Models.Services.ManagementSimItem;
using PrilaZa.Resx;
using PrilaZa.ViewModel;
using MvvmHelpers;
using MvvmHelpers.Commands;
using Xamarin.Forms;
using Command = MvvmHelpers.Commands.Command;

namespace PrilaZa
{
    public class ManagementSimViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field of SimList, the grouped collection the view binds to.
        /// ClearListAfterRefresh clears this instance in place, and on iOS SimFilter and SimSearch
        /// swap in a new instance through the property.
        /// </summary>
        ObservableCollection<SimListGroup> simList = new ObservableCollection<SimListGroup>();
        List<DataGetCustomers> clienteItems = new List<DataGetCustomers>();
        /// <summary>
        /// SIMs with contract state "N" that fell into no urgent condition; filled by GetSimInfo
        /// and read by SimFilter and SimSearch.
        /// </summary>
        List<Sim> simListNew = new List<Sim>();

        /// <summary>
        /// SIMs that are deactivated, retired, purged, in contract state "T" or "E", or expiring in
        /// under 10 days.
        /// </summary>
        List<Sim> simListUrgent = new List<Sim>();

        /// <summary>
        /// Every other SIM from the response: contract not "N" and not urgent.
        /// </summary>
        List<Sim> simListActivat = new List<Sim>();
        /// <summary>
        /// Set only after GetUserInfo returns status 0, so later refreshes skip that request and
        /// keep the ID already stored in Settings.IDCloud.
        /// </summary>
        public bool isAlreadyGetIDCloud = false;
        SimFilterType tipoFiltro;
        /// <summary>
        /// Devices from the last GetDevicesExtended call; GetSimInfo looks up each SIM's Device_Id
        /// here, so it must be filled before SIMs are processed.
        /// </summary>
        public List<DataGetDevicesExtended> Panel = new List<DataGetDevicesExtended>();
        Command filterAllCommand;
        Command filterInstallerCommand;
        Command filterCustomerCommand;
        /// <summary>
        /// Starts true so the refresh indicator is already on while the first load started by the
        /// constructor runs.
        /// </summary>
        bool isRefreshing = true;

        bool nameSim;

        bool isEmpty = false;
        public ICommand RefreshCommand { get; }

        /// <summary>
        /// Refresh is called without awaiting its task, so the constructor returns once the first
        /// awaited request is pending, and the rest of the load finishes later. RefreshCommand is
        /// assigned only after that first call.
        /// </summary>
        public ManagementSimViewModel() : base(null)
        {
            Refresh();
            RefreshCommand = new Command(async () => await Refresh());
        }

        /// <summary>
        /// Filter mode for the list. The setter does not compare with the old value, so setting the
        /// same mode again still rebuilds SimList.
        /// </summary>
        public SimFilterType TipoFiltro
        {
            get
            {
                return tipoFiltro;
            }
            set
            {
                tipoFiltro = value;
                OnPropertyChanged("TipoFiltro");
                // The Task is not awaited; SimFilter contains no await, so its work still finishes
                // before the setter returns.
                SimFilter(value);

            }
        }
        /// <summary>
        /// Each command is created on first access and cached. Running it sets TipoFiltro, so the
        /// setter's SimFilter call rebuilds the list: Tutte shows all SIMs, Installatore only those
        /// the user signed, Clienti only other owners' SIMs.
        /// </summary>
        public Command FilterAllCommand => filterAllCommand ?? (filterAllCommand = new Command(() => TipoFiltro = SimFilterType.Tutte));
        public Command FilterInstallerCommand => filterInstallerCommand ?? (filterInstallerCommand = new Command(() => TipoFiltro = SimFilterType.Installatore));
        public Command FilterCustomerCommand => filterCustomerCommand ?? (filterCustomerCommand = new Command(() => TipoFiltro = SimFilterType.Clienti));

        public ObservableCollection<SimListGroup> SimList
        {
            get { return simList; }
            set { simList = value; OnPropertyChanged("SimList"); }
        }

        public bool NameSim
        {
            get { return nameSim; }
            set
            {
                nameSim = value;
                OnPropertyChanged("NameSim");
            }
        }

        public bool IsRefreshing
        {
            get
            {
                return isRefreshing;
            }
            set
            {
                isRefreshing = value;
                OnPropertyChanged("IsRefreshing");
            }
        }
        public bool IsEmpty
        {
            get
            {
                return isEmpty;
            }
            set
            {
                isEmpty = value;
                OnPropertyChanged("IsEmpty");

            }
        }

        /// <summary>
        /// The order matters. GetGetCustomersInfo clears the buckets and loads Panel, which
        /// GetSimInfo needs to attach device names. Both inner methods catch their own exceptions,
        /// so a failed request leaves a partial or empty list and does not throw out of here.
        /// </summary>
        public async Task Refresh()
        {
            try
            {

                IsRefreshing = true;
                await GetGetCustomersInfo();
                await GetSimInfo();

                IsRefreshing = false;
            }
            catch (Exception ex)
            {
                System.Console.Write(ex.Message);
            }
        }

        /// <summary>
        /// Turns each record of the SIM response into a Sim and adds it to exactly one bucket, then
        /// rebuilds SimList. The IsBusy check makes a call that overlaps a running load return at
        /// once, with no changes.
        /// </summary>
        public async Task GetSimInfo()
        {
            try
            {
                if (IsBusy)
                    return;
                IsBusy = true;

                var response = await App.talmenexManager.GetSimInfo();

                var responseMod = new RespSimList();
                responseMod.Status = response.Status;
                responseMod.ErrMsg = response.ErrMsg;
                responseMod.ts = response.ts;
                responseMod.Data = new List<Sim>();


                // If the response has no Data, reading Count throws. The catch below then resets
                // IsBusy and sets IsEmpty from whatever SimList holds.
                for (int i = 0; i < response.Data.Count; i++)
                {
                    bool tempNew = false;
                    bool tempUrg = false;

                    bool isAlreadyFind = false;
                    // TimeSpan.Days truncates toward zero, so an expiry 3 days and 12 hours ahead
                    // counts as 3 days. Expired dates give negative values.
                    var expiration = Convert.ToDateTime(response.Data[i].ExpirationDate) - DateTime.Today;
                    // Urgent means fewer than 10 whole days left and a contract not in state "N".
                    // Example: 7 days left with state "A" is urgent. Already expired with state
                    // "A" is also urgent, because any negative day count is below 10.
                    tempUrg = expiration.Days < 10 && response.Data[i].ContractState != "N";
                    // The dates are parsed and then turned back into strings with ToString(), so
                    // their text follows the device's current culture. A value that cannot be
                    // converted throws and ends the whole loop in the catch, so no later SIM is
                    // added.
                    var sim = new Sim
                    {
                        Iccid = response.Data[i].Iccid,
                        Name = response.Data[i].Name,
                        Imei = response.Data[i].Imei,
                        State = response.Data[i].State,
                        Installer_Id = response.Data[i].Installer_Id,
                        Owner_Id = response.Data[i].Owner_Id,
                        Note = response.Data[i].Note,
                        ContractState = response.Data[i].ContractState,

                        ExpirationDate = Convert.ToDateTime(response.Data[i].ExpirationDate).ToString(),
                        InstallerEmail = Settings.Email,
                        LastRenewalDate = Convert.ToDateTime(response.Data[i].LastRenewalDate).ToString(),
                        StartDateContrat = Convert.ToDateTime(response.Data[i].StartDate).ToString()
                    };



                    var scadenzaspazzo = Convert.ToDateTime(response.Data[i].ExpirationDate) - DateTime.Today;
                    // Only the Sim's ContractState changes to "E". The urgent test below reads the
                    // response value, but such a SIM is already urgent through tempUrg, because
                    // its day count is negative.
                    if (scadenzaspazzo.Days < 0 && sim.ContractState == "A")
                        sim.ContractState = "E";

                    sim.MSISDN = response.Data[i].MSISDN;
                    // Only the value 1 counts as a valid IMEI; any other number gives false.
                    sim.ImeiOk = response.Data[i].ImeiOk == 1 ? true : false;
                    sim.Signatory_Id = response.Data[i].Signatory_Id;
                    sim.SignatoryName = response.Data[i].SignatoryName;
                    sim.Operator_Id = response.Data[i].Operator_Id;
                    sim.OperatorName = response.Data[i].OperatorName;
                    sim.Owner_Firstname = response.Data[i].Owner_Firstname;
                    sim.Owner_Lastname = response.Data[i].Owner_Lastname;
                    sim.OwnerEmail = response.Data[i].Owner_Email;
                    sim.Owner_Company = response.Data[i].Owner_Company;
                    sim.Owner_Role = response.Data[i].Owner_Role;
                    sim.InstallIsOwner = false;
                    // Built before the owner is known to exist. The branches below set it to null
                    // when Owner_Id is null.
                    sim.OwnerName = sim.Owner_Firstname + " " + sim.Owner_Lastname;
                    sim.IsWaiting = false;
                    sim.ThereIsSignatory = response.Data[i].Signatory_Id != null ? true : false;
                    sim.InstallerIsOwnerButNotSignature = false;
                    // Linear search of Panel in which the first device with the same ID wins. A
                    // null Device_Id never matches, so such SIMs take the fallback below.
                    foreach (var panImp in Panel)
                    {

                        if (response.Data[i].Device_Id == panImp.DeviceId && response.Data[i].Device_Id != null)
                        {
                            sim.DeviceId = panImp.DeviceId;
                            sim.DeviceName = panImp.Name;
                            sim.SerialNumberDevice = panImp.SerialNumber;
                            // A device with no name shows its serial number instead.
                            if (panImp.Name == null)
                            {
                                sim.DeviceName = panImp.SerialNumber;
                            }
                            isAlreadyFind = true;
                            break;
                        }

                    }
                    // SIMs with no matching device get DeviceId 0 and the same fixed label for
                    // both name and serial.
                    if (!isAlreadyFind)
                    {
                        sim.DeviceId = 0;
                        sim.DeviceName = "Nessun impianto associato";
                        sim.SerialNumberDevice = "Nessun impianto associato";
                    }

                    // Urgent bucket. Besides tempUrg, any of these states or contract codes puts a
                    // SIM here whatever its expiry date. A "N" SIM can land here through its
                    // device state, and it is then marked waiting below.
                    if (response.Data[i].State == "DEACTIVATED" || response.Data[i].State == "RETIRED"
                        || response.Data[i].State == "PURGED" || response.Data[i].ContractState == "T"
                        || response.Data[i].ContractState == "E" || tempUrg == true)
                    {
                        sim.IsWaiting = false;
                        sim.SimExpiration = tempUrg;
                        // The text is the Status_Sim_3 resource, the signed day count, then
                        // Status_Sim_10. For example, 7 days left gives "<Status_Sim_3> 7
                        // <Status_Sim_10>"; expired SIMs show a negative number.
                        sim.DayToExpirationSim = AppResources.Status_Sim_3 + " " + Convert.ToDateTime(response.Data[i].ExpirationDate).Subtract(DateTime.Today).Days + " " +
                            AppResources.Status_Sim_10;
                        // Settings.IDCloud comes from GetGetCustomersInfo. A signatory equal to it
                        // means the current user signed this SIM's contract, which the
                        // Installatore filter selects on.
                        if (response.Data[i].Signatory_Id != null && response.Data[i].Signatory_Id == Settings.IDCloud)
                        {
                            sim.InstallIsOwner = true;

                        }
                        else
                        {
                            // The owner is the installer, but the current user is not the
                            // signatory. The Clienti filter uses this flag to exclude the SIM.
                            if (response.Data[i].Owner_Id != null && response.Data[i].Owner_Id == response.Data[i].Installer_Id)
                            {
                                sim.InstallerIsOwnerButNotSignature = true;

                            }
                        }
                        // With no owner, the owner fields are cleared and InstallIsOwner is forced
                        // back to false even if the signatory test set it. Clienti also drops
                        // these SIMs through its Owner_Id check.
                        if (response.Data[i].Owner_Id == null)
                        {
                            sim.OwnerEmail = null;
                            sim.InstallIsOwner = false;
                            sim.OwnerName = null;
                        }
                        else if ((response.Data[i].ContractState == "N") && (response.Data[i].Owner_Id != null))
                        {

                            sim.IsWaiting = true;
                        }
                        simListUrgent.Add(sim);
                    }
                    else
                    {
                        // Not urgent and contract "N": new bucket. These SIMs never get
                        // InstallIsOwner, so the Installatore filter never shows them.
                        if (response.Data[i].ContractState == "N")
                        {

                            sim.SimExpiration = false;



                            // New contracts show a fixed 365 days instead of a value computed from
                            // the expiry date.
                            sim.DayToExpirationSim = AppResources.Status_Sim_3 + " " + "365" + " " + AppResources.Status_Sim_10;

                            if (response.Data[i].Owner_Id == null)
                            {
                                sim.IsWaiting = false;
                                sim.OwnerEmail = null;
                                sim.OwnerName = null;
                            }
                            else
                            {
                                // An owner has been assigned to a new contract, so the SIM is
                                // shown as waiting.
                                tempNew = true;
                                sim.IsWaiting = tempNew;
                                if (response.Data[i].Owner_Id == response.Data[i].Installer_Id)
                                {
                                    sim.InstallerIsOwnerButNotSignature = true;
                                }
                            }


                            simListNew.Add(sim);

                        }
                        else
                        {

                            // Always false here, because a true tempUrg would have sent the SIM to
                            // the urgent branch.
                            sim.SimExpiration = tempUrg;

                            sim.DayToExpirationSim = AppResources.Status_Sim_3 + " " + Convert.ToDateTime(response.Data[i].ExpirationDate).Subtract(DateTime.Today).Days + " " +
                                AppResources.Status_Sim_10;

                            sim.IsWaiting = false;
                            if (response.Data[i].Owner_Id == null)
                            {

                                sim.OwnerEmail = null;
                                sim.InstallIsOwner = false;
                                sim.OwnerName = null;
                            }
                            else
                            {
                                if (response.Data[i].Signatory_Id != null && response.Data[i].Signatory_Id == Settings.IDCloud)
                                {
                                    sim.InstallIsOwner = true;
                                }
                                else
                                {
                                    // Unlike the urgent branch, this flag also needs a signatory
                                    // to be present. An owned SIM with no signatory gets neither
                                    // flag and counts as a customer SIM under Clienti.
                                    if (response.Data[i].Signatory_Id != null && response.Data[i].Owner_Id == response.Data[i].Installer_Id)
                                    {
                                        sim.InstallerIsOwnerButNotSignature = true;
                                    }
                                }
                            }

                            simListActivat.Add(sim);


                        }


                    }




                }

                // Rebuilds SimList from the freshly filled buckets while IsBusy is still true.
                // IsEmpty is then based on the filtered view, so a filter that hides every SIM
                // also reports empty.
                await SimFilter(TipoFiltro);
                IsEmpty = (SimList.Count == 0) ? true : false;

                IsBusy = false;
            }
            catch (Exception ex)
            {
                // IsBusy must be reset on failure too, otherwise the guard above would block every
                // later load.
                System.Console.WriteLine(ex.Message);
                IsEmpty = (SimList.Count == 0) ? true : false;
                IsBusy = false;
            }
        }

        /// <summary>
        /// Prepares a load: it clears all buckets and Panel, resolves the user's cloud ID once, and
        /// loads the extended device list into Panel. It shares the IsBusy guard with GetSimInfo,
        /// so Refresh must await it fully before starting GetSimInfo.
        /// </summary>
        public async Task GetGetCustomersInfo()
        {
            try
            {
                if (IsBusy)
                    return;
                IsBusy = true;


                // Runs only when this call passes the busy guard, so an overlapping call neither
                // clears nor reloads anything.
                ClearListAfterRefresh();

                if (!isAlreadyGetIDCloud)
                {
                    ReqGenerico reqUserInfo = new ReqGenerico();
                    reqUserInfo.Node = "";
                    reqUserInfo.Name = AppResources.CFBundleDisplayName;
                    reqUserInfo.ClientIP = "";
                    reqUserInfo.ClientId = Settings.ClientId;
                    reqUserInfo.Token = Settings.Token;
                    reqUserInfo.Method = "GetUserInfo";


                    var respUserInfo = await App.talmenexManager.SendRequestGetUserInfo(reqUserInfo);
                    // A status of 999 triggers one retry with the same request. Any status other
                    // than 0 after that leaves IDCloud and the flag unchanged, so the next refresh
                    // asks again.
                    if (respUserInfo.Status == 999)
                        respUserInfo = await App.talmenexManager.SendRequestGetUserInfo(reqUserInfo);

                    if (respUserInfo.Status == 0)
                    {
                        Settings.IDCloud = respUserInfo.Data.Id;
                        isAlreadyGetIDCloud = true;
                    }
                }




                ReqGenerico reqDevices = new ReqGenerico();
                reqDevices.Node = "";
                reqDevices.Name = AppResources.CFBundleDisplayName;
                reqDevices.ClientIP = "";
                reqDevices.ClientId = Settings.ClientId;
                reqDevices.Token = Settings.Token;
                reqDevices.Method = "GetDevicesExtended";
                reqDevices.Params = new Params();
                reqDevices.Params.Info = 1;
                // An empty ID array is sent with Info = 1; the reply's Data is read as a
                // collection keyed by something whose values are the devices.
                reqDevices.Params.DeviceIds = new int[0];

                var respPanelExt = await App.talmenexManager.SendRequestGetDevicesExtended(reqDevices);

                // A null Data leaves Panel empty, so every SIM then gets the no-device label.
                if (respPanelExt.Data != null)
                {
                    foreach (DataGetDevicesExtended dataa in respPanelExt.Data.Values)
                    {
                        Panel.Add(dataa);
                    }
                }



                IsBusy = false;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                IsBusy = false;
            }
        }


        /// <summary>
        /// Empties the displayed groups, all three buckets, the customer list and Panel. Clearing
        /// simList in place raises the collection's own change event rather than a SimList property
        /// change.
        /// </summary>
        public void ClearListAfterRefresh()
        {
            simList.Clear();
            simListActivat.Clear();
            simListNew.Clear();
            simListUrgent.Clear();
            clienteItems.Clear();
            Panel.Clear();
        }
        /// <summary>
        /// Rebuilds SimList from the three buckets for one filter mode. Groups are always added in
        /// the order new, urgent, active, and an empty group is left out. The method is marked
        /// async but never awaits, so it runs to completion synchronously. Platforms other than iOS
        /// and Android leave SimList unchanged but still reset IsRefreshing.
        /// </summary>
        public async Task SimFilter(SimFilterType filter)
        {

            // Reads the field, not the property, so a change notification is raised only when the
            // indicator actually turns on.
            if (!isRefreshing)
            {
                IsRefreshing = true;
            }
            switch (filter)
            {
                case SimFilterType.Tutte:
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        // iOS builds the whole collection first and assigns it once, so the view
                        // gets one property change instead of a clear followed by several adds.
                        var tempSimList = new ObservableCollection<SimListGroup>();

                        if (simListNew.Count > 0)
                        {
                            // In Tutte the bucket list itself is handed to the group, not a
                            // filtered ToList copy as in the other modes.
                            tempSimList.Add(new SimListGroup(AppResources.NewSimTitleGrouped, simListNew));
                        }
                        if (simListUrgent.Count > 0)
                        {
                            tempSimList.Add(new SimListGroup(AppResources.UrgentSimTitleGrouped, simListUrgent));
                        }


                        try
                        {
                            if (simListActivat.Count > 0)
                            {
                                tempSimList.Add(new SimListGroup(AppResources.ActiveSimTitleGrouped, simListActivat));
                            }

                        }
                        catch (Exception ex)
                        {
                            System.Console.Write(ex.Message);
                        }
                        SimList = tempSimList;
                    }
                    else if (Device.RuntimePlatform == Device.Android)
                    {
                        // Android reuses the bound collection: one reset event from Clear, then
                        // one add event per non-empty group.
                        SimList.Clear();
                        if (simListNew.Count > 0)
                        {
                            SimList.Add(new SimListGroup(AppResources.NewSimTitleGrouped, simListNew));
                        }
                        if (simListUrgent.Count > 0)
                        {
                            SimList.Add(new SimListGroup(AppResources.UrgentSimTitleGrouped, simListUrgent));
                        }

                        try
                        {
                            if (simListActivat.Count > 0)
                            {
                                SimList.Add(new SimListGroup(AppResources.ActiveSimTitleGrouped, simListActivat));
                            }

                        }
                        catch (Exception ex)
                        {
                            System.Console.Write(ex.Message);
                        }

                    }
                    break;
                case SimFilterType.Installatore:
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        var tempSimList = new ObservableCollection<SimListGroup>();

                        // Installatore keeps only SIMs whose signatory is the current user. Since
                        // new SIMs never get that flag, this group stays empty in practice.
                        var newSim = simListNew.Where(sim => sim.InstallIsOwner == true).ToList();
                        if (newSim.Count > 0)
                        {
                            tempSimList.Add(new SimListGroup(AppResources.NewSimTitleGrouped, newSim));
                        }
                        var urgSim = simListUrgent.Where(sim => sim.InstallIsOwner == true).ToList();
                        if (urgSim.Count > 0)
                        {
                            tempSimList.Add(new SimListGroup(AppResources.UrgentSimTitleGrouped, urgSim));
                        }
                        var actSim = simListActivat.Where(sim => sim.InstallIsOwner == true).ToList();
                        if (actSim.Count > 0)
                        {
                            tempSimList.Add(new SimListGroup(AppResources.ActiveSimTitleGrouped, actSim));
                        }
                        SimList = tempSimList;
                    }
                    else if (Device.RuntimePlatform == Device.Android)
                    {
                        SimList.Clear();
                        var newSim = simListNew.Where(sim => sim.InstallIsOwner == true).ToList();
                        if (newSim.Count > 0)
                        {
                            SimList.Add(new SimListGroup(AppResources.NewSimTitleGrouped, newSim));
                        }
                        var urgSim = simListUrgent.Where(sim => sim.InstallIsOwner == true).ToList();
                        if (urgSim.Count > 0)
                        {
                            SimList.Add(new SimListGroup(AppResources.UrgentSimTitleGrouped, urgSim));
                        }
                        var actSim = simListActivat.Where(sim => sim.InstallIsOwner == true).ToList();
                        if (actSim.Count > 0)
                        {
                            SimList.Add(new SimListGroup(AppResources.ActiveSimTitleGrouped, actSim));
                        }
                    }
                    break;
                case SimFilterType.Clienti:
                    if (Device.RuntimePlatform == Device.iOS)
                    {

                        var tempSimList = new ObservableCollection<SimListGroup>();
                        // Clienti keeps SIMs that the current user did not sign, that have an
                        // owner, and whose owner is not the installer without a signature.
                        // Example: an owned SIM signed by someone else, with Owner_Id different
                        // from Installer_Id, is kept.
                        var newSim = simListNew.Where(sim => sim.InstallIsOwner != true && sim.Owner_Id != null && sim.InstallerIsOwnerButNotSignature != true).ToList();
                        if (newSim.Count > 0)
                        {
                            tempSimList.Add(new SimListGroup(AppResources.NewSimTitleGrouped, newSim));
                        }
                        var urgSim = simListUrgent.Where(sim => sim.InstallIsOwner != true && sim.Owner_Id != null && sim.InstallerIsOwnerButNotSignature != true).ToList();
                        if (urgSim.Count > 0)
                        {
                            tempSimList.Add(new SimListGroup(AppResources.UrgentSimTitleGrouped, urgSim));
                        }
                        var actSim = simListActivat.Where(sim => sim.InstallIsOwner != true && sim.Owner_Id != null && sim.InstallerIsOwnerButNotSignature != true).ToList();
                        if (actSim.Count > 0)
                        {
                            tempSimList.Add(new SimListGroup(AppResources.ActiveSimTitleGrouped, actSim));
                        }
                        SimList = tempSimList;
                    }
                    else if (Device.RuntimePlatform == Device.Android)
                    {
                        SimList.Clear();
                        var newSim = simListNew.Where(sim => sim.InstallIsOwner != true && sim.Owner_Id != null && sim.InstallerIsOwnerButNotSignature != true).ToList();
                        if (newSim.Count > 0)
                        {
                            SimList.Add(new SimListGroup(AppResources.NewSimTitleGrouped, newSim));
                        }
                        var urgSim = simListUrgent.Where(sim => sim.InstallIsOwner != true && sim.Owner_Id != null && sim.InstallerIsOwnerButNotSignature != true).ToList();
                        if (urgSim.Count > 0)
                        {
                            SimList.Add(new SimListGroup(AppResources.UrgentSimTitleGrouped, urgSim));
                        }
                        var actSim = simListActivat.Where(sim => sim.InstallIsOwner != true && sim.Owner_Id != null && sim.InstallerIsOwnerButNotSignature != true).ToList();
                        if (actSim.Count > 0)
                        {
                            SimList.Add(new SimListGroup(AppResources.ActiveSimTitleGrouped, actSim));
                        }
                    }
                    break;

                default:
                    // An enum value with no case only turns the indicator off and leaves SimList
                    // as it was.
                    IsRefreshing = false;
                    return;

            }
            // This goes through the property, so an IsRefreshing change notification is
            // raised here.
            IsRefreshing = false;


        }
        /// <summary>
        /// Filters the buckets by SIM name within the current filter mode, using the same group
        /// order and platform split as SimFilter. Name.Contains is an ordinal, case-sensitive
        /// match, so "Casa" matches "Casa Rossi" but not "casa rossi". SIMs with a null Name are
        /// never matched. Unlike SimFilter, this method does not touch IsRefreshing.
        /// </summary>
        public async Task SimSearch(string searchText)
        {
            // Null or empty text restores the unsearched view for the current filter. The returned
            // task is not awaited, but SimFilter finishes synchronously.
            if (string.IsNullOrEmpty(searchText))
            {
                SimFilter(TipoFiltro);
                return;
            }


            if (Device.RuntimePlatform == Device.iOS)
            {
                // TipoFiltro values other than the three handled here leave this collection empty,
                // so on iOS the list is shown empty.
                var tempSimList = new ObservableCollection<SimListGroup>();
                if (TipoFiltro == SimFilterType.Tutte)
                {
                    var newSim = simListNew.Where(sim => sim.Name != null && sim.Name.Contains(searchText)).ToList();
                    if (newSim.Count > 0)
                    {
                        tempSimList.Add(new SimListGroup(AppResources.NewSimTitleGrouped, newSim));
                    }
                    var urgSim = simListUrgent.Where(sim => sim.Name != null && sim.Name.Contains(searchText)).ToList();
                    if (urgSim.Count > 0)
                    {
                        tempSimList.Add(new SimListGroup(AppResources.UrgentSimTitleGrouped, urgSim));
                    }
                    var actSim = simListActivat.Where(sim => sim.Name != null && sim.Name.Contains(searchText)).ToList();
                    if (actSim.Count > 0)
                    {
                        tempSimList.Add(new SimListGroup(AppResources.ActiveSimTitleGrouped, actSim));
                    }

                }
                else if (TipoFiltro == SimFilterType.Installatore)
                {
                    var newSim = simListNew.Where(sim => sim.Name != null && sim.Name.Contains(searchText) && sim.InstallIsOwner == true).ToList();
                    if (newSim.Count > 0)
                    {
                        tempSimList.Add(new SimListGroup(AppResources.NewSimTitleGrouped, newSim));
                    }
                    var urgSim = simListUrgent.Where(sim => sim.Name != null && sim.Name.Contains(searchText) && sim.InstallIsOwner == true).ToList();
                    if (urgSim.Count > 0)
                    {
                        tempSimList.Add(new SimListGroup(AppResources.UrgentSimTitleGrouped, urgSim));
                    }
                    var actSim = simListActivat.Where(sim => sim.Name != null && sim.Name.Contains(searchText) && sim.InstallIsOwner == true).ToList();
                    if (actSim.Count > 0)
                    {
                        tempSimList.Add(new SimListGroup(AppResources.ActiveSimTitleGrouped, actSim));
                    }

                }
                else if (TipoFiltro == SimFilterType.Clienti)
                {
                    // As in SimFilter, the customer search keeps only SIMs that have an owner.
                    var newSim = simListNew.Where(sim => sim.Name != null && sim.Name.Contains(searchText) && sim.InstallIsOwner != true && sim.Owner_Id != null && sim.InstallerIsOwnerButNotSignature != true).ToList();
                    if (newSim.Count > 0)
                    {
                        tempSimList.Add(new SimListGroup(AppResources.NewSimTitleGrouped, newSim));
                    }
                    var urgSim = simListUrgent.Where(sim => sim.Name != null && sim.Name.Contains(searchText) && sim.InstallIsOwner != true && sim.Owner_Id != null && sim.InstallerIsOwnerButNotSignature != true).ToList();
                    if (urgSim.Count > 0)
                    {
                        tempSimList.Add(new SimListGroup(AppResources.UrgentSimTitleGrouped, urgSim));
                    }
                    var actSim = simListActivat.Where(sim => sim.Name != null && sim.Name.Contains(searchText) && sim.InstallIsOwner != true && sim.Owner_Id != null && sim.InstallerIsOwnerButNotSignature != true).ToList();
                    if (actSim.Count > 0)
                    {
                        tempSimList.Add(new SimListGroup(AppResources.ActiveSimTitleGrouped, actSim));
                    }

                }
                SimList = tempSimList;
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                // The list is cleared before the mode is checked, so on Android an unhandled
                // TipoFiltro leaves it empty as well.
                SimList.Clear();
                if (TipoFiltro == SimFilterType.Tutte)
                {
                    var newSim = simListNew.Where(sim => sim.Name != null && sim.Name.Contains(searchText)).ToList();
                    if (newSim.Count > 0)
                    {
                        SimList.Add(new SimListGroup(AppResources.NewSimTitleGrouped, newSim));
                    }
                    var urgSim = simListUrgent.Where(sim => sim.Name != null && sim.Name.Contains(searchText)).ToList();
                    if (urgSim.Count > 0)
                    {
                        SimList.Add(new SimListGroup(AppResources.UrgentSimTitleGrouped, urgSim));
                    }
                    var actSim = simListActivat.Where(sim => sim.Name != null && sim.Name.Contains(searchText)).ToList();
                    if (actSim.Count > 0)
                    {
                        SimList.Add(new SimListGroup(AppResources.ActiveSimTitleGrouped, actSim));
                    }
                }
                else if (TipoFiltro == SimFilterType.Installatore)
                {
                    var newSim = simListNew.Where(sim => sim.Name != null && sim.Name.Contains(searchText) && sim.InstallIsOwner == true).ToList();
                    if (newSim.Count > 0)
                    {
                        SimList.Add(new SimListGroup(AppResources.NewSimTitleGrouped, newSim));
                    }
                    var urgSim = simListUrgent.Where(sim => sim.Name != null && sim.Name.Contains(searchText) && sim.InstallIsOwner == true).ToList();
                    if (urgSim.Count > 0)
                    {
                        SimList.Add(new SimListGroup(AppResources.UrgentSimTitleGrouped, urgSim));
                    }
                    var actSim = simListActivat.Where(sim => sim.Name != null && sim.Name.Contains(searchText) && sim.InstallIsOwner == true).ToList();
                    if (actSim.Count > 0)
                    {
                        SimList.Add(new SimListGroup(AppResources.ActiveSimTitleGrouped, actSim));
                    }

                }
                else if (TipoFiltro == SimFilterType.Clienti)
                {
                    var newSim = simListNew.Where(sim => sim.Name != null && sim.Name.Contains(searchText) && sim.InstallIsOwner != true && sim.Owner_Id != null && sim.InstallerIsOwnerButNotSignature != true).ToList();
                    if (newSim.Count > 0)
                    {
                        SimList.Add(new SimListGroup(AppResources.NewSimTitleGrouped, newSim));
                    }
                    var urgSim = simListUrgent.Where(sim => sim.Name != null && sim.Name.Contains(searchText) && sim.InstallIsOwner != true && sim.Owner_Id != null && sim.InstallerIsOwnerButNotSignature != true).ToList();
                    if (urgSim.Count > 0)
                    {
                        SimList.Add(new SimListGroup(AppResources.UrgentSimTitleGrouped, urgSim));
                    }
                    var actSim = simListActivat.Where(sim => sim.Name != null && sim.Name.Contains(searchText) && sim.InstallIsOwner != true && sim.Owner_Id != null && sim.InstallerIsOwnerButNotSignature != true).ToList();
                    if (actSim.Count > 0)
                    {
                        SimList.Add(new SimListGroup(AppResources.ActiveSimTitleGrouped, actSim));
                    }
                }
            }





        }
    }

}
