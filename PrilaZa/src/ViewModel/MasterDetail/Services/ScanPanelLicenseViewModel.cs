/*
 * Two view models serve a scan screen and a SIM detail screen. ScanPanelLicenseViewModel takes a
 * barcode value or a typed string. It looks that serial up in the extended device list from the
 * remote manager and stores the matching device's details in public fields. It then reports the
 * outcome through callbacks that the view assigns. SimDetailViewModel's refresh first loads
 * customers and devices into lists, then fetches the SIM list and turns the entry matching Iccid
 * into a display Sim linked to a loaded device. Both classes guard their network calls with the
 * inherited IsBusy flag.
 */
using BarcodeScanner.Mobile.Core;
using BarcodeScanner.Mobile.XamarinForms;
using PrilaZa.Resx;
using MvvmHelpers;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Command = Xamarin.Forms.Command;


namespace PrilaZa.ViewModel.MasterDetail.Services
{
    /// <summary>
    /// Holds the state of one scan session. The lookup fills namePanel, modelPanel, idCloud,
    /// modelNumber, isOffline and isMyPanel, and the view reads them after a detection dialog is
    /// shown.
    /// </summary>
    internal class ScanPanelLicenseViewModel : ViewModelBase
    { 

        public string namePanel = "";   
        public string modelPanel = ""; 
        private int SECBADCOUNTRY = 119; 

        /// <summary>
        /// The three callbacks start as empty delegates, so the view model can invoke them before
        /// the view assigns handlers and nothing happens instead of a null call.
        /// </summary>
        public Action<string> OnShowSensorDialog = delegate (string dialogMessage) {};
        /// <summary>
        /// The first argument is either "deviceId,serial" for a device found in the list, or just
        /// the serial when the list came back without it. The panel name, model family and model
        /// number follow, or empty strings and null in the second case.
        /// </summary>
        public Action<string, string, string, Int64?> OnShowSNDetectedDialog = delegate (string idC, string dialogMessage, string panel, Int64? numberPanel) {};
        public Action<string, string> OnShowErrorDialog = delegate (string title, string errorMessage) {};

        public ScanPanelLicenseViewModel() : base(null)
        {
        }

        public Command GetGDECentraleCommand
        {
            get 
            {
                // The command is built on first access and cached in the backing field, so
                // bindings always get the same instance. The tuple result of the lookup is
                // discarded here.
                return getGDECentraleCommand ?? (getGDECentraleCommand = new Xamarin.Forms.Command<string>(async (sn) => {
                    await ExecuteGDECentraleCommand(sn);
                }));
            }
        }

        public Command OnDetectedCommand
        {
            get
            {
                // Scanner detections pass an empty string as the second argument, because the
                // barcode is read from the event argument instead.
                return onDetectedCommand ?? (onDetectedCommand = new Xamarin.Forms.Command<OnDetectedEventArg>(async (result) => {
                    await ExecuteOnDetectedCommand(result, "");
                }));
            }
        }             

        public Command ToggleFlashCommand
        {
            get
            {
                return toggleFlashCommand ?? (toggleFlashCommand = new Command(() => {
                    ToggleFlash();
                }));
            }
        }  

        /// <summary>
        /// Raises a change notification only when the value really changes. Setting the current
        /// value again is a no-op.
        /// </summary>
        public bool ScanEnabled {
            get { return this.scanEnabled; }
            set
            {
                if (this.scanEnabled == value)
                {
                    return;
                }
                this.scanEnabled = value;
                OnPropertyChanged("ScanEnabled");
            }
        }
        public int idCloud;
        public long? modelNumber;
        public bool isOffline;
        public bool isMyPanel;
        private bool scanEnabled = true;

        private Command getGDECentraleCommand;   
        private Command onDetectedCommand;
        private Command toggleFlashCommand;
        private bool flashEnabled = false;
        /// <summary>
        /// Same guard as ScanEnabled: a notification is sent only on an actual change, so repeated
        /// sets do not re-trigger the camera binding.
        /// </summary>
        public bool FlashEnabled
        {
            get { return this.flashEnabled; }
            set
            {
                if (this.flashEnabled == value)
                {
                    return;
                }
                this.flashEnabled = value;
                OnPropertyChanged("FlashEnabled");
            }
        }      

        private void ToggleFlash()
        {
            this.FlashEnabled = !this.FlashEnabled;
        } 

