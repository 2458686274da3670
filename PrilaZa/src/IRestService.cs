/*
 * Contract for the cloud client: each call sends a request and returns a task carrying a typed
 * response. Many methods also take a tryRenew flag, while the Prime raw calls and the SIM, license
 * and notification calls have none. CancelRequests is the only synchronous member.
 */
using System;
using System.Threading.Tasks;

namespace PrilaZa
{
    public interface IRestService
    {
        /// <summary>
        /// Synchronous, so callers get no task to await for the cancellation itself.
        /// </summary>
        void CancelRequests();

        Task<RespBase> SendDirectOpen(ReqDirectOpen richiesta, bool tryRenew);
        Task<RespBase> SendDirectClose(ReqDirectClose richiesta, bool tryRenew);
        /// <summary>
        /// Besides the request, these two take a caller-supplied byte array; SendPrimeWrite takes
        /// none.
        /// </summary>
        Task<RespBase> SendPrimeCommand(ReqPrimeCommand richiesta, byte[] bAnswer);
        Task<RespReadRaw> SendPrimeRead(ReqPrimeRead richiesta, byte[] Punt);
        Task<RespReadRaw> SendPrimeWrite(ReqPrimeWrite richiesta);

        Task<RespBase> SendSubscribe(ReqSubscribe richiesta);
        Task<RespBase> SendActivate(ReqActivate richiesta);
        Task<RespBase> SendSetPrefs(ReqSetPrefs richiesta, bool tryRenew);
        Task<RespBase> SendResetBadge(ReqResetBadge richiesta);

        Task<RespRegisterClient> SendRegisterClient(ReqGenerico richiesta, bool tryRenew);

        /// <summary>
        /// The cloud method is named by a string, so a misspelled name is not caught at compile
        /// time, and the answer comes back as a plain RespBase.
        /// </summary>
        Task<RespBase> SendMetodoGenerico(string Method, ReqGenerico richiesta, bool tryRenew);

        Task<RespGetUserInfo> SendGetUserInfo(ReqGenerico richiesta, bool tryRenew);
        Task<RespAuthenticate> SendAuthenticate(ReqGenerico richiesta, bool tryRenew);

        Task<RespCountNewEvents> SendCountNewEvents(ReqGenerico richiesta, bool tryRenew);

        Task<RespCountDeviceEvents> SendCountDeviceEvents(ReqGenerico richiesta, bool tryRenew);
        Task<RespGetDeviceEvents> SendGetDeviceEvents(ReqGenerico richiesta, bool tryRenew);

        /// <summary>
        /// Two customer queries with separate response types.
        /// </summary>
        Task<RespGetCustomers> SendGetCustomers(ReqGenerico richiesta, bool tryRenew);
        Task<RespGetCustomersCopia> SendGetCustomersCopia(ReqGenerico richiesta, bool tryRenew);

        Task<RespGetDeviceCodeInfo> SendGetDeviceCodeInfo(ReqGenerico richiesta, bool tryRenew);

        Task<RespGetDevices> SendGetDevices(ReqGenerico richiesta, bool tryRenew);

        Task<RespGetDeviceZones> SendGetDeviceZones(ReqGenerico richiesta, bool tryRenew);

        Task<RespGetDevicesExtended> SendGetDevicesExtended(ReqGenerico richiesta, bool tryRenew);

        Task<RespGetDeviceItems> SendGetDeviceItems(ReqGenerico richiesta, bool tryRenew);
        Task<RespReadItem> SendReadItem(ReqGenerico richiesta, bool tryRenew);
        Task<RespGetDeviceAreas> SendGetDeviceAreas(ReqGenerico richiesta, bool tryRenew);

        Task<RespReadLogEntries> SendReadLogEntries(ReqGenerico richiesta, bool tryRenew);

        Task<RespSetCustomer> SendSetCustomer(ReqSetCustomer richiesta, bool tryRenew);
        Task<RespBase> SendDeleteCustomer(ReqDeleteCustomer richiesta, bool tryRenew);

