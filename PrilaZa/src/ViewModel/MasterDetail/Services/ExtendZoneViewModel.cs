/*
 * Holds the state a zone-license extension screen binds to, and sends the chosen license type for
 * the panel to the server. Every property except PrimeX raises OnPropertyChanged on each set. The
 * constructor builds the four section texts, and the section titles are left for callers to
 * assign. SerialNumber must be set before SetLicenseZone, which passes it with the type to
 * App.talmenexManager.SetLicenses and turns the reply into a LicenseResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using PrilaZa.Data.RemoteType.Response;
using static PrilaZa.Models.Services.InstallLicenseItem;
using static PrilaZa.Models.Services.ManagementLicenseItem;
using License = PrilaZa.Models.Services.ManagementLicenseItem.License;
using PrilaZa.Resx;

namespace PrilaZa.ViewModel.MasterDetail.Services
{
    class ExtendZoneViewModel: ViewModelBase
    {
        /// <summary>
        /// Plain auto-property, so setting it raises no change notification.
        /// </summary>
        public LicensesSizePrimeX PrimeX 
        {
            get; set;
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
        /// Starts as an empty list. Only assigning a new list notifies the view; adding to or
        /// clearing this list in place does not.
        /// </summary>
        private List<License> unusedLicense = new List<License>();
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
        /// The four titles are not assigned in this class; they notify like the other properties
        /// when a caller sets them.
        /// </summary>
        private string section_1_Title;
        public string Section_1_Title
        {
            get
            {
                return section_1_Title;
            }
            set
            {
                section_1_Title = value;
                OnPropertyChanged("Section_1_Title");
            }
        }
        private string section_2_Title;
        public string Section_2_Title
        {
            get
            {
                return section_2_Title;
            }
            set
            {
                section_2_Title = value;
                OnPropertyChanged("Section_2_Title");
            }
        }
        private string section_3_Title;
        public string Section_3_Title
        {
            get
            {
                return section_3_Title;
            }
            set
            {
                section_3_Title = value;
                OnPropertyChanged("Section_3_Title");
            }
        }
        private string section_4_Title;
        public string Section_4_Title
        {
            get
            {
                return section_4_Title;
            }
            set
            {
                section_4_Title = value;
                OnPropertyChanged("Section_4_Title");
            }
        }

        private string section_1_Text;
        public string Section_1_Text
        {
            get
            {
                return section_1_Text;
            }
            set
            {
                section_1_Text = value;
                OnPropertyChanged("Section_1_Text");
            }
        }
        private string section_2_Text;
        public string Section_2_Text
        {
            get
            {
                return section_2_Text;
            }
            set
            {
                section_2_Text = value;
                OnPropertyChanged("Section_2_Text");
            }
        }
        private string section_3_Text;
        public string Section_3_Text
        {
            get
            {
                return section_3_Text;
            }
            set
            {
                section_3_Text = value;
                OnPropertyChanged("Section_3_Text");
            }
        }
        private string section_4_Text;
        public string Section_4_Text
        {
            get
            {
                return section_4_Text;
            }
            set
            {
                section_4_Text = value;
                OnPropertyChanged("Section_4_Text");
            }
        }

        /// <summary>
        /// Each section text is License_Text_20, a space, the section digit, a space and
        /// License_Text_21. With strings A and B, section 2 reads "A 2 B".
        /// </summary>
        public ExtendZoneViewModel() : base()
        {
            Section_1_Text = AppResources.License_Text_20 + " 1 " + AppResources.License_Text_21;
            Section_2_Text = AppResources.License_Text_20 + " 2 " + AppResources.License_Text_21;
            Section_3_Text = AppResources.License_Text_20 + " 3 " + AppResources.License_Text_21;
            Section_4_Text = AppResources.License_Text_20 + " 4 " + AppResources.License_Text_21;
        }

        /// <summary>
        /// Sends SerialNumber with the given type and maps the reply. Status 0 copies SEC and
        /// Installed and sets ErrStatus to 0. Any other status copies only the status, so SEC and
        /// Installed keep their defaults.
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
                    data.ErrStatus = 0;
                    return data;
                }
                else
                {
                    // Non-zero statuses reach the caller through ErrStatus and are not thrown.
                    data.ErrStatus = resp.Status;
                    return data;
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from a missing reply, yields null. Callers must
                // check for null before reading ErrStatus.
                return data = null;
            }
        }
    }
}
