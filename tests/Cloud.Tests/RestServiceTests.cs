// The app's cloud client (RestService, WebSocketAsyncClient) against the cloud stand-in on a loopback port:
// one short test per request group.
using System.Text;
using CloudServer;
using Microsoft.AspNetCore.Builder;
using PrilaZa;
using PrilaZa.Data;
using Xamarin.Forms;
using Xunit;

namespace Cloud.Tests;

public class CloudFixture : IDisposable
{
    public readonly WebApplication Server;
    public readonly string Base;
    public readonly RestService Rest = new();
    readonly string dir = Directory.CreateTempSubdirectory("cloud-tests").FullName;

    public CloudFixture()
    {
        Environment.SetEnvironmentVariable("PRILAZA_DATA", dir);
        Server = CloudServer.Cloud.Build(new[] { "--urls", "http://127.0.0.1:0", "--data", Path.Combine(dir, "cloud.json") });
        Server.StartAsync().GetAwaiter().GetResult();
        Base = Server.Urls.First();
        Environment.SetEnvironmentVariable("PRILAZA_SERVER", Base);
        App.RestUrl = CustomizationSettings.API_PROD();
        App.RestUrlPost = CustomizationSettings.API_PROD_POST();
        App.DataRestUrlPost = CustomizationSettings.DATA_PROD_POST();
        App.ActivateUrl = CustomizationSettings.PUSH_PROD_ACTIVATE();
        App.SetPrefsUrl = CustomizationSettings.PUSH_PROD_SET_PREFS();
        App.WSUrl = CustomizationSettings.WS_PROD();
        Settings.ClientId = "test-device";
        Settings.Token = SignIn("Prilaza-2026").Data.Token;
    }

    public RespRegisterClient SignIn(string password)
    {
        var req = Req<ReqGenerico>("RegisterClient");
        req.Params.Username = System.Net.WebUtility.UrlEncode("installer@example.com");
        req.Params.Password = System.Net.WebUtility.UrlEncode(password);
        req.Params.Role = 2;
        return Rest.SendRegisterClient(req, false).Result;
    }

    public static T Req<T>(string method) where T : ReqBase, new() =>
        new() { Node = "", Name = "PrilaZa", ClientIP = "", Method = method, Token = Settings.Token, ClientId = Settings.ClientId };

    public void Dispose()
    {
        Server.StopAsync().Wait();
        Directory.Delete(dir, true);
    }
}

public class RestServiceTests : IClassFixture<CloudFixture>
{
    readonly CloudFixture f;
    readonly RestService rest;
    public RestServiceTests(CloudFixture f) { this.f = f; rest = f.Rest; }
    static ReqGenerico Req(string method) => CloudFixture.Req<ReqGenerico>(method);

    [Fact]
    public async Task SignInRefusesAWrongPasswordAndRenewsAnExpiredToken()
    {
        Assert.Equal(17, f.SignIn("wrong").Status);
        Environment.SetEnvironmentVariable("CLOUD_TOKEN_TTL", "1");
        var token = Settings.Token = f.SignIn("Prilaza-2026").Data.Token;
        Environment.SetEnvironmentVariable("CLOUD_TOKEN_TTL", null);
        await Task.Delay(2100);
        var info = await rest.SendGetUserInfo(Req("GetUserInfo"), true);
        Assert.Equal(0, info.Status);
        Assert.Equal(7, info.Data.Id);
        Assert.NotEqual(token, Settings.Token);
    }

    [Fact]
    public async Task ACreatedCustomerIsListedAndAnAssignedPanelLeavesTheInstallations()
    {
        var set = CloudFixture.Req<ReqSetCustomer>("SetCustomer");
        set.Params.Firstname = "Paolo";
        set.Params.Lastname = "Gialli";
        int id = (await rest.SendSetCustomer(set, true)).Data.Value;
        Assert.Contains((await rest.SendGetCustomers(Req("GetCustomers"), true)).Data, c => c.Id == id && c.Lastname == "Gialli");
        var assign = Req("SetCustomerDevice");
        assign.Params.DeviceId = 39;
        assign.Params.CustomerId = id;
        Assert.Equal(0, (await rest.SendMetodoGenerico("SetCustomerDevice", assign, true)).Status);
        var installations = Req("GetDevices");
        installations.Params.CustomerId = 0;
        Assert.DoesNotContain((await rest.SendGetDevices(installations, true)).Data, d => d.Id == 39);
        var extended = Req("GetDevicesExtended");
        extended.Params.Info = 17;
        extended.Params.DeviceIds = new[] { 36 };
        Assert.Equal(240, (await rest.SendGetDevicesExtended(extended, true)).Data["36"].ModelNumber);
    }

    [Fact]
    public async Task AcknowledgedAlarmsAreNoLongerNew()
    {
        Assert.True((await rest.SendCountNewEvents(Req("CountNewEvents"), true)).Data.counter_1 > 0);
        var ack = Req("AcknowledgeAllAlerts");
        ack.Params.Flag = 2;
        ack.Params.Class = 1;
        Assert.Equal(0, (await rest.SendAcknowledgeAllAlerts(ack, true)).Status);
        Assert.Equal(0, (await rest.SendCountNewEvents(Req("CountNewEvents"), true)).Data.counter_1);
        var alerts = Req("GetDeviceEvents");
        alerts.Params.Class = 2;
        alerts.Params.New = 1;
        alerts.Params.Limit = 20;
        alerts.Params.Reverse = 1;
        Assert.All((await rest.SendGetDeviceEvents(alerts, true)).Data, e => Assert.Equal(2, e.Class));
    }

