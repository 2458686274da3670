/*
 * Loads and shows the signed-in user's profile and handles logout. ExecuteGetUserInfoCommand
 * requests the user info, copies it into bindable properties, builds an address line, stores the
 * cloud id in Settings, then reconciles the cached avatar file and its timestamp row in App.db
 * with the server's avatar timestamp, downloading the image when needed. ShowButton and
 * ShowLoading are the shared in-progress state: both operations turn the button off and the
 * spinner on while running and restore them in finally, and refresh and logout check them before
 * starting. Logout unregisters the client, removes the cached avatar, clears Settings, resets push
 * preferences and replaces the main page.
 */
using PrilaZa.Resx;
using PrilaZa.ViewModel;
using MvvmHelpers;
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;

namespace PrilaZa
{
    public class ProfiloViewModel : ViewModelBase
    {
        private bool showLoading;
        private int sizeImage;

        public ICommand RefreshCommand { get; }

        /// <summary>
        /// Starts true so a refresh is allowed before any load; it is false while a load or logout
        /// is running.
        /// </summary>
        private bool showButton = true;

        private bool isIdentificato;

        private bool detailUtenteCaricati;
        /// <summary>
        /// Text fields start as "-" so the page shows a placeholder until a successful load
        /// overwrites them.
        /// </summary>
        private string address = "-";
        /// <summary>
        /// Switched to the verified text when the server reports the user as verified; nothing here
        /// sets it back, so a later unverified response keeps the verified label.
        /// </summary>
        private string installatoreLabel = AppResources.IdInstallatoreText;
        private string nominativo = "-";
        private string city = "-";
        private string zipcode = "-";
        private string province = "-";
        private string country = "-";
        private string phone = "-";
        private string mobile = "-";
        private string company = "-";
        private string vat = "-";
        private string installerID = "-";
        private int id;
        private string citta;
        private string email;
        /// <summary>
        /// Avatar timestamp from the server; null leads the load to delete the cached avatar file
        /// and its row.
        /// </summary>
        private DateTime? avatarTimestamp;
        private Command getUserInfoCommand;

        public ProfiloViewModel() : base()
        {
            Title = AppResources.ProfiloTitleText;
            // Loads the profile, unless a load or logout is under way (ShowButton off).
            RefreshCommand = new Command(async () =>
            {
                if (ShowButton)
                    await ExecuteGetUserInfoCommand();
            });
        }

        public bool ShowLoading
        {
            get => showLoading;
            set
            {
                if (showLoading == value)
                    return;
                showLoading = value;
                OnPropertyChanged(nameof(ShowLoading));
            }
        }

        public int SizeImage
        {
            get
            {
                // Recomputed from App.dpi on every read, with a 20-unit margin above each
                // threshold: dpi at or below 0.1 gives 120, 250 is under 260 and gives 50, 300 is
                // under 340 and gives 80, and 340 or more gives 120.
                Int32 diff = 20;

                if (App.dpi <= 0.1f)
                {
                    sizeImage = (Int32)120;
                }
                else if (App.dpi < ((Int32)240 + diff))
                {
                    sizeImage = (Int32)50;
                }
                else if (App.dpi < ((Int32)320 + diff))
                {
                    sizeImage = (Int32)80;
                }
                else
                {
                    sizeImage = (Int32)120;
                }

                return sizeImage;
            }
        }

        public bool ShowButton
        {
            get => showButton;
            set
            {
                if (showButton == value)
                    return;
                showButton = value;
                OnPropertyChanged(nameof(ShowButton));
            }
        }

        public bool IsIdentificato
        {
            get => isIdentificato;
            set
            {
                if (isIdentificato == value)
                    return;
                isIdentificato = value;
                OnPropertyChanged(nameof(IsIdentificato));
            }
        }

        /// <summary>
        /// Set true after a successful load and never reset in this class, so it marks that details
        /// have loaded at least once.
        /// </summary>
        public bool DetailUtenteCaricati
        {
            get => detailUtenteCaricati;
            set
            {
                if (detailUtenteCaricati == value)
                    return;
                detailUtenteCaricati = value;
                OnPropertyChanged(nameof(DetailUtenteCaricati));
            }
        }

