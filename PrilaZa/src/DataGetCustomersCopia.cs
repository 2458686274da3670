/*
 * Holds one customer record as a bindable view model and loads that customer's avatar image on
 * demand. The name setters keep a combined display name in step, and the zip code, city and
 * province feed a one-line address. Reading Image or ImageHiRes with a nonzero Id starts
 * InitializeMyAvatar once per property. That method compares AvatarTimestamp with the avatar
 * record stored through App.db, then shows the cached JPEG under the Profiles folder, downloads a
 * fresh copy through App.talmenexManager, or deletes the local copy. The loader is not awaited, so
 * results reach the UI only through the property setters' change notifications.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using MvvmHelpers;
using System.IO;
using System.ComponentModel;
using Xamarin.Essentials;

namespace PrilaZa
{
    public class DataGetCustomersCopia: BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the name properties; the Firstname and Lastname setters read the
        /// underscore fields directly to decide how Nominativo is rebuilt.
        /// </summary>
        string _nominativo;
        string _firstname;
        string _lastname;

        public ICommand AssociaCommand { get; private set; }
        public DataGetCustomersCopia()
        {
            // Id starts at 0, so the image getters return the stored image without starting a load
            // until a real Id is assigned.
            Id = 0;
            // Both load flags start false, so the first read of each image property after Id is
            // set triggers that property's own load.
            IsDownloadingImageLowRes = false;
            IsDownloadingImageHiRes = false;

            AssociaCommand = new Command<DataGetCustomersCopia>(async (parameter) =>
            {
            });
        }
        /// <summary>
        /// Gives the uppercased first letter of Lastname, e.g. "abc" gives "A"; a null, empty or
        /// whitespace-only last name gives "?".
        /// </summary>
        public string NominativoSort
        {
            get
            {
                if (String.IsNullOrWhiteSpace(Lastname) || Lastname.Length == 0)
                    return "?";
                else
                    return Lastname[0].ToString().ToUpper();
            }
        }

        /// <summary>
        /// Combined display name, normally rebuilt by the Firstname and Lastname setters; it can
        /// also be set directly, and a direct value survives while only one of the two names is
        /// filled in.
        /// </summary>
        public string Nominativo
        {
            get => _nominativo;
            set
            {
                SetProperty(ref _nominativo, value);
                OnPropertyChanged("Nominativo");
            }
        }
        /// <summary>
        /// Nullable, but InitializeMyAvatar casts it to int, so it must hold a value before an
        /// image property is read; 0 means no load is started.
        /// </summary>
        public int? Id { get; set; }
        public string Firstname
        {
            get => _firstname;
            set
            {
                SetProperty(ref _firstname, value);
                OnPropertyChanged("Firstname");
                // After storing the value, rebuilds Nominativo as last name, space, first name
                // when a last name exists, e.g. Lastname "L" and Firstname "F" give "L F"; with no
                // last name, the first name is used only if Nominativo is still empty.
                if (!String.IsNullOrEmpty(_lastname))
                    Nominativo = Lastname + " " + Firstname;
                else if (String.IsNullOrEmpty(_nominativo))
                    Nominativo = _firstname;
            }
        }
        public string Lastname
        {
            get => _lastname;
            set
            {
                SetProperty(ref _lastname, value);
                OnPropertyChanged("Lastname");
                // Mirrors the Firstname setter: once both names are present, the result is the
                // same "Lastname Firstname" string whichever of the two is set last; otherwise the
                // last name fills Nominativo only when it is empty.
                if (!String.IsNullOrEmpty(_firstname))
                    Nominativo = Lastname + " " + Firstname;
                else if (String.IsNullOrEmpty(_nominativo))
                    Nominativo = _lastname;
            }
        }
        /// <summary>
        /// One-line locality, e.g. ZipCode "12345", City "Town" and Province "PR" give "12345
        /// Town(PR)"; a null ZipCode concatenates as empty and Trim drops the leading space, giving
        /// "Town(PR)". Address and Country are not included.
        /// </summary>
        public string IndirizzoCompleto
        {
            get
            {
                if (String.IsNullOrEmpty(Province))
                    return (ZipCode + " " + City).Trim();
                else
                    return (ZipCode + " " + City + "(" + Province + ")").Trim();
            }
        }
        public string Email { get; set; }
        public string Company { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string ZipCode { get; set; }
        public string Province { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Vat { get; set; }
        /// <summary>
        /// Alarm, fault and maintenance event details, each group with an id, a device id, two
        /// dates and a description; these are plain auto-properties that raise no change
        /// notification.
        /// </summary>
        public int? AlarmEventId { get; set; }
        public int? AlarmEventDeviceId { get; set; }
        public DateTime? AlarmEventDate { get; set; }
        public DateTime? AlarmEventLocalDate { get; set; }
        public string AlarmEventDescription { get; set; }
        public int? FaultEventId { get; set; }
        public int? FaultEventDeviceId { get; set; }
        public DateTime? FaultEventDate { get; set; }
        public DateTime? FaultEventLocalDate { get; set; }
        public string FaultEventDescription { get; set; }
        public int? MaintEventId { get; set; }
        public int? MaintEventDeviceId { get; set; }
        public DateTime? MaintEventDate { get; set; }
        public DateTime? MaintEventLocalDate { get; set; }
        public string MaintEventDescription { get; set; }
        /// <summary>
        /// Avatar version stamp. InitializeMyAvatar treats null as "no avatar" and deletes the
        /// local copies; otherwise it compares the stamp with the IncrementDateTimeUtc kept in the
        /// local avatar record.
        /// </summary>
        private DateTime? avatarTimeStamp;

        public DateTime? AvatarTimestamp
        {
            get { return avatarTimeStamp; }
            set
            {
                SetProperty(ref avatarTimeStamp, value);
                OnPropertyChanged("AvatarTimestamp");
            }
        }

        /// <summary>
        /// Set true whenever InitializeMyAvatar shows an avatar and false whenever it resets one,
        /// so it tracks whether an image is present.
        /// </summary>
        private bool showButtonElimina;
        public bool ShowButtonElimina
        {
            get
            {
                return showButtonElimina;
            }
            set
            {
                SetProperty(ref showButtonElimina, value);
                OnPropertyChanged("ShowButtonElimina");
            }
        }
        /// <summary>
        /// Loads the avatar of kind type ("thumb" or "full", as passed by the two image getters)
        /// into Image or ImageHiRes. The local file is {Id}_{type}.jpg in the Profiles folder under
        /// MyDocuments, e.g. Id 42 and "thumb" give .../Profiles//42_thumb.jpg. Being async void,
        /// it cannot be awaited and its exceptions do not reach the caller; results appear through
        /// the setters.
        /// </summary>
        async void InitializeMyAvatar(string type)
        {
            var fileDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Profiles");
            string myPhotoNameFile = fileDir + "//" + Id + "_" + type + ".jpg";
            if (File.Exists(myPhotoNameFile))
            {
                // A file present with a null AvatarTimestamp removes both the requested file and
                // the _full file, deletes the stored avatar record and resets the image.
                if (AvatarTimestamp == null)
                {
                    File.Delete(myPhotoNameFile);
                    string myPhotoNameFileFull = fileDir + "//" + Id + "_full.jpg";
                    if (File.Exists(myPhotoNameFileFull))
                        File.Delete(myPhotoNameFileFull);
                    App.db.DeleteAvatarSync((int)Id);
                    if (type == "thumb") Image = "";
                    else ImageHiRes = "";
                    ShowButtonElimina = false;
                    return;
                }
                AvatarInfo myavatar = await App.db.GetAsyncAvatarByIdUser((int)Id);
                if (myavatar != null)
                {
                    // The cached copy counts as current when the stored stamp equals or is newer
                    // than AvatarTimestamp. For example, stored 10:00 against 09:00 keeps the
                    // file, while a stored 08:00 or a null stored stamp (both comparisons false)
                    // falls through to a download.
                    if (myavatar.IncrementDateTimeUtc == AvatarTimestamp || myavatar.IncrementDateTimeUtc > AvatarTimestamp)
                    {
                        ImageSource photo = ImageSource.FromFile(myPhotoNameFile);
                        if (type == "thumb") Image = photo;
                        else ImageHiRes = photo;
                        ShowButtonElimina = true;
                    }
                    else
                    {
                        // The request fields match the download path further down; only Type and
                        // CustomerId vary from call to call.
                        ReqAvatar reqDL = new ReqAvatar();
                        reqDL.Node = "";
                        reqDL.Name = PrilaZa.Resx.AppResources.CFBundleDisplayName;
                        reqDL.ClientIP = "10.0.0.1";
                        reqDL.ClientId = Settings.ClientId;
                        reqDL.Token = Settings.Token;
                        reqDL.Method = "GetAvatar";
                        reqDL.Params.Type = type;
                        reqDL.Params.CustomerId = (int)Id;
                        RespAvatar resp = await App.talmenexManager.SendRequestGetAvatar(reqDL);
                        // Status 999 gets exactly one repeat of the same request, and whatever
                        // status the repeat returns is handled as final.
                        if (resp.Status == 999)
                            resp = await App.talmenexManager.SendRequestGetAvatar(reqDL);
                        if (resp.Status == 0)
                        {
                            // A successful response with no bytes leaves the image, the file and
                            // the record unchanged.
                            if (resp.ImageStream1.Length > 0)
                            {
                                ImageSource myPhotoImageSource = ImageSource.FromStream(() => { return new MemoryStream(resp.ImageStream1); });
                                // File.Create truncates the stale file before the new bytes are
                                // written; the record's stamp is updated only after the write, so
                                // the stored stamp advances only once the new file is on disk.
                                BinaryWriter bw = new BinaryWriter(File.Create(myPhotoNameFile));
                                bw.Write(resp.ImageStream1);
                                bw.Flush();
                                bw.Close();
                                if (type == "thumb") Image = myPhotoImageSource;
                                else ImageHiRes = myPhotoImageSource;
                                myavatar.IncrementDateTimeUtc = AvatarTimestamp;
                                await App.db.UpdateAvatarAsync(myavatar);
                                ShowButtonElimina = true;
                            }
                        }
                        else if (resp.Status == 19)//RESP_UNAUTHORIZED
                        {
                            // Broadcasts the token-reset message through MessagingCenter and
                            // returns, leaving the current image and button state as they were.
                            MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                            return;
                        }
                        else
                        {
                            // Any other status resets the image and hides the delete button.
                            if (type == "thumb") Image = "";
                            else ImageHiRes = "";
                            ShowButtonElimina = false;
                        }
                    }
                }
                else
                {
                    // With a file but no stored avatar record, the file is shown as is, without
                    // checking its age or contacting the server.
                    ImageSource imageSource = ImageSource.FromFile(myPhotoNameFile);
                    if (type == "thumb") Image = imageSource;
                    else ImageHiRes = imageSource;
                    ShowButtonElimina = true;
                }
            }
            else
            {
                // No local file: download only when AvatarTimestamp has a value; otherwise reset
                // the image.
                if (AvatarTimestamp != null)
                {
                    ReqAvatar reqDL = new ReqAvatar();
                    reqDL.Node = "";
                    reqDL.Name = PrilaZa.Resx.AppResources.CFBundleDisplayName;
                    reqDL.ClientIP = "10.0.0.1";
                    reqDL.ClientId = Settings.ClientId;
                    reqDL.Token = Settings.Token;
                    reqDL.Method = "GetAvatar";
                    reqDL.Params.Type = type;
                    reqDL.Params.CustomerId = (int)Id;
                    RespAvatar resp = await App.talmenexManager.SendRequestGetAvatar(reqDL);
                    if (resp.Status == 999)
                        resp = await App.talmenexManager.SendRequestGetAvatar(reqDL);
                    if (resp.Status == 0)
                    {
                        if (resp.ImageStream1.Length > 0)
                        {
                            ImageSource myPhotoImageSource = ImageSource.FromStream(() => { return new MemoryStream(resp.ImageStream1); });
                            // The file was just found absent, so OpenWrite creates it here.
                            BinaryWriter bw = new BinaryWriter(File.OpenWrite(myPhotoNameFile));
                            bw.Write(resp.ImageStream1);
                            bw.Flush();
                            bw.Close();
                            if (type == "thumb") Image = myPhotoImageSource;
                            else ImageHiRes = myPhotoImageSource;
                            // A fresh record holding this Id and stamp is written as an update if
                            // a record already exists for the Id, and added otherwise.
                            AvatarInfo myavatar = new AvatarInfo();
                            myavatar.IdUser = (int)Id;
                            myavatar.IncrementDateTimeUtc = AvatarTimestamp;
                            if (await App.db.GetAsyncAvatarByIdUser((int)Id) != null)
                                await App.db.UpdateAvatarAsync(myavatar);
                            else
                                await App.db.AddAvatarAsync(myavatar);
                            ShowButtonElimina = true;
                        }
                    }
                    else if (resp.Status == 19)//RESP_UNAUTHORIZED
                    {
                        MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                        return;
                    }
                    else
                    {
                        if (type == "thumb") Image = "";
                        else ImageHiRes = "";
                        ShowButtonElimina = false;
                    }
                }
                else
                {
                    if (type == "thumb") Image = "";
                    else ImageHiRes = "";
                    ShowButtonElimina = false;
                }
            }
        }
        ImageSource image;

        public ImageSource Image
        {
            get
            {
                // With Id 0 the getter returns the stored value and never starts a load.
                if (Id == 0)
                {
                    return image;
                }
                else
                {
                    // The flag is set before the load starts and nothing here clears it, so each
                    // instance loads its thumbnail at most once. The value may arrive later
                    // through the setter, which notifies the UI.
                    if (!IsDownloadingImageLowRes)
                    {
                        IsDownloadingImageLowRes = true;
                        InitializeMyAvatar("thumb");
                    }
                    return image;
                }
            }
            set
            {
                SetProperty(ref image, value);
                OnPropertyChanged("Image");
            }
        }
        bool IsDownloadingImageLowRes;

        ImageSource imageHiRes;
        bool IsDownloadingImageHiRes;
        /// <summary>
        /// Same lazy pattern as Image, for the "full" avatar file, with its own flag.
        /// </summary>
        public ImageSource ImageHiRes
        {
            get
            {
                if (Id == 0)
                {
                    return imageHiRes;
                }
                else
                {
                    if (!IsDownloadingImageHiRes)
                    {
                        IsDownloadingImageHiRes = true;
                        InitializeMyAvatar("full");
                    }
                    return imageHiRes;
                }
            }
            set
            {
                SetProperty(ref imageHiRes, value);
                OnPropertyChanged("ImageHiRes");
            }
        }
        int sizeImage;
        /// <summary>
        /// Every branch assigns 50, so the result is 50 for any App.dpi; the thresholds 260 and 340
        /// come from adding PxOver (20) to 240 and 320.
        /// </summary>
        public int SizeImage
        {
            get
            {
                int PxOver = 20;
                if (App.dpi <= 0.1f) sizeImage = 50;
                else if (App.dpi < 240 + PxOver) sizeImage = 50;
                else if (App.dpi < 320 + PxOver) sizeImage = 50;
                else sizeImage = 50;
                return sizeImage;
            }
        }
    }
}
