using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using PanelSim;
using PrilaZa;
using Xunit;

/// <summary>The panel-direct rules the access-point wizard rests on, through TelleVia against the panel stand-in.</summary>
public class AccessPointWifiTests
{
    [Fact]
    public async Task WifiSetupThePanelNeverGotIsAFailure()
    {
        var panel = new Panel("SO030A0000012345");
        // Port 0 lets the operating system pick a free port, read back below from LocalEndpoint.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        _ = PanelServer.Listen(panel, "pass", listener);
        var live = new StatoCentraleLive(false)
        {
            centraleP2P = new Centrale { Host = "127.0.0.1", Porta = ((IPEndPoint)listener.LocalEndpoint).Port.ToString(), Password = "pass", TipoLan = TipoLanType.PrimeOnBoard, Modello = ModelloCentraleTypeP2P.Sol },
        };
        // The fourth address has an octet of 500, outside the IPv4 range of 0 to 255.
        var resp = await live.ManageWifi(true, "Casa", "casa-segreta", "", false, "10.1.2.500", "255.255.255.0", "10.1.2.1", "10.1.2.2");
        listener.Stop();
        Assert.NotEqual(0, resp.Status);
        Assert.Equal(new byte[4], panel.Read(Panel.WifiSettings, 4));
    }

    [Fact]
    public async Task AWrongAccessPointPasswordIsRefusedBeforeThePin()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        _ = PanelServer.Listen(new Panel("SO030A0000012345"), "pass", listener);
        // The client password differs from the server's "pass", so a nonzero status is expected
        // even though a PIN is given.
        var live = new StatoCentraleLive(false)
        {
            centraleP2P = new Centrale { Host = "127.0.0.1", Porta = ((IPEndPoint)listener.LocalEndpoint).Port.ToString(), Password = "wrong", TipoLan = TipoLanType.PrimeOnBoard, Modello = ModelloCentraleTypeP2P.Sol },
        };
        var resp = await live.CheckInstallerPin("9999", true);
        listener.Stop();
        Assert.NotEqual(0, resp.Status);
    }

    [Fact]
    public async Task AWrongUserCodeIsRefused()
    {
        var panel = new Panel("SO030A0000012345");
        panel.Write(Panel.PinCodes + 6 * 3, new byte[] { 1, 2, 3, 4, 0xFF, 0xFF }); // user code 4 is 1234
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        _ = PanelServer.Listen(panel, "pass", listener);
        var sdk = new PrimeService();
        await sdk.InstanziaSDK(null, "pass", TipoLanType.PrimeOnBoard, "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, null);
        // Both checks go to the same panel; only the code matching the bytes written above must
        // return status 0.
        var right = await sdk.CheckCodicePin(true, "1234");
        var wrong = await sdk.CheckCodicePin(true, "4321");
        listener.Stop();
        Assert.Equal(0, right.Status);
        Assert.NotEqual(0, wrong.Status);
    }
}