        Task<RespSetEventFlags> SendSetEventFlags(ReqGenerico richiesta, bool tryRenew);

        Task<RespSetDeviceInfo> SendSetDeviceInfo(ReqSetDeviceInfo richiesta, bool tryRenew);

        Task<RespLocation> SendLocationFromCords(ReqLocationFromCords richiesta);

        Task<RespBase> SendSetAvatar(ReqAvatar richiesta, bool tryRenew);
        Task<RespAvatar> SendGetAvatar(ReqAvatar richiesta, bool tryRenew);
        Task<RespBase> SendDeleteAvatar(ReqAvatar richiesta, bool tryRenew);
        /// <summary>
        /// Takes the image as a Stream in addition to the avatar request.
        /// </summary>
        Task<RespBase> UploadImageAsync(ReqAvatar richiesta, System.IO.Stream ImageStream, bool tryRenew);

        Task<RespBase> SendAcknowledgeAllAlerts(ReqBase richiesta, bool tryRenew);

        /// <summary>
        /// Takes no request and returns the same RespRegisterClient type as SendRegisterClient.
        /// </summary>
        Task<RespRegisterClient> SendRenewToken();

        /// <summary>
        /// Binding is split into a begin call and a complete call for installers, and has only a
        /// begin call for users.
        /// </summary>
        Task<RespBindInstallerBegin> SendBindInstallerBegin(ReqGenerico richiesta, bool tryRenew);
        Task<RespBindInstallerComplete> SendBindInstallerComplete(ReqGenerico richiesta, bool tryRenew);
        Task<RespBindUserBegin> SendBindUserBegin(ReqGenerico richiesta, bool tryRenew);

        Task<RespBase> SendTestPush();

        /// <summary>
        /// These response types live in Data.RemoteType.Response and are written in full because
        /// the file has no using directive for that namespace.
        /// </summary>
        Task<Data.RemoteType.Response.RespGetSimList> GetSimList();
        /// <summary>
        /// SIM calls identify the SIM by its ICCID string; SendSimBindOwner also takes a username
        /// and an int flag.
        /// </summary>
        Task<RespBase> SendSimBindInstaller(string iccid);
        Task<RespBase> SendSimBindOwner(string iccid, string username, int flag);
        Task<RespBase> SendSimAcceptContract(string iccid);
        Task<RespBase> SendResetOwner(string iccid);
        Task<RespBase> SendCancelContract(string iccid);
        Task<RespBase> SendNameSim(string iccid, string nameSim);

        Task<Data.RemoteType.Response.RespGetLicenses> GetLicenses();
        /// <summary>
        /// The type and the language id are nullable and may be passed as null.
        /// </summary>
        Task<Data.RemoteType.Response.RespSetInstallLicense> SetLicenses(string serial, LicenseType? type, int? languageId);
        Task<Data.RemoteType.Response.RespGetDeviceUnlockInfo> GetDeviceInfo(string serial);
        Task<Data.RemoteType.Response.RespUnlockRegion> SetUnlockRegion(string serial, int? region);

        /// <summary>
        /// Installed licenses are addressed by an int cloud id, unlike the serial strings used by
        /// the calls above.
        /// </summary>
        Task<RespBase> DeleteSECLicensesInstalled(int idCloud);
        Task<RespBase> DeleteLicensesInstalled(int idCloud);

        /// <summary>
        /// Every filter is nullable; SetReadNotificationBroad takes both an id range and a date
        /// range.
        /// </summary>
        Task<Data.RemoteType.Response.RespGetUserNotification> GetNotificationBroad(string platform, int? startId, DateTime? startDate, DateTime? endDate, int? reverse, int? read, int? limit);
        Task<RespBase> SetReadNotificationBroad(string platform, int? startId, int? endId, DateTime? startDate, DateTime? endDate);
        Task<Data.RemoteType.Response.RespGetUserNotificationImage> GetNotificationBroadImage(int id);
    }
}
