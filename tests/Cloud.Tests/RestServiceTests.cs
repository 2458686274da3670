// RestService against the cloud stand-in on a loopback port: its token renewal (answer 27, then
// RenewToken and the request sent again).
using PrilaZa;
using Xunit;

namespace Cloud.Tests;

public class RestServiceTests
{
    static ReqGenerico Req(string method) =>
        new() { Node = "", Name = "PrilaZa", ClientIP = "", Method = method, Token = Settings.Token, ClientId = Settings.ClientId };

    [Fact]
    public async Task AnExpiredTokenIsRenewedAndTheRequestSentAgain()
    {
        // Environment variables are process-wide, so the in-process cloud server and the app
        // classes both see the temporary data folder set here.
        var dir = Directory.CreateTempSubdirectory("cloud-tests").FullName;
        Environment.SetEnvironmentVariable("PRILAZA_DATA", dir);
        // Port 0 lets the system pick a free loopback port; server.Urls then holds the real
        // address, and PRILAZA_SERVER is set from it before RestUrl is taken from API_PROD.
        var server = CloudServer.Cloud.Build(new[] { "--urls", "http://127.0.0.1:0", "--data", Path.Combine(dir, "cloud.json") });
        await server.StartAsync();
        Environment.SetEnvironmentVariable("PRILAZA_SERVER", server.Urls.First());
        App.RestUrl = CustomizationSettings.API_PROD();
        Settings.ClientId = "test-device";
        var rest = new RestService();

        var signIn = Req("RegisterClient");
        signIn.Params.Username = System.Net.WebUtility.UrlEncode("installer@example.com");
        signIn.Params.Password = System.Net.WebUtility.UrlEncode("Prilaza-2026");
        signIn.Params.Role = 2;
        // The one-unit TTL is set only around the sign-in and cleared afterwards, so only this
        // token is short-lived, and the 2100 ms wait below lets it expire before GetUserInfo.
        Environment.SetEnvironmentVariable("CLOUD_TOKEN_TTL", "1");
        var token = Settings.Token = (await rest.SendRegisterClient(signIn, false)).Data.Token;
        Environment.SetEnvironmentVariable("CLOUD_TOKEN_TTL", null);
        await Task.Delay(2100);
        var info = await rest.SendGetUserInfo(Req("GetUserInfo"), true);
        // The server is stopped and its folder deleted before the assertions, so a failing
        // assertion still leaves no server running.
        await server.StopAsync();
        Directory.Delete(dir, true);
        Assert.Equal(0, info.Status);
        // 7 is the seeded installer's account id, so a renewed and resent request still reaches
        // that user; the changed Settings.Token shows the new token was stored.
        Assert.Equal(7, info.Data.Id);
        Assert.NotEqual(token, Settings.Token);
    }
}
