/*
 * Picks the Vox licenses out of a grouped license list for a detail screen, and asks the server to
 * install a Vox license on the panel. A caller assigns AllLicenseList and SerialNumber first.
 * ExtractVoxLicense then scans the "Unused" and "Installed" groups and sets License, the two
 * presence flags, UnusedLicense and the unused-count text. SetLicenseVox sends the fixed
 * LICENSE_VOX type for SerialNumber and maps the reply to a LicenseResult, or returns null if the
 * call throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using PrilaZa.Data.RemoteType.Response;
using static PrilaZa.Models.Services.ManagementLicenseItem;
using static PrilaZa.Models.Services.InstallLicenseItem;
using License = PrilaZa.Models.Services.ManagementLicenseItem.License;
using PrilaZa.Resx;
using MvvmHelpers.Commands;

namespace PrilaZa.ViewModel.MasterDetail.Services
{
    class LicenseVoxDetailViewModel: ViewModelBase
    {
        public ICommand RefreshCommand { get; }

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

        private List<LicenseListGroup> allLicenseList;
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
        /// Backing field that ExtractVoxLicense writes directly while scanning. The License
        /// property, and with it the notification, is set only when an installed Vox license is
        /// found.
        /// </summary>
        License license = new License();
        public License License
        {
            get { return license; }
            set
            {
                license = value;
                OnPropertyChanged("License");
            }
        }

        /// <summary>
        /// Localized "count of unused licenses" text, built at the end of ExtractVoxLicense.
        /// </summary>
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

        private bool notAreLicenses;
        public bool NotAreLicenses
        {
            get
            {
                return notAreLicenses;
            }
            set
            {
                notAreLicenses = value;
                OnPropertyChanged("NotAreLicenses");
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

        public LicenseVoxDetailViewModel() : base()
        {
            RefreshCommand = new Command(async () => 
            {
            });
            license = new License();
        }


        /// <summary>
        /// AllLicenseList must be assigned first. If it is null, the loop throws, the empty catch
        /// absorbs the exception and only IsBusy is reset.
        /// </summary>
        public async Task ExtractVoxLicense()
        {
            // These two resets run before the busy check. The field goes back to null and the
            // shared unused list is emptied in place, with no notification.
            license = null;
            UnusedLicense.Clear();
            if (IsBusy)
            {
                return;
            }
            // IsBusy keeps a second call from scanning while one is already running.
            IsBusy = true;
            try
            {
                // Groups are matched by exact NameGroup text. Groups with any other name are
                // skipped.
                for (int x = 0; x < AllLicenseList.Count; x++)
                {
                    if(AllLicenseList[x].NameGroup == "Unused")
                    {
                        for (int y = 0; y < AllLicenseList[x].Count; y++)
                        {
                            if (AllLicenseList[x][y].Type == LicensesType.I_Vox)
                            {
                                unusedLicense.Add(AllLicenseList[x][y]);
                            }
                        }
                    }
                    if (AllLicenseList[x].NameGroup == "Installed")
                    {
                        for (int k = 0; k < AllLicenseList[x].Count; k++)
                        {
                            if (AllLicenseList[x][k].Type == LicensesType.I_Vox)
                            {
                                // Only State, Type and SEC are carried into the new License. If
                                // several installed Vox licenses exist, the last one in the group
                                // wins.
                                License lic = new License
                                {
                                    State = AllLicenseList[x][k].State,
                                    Type = AllLicenseList[x][k].Type,
                                    SEC = AllLicenseList[x][k].SEC,
                                };
                                license = lic;
                            }
                        }
                    }
                }
                // A found license is published through the property, which raises its
                // notification. With none found, ThereAreLicenses becomes false and NotAreLicenses
                // true.
                if (license != null)
                {
                    License = license;
                    ThereAreLicenses = true;
                }
                else
                {
                    ThereAreLicenses = false;
                    NotAreLicenses = true;
                }
                // With zero unused licenses, the count text keeps its previous value. With 3 and
                // strings A and B, it becomes "A 3 B".
                if (unusedLicense.Count > 0)
                {
                    // Assigns the same list object back so the setter raises the change
                    // notification.
                    UnusedLicense = unusedLicense;
                    CountUnusedLicense = AppResources.License_Text_11 + " " + UnusedLicense.Count + " " + AppResources.License_Text_12;
                }
            }
            catch(Exception e)
            {
                
            }
            // Runs after the catch, so IsBusy is cleared whether or not the scan threw.
            IsBusy = false;
        }

        /// <summary>
        /// Same mapping as a zone request, with the type fixed to LICENSE_VOX. Status 0 fills SEC
        /// and Installed, any other status fills only ErrStatus, and an exception gives null.
        /// </summary>
        public async Task<LicenseResult> SetLicenseVox()
        {
            LicenseResult data = new LicenseResult();
            try
            {
                var resp = await App.talmenexManager.SetLicenses(SerialNumber, LicenseType.LICENSE_VOX);
                if (resp.Status == 0)
                {
                    data.SEC = resp.Data.SEC;
                    data.Installed = resp.Data.Installed;
                    data.ErrStatus = 0;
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