        /// <summary>
        /// Accepts either a scanner event or a manual string. When arg is non-null, argString is
        /// ignored and only the first barcode result is used. A missing result becomes an empty
        /// string, which then fails the length check.
        /// </summary>
        public async Task ExecuteOnDetectedCommand(OnDetectedEventArg arg, string argString)
        {
            string codeResult = "";
            if (arg != null)
            {
                
                var result = arg.BarcodeResults.FirstOrDefault();
                codeResult = string.Empty;
                codeResult = result?.DisplayValue ?? string.Empty;
            }
            else
            {
                codeResult = argString;
            }
            // Scanning is switched off before the lookup, so the camera does not fire further
            // detections while this one is handled.
            this.ScanEnabled = false;
            try
            {
                // Only a 16-character code is looked up. For example, "0123456789ABCDEF" proceeds,
                // while a 15- or 17-character value shows the error dialog without any network
                // call.
                if(codeResult.Length == 16)
                {
                    var cer = await ExecuteGDECentraleCommand(codeResult);
                    // Item1 true means the serial was found and the fields are filled. For
                    // example, idCloud 57 gives the first argument "57,0123456789ABCDEF". Item2
                    // true with Item1 false means the list arrived but held no such serial. Both
                    // false means an error dialog has already been shown, or the call was skipped,
                    // so nothing more is shown.
                    if (cer.Item1 ==  true)
                    {
                        OnShowSNDetectedDialog(this.idCloud.ToString() + "," + codeResult, this.namePanel, this.modelPanel, modelNumber);

                    }
                    else if(cer.Item2 == true)
                    {
                        OnShowSNDetectedDialog(codeResult, "", "", null);
                    }                         

                }
                else
                {
                OnShowErrorDialog(AppResources.AttenzioneText, AppResources.ErroreCSS1Text);
                }       
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                OnShowErrorDialog(AppResources.AttenzioneText, ex.Message);
            }
        }

        /// <summary>
        /// Returns (found, listReceived). The result is (true, true) on a match, (false, true) when
        /// the list was read but had no match, and (false, false) when offline, already busy, on a
        /// non-zero status, on null data, or on an exception.
        /// </summary>
        private async Task<(bool, bool)> ExecuteGDECentraleCommand(string SerialNumber)
        {
            if (Connectivity.NetworkAccess != Xamarin.Essentials.NetworkAccess.Internet)
            {
                OnShowErrorDialog(AppResources.AttenzioneText, AppResources.NoConnessioneText);
                return (false, false);
            }              

            // A second call while one is running returns (false, false) at once, with no dialog.
            if (IsBusy)
                return (false, false);
            IsBusy = true;
            try
            {
                
                ReqGenerico req = new ReqGenerico();
                req.Node = "";
                req.Name = AppResources.CFBundleDisplayName;
                req.ClientIP = "";
                req.ClientId = Settings.ClientId;
                req.Token = Settings.Token;
                req.Method = "GetDevicesExtended";
                req.Params = new Params();
                req.Params.Info = 1;
                // Info 1 with an empty DeviceIds array is the request sent here to get the whole
                // device list for the client, which is then searched locally by serial.
                req.Params.DeviceIds = new int[]{ }; 
                var resp = await App.talmenexManager.SendRequestGetDevicesExtended(req);
                Boolean isPresent = false;
                if (resp.Status == 0)
                {
                    if (resp.Data != null)
                    {
                        // The scan stops at the first device whose serial matches exactly, so
                        // later duplicates are ignored.
                        foreach (DataGetDevicesExtended item in resp.Data.Values)
                        {
                            if(item.SerialNumber == SerialNumber)
                            {
                                idCloud = item.DeviceId;
                                this.namePanel = item.Name;
                                this.modelPanel = item.ModelFamily;
                                modelNumber = item.ModelNumber;
                                // Only NetworkStatus 4 counts as online. Every other status value
                                // marks the panel offline.
                                if(item.NetworkStatus == 4){
                                    this.isOffline = false;
                                }else{
                                    this.isOffline = true;
                                }

                                isPresent = true;
                                isMyPanel = true;
                                break;
                            }
                        }
                        // This check runs only when Data is non-null. A null Data goes to the
                        // error branch instead.
                        if(!isPresent)
                        {
                            return (false, true);
                        }
                    }
                    else
                    {
                        OnShowErrorDialog(AppResources.AttenzioneText, AppResources.Alert_PopUp_Scan_Text_10);
                        return (false, false);
                    }
                }
                else
                {
                    OnShowErrorDialog(AppResources.AttenzioneText, AppResources.Alert_PopUp_Scan_Text_14 + "[" + resp.Status + "]");
                    return (false, false);
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                OnShowErrorDialog(AppResources.AttenzioneText, ex.Message);
                return (false, false);
            }
            finally
            {
                // The finally block clears IsBusy on every exit path, including the early returns
                // inside try. The final (true, true) is reached only after a match, because a
                // non-match returns earlier.
                IsBusy = false;
            }
            return (true, true);
        }

    }

