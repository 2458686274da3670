/*
 * Wraps one IRestService in a facade for an app's cloud calls and builds some of the request
 * envelopes itself. Most methods forward their arguments to the matching service call and return
 * its task unchanged. The Direct and Prime methods fill a request with the app display name from
 * AppResources and the ClientId and Token read from Settings at call time, then send it. A
 * non-blank handle routes a Prime call to its "Direct" method name; otherwise the call is
 * addressed by a numeric device id. ExecuteSendCSSCommand builds on PrimeCommand, while
 * GetProdottoWireless only parses QR text into a SensoreItem with per-model defaults and makes no
 * network call.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;
using PrilaZa;
using PrilaZa.Data.RemoteType.Response;

namespace PrilaZa
{
    /// <summary>
    /// Holds no state besides the service passed to the constructor, so one instance can be shared
    /// by every caller that uses the same service.
    /// </summary>
    public class SelneTraaManager
    {
        /// <summary>
        /// Assigned once in the constructor and used by every forwarding and request-building
        /// method.
        /// </summary>
        IRestService restService;
        public SelneTraaManager(IRestService service)
        {
            restService = service;
        }

        /// <summary>
        /// Returns the same instance the constructor received, so callers can reach service members
        /// this class does not wrap.
        /// </summary>
        public IRestService GetService() { return restService; }

        /// <summary>
        /// Forwards to the service.
        /// </summary>
        public void CancelRequests() { restService.CancelRequests(); }

        /// <summary>
        /// This call and the Activate, ResetBadge, location, SIM, license and notification calls
        /// pass only their own arguments; most other forwarders also pass the literal true as the
        /// service's extra argument.
        /// </summary>
        public Task<RespBase> SendRequestSubscribe(ReqSubscribe richiesta) { return restService.SendSubscribe(richiesta); }

        public Task<RespBase> SendRequestActivate(ReqActivate richiesta) { return restService.SendActivate(richiesta); }

        public Task<RespBase> SendRequestSetPrefs(ReqSetPrefs richiesta) { return restService.SendSetPrefs(richiesta, true); }

        public Task<RespBase> SendRequestResetBadge(ReqResetBadge richiesta) { return restService.SendResetBadge(richiesta); }

        public Task<RespRegisterClient> SendRequestRegisterClient(ReqGenerico richiesta) { return restService.SendRegisterClient(richiesta, true); }

        public Task<RespBase> SendMetodoGenerico(string Method, ReqGenerico richiesta) { return restService.SendMetodoGenerico(Method, richiesta, true); }

        public Task<RespAuthenticate> SendMetodoAuthenticate(ReqGenerico richiesta) { return restService.SendAuthenticate(richiesta, true); }

        public Task<RespGetUserInfo> SendRequestGetUserInfo(ReqGenerico richiesta) { return restService.SendGetUserInfo(richiesta, true); }

        public Task<RespCountNewEvents> SendRequestCountNewEventsAsync(ReqGenerico richiesta) { return restService.SendCountNewEvents(richiesta, true); }

        public Task<RespCountDeviceEvents> SendRequestCountDeviceEvents(ReqGenerico richiesta) { return restService.SendCountDeviceEvents(richiesta, true); }

        public Task<RespGetCustomers> SendRequestGetCustomers(ReqGenerico richiesta) { return restService.SendGetCustomers(richiesta, true); }

        public Task<RespGetCustomersCopia> SendRequestGetCustomersCopia(ReqGenerico richiesta) { return restService.SendGetCustomersCopia(richiesta, true); }

        public Task<RespGetDevices> SendRequestGetDevices(ReqGenerico richiesta) { return restService.SendGetDevices(richiesta, true); }

        public Task<RespGetDeviceCodeInfo> SendRequestGetDeviceCodeInfo(ReqGenerico richiesta) { return restService.SendGetDeviceCodeInfo(richiesta, true); }

        public Task<RespGetDeviceZones> SendRequestGetDeviceZones(ReqGenerico richiesta) { return restService.SendGetDeviceZones(richiesta, true); }

        public Task<RespGetDevicesExtended> SendRequestGetDevicesExtended(ReqGenerico richiesta) { return restService.SendGetDevicesExtended(richiesta, true); }

        public Task<RespGetDeviceItems> SendRequestGetDeviceItems(ReqGenerico richiesta) { return restService.SendGetDeviceItems(richiesta, true); }

        public Task<RespReadItem> SendRequestReadItem(ReqGenerico richiesta) { return restService.SendReadItem(richiesta, true); }

        public Task<RespGetDeviceEvents> SendRequestGetDeviceEvents(ReqGenerico richiesta) { return restService.SendGetDeviceEvents(richiesta, true); }

        public Task<RespSetEventFlags> SendRequestSetEventFlags(ReqGenerico richiesta) { return restService.SendSetEventFlags(richiesta, true); }

        public Task<RespGetDeviceAreas> SendRequestGetDeviceAreas(ReqGenerico richiesta) { return restService.SendGetDeviceAreas(richiesta, true); }

        public Task<RespSetCustomer> SendRequestSetCustomer(ReqSetCustomer richiesta) { return restService.SendSetCustomer(richiesta, true); }

        public Task<RespBase> SendRequestDeleteCustomer(ReqDeleteCustomer richiesta) { return restService.SendDeleteCustomer(richiesta, true); }

        public Task<RespReadLogEntries> SendRequestReadLogEntries(ReqGenerico richiesta) { return restService.SendReadLogEntries(richiesta, true); }

        public Task<RespSetDeviceInfo> SendRequestSetDeviceInfo(ReqSetDeviceInfo richiesta) { return restService.SendSetDeviceInfo(richiesta, true); }

        public Task<RespLocation> SendRequestLocationFromCords(ReqLocationFromCords richiesta) { return restService.SendLocationFromCords(richiesta); }

        public Task<RespBase> SendRequestSetAvatar(ReqAvatar richiesta, Stream ImageStream) { return restService.SendSetAvatar(richiesta, true); }

        /// <summary>
        /// Unlike SendRequestSetAvatar, this method hands ImageStream to UploadImageAsync together
        /// with the request.
        /// </summary>
        public Task<RespBase> SendRequestSetAvatarString(ReqAvatar richiesta, Stream ImageStream) { return restService.UploadImageAsync(richiesta, ImageStream, true); }

        public Task<RespAvatar> SendRequestGetAvatar(ReqAvatar richiesta) { return restService.SendGetAvatar(richiesta, true); }

        public Task<RespBase> SendRequestDeleteAvatar(ReqAvatar richiesta) { return restService.SendDeleteAvatar(richiesta, true); }

        public Task<RespBase> SendRequestAcknowledgeAllAlerts(ReqGenerico richiesta) { return restService.SendAcknowledgeAllAlerts(richiesta, true); }

        public Task<RespBindInstallerBegin> SendRequestBindInstallerBegin(ReqGenerico richiesta) { return restService.SendBindInstallerBegin(richiesta, true); }

        public Task<RespBindInstallerComplete> SendRequestBindInstallerComplete(ReqGenerico richiesta) { return restService.SendBindInstallerComplete(richiesta, true); }

        public Task<RespBindUserBegin> SendRequestBindUserBegin(ReqGenerico richiesta) { return restService.SendBindUserBegin(richiesta, true); }

        public Task<RespBase> SendRequestTestPush() { return restService.SendTestPush(); }

        /// <summary>
        /// Takes no request object, so all inputs are resolved by the service.
        /// </summary>
        public Task<PrilaZa.Data.RemoteType.Response.RespGetSimList> GetSimInfo() { return restService.GetSimList(); }

        public Task<RespBase> SendSimBindInstaller(string iccid) { return restService.SendSimBindInstaller(iccid); }

        public Task<RespBase> SendSimBindOwner(string iccid, string username, int flag) { return restService.SendSimBindOwner(iccid, username, flag); }

        public Task<RespBase> SendSimAcceptContract(string iccid) { return restService.SendSimAcceptContract(iccid); }

        public Task<RespBase> SendResetOwner(string iccid) { return restService.SendResetOwner(iccid); }

        public Task<RespBase> SendCancelContract(string iccid) { return restService.SendCancelContract(iccid); }

        public Task<RespBase> SendNameSim(string iccid, string nameSim) { return restService.SendNameSim(iccid, nameSim); }

        public Task<PrilaZa.Data.RemoteType.Response.RespGetLicenses> GetLicenses() { return restService.GetLicenses(); }
        /// <summary>
        /// languageId defaults to null, so a caller can pass only the serial and license type.
        /// </summary>
        public Task<PrilaZa.Data.RemoteType.Response.RespSetInstallLicense> SetLicenses(string serial, LicenseType? type, int? languageId = null) { return restService.SetLicenses(serial, type, languageId); }
        public Task<PrilaZa.Data.RemoteType.Response.RespGetDeviceUnlockInfo> GetDeviceInfo(string serial) { return restService.GetDeviceInfo(serial); }
        public Task<PrilaZa.Data.RemoteType.Response.RespUnlockRegion> SetUnlockRegion(string serial, int? regionId = null) { return restService.SetUnlockRegion(serial, regionId); }
        public Task<RespBase> DeleteLicensesInstalled(int idCloud) { return restService.DeleteLicensesInstalled(idCloud); }
        public Task<RespBase> DeleteSECLicensesInstalled(int idCloud) { return restService.DeleteSECLicensesInstalled(idCloud); }

        public Task<PrilaZa.Data.RemoteType.Response.RespGetUserNotification> GetNotificationBroad(string platform, int? startId, DateTime? startDate, DateTime? endDate, int? reverse, int? read, int? limit) { return restService.GetNotificationBroad(platform, startId, startDate, endDate, reverse, read, limit); }
        /// <summary>
        /// Declared async and awaiting the service, so an exception the service throws before
        /// returning its task ends up in the returned task instead of reaching the caller directly.
        /// </summary>
        public async Task<RespBase> SetReadNotificationBroad(string platform, int? startId, int? endId = null, DateTime? startDate = null, DateTime? endDate = null) { return await restService.SetReadNotificationBroad(platform, startId, endId, startDate, endDate); }
        public Task<PrilaZa.Data.RemoteType.Response.RespGetUserNotificationImage> GetNotificationBroadImage(int id) { return restService.GetNotificationBroadImage(id); }


        /// <summary>
        /// Builds the request envelope here instead of taking it from the caller; ClientId and
        /// Token come from Settings at the moment of the call.
        /// </summary>
        public Task<RespBase> DirectOpen(string IDCentrale)
        {
            ReqDirectOpen Request = new ReqDirectOpen();
            // Node and ClientIP are sent as empty strings in every envelope built by this class.
            Request.Node = "";
            Request.Name = Resx.AppResources.CFBundleDisplayName;
            Request.ClientIP = "";
            Request.ClientId = Settings.ClientId;
            Request.Token = Settings.Token;
            // The Method string selects the server operation, while the request type only selects
            // the service method used to send it.
            Request.Method = "DirectOpen";

            Request.Params = new ParamsReqDirectOpen();
            // Convert.ToInt32 throws FormatException for non-numeric text and returns 0 for a null
            // string, so a null id is sent as device 0.
            Request.Params.DeviceId = Convert.ToInt32(IDCentrale);
            

            return restService.SendDirectOpen(Request, true);
        }

        /// <summary>
        /// Closes one handle, which callers take from an earlier DirectOpen reply.
        /// </summary>
        public Task<RespBase> DirectClose(string Handle)
        {
            ReqDirectClose Request = new ReqDirectClose();
            Request.Node = "";
            Request.Name = Resx.AppResources.CFBundleDisplayName;
            Request.ClientIP = "";
            Request.ClientId = Settings.ClientId;
            Request.Token = Settings.Token;
            Request.Method = "DirectClose";

            Request.Params = new ParamsReqDirectClose();
            Request.Params.Handle = Handle;


            return restService.SendDirectClose(Request, true);
        }

        /// <summary>
        /// Reuses the DirectClose request type and send path, changing only the Method name.
        /// </summary>
        public Task<RespBase> DirectCloseAllHandles()
        {
            ReqDirectClose Request = new ReqDirectClose();
            Request.Node = "";
            Request.Name = Resx.AppResources.CFBundleDisplayName;
            Request.ClientIP = "";
            Request.ClientId = Settings.ClientId;
            Request.Token = Settings.Token;
            Request.Method = "DirectCloseAllHandles";

            // Params is created but Handle is left unset, because this method names no single
            // handle.
            Request.Params = new ParamsReqDirectClose();


            return restService.SendDirectClose(Request, true);
        }


        /// <summary>
        /// PrimeCommand
        /// </summary>
        public Task<RespBase> PrimeCommand(string APIUrl, int Command, int RespLen,
        byte[] bQuery, ref byte[] bAnswer, string IDCentrale, string ClientID, string Token, string Handle)
        {
            
                // The envelope is filled the same way as in the Direct methods; ClientId and Token
                // come from Settings, not from the like-named parameters.
                ReqPrimeCommand Request = new ReqPrimeCommand();
                Request.Node = "";
                Request.Name = Resx.AppResources.CFBundleDisplayName;
                Request.ClientIP = "";
                Request.ClientId = Settings.ClientId;
                Request.Token = Settings.Token;

                Request.Params = new ParamsPrimeCommand();
                Request.Params.Command = Command;
                // The query bytes are sent as Base64 text; an empty array gives "" and a null
                // array makes Convert.ToBase64String throw.
                Request.Params.Data = Base642String(bQuery);
                // RespLen tells the request how many answer bytes to expect; ExecuteSendCSSCommand
                // passes 1 to match its one-byte answer buffer.
                Request.Params.RespLen = RespLen;
                // A non-blank Handle picks the Direct variant and leaves DeviceId unset; a null,
                // empty or whitespace Handle picks PrimeCommand and sets DeviceId from IDCentrale.
                if (!string.IsNullOrWhiteSpace(Handle))
                {
                    Request.Method = "DirectPrimeCommand";
                    Request.Params.Handle = Handle;
                }
                else
                {
                    Request.Method = "PrimeCommand";
                    // Same conversion rule as in DirectOpen: non-numeric text throws here, before
                    // any request is sent.
                    Request.Params.DeviceId = Convert.ToInt32(IDCentrale);
                }
                

                // bAnswer is passed to the service as an array reference; ExecuteSendCSSCommand
                // reads the answer byte from that same array once the task has finished.
                return restService.SendPrimeCommand(Request, bAnswer);

        }

        /// <summary>
        /// PrimeWrite
        /// </summary>
        public Task<RespReadRaw> write_d(string APIUrl, byte[] Punt, ulong AddrStart,
                               Int32 Num, byte Device, byte num_dev, string IDCentrale, string ClientID, string Token, string Op, string MTU, string Handle)
        {

            // Writes to the console only; nothing is recorded in crash reporting.
            Console.WriteLine($"Writing to cloud");

            ReqPrimeWrite Request = new ReqPrimeWrite();
            Request.Name = Resx.AppResources.CFBundleDisplayName;
            Request.Node = "";
            Request.ClientIP = "";
            Request.ClientId = Settings.ClientId;
            Request.Token = Settings.Token;

            Request.Params = new ParamsPrimeWrite();
            Request.Params.Address = AddrStart;
            // Source is fixed at 1 for every write request built here.
            Request.Params.Source = 1;
            // Punt is sent as Base64 text, so its whole length is written starting at AddrStart.
            Request.Params.Data = Base642String(Punt);
            // Same routing rule as PrimeCommand: a non-blank Handle selects DirectPrimeWrite and
            // leaves DeviceId unset.
            if (!string.IsNullOrWhiteSpace(Handle))
            {
                Request.Method = "DirectPrimeWrite";
                Request.Params.Handle = Handle;
            }
            else
            {
                Request.Method = "PrimeWrite";
                Request.Params.DeviceId = Convert.ToInt32(IDCentrale);
            }

            // Unlike read_d, no buffer is handed to the service, because the data already travels
            // inside the request.
            return restService.SendPrimeWrite(Request);
        }


        /// <summary>
        /// PrimeRead
        /// </summary>
        public Task<RespReadRaw> read_d(string APIUrl, ref byte[] Punt, ulong AddrStart,
                               Int32 Num, byte Device, byte num_dev, string IDCentrale, string ClientID, string Token, string Op, string MTU, string Handle)
        {
            // Writes to the console only.
            Console.WriteLine($"Reading from cloud");

            ReqPrimeRead Request = new ReqPrimeRead();


            Request.Node = "";
            Request.Name = Resx.AppResources.CFBundleDisplayName;
            Request.ClientIP = "";
            Request.ClientId = Settings.ClientId;
            Request.Token = Settings.Token;

            Request.Params = new ParamsPrimeRead();
            Request.Params.Address = AddrStart;
            // Num is the byte count requested from AddrStart; unlike write_d, no data is sent.
            Request.Params.Num = Num;
            // Same routing rule as PrimeCommand and write_d.
            if (!string.IsNullOrWhiteSpace(Handle))
            {
                Request.Method = "DirectPrimeRead";
                Request.Params.Handle = Handle;
            }
            else
            {
                Request.Method = "PrimeRead";
                Request.Params.DeviceId = Convert.ToInt32(IDCentrale);
            }

            // Punt is handed to the service as an array reference.
            return restService.SendPrimeRead(Request, Punt);
        }

        /// <summary>
        /// Sends a CSS code to one device through PrimeCommand and turns the one-byte answer into a
        /// RespBase with a user-facing message.
        /// </summary>
        public async Task<RespBase> ExecuteSendCSSCommand(int IdCentraleCloud, string CSS)
        {
            // Status starts at -1 and becomes 0 only when the device answers with a non-zero byte,
            // so every other path, including the status 19 early return, reports failure.
            RespBase resp = new RespBase();
            resp.Status = -1;
            try
            {
                // This placeholder is replaced whenever CSS is non-empty; a null CSS throws at the
                // Length check and lands in the catch block.
                byte[] temp = new byte[8];
                int TOT_SIZE_type_answer_t = 0;

                // The length is checked before trimming, so a whitespace-only code passes this
                // test and then fails at the byte writes below.
                if (CSS.Length > 0)
                {
                    // Two spaces are appended so a six-character code yields at least eight bytes:
                    // "123456" becomes "123456" plus two spaces, 8 bytes, and the next two lines
                    // turn those spaces into zero bytes.
                    temp = Encoding.ASCII.GetBytes(CSS.Trim() + "  ");
                    // Codes shorter than six trimmed characters give fewer than 7 bytes, so this
                    // write throws IndexOutOfRangeException and the catch returns its message; a
                    // longer code keeps its extra bytes, with bytes 6 and 7 zeroed.
                    temp[6] = 0;
                    temp[7] = (byte)(0 & 0xFF);
                    // One answer byte is requested, matching the size of ANSW.
                    TOT_SIZE_type_answer_t = 1;
                    // The same buffer is reused if the command is sent again below.
                    byte[] ANSW = new byte[] { 0 };
                    // Command code 0x21 is sent without a handle, so PrimeCommand routes it by
                    // device id.
                    RespBase c = await PrimeCommand("_MyPers.prime_Url_Api_Cloud", 0x21, TOT_SIZE_type_answer_t, temp, ref ANSW, IdCentraleCloud.ToString() ?? "", Settings.ClientId, Settings.Token, null);
                    // Status 999 triggers exactly one resend with the same bytes; the second reply
                    // then goes straight to the status 0 check, because status 19 is tested only
                    // on the first reply.
                    if (c.Status == 999)
                    {
                        c = await PrimeCommand("_MyPers.prime_Url_Api_Cloud", 0x21, TOT_SIZE_type_answer_t, temp, ref ANSW, IdCentraleCloud.ToString() ?? "", Settings.ClientId, Settings.Token, null);
                    }
                    else if (c.Status == 19)
                    {
                        // Publishes the "MessageWShRefreshSetPrefsToResetToken" message with
                        // sender "AA" to subscribers registered for sender type string, then
                        // returns Status -1 with no ErrMsg.
                        Xamarin.Forms.MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                        return resp;
                    }

                    if (c.Status == 0)
                    {
                        // A zero answer byte means the device refused the code; any other value
                        // counts as success.
                        if (ANSW[0] == 0)
                            resp.ErrMsg = Resx.AppResources.UnlockKoText;
                        else
                        {
                            resp.Status = 0;
                            resp.Data = Resx.AppResources.UnlockOkText;
                        }
                    }
                    else
                    {                        
                        // Copies the server's error text; the Status stays -1.
                        resp.ErrMsg = c.ErrMsg;
                    }
                }
                else
                {
                    
                    // An empty code is rejected without any request being sent.
                    resp.ErrMsg = Resx.AppResources.UnlockKoText;
                }

                return resp;

            }
            catch (Exception ex)
            {
                // The exception is reported to App Center Crashes, and its message is returned to
                // the caller instead of being thrown.
                Crashes.TrackError(ex);
                resp.ErrMsg = ex.Message;
                return resp;
            }

        }


        /* PROGRAMMAZIONE PERIFERICHE WIRELESS */

        public SensoreItem GetProdottoWireless(string QRCodeResult, bool isCloud, bool hasExternalTransceiver = true)
        {
            // The item starts with the constructor's defaults; every early return below hands it
            // back without any field set from the QR text.
            SensoreItem s = new SensoreItem(isCloud, hasExternalTransceiver);
            bool isNewCode = false;

            // Fewer than 14 characters cannot be read, because the checks below read indexes 12
            // and 13.
            if (QRCodeResult.Length < 14)
            {
                return s;
            }

            try
            {
                // Stays -1 only until one of the two branches below sets it.
                Int16 codiceInterno = -1;

                // A non-zero character at index 13 marks the newer layout, where the model code is
                // two hexadecimal digits at indexes 1 and 2; with a "0" there, the older layout
                // holds two decimal digits at indexes 0 and 1.
                if (!QRCodeResult.Substring(13, 1).Equals("0"))
                {
                    isNewCode = true;
                    s.IsNewCode = true;
                    s.Codifica = QRCodeResult.Substring(1, 2);
                    // Hex text that does not parse becomes 0 in ParseHexString, which matches no
                    // case below, so no description is set: "0B" gives 11 (XDT200W), while "ZZ"
                    // gives 0.
                    codiceInterno = (Int16)Convert.ToInt32(ParseHexString(s.Codifica));
                }
                else
                {
                    s.Codifica = QRCodeResult.Substring(0, 2);
                    // The older layout uses a decimal parse; "09" gives 9 (DT200T), and
                    // non-numeric text returns the item with only Codifica set.
                    if (!Int16.TryParse(s.Codifica, out codiceInterno))
                    {
                        return s;
                    }
                }

                // Index 12 must be "0" in both layouts; any other character returns the item with
                // Codifica and IsNewCode set but no code, description or serial.
                if (QRCodeResult.Substring(12, 1) != "0")
                {
                    return s;
                }

                // Set only after both checks have passed.
                s.CodiceInterno = codiceInterno;

                // Every recognised layout starts with the INT receiver selected, whether or not
                // the model code matches a case.
                ProgrammazioneCheckboxItem ricevitoreDefaultSelezionato = new ProgrammazioneCheckboxItem();
                ricevitoreDefaultSelezionato.Descrizione = Resx.AppResources.INTText;
                ricevitoreDefaultSelezionato.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless();
                ricevitoreDefaultSelezionato.Info_SenWls.TipoRicevitoreSensore = SensoriRicevitoreType.INT;

                // The same instance goes into both the selected and the backup list, so changing
                // its properties is visible through both lists.
                s.SelectedTransreceiverItems.Add(ricevitoreDefaultSelezionato);
                s.BackupSelectedTransreceiverItems.Add(ricevitoreDefaultSelezionato);

                /* CODIFICHE */
                switch (codiceInterno)
                {
                    // Each case sets the description and that model's default settings; codes
                    // without a case leave Descrizione as the constructor set it.
                    case 9:
                        {
                            s.Descrizione = Resx.AppResources.ProgWirelessDescr_DT200T;

                            // Immediate zone type selected by default; the same object is shared
                            // by the selected and backup lists, as with the receiver.
                            ProgrammazioneCheckboxItem tipoZonaDefaultSelezionato = new ProgrammazioneCheckboxItem();
                            tipoZonaDefaultSelezionato.Descrizione = Resx.AppResources.ImmediataText;
                            tipoZonaDefaultSelezionato.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless();
                            tipoZonaDefaultSelezionato.Info_SenWls.TipoZonaSensore = SensoriTipoZonaType.Sconosciuto;

                            s.SelectedTipoZonaItems.Add(tipoZonaDefaultSelezionato);
                            s.BackupSelectedTipoZonaItems.Add(tipoZonaDefaultSelezionato);

                            s.Sensitivity = 6;
                            s.BackupSensitivity = 6;

                            s.Microwave = 6;
                            s.BackupMicrowave = 6;

                            s.Sabotaggio = 3;
                            s.Antimask = 3;
                            s.BackupAntimask = 3;

                            s.Tempo = 30;
                            s.TempoUnitIsSeconds = true;
                            s.Impulsi = 1;

                            s.Duration = 20;
                            s.DurationUnitIsMs = true;

                            s.Cicli = 15;

                            s.UsaLEDSensore = true;

                            ProgrammazioneCheckboxItem dt200tSensoreTipoDefaultSelezionato = new ProgrammazioneCheckboxItem();
                            dt200tSensoreTipoDefaultSelezionato.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless();
                            dt200tSensoreTipoDefaultSelezionato.Info_SenWls.DT200TSensoreTipo = DT200TTipoSensoreType.Tenda;

                            s.SelectedDT200TSensoreTipoItems.Add(dt200tSensoreTipoDefaultSelezionato);
                            s.BackupSelectedDT200TSensoreTipoItems.Add(dt200tSensoreTipoDefaultSelezionato);

                            break;
                        }
                    // Sets Sensitivity without a backup value, unlike the other cases that set it.
                    case 2:
                        {
                            s.Descrizione = Resx.AppResources.ProgWirelessDescr_IR100;

                            s.Sensitivity = 10;

                            s.Tempo = 30;
                            s.TempoUnitIsSeconds = true;
                            s.Impulsi = 1;

                            s.Duration = 20;
                            s.DurationUnitIsMs = true;

                            s.Cicli = 15;

                            s.UsaLEDSensore = true;

                            ProgrammazioneCheckboxItem tipoZonaDefaultSelezionato = new ProgrammazioneCheckboxItem();
                            tipoZonaDefaultSelezionato.Descrizione = Resx.AppResources.ImmediataText;
                            tipoZonaDefaultSelezionato.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless();
                            tipoZonaDefaultSelezionato.Info_SenWls.TipoZonaSensore = SensoriTipoZonaType.Sconosciuto;

                            s.SelectedTipoZonaItems.Add(tipoZonaDefaultSelezionato);
                            s.BackupSelectedTipoZonaItems.Add(tipoZonaDefaultSelezionato);

                            break;
                        }
                    // Starts in vibration mode, with the inclination flag cleared and the 100 ms
                    // time unit pre-selected.
                    case 10:
                        {
                            s.Descrizione = Resx.AppResources.ProgWirelessDescr_MC200;

                            ProgrammazioneCheckboxItem tipoZonaDefaultSelezionato = new ProgrammazioneCheckboxItem();
                            tipoZonaDefaultSelezionato.Descrizione = Resx.AppResources.ImmediataText;
                            tipoZonaDefaultSelezionato.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless();
                            tipoZonaDefaultSelezionato.Info_SenWls.TipoZonaSensore = SensoriTipoZonaType.Sconosciuto;

                            s.SelectedTipoZonaItems.Add(tipoZonaDefaultSelezionato);
                            s.BackupSelectedTipoZonaItems.Add(tipoZonaDefaultSelezionato);

                            s.IsMC200Vibration = true;
                            s.IsMC200Inclination = false;

                            s.Sensitivity = 6;
                            s.BackupSensitivity = 6;

                            s.DurationSensitivity = 1;
                            s.BackupDurationSensitivity = 1;

                            s.SelectedMC200Type = MC200Type.Vibrazione;
                            s.BackupSelectedMC200Type = MC200Type.Vibrazione;

                            s.Tempo = 30;
                            s.TempoUnitIsSeconds = true;
                            s.Impulsi = 1;

                            s.Duration = 20;
                            s.DurationUnitIsMs = true;

                            s.Cicli = 15;

                            s.UsaLEDSensore = true;

                            // The only default item here created with IsSelected set to true.
                            ProgrammazioneCheckboxItem mc200TimingValueSelezionato = new ProgrammazioneCheckboxItem();
                            mc200TimingValueSelezionato.Descrizione = "100 ms";
                            mc200TimingValueSelezionato.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless();
                            mc200TimingValueSelezionato.Info_SenWls.TimeUnit = DurationTimeUnit.HundredMs;
                            mc200TimingValueSelezionato.IsSelected = true;

                            s.SelectedUnitaMisuraItems.Add(mc200TimingValueSelezionato);
                            s.BackupSelectedUnitaMisuraItems.Add(mc200TimingValueSelezionato);

                            break;
                        }
                    // Only the immediate zone default is set; every other field keeps the
                    // constructor's value.
                    case 3:
                        {
                            s.Descrizione = Resx.AppResources.ProgWirelessDescr_MC300;

                            ProgrammazioneCheckboxItem tipoZonaDefaultSelezionato = new ProgrammazioneCheckboxItem();
                            tipoZonaDefaultSelezionato.Descrizione = Resx.AppResources.ImmediataText;
                            tipoZonaDefaultSelezionato.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless();
                            tipoZonaDefaultSelezionato.Info_SenWls.TipoZonaSensore = SensoriTipoZonaType.Sconosciuto;

                            s.SelectedTipoZonaItems.Add(tipoZonaDefaultSelezionato);
                            s.BackupSelectedTipoZonaItems.Add(tipoZonaDefaultSelezionato);

                            break;
                        }
                    // Same defaults as case 9, without the DT200T sensor type selection.
                    case 11:
                        {
                            s.Descrizione = Resx.AppResources.ProgWirelessDescr_XDT200W;

                            ProgrammazioneCheckboxItem tipoZonaDefaultSelezionato = new ProgrammazioneCheckboxItem();
                            tipoZonaDefaultSelezionato.Descrizione = Resx.AppResources.ImmediataText;
                            tipoZonaDefaultSelezionato.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless();
                            tipoZonaDefaultSelezionato.Info_SenWls.TipoZonaSensore = SensoriTipoZonaType.Sconosciuto;

                            s.SelectedTipoZonaItems.Add(tipoZonaDefaultSelezionato);
                            s.BackupSelectedTipoZonaItems.Add(tipoZonaDefaultSelezionato);

                            s.Sensitivity = 6;
                            s.BackupSensitivity = 6;

                            s.Microwave = 6;
                            s.BackupMicrowave = 6;

                            s.Antimask = 3;
                            s.BackupAntimask = 3;

                            s.Sabotaggio = 3;

                            s.Tempo = 30;
                            s.TempoUnitIsSeconds = true;
                            s.Impulsi = 1;

                            s.Duration = 20;
                            s.DurationUnitIsMs = true;

                            s.Cicli = 15;

                            s.UsaLEDSensore = true;

                            break;
                        }
                    // Like case 11, without the microwave and antimask values.
                    case 13:
                        {
                            s.Descrizione = Resx.AppResources.ProgWirelessDescr_XIR200W;

                            ProgrammazioneCheckboxItem tipoZonaDefaultSelezionato = new ProgrammazioneCheckboxItem();
                            tipoZonaDefaultSelezionato.Descrizione = Resx.AppResources.ImmediataText;
                            tipoZonaDefaultSelezionato.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless();
                            tipoZonaDefaultSelezionato.Info_SenWls.TipoZonaSensore = SensoriTipoZonaType.Sconosciuto;

                            s.SelectedTipoZonaItems.Add(tipoZonaDefaultSelezionato);
                            s.BackupSelectedTipoZonaItems.Add(tipoZonaDefaultSelezionato);

                            s.Sensitivity = 6;
                            s.BackupSensitivity = 6;

                            s.Sabotaggio = 3;

                            s.Tempo = 30;
                            s.TempoUnitIsSeconds = true;
                            s.Impulsi = 1;

                            s.Duration = 20;
                            s.DurationUnitIsMs = true;

                            s.Cicli = 15;

                            s.UsaLEDSensore = true;

                            break;
                        }
                    // Cases 7, 5, 6 and 4 set only a description.
                    case 7:
                        {
                            s.Descrizione = Resx.AppResources.ProgWirelessDescr_SIRENA_HEDERA;
                            break;
                        }
                    case 5:
                        {
                            s.Descrizione = Resx.AppResources.ProgWirelessDescr_SIRENA_SMARTY_W;
                            break;
                        }
                    case 6:
                        {
                            s.Descrizione = Resx.AppResources.ProgWirelessDescr_TASTIERA_ARIA;
                            break;
                        }
                    // Sets tamper and LED defaults without sensitivity or timing values.
                    case 12:
                        {
                            s.Descrizione = Resx.AppResources.ProgWirelessDescr_UT100W_OTT100;

                            ProgrammazioneCheckboxItem tipoZonaDefaultSelezionato = new ProgrammazioneCheckboxItem();
                            tipoZonaDefaultSelezionato.Descrizione = Resx.AppResources.ImmediataText;
                            tipoZonaDefaultSelezionato.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless();
                            tipoZonaDefaultSelezionato.Info_SenWls.TipoZonaSensore = SensoriTipoZonaType.Sconosciuto;

                            s.SelectedTipoZonaItems.Add(tipoZonaDefaultSelezionato);
                            s.BackupSelectedTipoZonaItems.Add(tipoZonaDefaultSelezionato);

                            s.Sabotaggio = 3;

                            s.UsaLEDSensore = true;

                            break;
                        }
                    // Description only.
                    case 4:
                        {
                            s.Descrizione = Resx.AppResources.ProgWirelessDescr_RCHIAVE_KF100;
                            break;
                        }
                    // Sets the zone type and sensitivity only.
                    case 8:
                        {
                            s.Descrizione = Resx.AppResources.ProgWirelessDescr_FD100;

                            ProgrammazioneCheckboxItem tipoZonaDefaultSelezionato = new ProgrammazioneCheckboxItem();
                            tipoZonaDefaultSelezionato.Descrizione = Resx.AppResources.ImmediataText;
                            tipoZonaDefaultSelezionato.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless();
                            tipoZonaDefaultSelezionato.Info_SenWls.TipoZonaSensore = SensoriTipoZonaType.Sconosciuto;

                            s.SelectedTipoZonaItems.Add(tipoZonaDefaultSelezionato);
                            s.BackupSelectedTipoZonaItems.Add(tipoZonaDefaultSelezionato);

                            s.Sensitivity = 6;
                            s.BackupSensitivity = 6;

                            break;
                        }
                }

                // Label, placeholder and serial are filled only when a description exists, which
                // in practice means a case above matched, unless the constructor supplies a
                // non-blank description.
                if (!string.IsNullOrWhiteSpace(s.Descrizione))
                {
                    s.Etichetta = s.Descrizione;
                    s.PlaceHolder = Resx.AppResources.EtichettaText + " " + s.Etichetta;

                    // Newer layout, for example "A0B00123456001": index 13 is "1", the code "0B"
                    // is 11, and the serial is the six characters at index 5, "123456".
                    if (isNewCode)
                    {
                        s.Seriale = QRCodeResult.Substring(5, 6);
                        // Index 12 is always "0" at this point, since any other value returned
                        // earlier.
                        s.Brand = QRCodeResult.Substring(12, 1);
                    }
                    else
                    {
                        // Older layout, for example "09123456010200": serial "123456", firmware
                        // major "01", minor "02", then brand and model, both "0", since both were
                        // checked earlier.
                        s.Seriale = QRCodeResult.Substring(2, 6);
                        s.VersioneFirmwareMajor = QRCodeResult.Substring(8, 2);
                        s.VersioneFirmwareMinor = QRCodeResult.Substring(10, 2);
                        s.Brand = QRCodeResult.Substring(12, 1);
                        s.Modello = QRCodeResult.Substring(13, 1);
                    }
                }
            }
            catch (Exception)
            {
                // Returns the item as filled up to the point of failure, so callers may get a
                // partially set item instead of an exception.
                return s;
            }

            return s;
        }

        /// <summary>
        /// Turns hex text into a number and returns 0 for text that does not parse.
        /// </summary>
        private static decimal ParseHexString(string hexNumber)
        {
            // Removes every lowercase "x", so "0x1F" becomes "01F" and parses to 31; an uppercase
            // "X" stays in and makes the parse fail.
            hexNumber = hexNumber.Replace("x", string.Empty);

            long decValue = 0;
            // On failure TryParse sets decValue to 0, and that is the value returned.
            long.TryParse(
                hexNumber,
                System.Globalization.NumberStyles.HexNumber,
                provider: null,
                result: out decValue);

            // Two hex digits give at most 255, which fits the Int16 cast in GetProdottoWireless.
            return (decimal)decValue;
        }

        /// <summary>
        /// Base64 followed by URL encoding: bytes {0xFB, 0xFF} give "+/8=", which is sent as
        /// "%2B%2F8%3D".
        /// </summary>
        private string Base64Encode2String(byte[] BufferByte)
        {
            return System.Net.WebUtility.UrlEncode(Convert.ToBase64String(BufferByte));
        }

        /// <summary>
        /// Plain Base64 with no URL escaping, as used in the Prime request Data fields: {1, 2, 3}
        /// gives "AQID".
        /// </summary>
        private string Base642String(byte[] BufferByte)
        {
            return Convert.ToBase64String(BufferByte);
        }

    }
}
