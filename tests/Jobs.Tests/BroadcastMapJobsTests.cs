using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

namespace Jobs.Tests
{
    /// <summary>Broadcast messages, the map, the app opened from a notification, the WebSocket.</summary>
    public class BroadcastMapJobsTests
    {
        // The installer's (account 7) read marks on the cloud's broadcast notifications, by id.
        static int[] ReadByInstaller(AppRun run) => JsonNode.Parse(File.ReadAllText(Path.Combine(run.Dir, "cloud.json")))["Notifications"].AsArray()
            .Where(n => n["_ReadBy"].AsArray().Any(a => (int)a == 7)).Select(n => (int)n["Id"]).ToArray();

        [Fact]
        public void BroadcastsComeInPagesAndAnOpenedOneShowsItsPictureOrLinkAndIsMarkedRead()
        {
            using var run = new AppRun();
            // Fifteen extra broadcasts are added, so the list only reaches the seeded ones "Corso
            // di formazione" (703) and "Manuale installatore" (702) after a "more" loads the next
            // page.
            for (int i = 1; i <= 15; i++)
                run.Admin($"admin/notify?title=Avviso%20{i}&content=Testo");
            var output = run.App(AppRun.SignedIn("menu", "tap Broadcast", "more", "tap Corso di formazione", "back", "more", "tap Manuale installatore"));
            // The image address is built on run.Server, the run's own free port, so it differs
            // between runs.
            Assert.Contains($"Corso di formazione\nimage {run.Server}/img/703\n<Iscrizioni aperte", output);
            Assert.Contains("[browser] http://127.0.0.1/manuale", output);
            // Only the two opened broadcasts carry the installer's read mark; they are listed in
            // cloud.json order, which here is 702 then 703.
            Assert.Equal(new[] { 702, 703 }, ReadByInstaller(run));
        }

        [Fact]
        public void MapPinsFollowTheFilterThroughARefreshAndAPinGivesDirections()
        {
            using var run = new AppRun();
            var output = run.App(AppRun.SignedIn("menu", "tap Mappa", "tap Manutenzioni", "tap Aggiorna", "tap Negozio", "answer Ok"));
            // Cutting the output at the refresh command keeps the earlier list out of the check,
            // so a missing "Casa Rossi" shows the Manutenzioni filter survived the refresh.
            var refreshed = output.Substring(output.IndexOf("> tap Aggiorna"));
            Assert.Contains("<Negozio (Manutenzione annuale) - Via Garibaldi 3, Ferrara (44.8381,11.6198)>", refreshed);
            Assert.DoesNotContain("Casa Rossi", refreshed);
            // Only the prefix of the pin's latitude 44.8381 is matched in the directions link.
            Assert.Contains("[open] http://maps.google.com/maps?daddr=44.838", output);
        }

        [Fact]
        public void NotificationsOpenTheBroadcastAtStartOrWhileRunningAndOthersShowOnHome()
        {
            using var run = new AppRun();
            // The first run only signs in; the second run sends no sign-in commands and relies on
            // the session kept in run.Dir.
            run.App(AppRun.SignIn);
            // The quoted extra keeps "body=Testo del messaggio" as one key=value despite its
            // spaces; the later "notification" commands arrive while the app is running.
            var output = run.AppWithExtras("EventType=NOT ContentType=1 titolo=Avviso \"body=Testo del messaggio\" NotificationID=701",
                "back", "notification EventType=NOT ContentType=3 titolo=Manuale body=http://127.0.0.1/manuale NotificationID=702",
                "notification titolo=Allarme body=Casa Rossi EventDescription=Allarme zona Ingresso", "refresh");
            Assert.Contains("==== PopupHost ====\nAvviso\n<Testo del messaggio>", output);
            Assert.Contains("[browser] http://127.0.0.1/manuale", output);
            Assert.Contains("+-- alert: Allarme zona Ingresso\n| Casa Rossi", output);
            Assert.Equal(new[] { 701, 702 }, ReadByInstaller(run));
        }

        [Fact]
        public void WebSocketSendsItsKeepAliveStopsOnSleepAndReconnectsOnResume()
        {
            using var run = new AppRun();
            run.App(AppRun.SignedIn("wait 64", "sleep", "wait 3", "resume", "wait 4"));
            // Only the first four "[ws]" lines are compared, so the keep-alive must be logged
            // within the 64 s wait, before the "sleep" disconnect.
            var log = run.CloudLog.Split('\n').Where(l => l.StartsWith("[ws]")).Select(l => l.Trim()).Take(4);
            Assert.Equal(new[] { "[ws] account 7 connected", "[ws] keep-alive from account 7", "[ws] account 7 disconnected", "[ws] account 7 connected" }, log);
        }
    }
}
