/*
 * Defines the request and response messages exchanged with a remote service, plus a customer view
 * model that loads avatar images on demand. Request classes deriving from ReqBase share a header
 * (name, method, token, client id, context) that the caller fills in. They also create their
 * Params object in the constructor, so parameter fields can be assigned right away. Most response
 * classes deriving from RespBase hide its string Data with a typed Data, often created in the
 * constructor. DataGetCustomers ties these together: reading Image or ImageHiRes starts
 * InitializeMyAvatar, which checks a cached file and a stored timestamp, sends a GetAvatar
 * ReqAvatar when needed, and publishes the result through change-notifying properties.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.IO;
using Newtonsoft.Json;
using System.Windows.Input;
using Rg.Plugins.Popup.Extensions;

namespace PrilaZa
{
    /// <summary>
    /// Does not derive from ReqBase, so it carries no Method, Token or Context header; only the app
    /// id, push token and Classe value travel with it.
    /// </summary>
    public class ReqActivate
    {

        public string AppId { get; set; }

        public string PushToken { get; set; }

        public string Classe { get; set; }


    }

    public class ReqAvatar : ReqBase
    {
        public ParamsReqAvatar Params { get; set; }
        /// <summary>
        /// Creating Params here means a new request never has a null Params, so callers such as
        /// InitializeMyAvatar can assign Params.Type and Params.CustomerId straight after
        /// construction.
        /// </summary>
        public ReqAvatar()
        {
            Params = new ParamsReqAvatar();
        }
    }

    /// <summary>
    /// In this file Type receives the avatar kind passed to InitializeMyAvatar ("thumb" or "full"),
    /// and CustomerId receives the customer's Id.
    /// </summary>
    public class ParamsReqAvatar
    {
        public string Type { get; set; }
        public int? CustomerId { get; set; }
    }

    /// <summary>
    /// Header shared by every request class that derives from it. InitializeMyAvatar shows how it
    /// is filled: Node and ClientIP empty, Name from the app display-name resource, ClientId and
    /// Token from Settings, and Method naming the remote operation, such as "GetAvatar".
    /// </summary>
    public class ReqBase
    {
        public string Node { get; set; }

        public string Name { get; set; }

        public string ClientIP { get; set; }

        public string Method { get; set; }

        public string Token { get; set; }

        public string ClientId { get; set; }

        public string Context {get;set;}
    
    
        /// <summary>
        /// Context starts as "intrusion" on every derived request; a caller that needs another
        /// value has to overwrite it after construction.
        /// </summary>
        public ReqBase()
        {
            Context = "intrusion";
        }
}

    public class ReqDeleteCustomer : ReqBase
    {
        public ParamsDeleteCustomer Params { get; set; }
        public ReqDeleteCustomer()
        {
            Params = new ParamsDeleteCustomer();
        }
    }

    public class ParamsDeleteCustomer
    {
        /// <summary>
        /// Non-nullable, so an id that is never assigned is sent as 0 rather than left empty.
        /// </summary>
        public int CustomerId { get; set; }
    }
    /// <summary>
    /// Pairs with ReqDirectOpen: the open request identifies its target by DeviceId, while this
    /// close request identifies it by Handle.
    /// </summary>
    public class ReqDirectClose : ReqBase
    {
        public ParamsReqDirectClose Params { get; set; }
        public ReqDirectClose()
        {
            Params = new ParamsReqDirectClose();
        }
    }

    public class ParamsReqDirectClose
    {
        public string Handle { get; set; }
    }
    public class ReqDirectOpen : ReqBase
    {
        public ParamsReqDirectOpen Params { get; set; }
        public ReqDirectOpen()
        {
            Params = new ParamsReqDirectOpen();
        }
    }

    public class ParamsReqDirectOpen
    {
        public int DeviceId { get; set; }
    }

    /// <summary>
    /// General-purpose request whose single Params bag holds the fields of many different methods;
    /// each caller sets only the ones its method uses.
    /// </summary>
    public class ReqGenerico : ReqBase
    {

        public Params Params { get; set; }

        public ReqGenerico()
        {
            Params = new Params();
        }

    }

    /// <summary>
    /// Almost every value-type field here is nullable, so a field a method does not use stays null
    /// instead of taking a default such as 0 or DateTime.MinValue.
    /// </summary>
    public class Params
    {
        public string Username { get; set; }
        public string Password { get; set; }

        public string ClientId { get; set; }
        public string ClientName { get; set; }
        public string ClientInfo { get; set; }
        public int? DeviceId { get; set; }

        //bulk operazioni
        public int[] DeviceIds { get; set; }

        public int? Info { get; set; }

        public string Handle { get; set; }

        public List<int> Ids { get; set; }

        public int? ThermostatId { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public int? StartId { get; set; }

        public int? Reverse { get; set; }

        public int? ArchivedStatus { get; set; }

        public int? ReadStatus { get; set; }

        public int? Class { get; set; }

        public int? Acknowledged { get; set; }
        public string Language { get; set; }

        public int? CustomerId { get; set; }

        public int? Role { get; set; }

        public int? Brand { get; set; }

        public string Code { get; set; }

        public int? Limit { get; set; }

        public int? EndId { get; set; }

        public int? New { get; set; }

        public string Serial { get; set; }

        public int? Flag { get; set; }

        public int? Acknowledgeable { get; set; }

        public long? ItemId { get; set; }

        public long? Type { get; set; }

        public string ClientApp { get; set; }

        public string ClientVersion { get; set; }

        public string ClientPlatform { get; set; }

        public int? ControlledBy { get; set; }

        public string OTP { get; set; }

        public string SerialNumber { get; set; }

        public string Title { get; set; }
        public string Body { get; set; }

    }
    /// <summary>
    /// Not a ReqBase request: it carries only the two coordinates, both as strings.
    /// </summary>
    public class ReqLocationFromCords
    {
    
      public string longitudine { get; set; }
      public string latitudine { get; set; }
    
    }
    public class ReqPrimeCommand : ReqBase
    {
        public ParamsPrimeCommand Params { get; set; }
        public ReqPrimeCommand()
        {
            Params = new ParamsPrimeCommand();
        }
    }

    /// <summary>
    /// Unlike the generic Params bag, every numeric field here is non-nullable, so DeviceId,
    /// Command and RespLen default to 0 when not assigned.
    /// </summary>
    public class ParamsPrimeCommand
    {
        public string Handle { get; set; }
        public int DeviceId { get; set; }
        public int Command { get; set; }
        public string Data { get; set; }
        public int RespLen { get; set; }
    }
    public class ReqPrimeRead : ReqBase
    {
        public ParamsPrimeRead Params { get; set; }
        public ReqPrimeRead()
        {
            Params = new ParamsPrimeRead();
        }
    }


    /// <summary>
    /// Address is an unsigned 64-bit value, so it cannot hold a negative number; Num and Source are
    /// plain ints that default to 0.
    /// </summary>
    public class ParamsPrimeRead
    {
        public string Handle { get; set; }
        public int DeviceId { get; set; }
        public UInt64 Address { get; set; }
        public int Num { get; set; }
        public int Source { get; set; }
    }
    public class ReqPrimeWrite : ReqBase
    {
        public ParamsPrimeWrite Params { get; set; }
        public ReqPrimeWrite()
        {
            Params = new ParamsPrimeWrite();
        }
    }


    /// <summary>
    /// Same shape as ParamsPrimeRead, except that the value to write travels as the string Data in
    /// place of a count.
    /// </summary>
    public class ParamsPrimeWrite
    {
        public string Handle { get; set; }
        public int DeviceId { get; set; }
        public UInt64 Address { get; set; }
        public string Data { get; set; }
        public int Source { get; set; }
    }


    public class ReqRawRead : ReqBase
    {
        public ParamsRawRead Params { get; set; }
        public ReqRawRead()
        {
            Params = new ParamsRawRead();
        }
    }

    public class ParamsRawRead
    {
        public int DeviceId { get; set; }
        public UInt64 Address { get; set; }
        public int Num { get; set; }
        public int Dev { get; set; }
        public int DevNum { get; set; }
        public int Op { get; set; }
    }

    /// <summary>
    /// Its parameter class is nested inside it, unlike the other requests, so outside code refers
    /// to it as ReqRawWrite.ParamsRawWrite.
    /// </summary>
    public class ReqRawWrite : ReqBase
    {
        public ParamsRawWrite Params { get; set; }
        public ReqRawWrite()
        {
            Params = new ParamsRawWrite();
        }


        public class ParamsRawWrite
        {
            public int DeviceId { get; set; }
        }
    }

    /// <summary>
    /// Another standalone message without the ReqBase header; it holds only the app id and push
    /// token.
    /// </summary>
    public class ReqResetBadge
    {

        public string AppId { get; set; }

        public string PushToken { get; set; }


    }



    public class ReqSetCustomer : ReqBase
    {
        public ParamsSetCustomer Params { get; set; }
        public ReqSetCustomer()
        {
            Params = new ParamsSetCustomer();
        }
    }

    public class ParamsSetCustomer
    {
        /// <summary>
        /// Nullable, unlike ParamsDeleteCustomer.CustomerId, so a request can be built without a
        /// customer id.
        /// </summary>
        public int? CustomerId { get; set; }

        public string Firstname { get; set; }

        public string Lastname { get; set; }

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
    }

    public class ReqSetDeviceInfo : ReqBase
    {
        public ParamsSetDeviceInfo Params { get; set; }
        public ReqSetDeviceInfo()
        {
            Params = new ParamsSetDeviceInfo();
        }
    }

    /// <summary>
    /// Lat and Lng are single-precision floats, which keep roughly seven significant digits.
    /// </summary>
    public class ParamsSetDeviceInfo
    {
        public int DeviceId { get; set; }

        public string Name { get; set; }

        public string Language { get; set; }

        public string Address { get; set; }

        public float Lat { get; set; }

        public float Lng { get; set; }
    }


    /// <summary>
    /// Not derived from ReqBase, so it carries ClientId and Token as its own properties.
    /// </summary>
    public class ReqSetPrefs
    {

        public string AppId { get; set; }

        public string PushToken { get; set; }

        public string Classe { get; set; }

        public string ClientId { get; set; }

        public string Token { get; set; }
    }
    
    public class ReqSubscribe 
    {

        public string AppId { get; set; }

        public string PushToken { get; set; }

        public string Classe { get; set; }  


    }
      
    /// <summary>
    /// Property names are lower camel case, unlike the other classes here; modelEnum holds a
    /// PanelsCentrali value alongside the model string.
    /// </summary>
    public class RespPanelInfo
    {

        public string serialNumber { get; set; }

        public string firmwareVer { get; set; }

        public string model { get; set; }

        public PanelsCentrali modelEnum { get; set; }

    }

    /// <summary>
    /// The typed Data hides RespBase's string Data. TTL is a string here, while
    /// RespBindInstallerBegin reports its TTL values as ints.
    /// </summary>
    public class RespAuthenticate : RespBase
    {

        public DataAuthenticate Data { get; set; }

        public class DataAuthenticate
        {

            public string TTL { get; set; }

        }

    }

    /// <summary>
    /// InitializeMyAvatar reads only Status and ImageStream1; ImageStream2 is not read anywhere in
    /// this file.
    /// </summary>
    public class RespAvatar : RespBase
    {
        public byte[] ImageStream1 { get; set; }
        public string ImageStream2 { get; set; }
    }

    /// <summary>
    /// Status codes as this file handles them: 0 is success, 19 makes InitializeMyAvatar broadcast
    /// a token-reset message and stop, and 999 makes it repeat the request once. Most derived
    /// classes hide the string Data with a typed one.
    /// </summary>
    public class RespBase
    {

        // MAIN FIELDS

        public int Status { get; set; }
        public string ErrMsg { get; set; }
        public DateTime? ts { get; set; }

        public string Data { get; set; }

    }

    
    public class RespBindInstallerBegin : RespBase
    {

        // DATA

        public DataBindInstallerBegin Data { get; set; }

        /// <summary>
        /// Pre-creating Data means a freshly constructed response never has a null Data.
        /// </summary>
        public RespBindInstallerBegin()
        {

            Data = new DataBindInstallerBegin();

        }

        public class DataBindInstallerBegin
        {

            public int DeviceId { get; set; }

            public int TTL { get; set; }

            public int TTL2 { get; set; }

            public int DefaultPIN { get; set; }

            public string ModelFamily { get; set; }

            public string KeyName { get; set; }

            /// <summary>
            /// Uses -1 to mark each id, TTL and PIN as not yet set, which keeps it distinct from a
            /// real 0. ModelFamily starts empty rather than null, while KeyName keeps its null
            /// default.
            /// </summary>
            public DataBindInstallerBegin()
            {
                ModelFamily = string.Empty;
                DeviceId = -1;
                TTL = -1;
                TTL2 = -1;
                DefaultPIN = -1;
            }
        }

    }

    public class RespBindInstallerComplete : RespBase
    {

        // DATA

        public DataBindInstallerComplete Data { get; set; }

        public RespBindInstallerComplete()
        {

            Data = new DataBindInstallerComplete();

        }

        public class DataBindInstallerComplete
        {
            public int HasUsers { get; set; }
        }

    }

    public class RespBindUserBegin : RespBase
    {

        // DATA

        public DataBindUserBegin Data { get; set; }

        public RespBindUserBegin()
        {

            Data = new DataBindUserBegin();

        }

    }
    public class DataBindUserBegin
    {
        public int DeviceId { get; set; }
        public int Master { get; set; }
    }

    public class RespCountDeviceEvents : RespBase
    {
        // DATA

        public int Data { get; set; }

        /// <summary>
        /// The count is carried directly as an int in Data rather than in a nested object; the
        /// explicit 0 matches the int default.
        /// </summary>
        public RespCountDeviceEvents()
        {
            Data = 0;
        }

    }

    public class RespCountNewEvents : RespBase
    {

        // DATA

        public DataCountNewEvents Data { get; set; }

        public RespCountNewEvents()
        {

            Data = new DataCountNewEvents();

        }

    }
    /// <summary>
    /// Four counters side by side; no code in this file assigns or reads them.
    /// </summary>
    public class DataCountNewEvents
    {
        public int counter_0 { get; set; }

        public int counter_1 { get; set; }

        public int counter_2 { get; set; }

        public int counter_3 { get; set; }
    }

    public class RespGetCustomers : RespBase
    {

        // DATA

        public List<DataGetCustomers> Data { get; set; }
        /// <summary>
        /// Starting with an empty list lets callers enumerate Data on a fresh response without a
        /// null check.
        /// </summary>
        public RespGetCustomers()
        {
            Data = new List<DataGetCustomers>();
        }

    }

    /// <summary>
    /// Customer row that doubles as a view model. The name setters keep a combined display name in
    /// step, AssociaCommand opens an AvatarPage popup, and the Image and ImageHiRes getters lazily
    /// load the avatar through InitializeMyAvatar.
    /// </summary>
    public class DataGetCustomers : MvvmHelpers.BaseViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        AvatarPage avatarPage = null;
        /// <summary>
        /// Set while a popup push is in progress, so repeated command executions do not stack a
        /// second AvatarPage.
        /// </summary>
        Boolean isPopupped = false;
        public DataGetCustomers()
        {

            // The command parameter, not this instance, is handed to AvatarPage. The popup is
            // pushed on the Detail navigation of the current main page, which is cast to
            // Views.RootPage; any exception, including a failed cast, is caught and ignored.
            AssociaCommand = new Command<DataGetCustomers>(async parameter =>
            {
                try
                {

                    if (isPopupped == false)
                    {
                        // The flag goes up before the await and comes down after PushPopupAsync
                        // completes, so executions arriving during the push fail the check and do
                        // nothing.
                        isPopupped = true;
                        avatarPage = new AvatarPage(parameter);
                        await ((Views.RootPage)Application.Current.MainPage).Detail.Navigation.PushPopupAsync(avatarPage);
                        isPopupped = false;
                    }
                }
                catch
                {
                }
            });

        }
        public ICommand AssociaCommand { get; private set; }
        /// <summary>
        /// Computed from Lastname on every read: its first character upper-cased, so "adams" gives
        /// "A". Returns "?" when Lastname is null, empty or whitespace.
        /// </summary>
        public string NominativoSort
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Lastname) || Lastname.Length == 0)
                {
                    return "?";
                }
                else
                {
                    return Lastname[0].ToString().ToUpper();
                }

            }
        }

        string _nominativo;
        /// <summary>
        /// Holds the combined "Lastname Firstname" text; the Firstname and Lastname setters assign
        /// it.
        /// </summary>
        public string Nominativo
        {
            get => _nominativo;
            set
            {
                SetProperty(ref _nominativo, value);
                OnPropertyChanged(nameof(Nominativo));
            }
        }
        /// <summary>
        /// The default 0 makes the Image and ImageHiRes getters skip avatar loading until a real id
        /// is assigned.
        /// </summary>
        public int? Id { get; set; } = 0;

        string _firstname;
        /// <summary>
        /// When a last name is already present, the combined name is rebuilt as "Lastname
        /// Firstname". Otherwise the first name alone is used, but only if no combined name exists
        /// yet. Example: setting Firstname "Ann" and then Lastname "Adams" gives "Ann" and then
        /// "Adams Ann"; the reverse order gives "Adams" and then "Adams Ann".
        /// </summary>
        public string Firstname
        {
            get => _firstname;
            set
            {
                SetProperty(ref _firstname, value);
                OnPropertyChanged(nameof(Firstname));

                if (!string.IsNullOrEmpty(_lastname))
                {
                    this.Nominativo = this.Lastname + " " + this.Firstname;
                }
                else
                {
                    if (string.IsNullOrEmpty(_nominativo))
                    {
                        this.Nominativo = _firstname;
                    }
                }
            }
        }
        string _lastname;
        /// <summary>
        /// Mirrors the Firstname setter, so the final combined name is the same whichever of the
        /// two names is assigned first.
        /// </summary>
        public string Lastname
        {
            get => _lastname;
            set
            {
                SetProperty(ref _lastname, value);
                OnPropertyChanged(nameof(Lastname));

                if (!string.IsNullOrEmpty(_firstname))
                {
                    this.Nominativo = this.Lastname + " " + this.Firstname;
                }
                else
                {
                    if (string.IsNullOrEmpty(_nominativo))
                    {
                        this.Nominativo = _lastname;
                    }
                }
            }
        }
        /// <summary>
        /// Joins ZipCode and City with a space and, when Province is present, appends "(Province)"
        /// with no space before it; Trim removes spaces left by missing parts. Example: "12345",
        /// "Springfield", "XX" gives "12345 Springfield(XX)". With ZipCode and City null and no
        /// Province, the result is "".
        /// </summary>
        public string IndirizzoCompleto
        {
            get
            {
                if (string.IsNullOrEmpty(Province))
                {
                    return (ZipCode + " " + City).Trim();
                }
                else
                {
                    return (ZipCode + " " + City + "(" + Province + ")").Trim();
                }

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
        /// Three parallel groups of the same five fields, for alarm, fault and maintenance events;
        /// nothing in this file reads or writes them.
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



        DateTime? avatarTimeStamp;
        /// <summary>
        /// Compared with the stored IncrementDateTimeUtc to decide whether the cached avatar is
        /// current. A null value makes InitializeMyAvatar remove any cached copy and show the
        /// placeholder.
        /// </summary>
        public DateTime? AvatarTimestamp
        {
            get => avatarTimeStamp;
            set
            {
                SetProperty(ref avatarTimeStamp, value);
                OnPropertyChanged(nameof(AvatarTimestamp));
            }
        }

        Boolean showButtonElimina;
        /// <summary>
        /// InitializeMyAvatar sets this true whenever it shows a real picture and false whenever it
        /// falls back to the placeholder glyph.
        /// </summary>
        public Boolean ShowButtonElimina
        {
            get => showButtonElimina;
            set
            {
                SetProperty(ref showButtonElimina, value);
                OnPropertyChanged(nameof(ShowButtonElimina));
            }
        }


        /// <summary>
        /// One-shot guard: the Image getter sets it and nothing here clears it, so the thumbnail is
        /// loaded at most once per instance.
        /// </summary>
        Boolean IsDownloadingImageLowRes = false;
        Xamarin.Forms.ImageSource image;
        /// <summary>
        /// Runs as async void, so the getters that call it do not wait for it; results reach the UI
        /// through the Image or ImageHiRes setters, which raise change notifications. It handles
        /// three cases: a cached file exists, no file exists but a server timestamp does, or
        /// neither. Id must be non-null, since Id.Value throws InvalidOperationException otherwise.
        /// </summary>
        private async void InitializeMyAvatar(String type)
        {

            AvatarInfo avatarinfo;


            // The cache path is MyDocuments/Profiles, then "//", then Id_type.jpg. For Id 42 and
            // type "thumb" that gives ".../Profiles//42_thumb.jpg". The same name is used for
            // reading, deleting and writing.
            string owner = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            string MyFolder = Path.Combine(owner, "Profiles");
            string root = MyFolder + "//" + this.Id.Value + "_" + type + ".jpg";



            if (File.Exists(root) == true)
            {

                // A cached file with a null timestamp counts as stale: this type's file, the
                // full-size file and the stored record are all removed before the placeholder is
                // shown.
                if (AvatarTimestamp == null)
                {
                    File.Delete(root);
                    string rootFull = MyFolder + "//" + this.Id.Value + "_full.jpg";
                    if (File.Exists(rootFull) == true)
                    {
                        File.Delete(rootFull);
                    }
                    App.db.DeleteAvatarSync(Id.Value);


                    // The placeholder is a font glyph sized 40 for the thumbnail and 80 for the
                    // full image; the same pair of blocks recurs in every fallback below.
                    if (type == "thumb")
                    {
                        Image = new Xamarin.Forms.FontImageSource
                        {
                            Glyph = "\uE7FF",
                            FontFamily = "MaterialOutlined",
                            Color = Xamarin.Forms.Color.FromHex("#88B6F3"),
                            Size = 40
                        };
                    }
                    else
                    {
                        ImageHiRes = new Xamarin.Forms.FontImageSource
                        {
                            Glyph = "\uE7FF",
                            FontFamily = "MaterialOutlined",
                            Color = Xamarin.Forms.Color.FromHex("#88B6F3"),
                            Size = 80
                        };
                    }

                    ShowButtonElimina = false;

                    return;

                }

                // The stored record carries the timestamp of the avatar last saved to the cache.
                avatarinfo = await App.db.GetAsyncAvatarByIdUser(Id.Value);


                if (avatarinfo != null)
                {

                    // AvatarTimestamp is non-null here, so the test passes when the stored
                    // timestamp equals it or is later. Example: stored 10:00 and server 10:00
                    // shows the cached file; stored 09:00 and server 10:00 downloads again. A
                    // stored null makes both comparisons false, so that case also downloads.
                    if ((avatarinfo.IncrementDateTimeUtc.HasValue == AvatarTimestamp.HasValue && (!AvatarTimestamp.HasValue || avatarinfo.IncrementDateTimeUtc.Value == AvatarTimestamp.Value)) || (avatarinfo.IncrementDateTimeUtc > AvatarTimestamp))
                    {


                        //show avatar
                        Xamarin.Forms.ImageSource im = ImageSource.FromFile(root);

                        if (type == "thumb")
                        {
                            Image = im;
                        }
                        else
                        {
                            ImageHiRes = im;
                        }

                        ShowButtonElimina = true;


                    }
                    else
                    {

                        // scarica avatar perchè più nuovo
                        ReqAvatar reqDL = new ReqAvatar();
                        // Same GetAvatar request as in the no-file branch; Params.Type selects
                        // which size is refreshed.
                        reqDL.Node = "";
                        reqDL.Name = PrilaZa.Resx.AppResources.CFBundleDisplayName;
                        reqDL.ClientIP = "";
                        reqDL.ClientId = Settings.ClientId;
                        reqDL.Token = Settings.Token;
                        reqDL.Method = "GetAvatar";
                        reqDL.Params.Type = type;
                        reqDL.Params.CustomerId = this.Id.Value;


                        // A status of 999 triggers exactly one repeat; whatever the second
                        // response holds is then taken as final.
                        RespAvatar resp = await App.talmenexManager.SendRequestGetAvatar(reqDL);
                        RespAvatar resp2 = resp;
                        if (resp2.Status == 999)
                        {
                            resp = await App.talmenexManager.SendRequestGetAvatar(reqDL);
                            resp2 = resp;
                        }

                        if (resp2.Status == 0)
                        {

                            // An empty byte array leaves the current image and the button state
                            // unchanged.
                            if (resp2.ImageStream1.Length > 0)
                            {
                                // The lambda creates a new MemoryStream over the same bytes each
                                // time it is invoked, so the image source can be read more than
                                // once.
                                Xamarin.Forms.ImageSource im = ImageSource.FromStream(() => new MemoryStream(resp2.ImageStream1));

                                // File.Create truncates any existing file, so the old cached
                                // picture is fully replaced by the downloaded bytes.
                                BinaryWriter binWriter = new BinaryWriter(File.Create(root));
                                binWriter.Write(resp2.ImageStream1);
                                binWriter.Flush();
                                binWriter.Close();


                                if (type == "thumb")
                                {
                                    Image = im;
                                }
                                else
                                {
                                    ImageHiRes = im;
                                }




                                ShowButtonElimina = true;

                            }
                        }
                        else
                        {
                            // Status 19 sends the "MessageWShRefreshSetPrefsToResetToken" message
                            // through MessagingCenter and returns, keeping the current image
                            // instead of switching to the placeholder.
                            if (resp2.Status == 19)
                            {
                                MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                                return;
                            }

                            if (type == "thumb")
                            {
                                Image = new Xamarin.Forms.FontImageSource
                                {
                                    Glyph = "\uE7FF",
                                    FontFamily = "MaterialOutlined",
                                    Color = Xamarin.Forms.Color.FromHex("#88B6F3"),
                                    Size = 40
                                };
                            }
                            else
                            {
                                ImageHiRes = new Xamarin.Forms.FontImageSource
                                {
                                    Glyph = "\uE7FF",
                                    FontFamily = "MaterialOutlined",
                                    Color = Xamarin.Forms.Color.FromHex("#88B6F3"),
                                    Size = 80
                                };
                            }
                            ShowButtonElimina = false;
                        }

                    }

                }
                else
                {
                    // no info solo aggiungi
                    Xamarin.Forms.ImageSource im = ImageSource.FromFile(root);

                    // Without a stored record, the cached file is shown as it is and no request is
                    // sent.
                    if (type == "thumb")
                    {
                        Image = im;
                    }
                    else
                    {
                        ImageHiRes = im;
                    }

                    ShowButtonElimina = true;

                }

            }
            else if (AvatarTimestamp != null)
            {

                // No cached file exists but the server reports a timestamp, so the avatar is
                // downloaded.
                ReqAvatar reqDL = new ReqAvatar();
                reqDL.Node = "";
                reqDL.Name = PrilaZa.Resx.AppResources.CFBundleDisplayName;
                reqDL.ClientIP = "";
                reqDL.ClientId = Settings.ClientId;
                reqDL.Token = Settings.Token;
                reqDL.Method = "GetAvatar";
                reqDL.Params.Type = type;
                reqDL.Params.CustomerId = this.Id.Value;

                RespAvatar resp = await App.talmenexManager.SendRequestGetAvatar(reqDL);
                RespAvatar resp2 = resp;
                if (resp2.Status == 999)
                {
                    resp = await App.talmenexManager.SendRequestGetAvatar(reqDL);
                    resp2 = resp;
                }

                if (resp2.Status == 0)
                {

                    if (resp2.ImageStream1.Length > 0)
                    {
                        Xamarin.Forms.ImageSource im = ImageSource.FromStream(() => new MemoryStream(resp2.ImageStream1));

                        BinaryWriter binWriter = new BinaryWriter(File.Create(root));
                        binWriter.Write(resp2.ImageStream1);
                        binWriter.Flush();
                        binWriter.Close();


                        if (type == "thumb")
                        {
                            Image = im;
                        }
                        else
                        {
                            ImageHiRes = im;
                        }


                        // devo aggiornare il local data base
                        AvatarInfo ab = new AvatarInfo();
                        // Saving AvatarTimestamp alongside the file lets the next call with the
                        // same timestamp pass the timestamp comparison and use the cached copy.
                        ab.IdUser = this.Id.Value;
                        ab.IncrementDateTimeUtc = this.AvatarTimestamp;
                        // Looks the record up again to choose between updating the existing one
                        // and adding a new one.
                        if (await App.db.GetAsyncAvatarByIdUser(Id.Value) != null)
                        {
                            await App.db.UpdateAvatarAsync(ab);
                        }
                        else
                        {
                            await App.db.AddAvatarAsync(ab);
                        }


                        ShowButtonElimina = true;

                    }
                }
                else
                {
                    if (resp2.Status == 19)
                    {
                        MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                        return;
                    }

                    if (type == "thumb")
                    {
                        Image = new Xamarin.Forms.FontImageSource
                        {
                            Glyph = "\uE7FF",
                            FontFamily = "MaterialOutlined",
                            Color = Xamarin.Forms.Color.FromHex("#88B6F3"),
                            Size = 40
                        };
                    }
                    else
                    {
                        ImageHiRes = new Xamarin.Forms.FontImageSource
                        {
                            Glyph = "\uE7FF",
                            FontFamily = "MaterialOutlined",
                            Color = Xamarin.Forms.Color.FromHex("#88B6F3"),
                            Size = 80
                        };
                    }
                    ShowButtonElimina = false;
                }
            }
            else
            {
                // With neither a cached file nor a server timestamp, only the placeholder is
                // shown.
                if (type == "thumb")
                {
                    Image = new Xamarin.Forms.FontImageSource
                    {
                        Glyph = "\uE7FF",
                        FontFamily = "MaterialOutlined",
                        Color = Xamarin.Forms.Color.FromHex("#88B6F3"),
                        Size = 40
                    };
                }
                else
                {
                    ImageHiRes = new Xamarin.Forms.FontImageSource
                    {
                        Glyph = "\uE7FF",
                        FontFamily = "MaterialOutlined",
                        Color = Xamarin.Forms.Color.FromHex("#88B6F3"),
                        Size = 80
                    };
                }
                ShowButtonElimina = false;
            }
        }
        /// <summary>
        /// The first read with a non-zero Id starts the thumbnail load and returns the current
        /// value, which is null until something has been assigned. When the load finishes, the
        /// setter notifies bindings, and their re-read does not restart the load. Branches that
        /// finish before their first await, such as the placeholder ones, assign image before this
        /// getter returns.
        /// </summary>
        public Xamarin.Forms.ImageSource Image
        {
            get
            {
                if (this.Id == 0)
                {
                    // non è un file, NON va scaricato
                    return image;
                }
                else
                {
                    if (IsDownloadingImageLowRes == false)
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
                OnPropertyChanged(nameof(Image));
            }
        }


        Boolean IsDownloadingImageHiRes = false;
        Xamarin.Forms.ImageSource imageHiRes;
        /// <summary>
        /// Same lazy pattern as Image, with its own flag and the "full" type, so the two sizes load
        /// independently of each other.
        /// </summary>
        public Xamarin.Forms.ImageSource ImageHiRes
        {
            get
            {
                if (this.Id == 0)
                {
                    // non è un file, NON va scaricato
                    return imageHiRes;
                }
                else
                {
                    if (IsDownloadingImageHiRes == false)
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
                OnPropertyChanged(nameof(ImageHiRes));
            }
        }
    }

    /// <summary>
    /// Same shape as RespGetCustomers, but its list holds DataGetCustomersCopia items; Data starts
    /// as an empty list.
    /// </summary>
    public class RespGetCustomersCopia : RespBase
    {

        // DATA

        public List<DataGetCustomersCopia> Data { get; set; }
        public RespGetCustomersCopia()
        {
            Data = new List<DataGetCustomersCopia>();
        }

    }
}
