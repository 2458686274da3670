using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using PanelSim;
using TelleVia;
using Xunit;

public class AccessPointTests
{
    [Fact]
    public void PanelInfoPinAndWifiOverComm()
    {
        var panel = new Panel("SO030A0000012345", "2.04", "SO030", "9999");
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        _ = PanelServer.Listen(panel, "pass", listener);
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;

        var sdk = new TalmenexPrime("pass", ConnectionType.ONBOARD_LAN, "127.0.0.1", port);
        var info = sdk.Panel_Info(true);
        Assert.Equal(Result.OK, info.outcome.result);
        Assert.Equal(("SO030A0000012345", "2.04", Panels.SOL30), (info.serialNumber, info.firmwareVer, info.modelEnum));

        Assert.Equal(0, (int)sdk.Change_Pin("9999", "9999", 3, true).element);
        Assert.NotEqual(0, (int)sdk.Change_Pin("1234", "1234", 3, true).element);

        var nets = sdk.Get_Wifi_Networks(10000, true);
        Assert.Equal(Result.OK, nets.outcome.result);
        var casa = nets.Single(n => n.ssid == "Casa");
        Assert.Equal((WifiEncryptionMethod.WPA2_PSK, -58L, "a4:2b:b0:11:22:33"), (casa.encryptionMethod, casa.strength, casa.macAddress));

        var set = sdk.Manage_Wifi(0x0002, 0x0052, "Ufficio", "segreta", "", true);
        Assert.Equal((Result.OK, 0), (set.outcome.result, (int)set.element));
        Assert.Equal("Ufficio", Encoding.ASCII.GetString(panel.Read(Panel.WifiSettings, 7)));
        Assert.Equal("segreta", Encoding.ASCII.GetString(panel.Read(Panel.WifiSettings + 100, 7)));

        Assert.ThrowsAny<System.Exception>(() => new TalmenexPrime("wrong", ConnectionType.ONBOARD_LAN, "127.0.0.1", port));
        listener.Stop();
    }
}
