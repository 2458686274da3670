using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Jobs.Tests
{
    /// <summary>Binding a panel and sharing its SEC, which the app opens only past the licence check: tests/PageLauncher starts the app as
    /// Launcher does and pushes their pages where CustomScanPage and InstallerBindCountDownPage push them.</summary>
    public class BindSecJobsTests
    {
        const string Launcher = "tests/PageLauncher/bin/Debug/net10.0/PageLauncher.dll";

        [Fact] // the press comes as soon as the bind begins: the WebSocket's message may be dropped, "next step" asks the cloud
        public void Panel40IsBoundToTheInstallerWhoInvitesItsOwner()
        {
            using var run = new AppRun { Program = Launcher };
            var app = Task.Run(() => run.App(AppRun.FromMenu("Scan", "push bind 1000000000000040", "wait 3", "tap Bind next step",
                "type \"Bind nuovo codice 1\" 4321", "type \"Bind nuovo codice 2\" 4321", "tap Bind send", "answer Si",
                "type \"Bind invite email utente\" owner@example.com", "tap Bind join")));
            while (!app.IsCompleted && !File.ReadAllText(Path.Combine(run.Dir, "cloud.json")).Contains("\"_Bind\""))
                Thread.Sleep(50);
            run.Admin("admin/press?device=40");
            Assert.Contains("==== Scan button", app.Result.Split("> tap Bind join").Last());
            var panel = HomeAlertJobsTests.Cloud(run, "Devices", 40);
            Assert.Equal((7, "4321", "owner@example.com"), ((int)panel["_Owner"], (string)panel["_Code"], (string)panel["_Users"][0]));
        }

        [Fact]
        public void ShareShowsTheCodeAndOnlyTheLockedPanelsOwnSecUnlocksIt()
        {
            using var run = new AppRun { Program = Launcher };
            run.Admin("admin/lock?device=39");
            var sec = (string)HomeAlertJobsTests.Cloud(run, "Devices", 39)["_Sec"];
            var wrong = (char)('0' + (sec[0] - '0' + 1) % 10) + sec[1..];
            var output = run.App(AppRun.FromMenu("Scan", $"push sec {wrong} 39 Sol", "tap imgSblocco", "answer Continua", "back",
                $"push sec {sec} 39 Sol", "tap toolbar item", "tap imgSblocco", "answer Continua"));
            var parts = output.Split("> push sec " + sec);
            Assert.Contains("+-- alert: Risposta negativa\n| Unlock ko", parts[0]);
            Assert.Contains("[start] android.intent.action.SEND  android.intent.extra.SUBJECT=sec android.intent.extra.TEXT=" + sec, parts[1]);
            Assert.Contains("+-- alert: Operazione completata\n| Unlock ok", parts[1]);
        }
    }
}