    /// <summary>
    /// Shows one SIM, chosen by Iccid, and sends owner, name and contract changes for it. Panel
    /// must be filled before GetSimInfo runs, because the device link is resolved from that list.
    /// </summary>
    internal class SimDetailViewModel : ViewModelBase, INotifyPropertyChanged
    {

        string iccid;
        string simName;
        Models.Services.ManagementSimItem.Sim sim;

        List<DataGetCustomers> clienteItems = new List<DataGetCustomers>();
        public List<DataGetDevicesExtended> Panel= new List<DataGetDevicesExtended>();


        public System.Windows.Input.ICommand RefreshCommand { get; }
        bool isVisible;
        bool isLoading;
        public SimDetailViewModel() : base(null)
        {
            // The two loads are awaited one after the other. The first call clears IsBusy before
            // the second checks it, and GetSimInfo needs the Panel list that the first call fills.
            this.RefreshCommand = new MvvmHelpers.Commands.Command(async () =>
            {
                await GetGetCustomersInfo();
                await GetSimInfo();
            });

            this.Title = AppResources.SimButton;
            sim = new Models.Services.ManagementSimItem.Sim();

        }
        public string Iccid
        {
            get { return this.iccid; }
            set
            {
                this.iccid = value;
                OnPropertyChanged("Iccid");
            }
        }
        public string SimName
        {
            get { return this.simName; }
            set
            {
                this.simName = value;
                OnPropertyChanged("SimName");
            }
        }

        public Models.Services.ManagementSimItem.Sim Sim
        {
            get { return this.sim; }
            set
            {
                this.sim = value;
                OnPropertyChanged("Sim");
            }
        }

        public bool IsVis
        {
            get { return this.isVisible; }
            set
            {
                this.isVisible = value;
                OnPropertyChanged("IsVis");
            }
        }

