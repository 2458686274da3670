/*
 * Loads the account's alarm panels into a list filtered to one panel family and terminal count,
 * then groups them by enrollment for display. LoadItemsCommand runs ExecuteLoadItemsCommand, which
 * chooses an offline or online path from the network state and Settings.IsInternetRequired.
 * Online, it sends a GetDevices request, maps each device's ModelFamily and ModelNumber strings to
 * enum values, keeps only devices that match TipoCentraleRequired and NumeroTerminaliRequired, and
 * fills AlertItems. Both paths end in RefreshGroupedInstall, which rebuilds AlertGrouped from
 * AlertItems, so AlertItems has to be filled first. IsBusy, RefreshList and IsGruppo are set
 * around the load for the bound view.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;
using PrilaZa.Resx;
using Xamanimation;
using MvvmHelpers;

namespace PrilaZa
{
    public class WizardIntroStep4ViewModel : ViewModel.ViewModelBaseWizard
    {
        #region variabili
        private ListView _listView;
        private int? _idTerminaleCloud;
        private String _modelFamilySelected;
        private String _serialNumberSelected;
        private String _firmwareVersionMajorSelected;
        private String _firmwareVersionMinorSelected;
        private int _netWorkStatusSelected;
        private String _modelNumberSelected;
        private ModelloCentraleType _tipoCentraleSelected;
        /// <summary>
        /// Together with _numeroTerminaliRequired this is the filter the online load applies: a
        /// device is kept only if both its mapped family and its mapped terminal count equal these
        /// two values.
        /// </summary>
        private ModelloCentraleType _tipoCentraleRequired;
        private NumeroTerminaliCentraleType _numeroTerminaliRequired;
        private NumeroTerminaliCentraleType _numeroTerminaliSelected;
        private bool refreshList;
        private bool isGruppo;
        private bool isFiniti = false;
        private int? deviceId;
        private ProgrammazioneCentraleCellaItem selectedWizardItem;
        #endregion

        public WizardIntroStep4ViewModel() : base()
        {

            _idTerminaleCloud = null;
        }


        #region property

        public ListView ListView
        {
            get => _listView;
            set
            {
                _listView = value;
                RaisePropertyChanged(() => ListView);
            }
        }

        public int? IdTerminaleCloud
        {
            get => _idTerminaleCloud;
            set
            {
                _idTerminaleCloud = value;
                RaisePropertyChanged(() => IdTerminaleCloud);
            }
        }

        public String ModelFamilySelected
        {
            get => _modelFamilySelected;
            set
            {
                _modelFamilySelected = value;
                RaisePropertyChanged(() => ModelFamilySelected);
            }
        }

        public String SerialNumberSelected
        {
            get => _serialNumberSelected;
            set
            {
                _serialNumberSelected = value;
                RaisePropertyChanged(() => SerialNumberSelected);
            }
        }

        public String FirmwareVersionMajorSelected
        {
            get => _firmwareVersionMajorSelected;
            set
            {
                _firmwareVersionMajorSelected = value;
                RaisePropertyChanged(() => FirmwareVersionMajorSelected);
            }
        }

        public String FirmwareVersionMinorSelected
        {
            get => _firmwareVersionMinorSelected;
            set
            {
                _firmwareVersionMinorSelected = value;
                RaisePropertyChanged(() => FirmwareVersionMinorSelected);
            }
        }

        public int NetWorkStatusSelected
        {
            get => _netWorkStatusSelected;
            set
            {
                _netWorkStatusSelected = value;
                RaisePropertyChanged(() => NetWorkStatusSelected);
            }
        }

        public String ModelNumberSelected
        {
            get => _modelNumberSelected;
            set
            {
                _modelNumberSelected = value;
                RaisePropertyChanged(() => ModelNumberSelected);
            }
        }

        public ModelloCentraleType TipoCentraleSelected
        {
            get => _tipoCentraleSelected;
            set
            {
                _tipoCentraleSelected = value;
                RaisePropertyChanged(() => TipoCentraleSelected);
            }
        }

        /// <summary>
        /// Read for every device during the online load, so it needs the wanted value before
        /// LoadItemsCommand runs; setting it afterwards only raises a notification and does not
        /// filter the current list again.
        /// </summary>
        public ModelloCentraleType TipoCentraleRequired
        {
            get => _tipoCentraleRequired;
            set
            {
                _tipoCentraleRequired = value;
                RaisePropertyChanged(() => TipoCentraleRequired);
            }
        }

        public NumeroTerminaliCentraleType NumeroTerminaliRequired
        {
            get => _numeroTerminaliRequired;
            set
            {
                _numeroTerminaliRequired = value;
                RaisePropertyChanged(() => NumeroTerminaliRequired);
            }
        }

        public NumeroTerminaliCentraleType NumeroTerminaliSelected
        {
            get => _numeroTerminaliSelected;
            set
            {
                _numeroTerminaliSelected = value;
                RaisePropertyChanged(() => NumeroTerminaliSelected);
            }
        }

        public bool RefreshList
        {
            get => refreshList;
            set
            {
                refreshList = value;
                RaisePropertyChanged(() => RefreshList);
            }
        }

        public bool IsGruppo
        {
            get => isGruppo;
            set
            {
                isGruppo = value;
                RaisePropertyChanged(() => IsGruppo);
            }
        }

        /// <summary>
        /// Flat list from the latest load: each load clears it before adding, and
        /// RefreshGroupedInstall reads it to build the groups.
        /// </summary>
        ObservableCollection<ProgrammazioneCentraleCellaItem> alertItems = new ObservableCollection<ProgrammazioneCentraleCellaItem>();

        public ObservableCollection<ProgrammazioneCentraleCellaItem> AlertItems
        {
            get { return alertItems; }
            set
            {
                alertItems = value;

            }
        }

        /// <summary>
        /// Readonly, so the same instance stays bound for the whole life of the view model and only
        /// its contents are replaced.
        /// </summary>
        readonly ObservableRangeCollection<Grouping<string, ProgrammazioneCentraleCellaItem>> alertGrouped = new ObservableRangeCollection<Grouping<string, ProgrammazioneCentraleCellaItem>>();
        public ObservableCollection<Grouping<string, ProgrammazioneCentraleCellaItem>> AlertGrouped
        {
            get { return alertGrouped; }
        }


        public bool IsFiniti
        {
            get { return isFiniti; }
            set
            {
                isFiniti = value;
                OnPropertyChanged("IsFiniti");
            }
        }

        public int? DeviceId
        {
            get => deviceId;
            set { deviceId = value; }
        }


        public ProgrammazioneCentraleCellaItem SelectedWizardItem
        {
            get => selectedWizardItem;
            set
            {
                selectedWizardItem = value;
                OnPropertyChanged("SelectedWizardItem");
            }
        }

        #endregion

        private Command fakeLoadItemsCommand;
        public Command FakeLoadItemsCommand
        {
            get
            {
                return null;
            }
        }


        private Command loadItemsCommand;
        /// <summary>
        /// Created on first access and then cached, so every binding gets the same Command
        /// instance.
        /// </summary>
        public Command LoadItemsCommand
        {
            get
            {
                return loadItemsCommand ??
                  (loadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand()));
            }
        }

        /// <summary>
        /// When there is no internet and Settings.IsInternetRequired is true, only a dialog is
        /// shown and the method returns without touching the lists or the busy flag.
        /// </summary>
        async Task ExecuteLoadItemsCommand()
        {

            bool inOffline = false;
            // Only NetworkAccess.Internet counts as online; every other state, such as Local,
            // ConstrainedInternet or None, either stops here or takes the offline path.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                inOffline = false;
            }
            else if (Settings.IsInternetRequired)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
                return;
            }
            else
            {
                inOffline = true;
            }

            // Unlike the online path, this branch neither checks IsBusy nor compares against the
            // required family and terminal count: it always shows exactly one Sol item with Trenta
            // terminals, enrolled one month before the current time.
            if (inOffline)
            {
                RefreshList = false;
                IsBusy = true;
                AlertItems.Clear();
                AlertGrouped.Clear();
                isFiniti = false;


                ProgrammazioneCentraleCellaItem itemLocal = new ProgrammazioneCentraleCellaItem();
                itemLocal.TipoCentrale = ModelloCentraleType.Sol;
                itemLocal.NumeroTerminali = NumeroTerminaliCentraleType.Trenta;
                itemLocal.Title = "Sol panel";
                itemLocal.DeviceId = 1;
                itemLocal.SerialNumber = "SN01234567890";
                itemLocal.NetWorkStatus = 4;
                itemLocal.FirmwareVersionMajor = "2";
                itemLocal.FirmwareVersionMinor = "00";

                itemLocal.BackgroundColor = App.colBgBlu;
                itemLocal.Description = "Wireless Sol panel";
                itemLocal.EnrollDate = DateTime.Now.AddMonths(-1);
                itemLocal.Image = "\uF1BF";
                itemLocal.Opacita = "0.2";

                AlertItems.Add(itemLocal);

                IsBusy = false;
                IsGruppo = true;

                // Grouping runs after the item is added because it reads AlertItems.
                RefreshGroupedInstall();


            }
            else
            {
                // The guard sits before the try, so a call made while a load is running returns
                // here without reaching the finally, and IsBusy stays set for the load already in
                // progress.
                if (IsBusy)
                    return;
                RefreshList = false;
                IsBusy = true;

                try
                {
                    // Both lists are emptied before the request, so after a failed status, an
                    // expired token or an exception the view is left with no items.
                    AlertItems.Clear();
                    AlertGrouped.Clear();
                    isFiniti = false;

                    // Node and ClientIP are sent empty; the caller is identified by the stored
                    // ClientId and Token.
                    ReqGenerico reqInst = new ReqGenerico
                    {
                        Node = "",
                        Name = AppResources.CFBundleDisplayName,
                        ClientIP = "",
                        ClientId = Settings.ClientId,
                        Token = Settings.Token,
                        Method = "GetDevices",
                        Params = new Params()
                    };

                    RespGetDevices gr = await App.talmenexManager.SendRequestGetDevices(reqInst);

                    #region - se status 999 inviare la richiesta nuovamente - problema backend

                    // A 999 status causes exactly one resend, and the second response is used
                    // whatever its status; a second 999 matches neither branch below, so the list
                    // stays empty.
                    if (gr.Status == 999)
                    {
                        gr = await App.talmenexManager.SendRequestGetDevices(reqInst);
                    }
                    #endregion


                    #region  StatusResponse success (0)
                    //# 0 - Messaggio processato con successo
                    if (gr.Status == (int)SuccessCode.Success)
                    {
                        ProgrammazioneCentraleCellaItem item = null;

                        foreach (var device in gr.Data)
                        {
                            item = new ProgrammazioneCentraleCellaItem();
                            item.ModelFamily = device.ModelFamily;

                            #region - ENUMERAZIONE della famiglia di prodotti TalmenexCentraleType

                            // Family codes are compared as exact, case-sensitive strings: "SO"
                            // gives Sol, while "so" or a null ModelFamily falls to Sconosciuta.
                            switch (item.ModelFamily)
                            {
                                case "SL":
                                    item.TipoCentrale = ModelloCentraleType.SmartLiving;
                                    break;
                                case "PR":
                                    item.TipoCentrale = ModelloCentraleType.Prime;
                                    break;
                                case "SO":
                                    item.TipoCentrale = ModelloCentraleType.Sol;
                                    break;
                                default:
                                    item.TipoCentrale = ModelloCentraleType.Sconosciuta;
                                    break;
                            }
                            #endregion


                            item.ModelNumber = device.ModelNumber;

                            #region - ENUMERAZIONE del numero dei terminali della centrale TalmenexCentraleType
                            // Model numbers are exact strings and are not parsed. For example,
                            // "1050" maps to Cinquanta and "240" to DuecentoQuaranta. Any value
                            // not listed becomes Sconosciuto.
                            switch (item.ModelNumber)
                            {
                                case "30":
                                    item.NumeroTerminali = NumeroTerminaliCentraleType.Trenta;
                                    break;
                                case "60":
                                    item.NumeroTerminali = NumeroTerminaliCentraleType.Sessanta;
                                    break;
                                case "1050":
                                    item.NumeroTerminali = NumeroTerminaliCentraleType.Cinquanta;
                                    break;
                                case "10100":
                                    item.NumeroTerminali = NumeroTerminaliCentraleType.Cento;
                                    break;
                                case "505":
                                    item.NumeroTerminali = NumeroTerminaliCentraleType.Cinque;
                                    break;
                                case "515":
                                    item.NumeroTerminali = NumeroTerminaliCentraleType.Quindici;
                                    break;
                                case "240":
                                    item.NumeroTerminali = NumeroTerminaliCentraleType.DuecentoQuaranta;
                                    break;
                                default:
                                    item.NumeroTerminali = NumeroTerminaliCentraleType.Sconosciuto;
                                    break;
                            }

                            #endregion

                            // Example: with Sol and Trenta required, a device with "SO" and "30"
                            // is kept, while "SO" with "60" or "PR" with "30" is skipped before
                            // any other field is copied. Unmapped codes give Sconosciuta or
                            // Sconosciuto, which pass only if that value is the required one.
                            if (item.TipoCentrale != TipoCentraleRequired || item.NumeroTerminali != NumeroTerminaliRequired)
                                continue;

                            item.Title = device.Name;
                            item.DeviceId = device.Id;
                            item.SerialNumber = device.SerialNumber;
                            item.NetWorkStatus = device.NetworkStatus;
                            item.FirmwareVersionMajor = device.FirmwareVersionMajor;
                            item.FirmwareVersionMinor = device.FirmwareVersionMinor;

                            // Any NetworkStatus other than Deviceonline.Online, including numbers
                            // not listed in that enum, gets the red background.
                            if (device.NetworkStatus != (int)Deviceonline.Online)
                            {
                                item.BackgroundColor = App.colBgRed;

                            }
                            else
                            {
                                item.BackgroundColor = App.colBgBlu;
                            }
                            item.Description = device.Description;
                            item.EnrollDate = device.EnrollDate;
                            item.Image = "\uF1BF";
                            item.Opacita = "0.2";

                            AlertItems.Add(item);
                        }


                        // Runs only on a success status; any other status leaves AlertGrouped as
                        // it was cleared above.
                        RefreshGroupedInstall();

                    }

                    #endregion

                    #region StatusResponse InvalidToken session expired (19)
                    //# 19 - Invalid Token, session expired - termino della validità del Jwt in App server
                    else if (gr.Status == (int)SuccessCode.InvalidToken)
                    {
                        // On an expired token the list stays empty and a MessagingCenter message
                        // with sender "AA" and this message name is published; the request is not
                        // retried here.
                        MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    }

                    #endregion
                }

                #region - exception

                catch (Exception ex)
                {

                    // The exception is reported to App Center Crashes and shown to the user, then
                    // swallowed, so the command itself completes normally.
                    Microsoft.AppCenter.Crashes.Crashes.TrackError(ex, null);
                    await App.dialog.ShowMessage(AppResources.EccezioneText, "AlertVM ExecuteLoadItemsCommand: " + ex.Message, AppResources.ContinuaText);
                }

                #endregion
                finally
                {
                    // Runs after success, any other status or an exception, clearing the busy flag
                    // and turning on grouped mode.
                    IsBusy = false;
                    IsGruppo = true;
                }
            }
        }

        /// <summary>
        /// Orders AlertItems newest enrollment first, then groups by EnrollDateSort; LINQ grouping
        /// keeps keys in order of first appearance, so groups follow their newest item and each
        /// group lists its items newest first. Example: dates 10, 8, 9 with keys A, B, A give A[10,
        /// 9] then B[8].
        /// </summary>
        void RefreshGroupedInstall()
        {
            var sortedItems = from alert in AlertItems
                              orderby alert.EnrollDate descending
                              group alert by alert.EnrollDateSort into alertGroup
                              select new Grouping<string, ProgrammazioneCentraleCellaItem>(alertGroup.Key, alertGroup);

            // ReplaceRange swaps the whole content of the existing collection that AlertGrouped
            // exposes, instead of creating a new one.
            alertGrouped.ReplaceRange(sortedItems);
        }

    }
}
