/*
 * Loads the licenses of one control panel from the remote service, sorts them into unused and
 * installed groups, counts free VOX licenses and installed zone capacity, and exposes the results
 * as bindable properties. It can also request a new VOX or zone license and remove installed ones.
 * RefreshCommand runs GetLicenses, which empties the working lists through ClearList, refills them
 * from one response, then builds the summary strings and raises their change notifications in one
 * batch. SerialNumber and IdCloud must hold the panel's values before any call, because they
 * choose which installed licenses are read and which panel the request and delete calls target.
 * IsBusy stops a second refresh from starting while one is running.
 */
using PrilaZa.Data.RemoteType.Response;
using static PrilaZa.Models.Services.InstallLicenseItem;
using static PrilaZa.Models.Services.ManagementLicenseItem;
using License = PrilaZa.Models.Services.ManagementLicenseItem.License;
using RespLicensesList = PrilaZa.Models.Services.ManagementLicenseItem.RespLicensesList;
using PrilaZa.Resx;
using PrilaZa.ViewModel;
using MvvmHelpers;
using MvvmHelpers.Commands;
using MvvmHelpers.Interfaces;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace PrilaZa
{
    public class ManagementLicensesViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Unused licenses of every type, each in state "W"; it becomes the "Unused" group of
        /// LicenseList.
        /// </summary>
        List<License> licenseListNew = new List<License>();
        /// <summary>
        /// Unused licenses whose type is not I-VOX; they are the same License objects also held in
        /// licenseListNew, and their count feeds LicZoneListUnused.
        /// </summary>
        List<License> licenseZoneListUnused = new List<License>();
        /// <summary>
        /// Installed licenses of the panel, each in state "A"; it becomes the "Installed" group of
        /// LicenseList.
        /// </summary>
        List<License> licenseListActivat = new List<License>();
        /// <summary>
        /// Label and id of each intrusion region in the last successful response.
        /// </summary>
        List<RegionLicense> licenseRegionList = new List<RegionLicense>();
        /// <summary>
        /// Groups bound to the view: at most two, "Unused" before "Installed", each added only when
        /// its list is not empty.
        /// </summary>
        List<LicenseListGroup> licenseList = new List<LicenseListGroup>();

        bool isOffline;
        public bool IsOffline
        {
            get { return isOffline; }
            set
            {
                isOffline = value;
                OnPropertyChanged(nameof(IsOffline));
            }
        }
        bool isMyPanel;
        public bool IsMyPanel
        {
            get { return isMyPanel; }
            set
            {
                isMyPanel = value;
                OnPropertyChanged(nameof(IsMyPanel));
            }
        }
        string namePanel;
        public string NamePanel
        {
            get { return namePanel; }
            set
            {
                namePanel = value;
                OnPropertyChanged(nameof(NamePanel));
            }
        }
        string modelPanel;
        public string ModelPanel
        {
            get { return modelPanel; }
            set
            {
                modelPanel = value;
                OnPropertyChanged(nameof(ModelPanel));
            }
        }
        long? modelNumber;
        public long? ModelNumber
        {
            get { return modelNumber; }
            set
            {
                modelNumber = value;
                OnPropertyChanged(nameof(ModelNumber));
            }
        }
        string serialNumber;
        public string SerialNumber
        {
            get { return serialNumber; }
            set
            {
                serialNumber = value;
                OnPropertyChanged(nameof(SerialNumber));
            }
        }

        string idCloud;
        public string IdCloud
        {
            get { return idCloud; }
            set
            {
                idCloud = value;
                OnPropertyChanged(nameof(IdCloud));
            }
        }

        /// <summary>
        /// Written through the backing field during GetLicenses and announced once at the end of a
        /// successful load.
        /// </summary>
        bool checkVoxInstalled;
        public bool CheckVoxInstalled
        {
            get { return checkVoxInstalled; }
            set
            {
                checkVoxInstalled = value;
                OnPropertyChanged(nameof(CheckVoxInstalled));
            }
        }
        /// <summary>
        /// Reset to 0 on each refresh and raised at most once, to 1, when an installed I-ZONES40
        /// license is found.
        /// </summary>
        public int countZoneInst;
        string countZoneInstalled;
        public string CountZoneInstalled
        {
            get { return countZoneInstalled; }
            set
            {
                countZoneInstalled = value;
                OnPropertyChanged(nameof(CountZoneInstalled));
            }
        }
        /// <summary>
        /// Counts unused licenses whose type text contains I-VOX; three such entries give 3.
        /// </summary>
        public int licVoxFree;
        string licenseVoxFree;
        public string LicenseVoxFree
        {
            get { return licenseVoxFree; }
            set
            {
                licenseVoxFree = value;
                OnPropertyChanged(nameof(LicenseVoxFree));
            }
        }
        /// <summary>
        /// Zone total shown to the user: 20 at the start of each refresh, 40 once an installed
        /// I-ZONES40 license is found.
        /// </summary>
        int numOfZonePanel;
        string numberOfZonePanel;
        public string NumberOfZonePanel
        {
            get { return numberOfZonePanel; }
            set
            {
                numberOfZonePanel = value;
                OnPropertyChanged(nameof(NumberOfZonePanel));
            }
        }
        string licZoneListUnused;
        public string LicZoneListUnused
        {
            get { return licZoneListUnused; }
            set
            {
                licZoneListUnused = value;
                OnPropertyChanged(nameof(LicZoneListUnused));
            }
        }
        /// <summary>
        /// The setter swaps the list, but GetLicenses changes the existing list in place and raises
        /// this notification itself.
        /// </summary>
        public List<License> LicenseZoneListUnused
        {
            get { return licenseZoneListUnused; }
            set
            {
                licenseZoneListUnused = value;
                OnPropertyChanged(nameof(LicenseZoneListUnused));
            }
        }
        public List<LicenseListGroup> LicenseList
        {
            get { return licenseList; }
            set
            {
                licenseList = value;
                OnPropertyChanged(nameof(LicenseList));
            }
        }
        public ICommand RefreshCommand { get; }

        /// <summary>
        /// Costruttore
        /// </summary>
        public ManagementLicensesViewModel() : base()
        {
            // Each execution awaits a full reload. A second execution during a load returns at
            // once because of the IsBusy check.
            RefreshCommand = new MvvmHelpers.Commands.Command(
                async () => await GetLicenses());
        }

        /// <summary>
        /// API - Lista delle licenze installate e delle licenze non usate
        /// </summary>
        public async Task GetLicenses()
        {
            try
            {
                // Prevents overlapping loads. A second call while the first awaits the network
                // leaves the lists alone.
                if (IsBusy)
                    return;

                IsBusy = true;

                // Empties the same list instances before refilling them, so entries never pile up
                // across refreshes.
                ClearList();

                // Counters are reset through backing fields with no notification, so bound values
                // only change when the batch of notifications at the end runs.
                checkVoxInstalled = false;
                countZoneInst = 0;
                licVoxFree = 0;
                // Base zone count. It is raised by 20 further down when an I-ZONES40 license is
                // installed.
                numOfZonePanel = 20;

                // API per ottenere le licenze dalla sede
                var resp = await App.talmenexManager.GetLicenses();

                // Status 0 is the only value that fills the lists. Any other status is only
                // logged.
                if (resp.Status == 0)
                {
                    // Licenze presenti

                    // Dichiarazione delle interfacce del return 
                    RespLicensesList respLicensesList = new RespLicensesList();
                    respLicensesList.Status = resp.Status;
                    respLicensesList.ErrMsg = resp.ErrMsg;
                    respLicensesList.ts = resp.ts;
                    respLicensesList.Data = new List<License>();

                    // PARTE 1 : Licenze non installate
                    // Utilizzo del for per aggiungere le licenze non ancora utilizzate
                    for (int i = 0; i < resp.Data.Unused.Count; i++)
                    {
                        License licNew = new License();
                        // "W" marks licenses not yet installed. Installed ones get "A" below.
                        licNew.State = "W";

                        // Controllo se licenza è I-VOX
                        if (resp.Data.Unused[i].Type.Contains("I-VOX"))
                        {
                            // I-VOX is matched as a substring, so any type text containing it
                            // counts. Such licenses go to licVoxFree and are kept out of the zone
                            // list.
                            licNew.Type = LicensesType.I_Vox;
                            licVoxFree++;
                        }
                        else
                        {
                            // Controllo se licenza è I_Zone20/I_Zone40
                            switch (resp.Data.Unused[i].Type)
                            {
                                // Exact text match. Any other text, for example "I-ZONES80", falls
                                // to the default and gets I_ZONESDefault, the same as I-ZONES20.
                                case "I-ZONES20":
                                    licNew.Type = LicensesType.I_ZONESDefault;
                                    break;
                                case "I-ZONES40":
                                    licNew.Type = LicensesType.I_ZONES40;
                                    break;
                                default:
                                    licNew.Type = LicensesType.I_ZONESDefault;
                                    break;
                            }
                            // Aggiungo la licenza
                            licenseZoneListUnused.Add(licNew);
                        }

                        // Unused licenses carry no SEC code.
                        licNew.SEC = null;
                        // Every unused license is listed, whatever its type.
                        licenseListNew.Add(licNew);
                    }

                    // PARTE 2 : Licenze installate
                    // Controllo se ci sono delle licenze installate
                    if (resp.Data.Installed != null)
                    {
                        // Keeps the highest license type found among installed entries, compared
                        // with the enum's ordering. Only I_Vox and I_ZONES40 are ever stored in
                        // it, so it ends as I_ZONES40 only if at least one such license is
                        // installed.
                        LicensesType licenseTypeCheckInstalled = LicensesType.I_Vox;

                        // Controllo se e la centrale e' cloud
                        // Se la centrale e' cloud vuol dire che gia il sistema genera un id cloud
                        // Controllo se nell array associato all id cloud della centrale ci sono delle licenze SEC
                        if (IdCloud != null && resp.Data.Installed.I.ContainsKey(IdCloud))
                        {
                            // Utilizzo della long per aggiungere le licenze installate
                            for (int i = 0; i < resp.Data.Installed.I[IdCloud].SECLicenses.Count; i++)
                            {
                                License lic = new License();
                                // Stays I_Vox unless the entry is I_ZONES40, so only I_ZONES40
                                // entries can raise the running maximum.
                                LicensesType licenseType = LicensesType.I_Vox;

                                // Controllo se licenze I-VOX o I-ZONES40
                                switch (resp.Data.Installed.I[IdCloud].SECLicenses[i].Type)
                                {
                                    case LicensesType.I_Vox:
                                        lic.Type = LicensesType.I_Vox;
                                        break;
                                    case LicensesType.I_ZONES40:
                                        lic.Type = LicensesType.I_ZONES40;
                                        licenseType = lic.Type;
                                        break;
                                }

                                lic.State = "A";

                                lic.SEC = null;

                                // Controllo se licenza I-VOX o I-ZONES40 e aggiungo i dati relativi alle licenze installate
                                if (lic.Type == LicensesType.I_Vox)
                                {
                                    // A single installed I_Vox entry is enough to mark VOX as
                                    // installed.
                                    checkVoxInstalled = true;

                                    // Mostro il codice SEC
                                    RespGetLicenses.SECLicensesInstalled sec = resp.Data.Installed.I[IdCloud].SECLicenses.FirstOrDefault(sec => sec.Type == LicensesType.I_Vox);

                                    if (sec != null)
                                    {
                                        lic.SEC = sec.SEC;
                                    }
                                }
                                else
                                {
                                    // Mostro il codice SEC
                                    RespGetLicenses.SECLicensesInstalled sec = resp.Data.Installed.I[IdCloud].SECLicenses.FirstOrDefault(sec => sec.Type == lic.Type);

                                    if (sec != null)
                                    {
                                        lic.SEC = sec.SEC;
                                    }
                                }

                                licenseListActivat.Add(lic);

                                // Raises the running maximum that decides the zone count after the
                                // loop.
                                if (licenseType > licenseTypeCheckInstalled)
                                {
                                    licenseTypeCheckInstalled = licenseType;
                                }
                            }
                        }
                        else
                        {
                            string idCloudNull = "";
                            // Questa e' la parte del token vuoto - Da usare se la centrale non e' mai stata eseguita sul cloud
                            // Questo metodo ha un valore fisso da cui deve partire quindi il codice dovrebbe andare sempre bene
                            foreach (KeyValuePair<string, RespGetLicenses.Licenze> alarmRegions in resp.Data.Installed.I)
                            {
                                if (alarmRegions.Value.SerialNumber == SerialNumber)
                                {
                                    idCloudNull = alarmRegions.Key;
                                    break;
                                }
                            }

                            // With no matching serial, no installed licenses are listed and the
                            // zone count stays at its base of 20.
                            if (idCloudNull != "")
                            {
                                // Utilizzo della long per aggiungere le licenze installate
                                for (int i = 0; i < resp.Data.Installed.I[idCloudNull].SECLicenses.Count; i++)
                                {
                                    License lic = new License();
                                    LicensesType licenseType = LicensesType.I_Vox;

                                    // Controllo se licenze I-VOX o I-ZONES40
                                    switch (resp.Data.Installed.I[idCloudNull].SECLicenses[i].Type)
                                    {
                                        case LicensesType.I_Vox:
                                            lic.Type = LicensesType.I_Vox;
                                            break;
                                        case LicensesType.I_ZONES40:
                                            lic.Type = LicensesType.I_ZONES40;
                                            licenseType = lic.Type;
                                            break;
                                    }

                                    lic.State = "A";

                                    lic.SEC = null;

                                    // Controllo se licenza I-VOX o I-ZONES40 e aggiungo i dati relativi alle licenze installate
                                    if (lic.Type == LicensesType.I_Vox)
                                    {
                                        checkVoxInstalled = true;

                                        // Mostro il codice SEC
                                        RespGetLicenses.SECLicensesInstalled sec = resp.Data.Installed.I[idCloudNull].SECLicenses.FirstOrDefault(sec => sec.Type == LicensesType.I_Vox);

                                        if (sec != null)
                                        {
                                            lic.SEC = sec.SEC;
                                        }
                                    }
                                    else
                                    {
                                        // Mostro il codice SEC
                                        RespGetLicenses.SECLicensesInstalled sec = resp.Data.Installed.I[idCloudNull].SECLicenses.FirstOrDefault(sec => sec.Type == lic.Type);

                                        if (sec != null)
                                        {
                                            lic.SEC = sec.SEC;
                                        }
                                    }

                                    licenseListActivat.Add(lic);

                                    if (licenseType > licenseTypeCheckInstalled)
                                    {
                                        licenseTypeCheckInstalled = licenseType;
                                    }
                                }
                            }
                        }
                        // Controllo se ci sono licenze I-ZONES40 installate e lo aggiungo al contatore
                        if (licenseTypeCheckInstalled == LicensesType.I_ZONES40)
                        {
                            countZoneInst++;
                            numOfZonePanel = numOfZonePanel + 20;
                        }
                    }

                    // Se ci sono delle regioni
                    if (resp.Data.IntrusionRegions != null)
                    {
                        // Utilizzo del for per aggiungere le regioni
                        for (int i = 0; i < resp.Data.IntrusionRegions.Count; i++)
                        {
                            RegionLicense regionLic = new RegionLicense();
                            regionLic.Label = resp.Data.IntrusionRegions[i].Label;
                            regionLic.Id = resp.Data.IntrusionRegions[i].Id;
                            licenseRegionList.Add(regionLic);
                        }
                    }
                    // Empty groups are left out, so a panel with only installed licenses shows
                    // just the "Installed" group.
                    if (licenseListNew.Count > 0)
                        LicenseList.Add(new LicenseListGroup("Unused", licenseListNew));

                    if (licenseListActivat.Count > 0)
                        LicenseList.Add(new LicenseListGroup("Installed", licenseListActivat));

                    // Example: with numOfZonePanel at 40 the text is "40 " followed by
                    // License_Text_8. Backing fields are set directly, so the notifications below
                    // are what update the view.
                    numberOfZonePanel = numOfZonePanel.ToString() + " " + AppResources.License_Text_8;
                    countZoneInstalled = countZoneInst.ToString() + " " + AppResources.License_Text_7;
                    licenseVoxFree = AppResources.License_Text_11 + " " + licVoxFree.ToString() + " " + AppResources.License_Text_12;
                    // Counts only non-VOX unused licenses, placed between the same two resource
                    // texts used for the VOX count.
                    licZoneListUnused = AppResources.License_Text_11 + " " + licenseZoneListUnused.Count.ToString() + " " + AppResources.License_Text_12;

                    // Announces together every value that was written through a backing field
                    // during the load.
                    OnPropertyChanged(nameof(CheckVoxInstalled));
                    OnPropertyChanged(nameof(CountZoneInstalled));
                    OnPropertyChanged(nameof(LicenseZoneListUnused));
                    OnPropertyChanged(nameof(LicenseVoxFree));
                    OnPropertyChanged(nameof(NumberOfZonePanel));
                    OnPropertyChanged(nameof(LicZoneListUnused));

                }
                else
                {
                    // The lists stay cleared, and the summary strings keep the text from the last
                    // successful load.
                    Console.WriteLine(string.Format("Attenzione errore status : {0}", resp.Status));
                }
                IsBusy = false;
            }
            catch (Exception ts)
            {
                // Only the exception message is logged. Lists may stay partly filled, and IsBusy
                // is reset so a later refresh can run.
                Console.WriteLine(ts.Message);
                IsBusy = false;
            }
        }

        /// <summary>
        /// Empties every working list in place, keeping the same instances that LicenseList's
        /// groups are built from.
        /// </summary>
        public void ClearList()
        {
            LicenseList.Clear();
            licenseRegionList.Clear();
            licenseListNew.Clear();
            licenseListActivat.Clear();
            LicenseZoneListUnused.Clear();
            licenseRegionList.Clear();
        }

        /// <summary>
        /// API - Inserimento licenza VOX nel sistema
        /// </summary>
        public async Task<LicenseResult> SetLicenseVox()
        {
            // Returned as is, with ErrStatus set, when the server rejects the request.
            LicenseResult resultData = new LicenseResult();

            try
            {
                //
                // api para Enviar a pedir de licencia.
                //
                var resp = await App.talmenexManager.SetLicenses(SerialNumber, LicenseType.LICENSE_VOX);

                // On success the caller gets the new SEC code, the installed data from the
                // response, and ErrStatus 0.
                if (resp.Status == 0)
                {
                    // Mostro il codice SEC
                    resultData.SEC = resp.Data.SEC;

                    // Mostro le licenze installate
                    resultData.Installed = resp.Data.Installed;

                    // Mostro l'errore
                    resultData.ErrStatus = 0;

                    return resultData;
                }
                else
                {
                    // On rejection only ErrStatus is filled, with the server's status. SEC and
                    // Installed stay unset.
                    resultData.ErrStatus = resp.Status;

                    return resultData;
                }
            }
            catch (Exception)
            {

                // An exception returns null, so callers tell an exception (null) apart from a
                // server rejection (non-zero ErrStatus).
                return resultData = null;
            }
        }

        /// <summary>
        /// API - Inserimento licenza ZONE nel sistema
        /// </summary>
        /// <param name="type">Tipo di licenza</param>
        public async Task<LicenseResult> SetLicenseZone(LicenseType type)
        {
            LicenseResult resultData = new LicenseResult();

            try
            {
                //
                // api para Enviar a pedir de licencia.
                //
                var resp = await App.talmenexManager.SetLicenses(SerialNumber, type);

                if (resp.Status == 0)
                {
                    // Mostro il codice SEC
                    resultData.SEC = resp.Data.SEC;

                    // Mostro le licenze installate
                    resultData.Installed = resp.Data.Installed;

                    // Mostro l'errore
                    resultData.ErrStatus = 0;

                    return resultData;
                }
                else
                {
                    // On rejection only ErrStatus carries the server's status.
                    resultData.ErrStatus = resp.Status;

                    return resultData;
                }
            }
            catch (Exception)
            {

                // null means an exception was thrown, not a server rejection.
                return resultData = null;
            }
        }

        /// <summary>
        /// API - Elimina le licenze installate
        /// </summary>
        public async Task<bool> DeleteLicensesInstalled()
        {
            // Runs two deletions in order and returns true only when both report status 0. If the
            // first fails, the second is never sent.
            RespBase resp = new RespBase();

            try
            {
                // IdCloud is converted to an int for the call. A non-numeric value throws, and the
                // catch below turns that into false.
                resp = await App.talmenexManager.DeleteLicensesInstalled(Convert.ToInt32(IdCloud));

                if (resp.Status == 0)
                {
                    // Sent only after the first deletion succeeded.
                    var resp2 = await App.talmenexManager.DeleteSECLicensesInstalled(Convert.ToInt32(IdCloud));

                    if (resp2.Status == 0)
                    {
                        return true;
                    }

                    return false;
                }

                return false;
            }
            catch (Exception)
            {

                // Any exception gives false, the same result as a rejected deletion.
                return false;
            }
        }
    }
}