        public bool IsLoading
        {
            get { return this.isLoading; }
            set
            {
                this.isLoading = value;
                OnPropertyChanged("IsLoading");
            }
        }
        /// <summary>
        /// Fetches customers, then the extended device list, appending their entries to
        /// clienteItems and Panel. Errors are written to the console, and IsBusy is reset in both
        /// the normal and the error path.
        /// </summary>
        public async Task GetGetCustomersInfo()
        {
            try
            {
                if (IsBusy)
                    return;
                IsBusy = true;

                ReqGenerico req = new ReqGenerico();
                req.Node = "";
                req.Name = "";
                req.ClientIP = "";
                req.ClientId = Settings.ClientId;
                req.Token = Settings.Token;
                req.Method = "GetCustomers";
                req.Params = new Params();

                var resp = await App.talmenexManager.SendRequestGetCustomers(req);
                // A status of 999 leads to exactly one repeat of the same request. Any other
                // status is used as returned.
                if (resp.Status == 999)
                {
                    resp = await App.talmenexManager.SendRequestGetCustomers(req);
                }
                // Customers are added only on status 0. The device list below is added whenever
                // Data is non-null, without a status check.
                if (resp.Status == 0)
                {
                    for (int i = 0; i < resp.Data.Count; i++)
                    {
                        clienteItems.Add(resp.Data[i]);
                    }
                }

                ReqGenerico req0 = new ReqGenerico();
                req0.Node = "";
                req0.Name = AppResources.CFBundleDisplayName;
                req0.ClientIP = "";
                req0.ClientId = Settings.ClientId;
                req0.Token = Settings.Token;
                req0.Method = "GetDevicesExtended";
                req0.Params = new Params();
                req0.Params.Info = 1;
                req0.Params.DeviceIds = new int[] { };
                var resp0 = await App.talmenexManager.SendRequestGetDevicesExtended(req0);
                if (resp0.Data != null)
                {
                    foreach (DataGetDevicesExtended item in resp0.Data.Values)
                    {
                        Panel.Add (item);
                    }
                }


                IsBusy = false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                IsBusy = false;
            }
        }
        /// <summary>
        /// Fetches all SIMs and walks them in order until one has an ICCID equal to iccid. When
        /// none matches, the loop ends at the last index and Sim and SimName keep their previous
        /// values.
        /// </summary>
        public async Task GetSimInfo()
        {
            try
            {
                if (IsBusy)
                    return;
                IsBusy = true;

                Data.RemoteType.Response.RespGetSimList resp = await App.talmenexManager.GetSimInfo();
                Models.Services.ManagementSimItem.RespSimList ret = new Models.Services.ManagementSimItem.RespSimList();
                ret.Status = resp.Status;
                ret.ErrMsg = resp.ErrMsg;
                ret.ts = resp.ts;
                ret.Data = new List<Models.Services.ManagementSimItem.Sim>();
                Boolean trovato = true;
                int j = 0;
                while (trovato)
                {
                    if (resp.Data[j].Iccid == this.iccid)
                    {
                        bool expirationSim = false;
                        bool hasPanel = false;
                        // The near-expiry flag uses whole days from today. For example, an expiry
                        // 7 days ahead with state "A" sets it, while state "N" never does,
                        // whatever the date.
                        if ((Convert.ToDateTime(resp.Data[j].ExpirationDate) - DateTime.Today).Days < 10 && resp.Data[j].ContractState != "N")
                        {
                            expirationSim = true;

                        }

                        Models.Services.ManagementSimItem.Sim item = new Models.Services.ManagementSimItem.Sim();
                        item.Iccid = resp.Data[j].Iccid;
                        item.Name = resp.Data[j].Name;
                        item.Imei = resp.Data[j].Imei;
                        item.State = resp.Data[j].State;
                        item.Installer_Id = resp.Data[j].Installer_Id;
                        item.Owner_Id = resp.Data[j].Owner_Id;
                        item.Note = resp.Data[j].Note;
                        item.ContractState = resp.Data[j].ContractState;
                        item.StartDateContrat = Convert.ToDateTime(resp.Data[j].StartDate).ToString();
                        item.ImeiOk = resp.Data[j].ImeiOk == 1 ? true : false;
                        item.Signatory_Id = resp.Data[j].Signatory_Id;
                        item.SignatoryName = resp.Data[j].SignatoryName;
                        item.Operator_Id = resp.Data[j].Operator_Id;
                        item.OperatorName = resp.Data[j].OperatorName;
                        item.Owner_Firstname = resp.Data[j].Owner_Firstname;
                        item.Owner_Lastname = resp.Data[j].Owner_Lastname;
                        item.OwnerEmail = resp.Data[j].Owner_Email;
                        item.Owner_Company = resp.Data[j].Owner_Company;
                        item.Owner_Role = resp.Data[j].Owner_Role;
                        item.InstallIsOwner = false;
                        item.OwnerName = item.Owner_Firstname + " " + item.Owner_Lastname;
                        item.IsWaiting = false;
                        item.ThereIsSignatory = (item.Signatory_Id != null) ? true : false;
                        item.InstallerIsOwnerButNotSignature = false;
                        // InstallIsOwner is set when the signatory is the current cloud user.
                        // Otherwise, with no signatory, the installer-is-owner flag is set when
                        // owner and installer ids are equal and non-null.
                        if (resp.Data[j].Signatory_Id != null && resp.Data[j].Signatory_Id == Settings.IDCloud)
                        {
                            item.InstallIsOwner = true;
                        }
                        else
                        {
                            if (resp.Data[j].Signatory_Id == null && (resp.Data[j].Owner_Id == resp.Data[j].Installer_Id) && resp.Data[j].Owner_Id != null)
                            {
                                item.InstallerIsOwnerButNotSignature = true;
                            }
                        }
                        // An already past expiry, for example 3 days ago giving -3, changes state
                        // "A" to "E". Other states stay as received. This runs before the
                        // IsWaiting check below, which reads the updated state.
                        if ((Convert.ToDateTime(resp.Data[j].ExpirationDate) - DateTime.Today).Days < 0)
                        {
                            if (item.ContractState == "A")
                            {
                                item.ContractState = "E";
                            }

                        }

                        // The SIM's Device_Id is matched against the loaded Panel list, and the
                        // first match wins. A device without a name shows its serial number
                        // instead.
                        foreach (DataGetDevicesExtended item0 in Panel)
                        {
                            if (resp.Data[j].Device_Id == item0.DeviceId)
                            {
                                item.DeviceId = item0.DeviceId;
                                item.DeviceName = item0.Name;
                                item.SerialNumberDevice = item0.SerialNumber;
                                if (item0.Name == null)
                                {
                                    item.DeviceName = item0.SerialNumber;
                                }
                                hasPanel = true;
                                break;
                            }
                        }
                        // With no matching device, the id becomes 0 and both the name and the
                        // serial show a fixed text.
                        if (!hasPanel)
                        {
                            item.DeviceId = 0;
                            item.DeviceName = "Nessun impianto associato";
                            item.SerialNumberDevice = "Nessun impianto associato";
                        }
                        item.MSISDN = resp.Data[j].MSISDN;
                        item.ExpirationDate = Convert.ToDateTime(resp.Data[j].ExpirationDate).ToString();
                        item.InstallerEmail = Settings.Email;
                        item.SimExpiration = expirationSim;
                        // The day count is not clamped, so an expired SIM shows a negative number
                        // such as -3 between the two resource texts.
                        item.DayToExpirationSim = AppResources.Status_Sim_3 + " " + (Convert.ToDateTime(resp.Data[j].ExpirationDate) - DateTime.Today).Days + " " + AppResources.Status_Sim_10;
                        item.LastRenewalDate = Convert.ToDateTime(resp.Data[j].LastRenewalDate).ToString();
                        // A SIM is waiting when its contract state is "N" and an owner is already
                        // set.
                        if (item.ContractState == "N" && item.Owner_Id != null)
                        {
                            item.IsWaiting = true;
                        }
                        Sim = item;
                        trovato = false;
                        this.SimName = this.Sim.Name;
                    }
                    else
                    {
                        // Advances to the next entry until the last index is reached, then stops
                        // the loop without a match.
                        if (j < resp.Data.Count - 1)
                            j = j + 1;
                        else
                            trovato = false;
                    }
                }
                IsBusy = false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                IsBusy = false;
            }
        }
        /// <summary>
        /// The value "I" binds the installer as owner, using the installer email copied into Sim
        /// during GetSimInfo. Any other value binds a fixed address with isInstaller 0.
        /// </summary>
        public async Task<RespBase> SetOwnerSim(string owner) //0 se il proprietario è il cliente
        {
            RespBase resp = new RespBase();
            try
            {
                string email = "";
                int isInstaller;
                if (owner == "I")
                {
                    isInstaller = 1;
                    email = Sim.InstallerEmail;
                }
                else
                {
                    isInstaller = 0;
                    email = "sim.test@example.com";

                }
                resp = await App.talmenexManager.SendSimBindOwner(Sim.Iccid, email, isInstaller);

                return resp;

            }

            catch (Exception e)
            {
                resp.Data = null;
                resp.ErrMsg = e.Message;
                resp.Status = -1;
                resp.ts = DateTime.Now;
                return resp;

            }
        }


