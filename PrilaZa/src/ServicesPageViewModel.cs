/*
 * Loads licences for the services page. GetLicenses asks App.talmenexManager for them, turns each
 * unused entry into a waiting License and counts it into Vox or Zone. It then publishes the result
 * as one group in LicenseList. IsBusy stops a second load from starting while one is running.
 */
namespace PrilaZa
{
    using PrilaZa.Data.RemoteType.Response;
    using static PrilaZa.Models.Services.ManagementLicenseItem;
    using License = PrilaZa.Models.Services.ManagementLicenseItem.License;
    using PrilaZa.ViewModel;
    using Microsoft.AppCenter.Crashes;
    using MvvmHelpers;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Threading.Tasks;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public class ServicesPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Written straight to the fields during loading; change notifications are raised once
        /// afterwards.
        /// </summary>
        private int vox;
        private int zone;

        public ObservableCollection<LicenseListGroup> LicenseList
        {
            get => licenseList;
            set
            {
                licenseList = value;
                OnPropertyChanged(nameof(LicenseList));
            }
        }
        public int Vox
        {
            get => vox;
            set
            {
                vox = value;
                OnPropertyChanged("Vox");
            }
        }

        public int Zone
        {
            get => zone;
            set
            {
                zone = value;
                OnPropertyChanged("Zone");
            }
        }

        List<License> licenseListNew = new List<License>();
        ObservableCollection<LicenseListGroup> licenseList = new ObservableCollection<LicenseListGroup>();

        public ServicesPageViewModel() : base()
        {

        }

        public async Task GetLicenses()
        {
            try
            {
                // Earlier results and counters are cleared on every call.
                LicenseList.Clear();
                licenseListNew.Clear();
                vox = 0;
                zone = 0;

                // A call made while a load is running returns here without sending a second
                // request.
                if (IsBusy)
                    return;

                IsBusy = true;

                RespGetLicenses result = await App.talmenexManager.GetLicenses();

                // A non-zero status leaves the list empty and both counters at zero.
                if (result.Status == 0)
                {
                    RespLicensesList licenseitems = new RespLicensesList();
                    licenseitems.Status = result.Status;
                    licenseitems.ErrMsg = result.ErrMsg;
                    licenseitems.ts = result.ts;

                    licenseitems.Data = new List<License>();

                    for (int i = 0; i < result.Data.Unused.Count; i++)
                    {
                        License license = new License();
                        license.State = "W";
                        // This is a substring match: types "I-VOX", "I-VOX-2" and "I-ZONES" give
                        // Vox 2 and Zone 1.
                        if (result.Data.Unused[i].Type.Contains("I-VOX"))
                        {
                            license.Type = LicensesType.I_Vox;
                            vox++;
                        }
                        else
                        {
                            license.Type = LicensesType.I_ZONESDefault;
                            zone++;
                        }
                        licenseListNew.Add(license);
                    }
                    OnPropertyChanged("Vox");
                    OnPropertyChanged("Zone");

                    // The "In attesa" group is added only when there is at least one unused
                    // licence; otherwise LicenseList stays empty.
                    if (licenseListNew.Count > 0)
                    {
                        LicenseList.Add(new LicenseListGroup("In attesa", licenseListNew));
                    }
                }
                // IsBusy is cleared here on the normal path and in the catch block when an
                // exception skips this line.
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // The error is only written to the console; IsBusy is reset so a later call can
                // run.
                Console.WriteLine(ex.Message);
                IsBusy = false;
            }
        }

    }
}
