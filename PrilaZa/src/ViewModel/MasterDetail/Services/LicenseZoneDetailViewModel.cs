/*
 * Splits a grouped license list into unused default-zone licenses and installed zone-size licenses
 * for a detail screen, and requests a zone license of a given type for the panel.
 * ExtractZoneLicense reads AllLicenseList and fills LicenseAct, UnusedLicense and the License
 * collection, which ends with at most one group, labelled "Attive". It also sets ThereAreLicenses,
 * CountUnusedLicense and IsVisibleAlert, and the alert depends on ModelNumber, so that must be set
 * first. SetLicenseZone sends SerialNumber with the chosen type and maps the reply to a
 * LicenseResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using PrilaZa.Data.RemoteType.Response;
using static PrilaZa.Models.Services.ManagementLicenseItem;
using License = PrilaZa.Models.Services.ManagementLicenseItem.License;
using MvvmHelpers.Commands;
using System.Collections.ObjectModel;
using PrilaZa.Resx;
using static PrilaZa.Models.Services.InstallLicenseItem;

namespace PrilaZa.ViewModel.MasterDetail.Services
{
    class LicenseZoneDetailViewModel: ViewModelBase
    {
        public ICommand RefreshCommand { get; }

        /// <summary>
        /// Starts empty, so extracting before a caller assigns the groups simply finds nothing.
        /// </summary>
        private List<LicenseListGroup> allLicenseList = new List<LicenseListGroup>();
        public List<LicenseListGroup> AllLicenseList
        {
            get
            {
                return allLicenseList;
            }
            set
            {
                allLicenseList = value;
                OnPropertyChanged("AllLicenseList");
            }
        }

        /// <summary>
        /// Installed zone-size licenses found by the last extraction.
        /// </summary>
        private List<License> licenseAct = new List<License>();
        public List<License> LicenseAct
        {
            get
            {
                return licenseAct;
            }
            set
            {
                licenseAct = value;
                OnPropertyChanged("LicenseAct");
            }
        }


        private string countUnusedLicense;
        public string CountUnusedLicense
        {
            get
            {
                return countUnusedLicense;
            }
            set
            {
                countUnusedLicense = value;
                OnPropertyChanged("CountUnusedLicense");
            }
        }

        List<License> unusedLicense = new List<License>();
        public List<License> UnusedLicense
        {
            get
            {
                return unusedLicense;
            }
            set
            {
                unusedLicense = value;
                OnPropertyChanged("UnusedLicense");
            }
        }

        /// <summary>
        /// As an ObservableCollection, Clear and Add notify the view directly, unlike the List
        /// properties, which notify only on reassignment.
        /// </summary>
        public ObservableCollection<LicenseListGroup> License { get; set; } = new ObservableCollection<LicenseListGroup>();

        private bool thereAreLicenses;
        public bool ThereAreLicenses
        {
            get
            {
                return thereAreLicenses;
            }
            set
            {
                thereAreLicenses = value;
                OnPropertyChanged("ThereAreLicenses");
            }
        }

        private string serialNumber;

        public string SerialNumber
        {
            get
            {
                return serialNumber;
            }
            set
            {
                serialNumber = value;
                OnPropertyChanged("SerialNumber");
            }
        }

        private string modelPanel;

        public string ModelPanel
        {
            get
            {
                return modelPanel;
            }
            set
            {
                modelPanel = value;
                OnPropertyChanged("ModelPanel");
            }
        }

        private long? modelNumber;

        public long? ModelNumber
        {
            get
            {
                return modelNumber;
            }
            set
            {
                modelNumber = value;
                OnPropertyChanged("ModelNumber");
            }
        }

        /// <summary>
        /// Set to true only inside ExtractZoneLicense. Nothing in this class sets it back to false.
        /// </summary>
        private bool isVisibleAlert;

        public bool IsVisibleAlert
        {
            get
            {
                return isVisibleAlert;
            }
            set
            {
                isVisibleAlert = value;
                OnPropertyChanged("IsVisibleAlert");
            }
        }

        private bool isOffline;
        public bool IsOffline
        {
            get
            {
                return isOffline;
            }
            set
            {
                isOffline = value;
                OnPropertyChanged("IsOffline");
            }
        }

        private bool isMyPanel;

        public bool IsMyPanel
        {
            get
            {
                return isMyPanel;
            }
            set
            {
                isMyPanel = value;
                OnPropertyChanged("IsMyPanel");
            }
        }


        /// <summary>
        /// Starts with no licenses shown until an extraction finds installed ones.
        /// </summary>
        public LicenseZoneDetailViewModel() : base()
        {
            ThereAreLicenses = false;
            RefreshCommand = new Command(async () => 
            {
            });
        }

        /// <summary>
        /// Clears all three outputs first, so repeated calls rebuild the lists instead of
        /// appending. It has no await and no IsBusy guard, so it completes synchronously.
        /// </summary>
        public async Task ExtractZoneLicense()
        {
            UnusedLicense.Clear();
            LicenseAct.Clear();
            License.Clear();
            for (int x = 0; x < AllLicenseList.Count; x++)
            {
                if (AllLicenseList[x].NameGroup == "Unused")
                {
                    for (int y = 0; y < AllLicenseList[x].Count; y++)
                    {
                        // Only the default-zone type counts as unused. Unused licenses of other
                        // types are ignored here.
                        if(AllLicenseList[x][y].Type == LicensesType.I_ZONESDefault)
                        {
                            License lic = new License();
                            lic = AllLicenseList[x][y];
                            unusedLicense.Add(lic);
                        }
                    }
                }
                if (AllLicenseList[x].NameGroup == "Installed")
                {
                    for (int k = 0; k < AllLicenseList[x].Count; k++)
                    {
                        // Only these four installed zone sizes are collected. Other installed
                        // types are left out.
                        if (AllLicenseList[x][k].Type == LicensesType.I_ZONES40 ||
                            AllLicenseList[x][k].Type == LicensesType.I_ZONES60 ||
                            AllLicenseList[x][k].Type == LicensesType.I_ZONES80 ||
                            AllLicenseList[x][k].Type == LicensesType.I_ZONES100)
                        {
                            License lic = new License();
                            lic = AllLicenseList[x][k];
                            licenseAct.Add(lic);
                        }
                    }
                    // Checked per "Installed" group. For example, with ModelNumber 20 and at least
                    // one installed zone license, the alert turns on. A null or other model number
                    // leaves the alert as it was.
                    if(licenseAct.Count > 0)
                    {
                        if(ModelNumber == 20)
                        {
                            IsVisibleAlert = true;
                        }
                    }
                }
            }
            
            // ThereAreLicenses is only ever set to true here. With no installed zone licenses, it
            // keeps its earlier value, which the constructor sets to false.
            if (licenseAct.Count > 0)
            {
                // Assigns the same list back so the bound property raises its notification.
                LicenseAct = licenseAct;
                License.Add(new LicenseListGroup("Attive", licenseAct));
                ThereAreLicenses = true;
            }
            if (unusedLicense.Count > 0)
            {
                UnusedLicense = unusedLicense;
                // With 2 unused licenses and strings A and B, the text is "A 2 B". With none, the
                // previous text stays.
                CountUnusedLicense = AppResources.License_Text_11 + " " + UnusedLicense.Count + " " + AppResources.License_Text_12;
            }
        }

        /// <summary>
        /// On status 0, ErrStatus copies resp.Status, which is 0 in that branch, alongside SEC and
        /// Installed. Other statuses set only ErrStatus, and an exception returns null.
        /// </summary>
        public async Task<LicenseResult> SetLicenseZone(LicenseType type)
        {
            LicenseResult data = new LicenseResult();
            try
            {
                var resp = await App.talmenexManager.SetLicenses(SerialNumber, type);
                if (resp.Status == 0)
                {
                    data.SEC = resp.Data.SEC;
                    data.Installed = resp.Data.Installed;
                    data.ErrStatus = resp.Status;
                    return data;
                }
                else
                {
                    data.ErrStatus = resp.Status;
                    return data;
                }
            }
            catch (Exception e)
            {
                return data = null;
            }
        }
    }
}