        public string Address
        {
            get => address;
            set
            {
                if (address == value)
                    return;
                address = value;
                OnPropertyChanged(nameof(Address));
            }
        }

        public string InstallatoreLabel
        {
            get => installatoreLabel;
            set
            {
                if (installatoreLabel == value)
                    return;
                installatoreLabel = value;
                OnPropertyChanged(nameof(InstallatoreLabel));
            }
        }

        /// <summary>
        /// From here on the setters notify even when the value is unchanged, unlike the properties
        /// above.
        /// </summary>
        public string City
        {
            get => city;
            set
            {
                city = value;
                OnPropertyChanged(nameof(City));
            }
        }

        public string Zipcode
        {
            get => zipcode;
            set
            {
                zipcode = value;
                OnPropertyChanged(nameof(Zipcode));
            }
        }

        public string Province
        {
            get => province;
            set
            {
                province = value;
                OnPropertyChanged(nameof(Province));
            }
        }

        public string Country
        {
            get => country;
            set
            {
                country = value;
                OnPropertyChanged(nameof(Country));
            }
        }

        public string Phone
        {
            get => phone;
            set
            {
                phone = value;
                OnPropertyChanged(nameof(Phone));
            }
        }

        public string Mobile
        {
            get => mobile;
            set
            {
                mobile = value;
                OnPropertyChanged(nameof(Mobile));
            }
        }

        public string Company
        {
            get => company;
            set
            {
                company = value;
                OnPropertyChanged(nameof(Company));
            }
        }

        public string InstallerID
        {
            get => installerID;
            set
            {
                installerID = value;
                OnPropertyChanged(nameof(InstallerID));
            }
        }

        public string Vat
        {
            get => vat;
            set
            {
                vat = value;
                OnPropertyChanged(nameof(Vat));
            }
        }