    [Fact]
    public async Task BindingWaitsForThePanelButtonWhichReachesTheWebSocket()
    {
        var begin = Req("BindInstallerBegin");
        begin.Params.Serial = "1000000000000040";
        Assert.Equal(40, (await rest.SendBindInstallerBegin(begin, true)).Data.DeviceId);
        var poll = Req("BindInstallerComplete");
        poll.Params.DeviceId = 40;
        poll.Params.Code = "9999";
        poll.Params.ControlledBy = 2;
        Assert.Equal(75, (await rest.SendBindInstallerComplete(poll, true)).Status);

        var pressed = new TaskCompletionSource<DataWebSocket>();
        MessagingCenter.Subscribe<string, DataWebSocket>(this, "ReceiveWSMessage", (s, d) => pressed.TrySetResult(d));
        var ws = new WebSocketAsyncClient();
        for (int i = 0; i < 50 && !ws.IsConnected; i++) await Task.Delay(100);
        await new HttpClient().PostAsync(f.Base + "/admin/press?device=40", null);
        var message = await pressed.Task.WaitAsync(TimeSpan.FromSeconds(5));
        await ws.StopSocketAsync();
        Assert.Equal(7, message.Payload.Agent);
        Assert.Equal(76, (await rest.SendBindInstallerComplete(poll, true)).Status);
        poll.Params.Code = "4321";
        Assert.Equal(0, (await rest.SendBindInstallerComplete(poll, true)).Status);
        Assert.Contains((await rest.SendGetDevices(Req("GetDevices"), true)).Data, d => d.Id == 40);
    }

    [Fact]
    public async Task LicenceAndUnlockRequestsAreRefused()
    {
        Assert.Equal(72, (await rest.GetLicenses()).Status);
        Assert.Equal(73, (await rest.GetDeviceInfo("1000000000000036")).Status);
        var sec = Req("GetDeviceSEC");
        sec.Params.Serial = "1000000000000036";
        Assert.Equal(116, (await rest.SendMetodoGenerico("GetDeviceSEC", sec, true)).Status);
    }

    [Fact]
    public async Task ABoundSimIsListed()
    {
        Assert.Equal(0, (await rest.SendSimBindInstaller("89390000000000000603")).Status);
        Assert.Contains((await rest.GetSimList()).Data, s => s.Iccid == "89390000000000000603");
    }

    [Fact]
    public async Task AReadNotificationIsMarkedRead()
    {
        var list = (await rest.GetNotificationBroad("android", null, null, null, 1, 1, 15)).Data;
        Assert.Equal(0, list.First().Read);
        await rest.SetReadNotificationBroad("android", list.First().Id, null, null, null);
        Assert.Equal(1, (await rest.GetNotificationBroad("android", null, null, null, 1, 1, 15)).Data.First().Read);
    }

    [Fact]
    public async Task AnUploadedAvatarComesBack()
    {
        var req = CloudFixture.Req<ReqAvatar>("SetAvatar");
        req.Params.CustomerId = 101;
        var jpeg = Encoding.ASCII.GetBytes("not really a jpeg");
        Assert.Equal(0, (await rest.UploadImageAsync(req, new MemoryStream(jpeg), true)).Status);
        req.Method = "GetAvatar";
        req.Params.Type = "thumb";
        Assert.Equal(jpeg, (await rest.SendGetAvatar(req, true)).ImageStream1);
    }

    [Fact]
    public async Task PushActivationNeedsTheSessionToken()
    {
        Assert.Equal(0, (await rest.SendActivate(new ReqActivate { AppId = "it.talmenex.prilaza", PushToken = "push-1", Classe = "android" })).Status);
        var prefs = new ReqSetPrefs { AppId = "it.talmenex.prilaza", PushToken = "push-1", ClientId = Settings.ClientId, Token = "stale" };
        Assert.Equal(19, (await rest.SendSetPrefs(prefs, true)).Status);
    }

    [Fact]
    public async Task TheTunnelReadsAndWritesOnePanelMemoryPerDevice()
    {
        var open = CloudFixture.Req<ReqDirectOpen>("DirectOpen");
        open.Params.DeviceId = 38;
        var handle = (await rest.SendDirectOpen(open, true)).Data;
        var write = CloudFixture.Req<ReqPrimeWrite>("DirectPrimeWrite");
        write.Params.Handle = handle;
        write.Params.Address = 0x14000000;
        write.Params.Data = Convert.ToBase64String(new byte[] { 1, 2, 3 });
        Assert.Equal(0, (await rest.SendPrimeWrite(write)).Status);
        var read = CloudFixture.Req<ReqPrimeRead>("PrimeRead");
        read.Params.DeviceId = 38;
        read.Params.Address = 0x14000000;
        read.Params.Num = 3;
        var bytes = new byte[3];
        Assert.Equal(0, (await rest.SendPrimeRead(read, bytes)).Status);
        Assert.Equal(new byte[] { 1, 2, 3 }, bytes);
        read.Params.DeviceId = 36;
        await rest.SendPrimeRead(read, bytes);
        Assert.NotEqual(new byte[] { 1, 2, 3 }, bytes);
        var status = CloudFixture.Req<ReqPrimeCommand>("PrimeCommand");
        status.Params.DeviceId = 38;
        status.Params.Command = 34;
        status.Params.Data = Convert.ToBase64String(new byte[1]);
        status.Params.RespLen = 1;
        var answer = new byte[] { 9 };
        Assert.Equal(0, (await rest.SendPrimeCommand(status, answer)).Status);
        Assert.Equal(1, answer[0]); // a panel in service starts unlocked (admin/lock locks it)
    }
}