        /// <summary>
        /// Uses the Iccid property rather than Sim.Iccid. Failures are mapped to Status -1 in the
        /// same way as the other write calls.
        /// </summary>
        public async Task<RespBase> ResetOwner()
        {
            RespBase resp = new RespBase();
            try
            {

                resp = await App.talmenexManager.SendResetOwner(Iccid);

                return resp;

            }

            catch (Exception e)
            {
                resp.Status = -1;
                resp.ErrMsg = e.Message;
                resp.Data = null;
                resp.ts = DateTime.Now;
                return resp;


            }
        }

        /// <summary>
        /// Cancels the contract of the SIM loaded by GetSimInfo. The result is returned as is, and
        /// any exception becomes a Status -1 response.
        /// </summary>
        public async Task<RespBase> CancelContract()
        {
            RespBase resp = new RespBase();
            try
            {
                resp = await App.talmenexManager.SendCancelContract(Sim.Iccid);
                return resp;
            }
            catch (Exception e)
            {
                resp.Data = null;
                resp.ts = DateTime.Now;
                resp.ErrMsg = e.Message;
                resp.Status = -1;
                return resp;
            }
        }

        /// <summary>
        /// Sends the current Sim.Name, so the caller must set the new name on Sim before calling.
        /// Failures become a Status -1 response with the exception message.
        /// </summary>
        public async Task<RespBase> SetNameSim()
        {
            RespBase resp = new RespBase();
            try
            {
                resp = await App.talmenexManager.SendNameSim(Sim.Iccid, Sim.Name);
                return resp;

            }

            catch (Exception e)
            {
                resp.Data = null;
                resp.ts = DateTime.Now;
                resp.ErrMsg = e.Message;
                resp.Status = -1;
                return resp;

            }
        }
    }
}