        public int Id
        {
            get => id;
            set
            {
                id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        /// <summary>
        /// Holds the composite zip, city and province line built during the load, not the bare city
        /// kept in City.
        /// </summary>
        public string Citta
        {
            get => citta;
            set
            {
                citta = value;
                OnPropertyChanged(nameof(Citta));
            }
        }

        public string Email
        {
            get => email;
            set
            {
                email = value;
                OnPropertyChanged(nameof(Email));
            }
        }

        public DateTime? AvatarTimestamp
        {
            get
            {
                return avatarTimestamp;
            }
            set
            {
                avatarTimestamp = value;
                OnPropertyChanged(nameof(AvatarTimestamp));
            }
        }

        public string Nominativo
        {
            get => nominativo;
            set
            {
                nominativo = value;
                OnPropertyChanged(nameof(Nominativo));
            }
        }

        /// <summary>
        /// CanExecute reads IsBusy from the base class; unlike RefreshCommand, this command does
        /// not check ShowButton before running the load.
        /// </summary>
        public Command GetUserInfoCommand => getUserInfoCommand ?? (getUserInfoCommand = new Command(async () => await ExecuteGetUserInfoCommand(),
            () => !IsBusy));

        private ImageSource image;
        public ImageSource Image
        {
            get { return image; }
            set
            {
                // SetProperty notifies only on change; the explicit call makes the notification
                // fire even when the same source is assigned again.
                SetProperty(ref image, value);
                OnPropertyChanged("Image");
            }
        }

        private async Task ExecuteGetUserInfoCommand()
        {
            // This early return happens before the try, so the finally block does not run and
            // MessageUserRefreshed is not sent.
            if (Xamarin.Essentials.Connectivity.NetworkAccess != Xamarin.Essentials.NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
                return;
            }

            try
            {
                ReqGenerico req = new ReqGenerico();
                req.Node = "";
                req.Name = AppResources.CFBundleDisplayName;
                req.ClientIP = "";
                req.ClientId = Settings.ClientId;
                req.Token = Settings.Token;
                req.Method = "GetUserInfo";

                // Turned off before the network call so RefreshCommand and logout decline to start
                // while the request is pending.
                ShowButton = false;
                ShowLoading = true;

                RespGetUserInfo responseDL = await App.talmenexManager.SendRequestGetUserInfo(req);

                // A status of 999 gets one repeat of the same request; a second 999 falls to the
                // error dialog.
                if (responseDL.Status == 999)
                {
                    responseDL = await App.talmenexManager.SendRequestGetUserInfo(req);
                }

                if (responseDL.Status == (int)StatusResponse.Ok)
                {
                    DetailUtenteCaricati = true;

                    // Server values are copied as they are, so a null field replaces the "-"
                    // placeholder with null.
                    City = responseDL.Data.City;
                    Zipcode = responseDL.Data.ZipCode;
                    Province = responseDL.Data.Province;
                    Country = responseDL.Data.Country;
                    Phone = responseDL.Data.Phone;
                    Mobile = responseDL.Data.Mobile;
                    Company = responseDL.Data.Company;
                    Email = responseDL.Data.Email;
                    AvatarTimestamp = responseDL.Data.AvatarTimestamp;

                    if (responseDL.Data.Verified)
                        InstallatoreLabel = AppResources.IdInstallatoreVerificatoText;

                    // Shown as the PIVA label, a colon and the number; a blank VAT empties the
                    // field instead of keeping "-".
                    if (!string.IsNullOrWhiteSpace(responseDL.Data.Vat))
                        Vat = AppResources.PIVAText + ": " + responseDL.Data.Vat;
                    else
                        Vat = string.Empty;

                    // The cloud id is persisted to Settings as well as the bound Id.
                    Settings.IDCloud = responseDL.Data.Id;
                    Id = responseDL.Data.Id;
                    InstallerID = responseDL.Data.InstallerId;

                    // Joined with a space even when one of the two names is empty.
                    Nominativo = responseDL.Data.Firstname + " " + responseDL.Data.Lastname;

                    // Parts are added only when non-blank, separated by one space: zip 20100, city
                    // Milano and province MI give "20100 Milano (MI)", while only province MI
                    // gives " (MI)" with a leading space.
                    StringBuilder indirizzoBuilder = new StringBuilder();

                    if(!string.IsNullOrWhiteSpace(Zipcode))
                        indirizzoBuilder.Append(Zipcode);
                    if (!string.IsNullOrWhiteSpace(City))
                    {
                        if (indirizzoBuilder.Length > 0)
                            indirizzoBuilder.Append(" ");
                        indirizzoBuilder.Append(City);
                    }
                    if (!string.IsNullOrWhiteSpace(Province))
                        indirizzoBuilder.Append(" (" + Province + ")");

                    Citta = indirizzoBuilder.ToString() ;

                    // Settings.ProfileFolder is used as the full path of the cached avatar image
                    // file, which the branches below reuse, refresh, delete or create.
                    if (File.Exists(Settings.ProfileFolder))
                    {
                        if (!AvatarTimestamp.HasValue)
                        {
                            // A null server timestamp removes the cached file and the avatar row
                            // with id 0; Image is not cleared.
                            File.Delete(Settings.ProfileFolder);
                            App.db.DeleteAvatarSync(0);
                        }
                        else
                        {
                            // Avatar rows are always read and written with user id 0, so a single
                            // cached avatar row is in play.
                            AvatarInfo avatarInfoOld = await App.db.GetAsyncAvatarByIdUser(0);
                            if (avatarInfoOld != null)
                            {
                                // Downloads only when the timestamps differ and the stored one is
                                // not later than the server's; equal timestamps, a later stored
                                // value or a missing row all fall back to the cached file.
                                if (avatarInfoOld.IncrementDateTimeUtc != AvatarTimestamp)
                                {
                                    if (!(avatarInfoOld.IncrementDateTimeUtc > AvatarTimestamp))
                                    {
                                        ReqAvatar reqDL = new ReqAvatar();
                                        reqDL.Node = "";
                                        reqDL.Name = AppResources.CFBundleDisplayName;
                                        reqDL.ClientIP = "";
                                        reqDL.ClientId = Settings.ClientId;
                                        reqDL.Token = Settings.Token;
                                        reqDL.Method = "GetAvatar";
                                        // Params is used without being created here, so ReqAvatar
                                        // has to provide an instance; a null one would end in the
                                        // exception handler.
                                        reqDL.Params.Type = "full";
                                        reqDL.Params.CustomerId = 0;

                                        RespAvatar responseSRA = await App.talmenexManager.SendRequestGetAvatar(reqDL);

                                        if (responseSRA.Status == 999)
                                        {
                                            responseSRA = await App.talmenexManager.SendRequestGetAvatar(reqDL);
                                        }

                                        if (responseSRA.Status == (int)StatusResponse.Ok)
                                        {
                                            // An empty or non-Ok reply leaves both Image and the
                                            // cached file as they were.
                                            if (responseSRA.ImageStream1.Length > 0)
                                            {
                                                // The factory opens a new MemoryStream over the same
                                                // bytes each time the image source asks for a
                                                // stream.
                                                Image = ImageSource.FromStream(
                                                    () => new MemoryStream(responseSRA.ImageStream1)
                                                );

                                                File.WriteAllBytes(Settings.ProfileFolder, responseSRA.ImageStream1);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Image = ImageSource.FromFile(Settings.ProfileFolder);
                                    }
                                }
                                else
                                {
                                    Image = ImageSource.FromFile(Settings.ProfileFolder);
                                }
                            }
                            else
                            {
                                Image = ImageSource.FromFile(Settings.ProfileFolder);
                            }
                        }
                    }
                    else
                    {
                        // With no cached file, a download happens only when the server reports a
                        // timestamp.
                        if (AvatarTimestamp.HasValue)
                        {
                            AvatarInfo avatarInfoNew = new AvatarInfo();

                            ReqAvatar reqDL = new ReqAvatar();
                            reqDL.Node = "";
                            reqDL.Name = AppResources.CFBundleDisplayName;
                            reqDL.ClientIP = "";
                            reqDL.ClientId = Settings.ClientId;
                            reqDL.Token = Settings.Token;
                            reqDL.Method = "GetAvatar";
                            reqDL.Params.Type = "full";
                            reqDL.Params.CustomerId = 0;

                            RespAvatar responseSRA = await App.talmenexManager.SendRequestGetAvatar(reqDL);

                            if (responseSRA.Status == 999)
                            {
                                responseSRA = await App.talmenexManager.SendRequestGetAvatar(reqDL);
                            }

                            if (responseSRA.Status == (int)StatusResponse.Ok)
                            {
                                if (responseSRA.ImageStream1.Length > 0)
                                {
                                    Image = ImageSource.FromStream(
                                        () => new MemoryStream(responseSRA.ImageStream1)
                                    );

                                    // A fresh download is written to Profiles/installatore.jpg
                                    // under the personal documents folder, and that path is then
                                    // saved in Settings so later loads find the file.
                                    string pathSdCard = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Profiles");
                                    string pathFilenameSdCard = Path.Combine(pathSdCard, "installatore.jpg");

                                    BinaryWriter Writer = null;
                                    Writer = new BinaryWriter(System.IO.File.OpenWrite(pathFilenameSdCard));
                                    Writer.Write(responseSRA.ImageStream1);
                                    Writer.Flush();
                                    Writer.Close();

                                    Settings.ProfileFolder = pathFilenameSdCard;

                                    avatarInfoNew.IdUser = 0;
                                    // A missing server timestamp is replaced by the local current
                                    // time, which is then stored as IncrementDateTimeUtc for later
                                    // comparisons.
                                    if (!responseSRA.ts.HasValue)
                                        responseSRA.ts = DateTime.Now;
                                    avatarInfoNew.IncrementDateTimeUtc = responseSRA.ts;
                                    // Updates the row for id 0 when one exists and adds it
                                    // otherwise.
                                    if (await App.db.GetAsyncAvatarByIdUser(0) != null)
                                        await App.db.UpdateAvatarAsync(avatarInfoNew);
                                    else
                                        await App.db.AddAvatarAsync(avatarInfoNew);
                                }
                            }
                        }
                    }
                }
                else if (responseDL.Status == (int)StatusResponse.AuthKo)
                {
                    // The rejected session is handed on through MessagingCenter without a dialog;
                    // the finally block still runs, restoring the buttons and sending
                    // MessageUserRefreshed.
                    MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    return;
                }
                else
                {
                    await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "GetUserInfo: " + responseDL.ErrMsg, AppResources.ContinuaText, null);
                }
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteGetUserInfoCommand: " + e.Message, AppResources.ContinuaText, null);
            }
            finally
            {
                // Sent on every exit from the try, success or failure, so subscribers learn the
                // attempt ended; then the spinner is hidden and refresh re-enabled.
                MessagingCenter.Send(this, "MessageUserRefreshed");
                ShowLoading = false;
                ShowButton = true;
            }
        }

        private Command logoutCommand;
        public Command LogoutCommand => logoutCommand ?? (logoutCommand = new Command(async () => await ExecuteLogoutCommand(),
            () => !IsBusy));

        private async Task ExecuteLogoutCommand()
        {
            if (Xamarin.Essentials.Connectivity.NetworkAccess != Xamarin.Essentials.NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
                return;
            }

            // Refuses to start while a profile load shows the spinner, and the confirmation dialog
            // is not shown then.
            if (ShowLoading)
                return;

            // The work runs in the dialog callback and only when the user confirms (dr true);
            // cancelling does nothing.
            await App.dialog.ShowMessage(AppResources.DisconnessioneText, AppResources.DisconnessioneTestoText, AppResources.ContinuaText, AppResources.AnnullaText, async (dr) =>
            {
                if (dr == true)
                {
                    bool isLogoutRiuscito = false;
                    try
                    {
                        ReqGenerico req = new ReqGenerico();
                        req.Node = "";
                        req.Name = AppResources.CFBundleDisplayName;
                        req.ClientIP = "";
                        req.ClientId = Settings.ClientId;
                        req.Token = Settings.Token;

                        // Turned off before the request so a refresh cannot start during logout.
                        ShowButton = false;
                        ShowLoading = true;

                        RespBase responseSR = await App.talmenexManager.SendMetodoGenerico("UnregisterClient", req);

                        // A status of 999 gets one repeat of the unregister request.
                        if (responseSR.Status == 999)
                        {
                            responseSR = await App.talmenexManager.SendMetodoGenerico("UnregisterClient", req);
                        }

                        if (responseSR.Status == (int)StatusResponse.Ok)
                        {
                            isLogoutRiuscito = true;

                            // The preferences request is filled from Settings before ClearSettings
                            // runs, so it carries the previous client id and token.
                            ReqSetPrefs reqSetPrefs = new ReqSetPrefs();
                            reqSetPrefs.AppId = "it.talmenex.prilaza";
                            reqSetPrefs.Classe = "sconosciuta";
                            reqSetPrefs.PushToken = App.PushToken;
                            reqSetPrefs.ClientId = Settings.ClientId;
                            reqSetPrefs.Token = Settings.Token;

                            // The cached file and the avatar row are removed only when the file
                            // exists.
                            if (File.Exists(Settings.ProfileFolder))
                            {
                                File.Delete(Settings.ProfileFolder);
                                App.db.DeleteAvatarSync(0);
                            }

                            Settings.ClearSettings();

                            RespBase respSetPrefs = await App.talmenexManager.SendRequestSetPrefs(reqSetPrefs);

                            // Beyond one repeat on status 999 the preferences result is not
                            // examined; the repeat's result is discarded and the success dialog
                            // follows either way.
                            if (respSetPrefs.Status == 999)
                            {
                                await App.talmenexManager.SendRequestSetPrefs(reqSetPrefs);
                            }

                            await App.dialog.ShowMessage(AppResources.OperazioneCompletataText, "", AppResources.ContinuaText, null);
                        }
                        else if (responseSR.Status == (int)StatusResponse.AuthKo)
                        {
                            // Returns before the page switch; the finally block still restores the
                            // spinner and button.
                            MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                            return;
                        }
                        else
                        {
                            await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "UnregisterClient: " + responseSR.ErrMsg, AppResources.ContinuaText, null);
                        }
                    }
                    catch (Exception e)
                    {
                        Crashes.TrackError(e);
                        await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteLogoutCommand: " + e.Message, AppResources.ContinuaText, null);
                    }
                    finally
                    {
                        ShowLoading = false;
                        ShowButton = true;
                    }

                    // Checked after finally so the spinner and button are reset first; the flag is
                    // set as soon as UnregisterClient succeeds, so an exception in the later
                    // cleanup still replaces the page after its error dialog.
                    if (isLogoutRiuscito)
                        Application.Current.MainPage = new StarterCarouselPage();
                }
            });
        }
    }
}
