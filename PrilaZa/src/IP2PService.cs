/*
 * Contract for a direct panel connection. InstanziaSDK takes credentials, connection kind,
 * address, port and code, and most later calls take an openConn flag. ManageWifi defaults dhcp to
 * true and its static-address fields to empty strings.
 */
using System.Threading.Tasks;

namespace PrilaZa
{
    public interface IP2PService
    {
        Task<RespBase> InstanziaSDK(string user, string password, TipoLanType connType, string ipAddress, int port, string code);

        Task<RespBase> CheckCodicePin(bool openConn, string Codutente);

        Task<RespBase> OpenConnection();
        Task<RespBase> CloseConnection();

        Task<RespPanelInfo> GetPanelInfo(bool openConn);

        Task<RespBase> CheckInstallerPin(string pin, bool openConn);
        Task<RespGetWifiNetworks> GetWifiNetworks(bool openConn);

        Task<RespManageWifi> ManageWifi(bool openConn, string ssid, string password, string bssid, bool dhcp = true, string ip = "", string subnet = "", string gateway = "", string dns = "");
    }
}
