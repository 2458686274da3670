/*
 * Shows a panel's licenses and lets the user open the vox and zone detail pages, extend zone
 * licenses, add a vox license and, when Settings.IsDebug is set, delete installed licenses. The
 * constructor with parameters copies the panel's identity and flags into the view model, builds
 * the commands and then binds the page to the view model. OnAppearing reloads the licenses every
 * time the page is shown. The zone and vox flows check view model state, ask for confirmation
 * through a popup, install through the view model, report the outcome from ErrStatus and
 * Installed, and then refresh the list.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using static PrilaZa.Models.Services.InstallLicenseItem;
using PrilaZa.Resx;
using Xamanimation;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa.Views
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class ManagementLicensesPage : ContentPage
    {
        /// <summary>
        /// Backing field for DeleteButtonDebug, which is set once in the constructor with
        /// parameters.
        /// </summary>
        private bool deleteButtonDebug;

        #region VARIABLES
        /// <summary>
        /// Created together with the page, and it holds all panel and license state that the
        /// handlers below read when they run.
        /// </summary>
        private ManagementLicensesViewModel viewModel = new ManagementLicensesViewModel();
        /// <summary>
        /// Get-only, so each command can only be assigned in a constructor; the parameterless
        /// constructor leaves all of them null.
        /// </summary>
        public ICommand LicenseVoxDetailCommand { get; }
        public ICommand LicenseZoneDetailCommand { get; }
        public ICommand ExtendZoneLicenseCommand { get; }
        public ICommand AddVoxLicenseCommand { get; }
        public ICommand DeleteLicensesInstalled { get; }
        #endregion

        #region PROPERTIES
        public bool DeleteButtonDebug
        {
            get => deleteButtonDebug;

            set
            {
                deleteButtonDebug = value;
                // Raises PropertyChanged on the page itself, not on the view model that becomes
                // the BindingContext.
                OnPropertyChanged();
            }
        }
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Only runs InitializeComponent, so the view model gets no panel data and no
        /// BindingContext is set here.
        /// </summary>
        public ManagementLicensesPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ManagementLicenses Constructor
        /// </summary>
        /// <param name="serialNumber">  serialnumber </param>
        public ManagementLicensesPage(string idCloud, string serialNumber, string namePanel, string modelPanel, long? modelNumber, bool isOffline, bool isMyPanel)
        {
            // Runs before InitializeComponent, so DeleteButtonDebug already holds its value when
            // the XAML is loaded.
            if (Settings.IsDebug)
            {
                DeleteButtonDebug = true;
            }
            else
            {
                DeleteButtonDebug = false;
            }

            // These values are copied before the commands exist, and the command lambdas read
            // viewModel properties at the moment they run, not at construction.
            viewModel.NamePanel = namePanel;
            viewModel.SerialNumber = serialNumber;
            viewModel.IdCloud = idCloud;
            viewModel.ModelPanel = modelPanel;
            viewModel.ModelNumber = modelNumber;
            viewModel.IsOffline = isOffline;
            viewModel.IsMyPanel = isMyPanel;


            // Declare Command Click button
            LicenseVoxDetailCommand = new Command(async () => await Navigation.PushAsync(new MasterDetail.Services.LicenseVoxDetailPage(viewModel.LicenseList, viewModel.SerialNumber, viewModel.IsMyPanel, viewModel.IsOffline)));
            // Like the vox detail command, but it also passes the panel model and model number,
            // taken at the time of the tap.
            LicenseZoneDetailCommand = new Command(async () => await Navigation.PushAsync(new MasterDetail.Services.LicenseZoneDetailPage(viewModel.LicenseList, viewModel.SerialNumber, viewModel.ModelPanel, viewModel.ModelNumber, viewModel.IsMyPanel, viewModel.IsOffline)));
            ExtendZoneLicenseCommand = new Command(async () => await OnExecuteZoneAsync());
            AddVoxLicenseCommand = new Command(async () => await OnExecuteVoxAsync());
            DeleteLicensesInstalled = new Command(async () => await DeleteLicensesInDebugAsync());

            // Called after the commands are assigned, because these get-only properties raise no
            // change notification that a later assignment could announce.
            InitializeComponent();
            // Set last, once the view model is filled, so bindings resolve against complete panel
            // data.
            BindingContext = viewModel;
        }
        #endregion

        #region METHODS   
        /// <summary>
        /// Deletes the installed licenses through the view model and reloads the list on success
        /// and on failure alike, so the page matches the panel either way.
        /// </summary>
        async Task DeleteLicensesInDebugAsync()
        {
            var result = await viewModel.DeleteLicensesInstalled();
            if (result == true)
            {
                await this.DisplayAlert(AppResources.Alert_License_PopUp_Text_1, "Licenze cancellate", "ok");
                // ModelNumber is overwritten with 20 before the reload that follows.
                viewModel.ModelNumber = 20;
                await viewModel.GetLicenses();
            }
            else
            {
                await this.DisplayAlert("Operazione non conclusa", "riprova", "ok");
                await viewModel.GetLicenses();
            }
        }
        /// <summary>
        /// Runs on every appearance, including a return from the pages pushed by the commands, so
        /// installs or extensions made there show up here.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await viewModel.GetLicenses();
        }


        /// <summary>
        /// Three cases: on the user's own panel, open the extend page with a target size; on
        /// another panel with no zone license installed, offer a 40-zone install; otherwise tell
        /// the user to remove the existing zone license first.
        /// </summary>
        async Task OnExecuteZoneAsync()
        {
            if (viewModel.IsMyPanel)
            {
                // The default case leaves this value as it is, so any count outside 0 to 4 also
                // targets Prime_20. For example, countZoneInst 3 gives Prime_80, and 7 stays
                // Prime_20.
                LicensesSizePrimeX zoneTarget = LicensesSizePrimeX.Prime_20;

                switch (viewModel.countZoneInst)
                {
                    case 0:
                        zoneTarget = LicensesSizePrimeX.Prime_20;
                        break;
                    case 1:
                        zoneTarget = LicensesSizePrimeX.Prime_40;
                        break;
                    case 2:
                        zoneTarget = LicensesSizePrimeX.Prime_60;
                        break;
                    case 3:
                        zoneTarget = LicensesSizePrimeX.Prime_80;
                        break;
                    case 4:
                        zoneTarget = LicensesSizePrimeX.Prime_100;
                        break;
                    default:
                        break;
                }

                // Hands the unused zone licenses to the extend page, which picks up from the
                // target size chosen above.
                await Navigation.PushAsync(new MasterDetail.Services.ExtendZonePage(zoneTarget, viewModel.SerialNumber, viewModel.LicenseZoneListUnused, viewModel.ModelPanel, viewModel.ModelNumber, viewModel.IsOffline));
            }
            else if (viewModel.countZoneInst < 1)
            {
                // With no unused zone license available, the else branch only shows an alert.
                if (viewModel.LicenseZoneListUnused.Count() > 0)
                {
                    //Sono quelle da 40z
                    bool Conferma = await this.DisplayAlert(AppResources.License_Title_1, AppResources.Alert_License_Popup_Text_14, AppResources.SiText, AppResources.NoText);
                    if (Conferma == true)
                    {
                        // The popup result is compared as the string "1". A null result or any
                        // other value ends the flow silently, without installing.
                        var result = await this.Navigation.ShowPopupAsync(new MasterDetail.Services.PopUpLicense(LicensesType.I_ZONES40, 20, 40));
                        if (result != null)
                        {
                            if(result.ToString() == "1")
                            {
                                var lic = await viewModel.SetLicenseZone(LicenseType.LICENSE_ZONE_40X);

                                // Success needs a non-null result with ErrStatus 0. A result that
                                // is not installed still counts as success, but the user sees the
                                // SEC value instead.
                                if (lic != null && lic.ErrStatus == 0)
                                {
                                    if (!lic.Installed)
                                        await this.DisplayAlert(AppResources.AttenzioneText, AppResources.Alert_License_Popup_Text_15 + ": " + lic.SEC + "\n" + AppResources.Alert_License_Popup_Text_16, AppResources.OkText);
                                    else
                                        await this.DisplayAlert(AppResources.Alert_License_PopUp_Text_1, AppResources.Alert_License_PopUp_Text_5, AppResources.OkText);

                                    // Fires the view model's refresh without awaiting it, so the
                                    // method returns while the reload may still be running.
                                    viewModel.RefreshCommand.Execute(null);
                                }
                                else
                                {
                                    // When lic is null, lic?.ErrStatus yields null and the
                                    // brackets stay empty; an ErrStatus of 3 shows as "[3]".
                                    await this.DisplayAlert(AppResources.AttenzioneText, AppResources.Alert_PopUp_Scan_Text_14 + "[" + lic?.ErrStatus.ToString() + "]", AppResources.OkText);
                                }
                            }
                        }
                    }
                }
                else
                {
                    //Scaricare il magazzino
                    await this.DisplayAlert(AppResources.AttenzioneText, AppResources.Alert_License_PopUp_Text_3, AppResources.OkText);
                }
            }
            else
            {
                //Vuol dire che ha già qualcosa, e devono cancellare la licenza zone.
                await this.DisplayAlert(AppResources.AttenzioneText, AppResources.Alert_License_Popup_Text_13, AppResources.OkText);
            }
        }

        /// <summary>
        /// Blocked if a vox license is already installed, and it needs at least one free vox
        /// license. Offline, a confirmation dialog comes first; online, the code goes straight to
        /// the same popup and install steps.
        /// </summary>
        async Task OnExecuteVoxAsync()
        {
            if (!viewModel.CheckVoxInstalled)
            {
                if (viewModel.licVoxFree > 0)
                {
                    // Apart from this extra confirmation, the offline branch matches the online
                    // one below.
                    if (viewModel.IsOffline)
                    {
                        bool Conferma = await this.DisplayAlert(AppResources.License_Title_1, AppResources.Alert_License_Popup_Text_14, AppResources.SiText, AppResources.NoText);

                        if (Conferma == true)
                        {
                            var result = await this.Navigation.ShowPopupAsync(new MasterDetail.Services.PopUpLicense(LicensesType.I_Vox, null, null));

                            if (result != null)
                            {
                                if (result.ToString() == "1")
                                {
                                    var lic = await viewModel.SetLicenseVox();
                                    if (lic != null && lic.ErrStatus == 0)
                                    {
                                        if (!lic.Installed)
                                            await this.DisplayAlert(AppResources.AttenzioneText, AppResources.Alert_License_Popup_Text_15 + ": " + lic.SEC + "\n" + AppResources.Alert_License_Popup_Text_16, AppResources.OkText);
                                        else
                                            await this.DisplayAlert(AppResources.Alert_License_PopUp_Text_1, AppResources.Alert_License_PopUp_Text_2, AppResources.OkText);
                                        
                                        viewModel.RefreshCommand.Execute(null);
                                    }
                                    else
                                    {
                                        await this.DisplayAlert(AppResources.AttenzioneText, AppResources.Alert_PopUp_Scan_Text_14 + "[" + lic?.ErrStatus.ToString() + "]", AppResources.OkText);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Online path: same popup, install and result handling as the offline
                        // path, without the confirmation.
                        var result = await this.Navigation.ShowPopupAsync(new MasterDetail.Services.PopUpLicense(LicensesType.I_Vox, null, null));
                        if (result != null)
                        {
                            if (result.ToString() == "1")
                            {
                                var lic = await viewModel.SetLicenseVox();
                                if (lic != null && lic.ErrStatus == 0)
                                {
                                    if (!lic.Installed)
                                        await this.DisplayAlert(AppResources.AttenzioneText, AppResources.Alert_License_Popup_Text_15 + ": " + lic.SEC + "\n" + AppResources.Alert_License_Popup_Text_16, AppResources.OkText);
                                    else
                                        await this.DisplayAlert(AppResources.Alert_License_PopUp_Text_1, AppResources.Alert_License_PopUp_Text_2, AppResources.OkText);

                                    viewModel.RefreshCommand.Execute(null);
                                }
                                else
                                {
                                    await this.DisplayAlert(AppResources.AttenzioneText, AppResources.Alert_PopUp_Scan_Text_14 + "[" + lic?.ErrStatus.ToString() + "]", AppResources.OkText);
                                }
                            }
                        }
                    }
                }
                else
                {
                    //Scaricare il magazzino
                    await this.DisplayAlert(AppResources.AttenzioneText, AppResources.Alert_License_PopUp_Text_3, AppResources.OkText);
                }
            }
            else
            {
                // Reached when CheckVoxInstalled is true, so no second vox license is offered.
                await this.DisplayAlert(AppResources.AttenzioneText, AppResources.Alert_License_PopUp_Text_4, AppResources.OkText); 
            }
        }
        #endregion
    }
}
