/*
 * Checks the session life cycle over several App calls on one data directory, each call a fresh
 * start of the app. The covered steps are sign-in rules, intro, debug page, menu, Back, profile
 * photo, logout, push token, badge and token renewal. Json and Pref reread preferences.json and
 * cloud.json after each run, and LastPage gives the page the app ended on.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

namespace Jobs.Tests
{
    /// <summary>Intro, sign-in rules, debug page, menu, Back, profile, logout, push and session.</summary>
    public class SessionJobsTests
    {
        /// <summary>
        /// Json parses the file again on every call, so two calls around an App run see different
        /// states.
        /// </summary>
        static JsonNode Json(AppRun run, string file) => JsonNode.Parse(File.ReadAllText(Path.Combine(run.Dir, file)));
        static string Pref(AppRun run, string key) => (string)Json(run, "preferences.json")[key];
        /// <summary>
        /// LastPage takes the line of the last "==== " page header.
        /// </summary>
        static string LastPage(string output) => output.Substring(output.LastIndexOf("==== ")).Split('\n')[0];

        [Fact]
        public void SignInRefusesEmptyFieldsAndWrongPassword()
        {
            using var run = new AppRun();
            var output = run.App("tap Skip", "tap Login", "answer Continua",
                "type loginText installer@example.com", "type Password wrong", "tap Login", "answer Continua");
            Assert.Contains("Inserisci credenziali", output);
            Assert.Contains("Login errato", output);
            Assert.Equal("==== Login ====", LastPage(output));
            // A missing or null client id counts as empty, so the test passes either way.
            Assert.Equal("", Pref(run, "clientid_key") ?? "");
        }

        [Fact]
        public void FirstStartShowsTheIntroAndARestartAfterSignInOpensTheRootPage()
        {
            using var run = new AppRun();
            var first = run.App(AppRun.SignIn);
            Assert.Contains("==== StarterCarouselPage ====", first);
            Assert.Contains("==== Login ====", first);
            // A second App call on the same directory is a restart. Once signed in, it skips the
            // intro and shows the installer's code in the menu.
            var output = run.App("menu");
            Assert.DoesNotContain("StarterCarouselPage", output);
            Assert.Contains("INS-0007", output);
            Assert.Equal("installer@example.com", Pref(run, "email_key"));
        }

        [Fact]
        public void DebugCodeOpensTheDebugPageWhoseSwitchesWork()
        {
            using var run = new AppRun();
            // The first code, 1234, opens nothing. The code 9977 asks to enable debug mode, and
            // "Conferma" accepts.
            var output = run.App("tap Skip", "tap tap area", "answer 1234", "tap tap area", "answer 9977", "answer Conferma",
                "tap DEBUG", "tap Programmazione DEMO", "answer Conferma", "tap Set URL TEST", "answer Conferma", "show");
            // A split count of 2 means the debug question appears exactly once.
            Assert.Equal(2, output.Split("Vuoi attivare la modalità di debug?").Length);
            Assert.Contains("==== DebugPage ====", output);
            Assert.Contains("[Programmazione DEMO Offline: Attiva]", output);
            // "show" is never echoed, so the app stopped reading commands before that line.
            Assert.DoesNotContain("> show", output);
            // Choosing the test URL sets IsProduzione_key to false.
            Assert.False((bool)Json(run, "preferences.json")["IsProduzione_key"]);
        }

        [Fact]
        public void EachMenuEntryOpensItsPage()
        {
            using var run = new AppRun();
            var output = run.App(AppRun.SignedIn("menu", "tap Alert button", "menu", "tap Broadcasts label", "menu", "tap Clienti button",
                "menu", "tap Programmazione", "menu", "tap Mappa button", "menu", "tap Scan button", "menu", "tap Home button"));
            Assert.Contains("<Marco Verdi>", output);
            Assert.Contains("Versione: 1.0.0", output);
            foreach (var page in new[] { "Guasti scomparse", "Broadcasts label", "Clienti title", "Programmazione", "MapsPage", "Scan button" })
                Assert.Contains($"==== {page} ====", output);
            // The Home entry is tapped last and returns to the root page.
            Assert.Equal("==== Cfbundle display name ====", LastPage(output));
        }

        [Fact]
        public void BackOnARootPageAsksAndClosesTheApp()
        {
            using var run = new AppRun();
            // "No" keeps the app open. The second back with "Si" closes it, so "show" is never
            // read.
            var output = run.App(AppRun.SignedIn("back", "answer No", "back", "answer Si", "show"));
            Assert.Contains("Chiudi app", output);
            Assert.Contains("> answer Si", output);
            Assert.DoesNotContain("> show", output);
        }

        [Fact]
        public void ProfilePhotoIsUploadedAndTheMenuFetchesItBack()
        {
            var photo = Path.GetTempFileName();
            // A small temporary file stands in as the photo and is later compared byte for byte.
            File.WriteAllBytes(photo, new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3, 0xFF, 0xD9 });
            using var run = new AppRun(("PRILAZA_PHOTO", photo));
            var output = run.App(AppRun.SignedIn("menu", "tap Marco Verdi", "refresh", "tap ciInfo"));
            Assert.Contains("333 0000000", output);
            Assert.Contains("40100 Bologna (BO)", output);
            // The uploaded avatar is stored in cloud.json as Base64 under the key "7:0". It must
            // decode to the exact file bytes.
            Assert.Equal(File.ReadAllBytes(photo), System.Convert.FromBase64String((string)Json(run, "cloud.json")["Avatars"]["7:0"]));

            // Deleting the cached copy and restarting makes the menu download the photo again from
            // the cloud.
            var cached = Path.Combine(run.Dir, "Profiles", "installatore.jpg");
            File.Delete(cached);
            run.App("show");
            Assert.Equal(File.ReadAllBytes(photo), File.ReadAllBytes(cached));
            File.Delete(photo);
        }

        [Fact]
        public void LogoutUnregistersClearsSettingsAndShowsTheIntro()
        {
            using var run = new AppRun();
            var output = run.App(AppRun.SignedIn("menu", "tap Marco Verdi", "tap Logout", "answer Continua", "answer Continua"));
            Assert.Contains("Operazione completata", output);
            Assert.DoesNotContain("Token client id errore", output);
            Assert.Equal("==== StarterCarouselPage ====", LastPage(output));
            Assert.Empty(Json(run, "cloud.json")["Sessions"].AsArray());
            // Logout removes every session and keeps the push entry, but clears its ClientId.
            Assert.Null((string)Json(run, "cloud.json")["Push"][0]["ClientId"]);
            Assert.Equal("", Pref(run, "token_key"));
        }

        [Fact]
        public void NewPushTokenIsActivatedAndBoundToTheSession()
        {
            using var run = new AppRun();
            run.App(AppRun.SignIn);
            // With the stored token deleted, the next start obtains a new one. The test expects
            // that token activated and bound to the current client id.
            File.Delete(Path.Combine(run.Dir, "firebase-token"));
            run.App("show");
            var token = File.ReadAllText(Path.Combine(run.Dir, "firebase-token"));
            var push = Json(run, "cloud.json")["Push"].AsArray().Single(p => (string)p["PushToken"] == token);
            Assert.Equal("android", (string)push["Class"]);
            Assert.Equal(Pref(run, "clientid_key"), (string)push["ClientId"]);
            Assert.Equal(token, Pref(run, "pushtoken_key"));
        }

        [Fact]
        public void BadgeIsResetOnResume()
        {
            using var run = new AppRun();
            string[] testPush = { "menu", "tap Marco Verdi", "tap toolbar item", "tap Invia notifica test" };
            // The debug code is entered before sign-in, and the same profile steps then send a
            // test notification, which sets the badge to 1.
            run.App(new[] { "tap Skip", "tap tap area", "answer 9977", "answer Conferma" }.Concat(AppRun.SignedIn(testPush)).ToArray());
            int Badge() => (int)Json(run, "cloud.json")["Push"][0]["Badge"];
            Assert.Equal(1, Badge());
            // The notification is sent again, and "resume" must reset the badge to 0.
            run.App(testPush.Append("resume").ToArray());
            Assert.Equal(0, Badge());
        }

        [Fact]
        public void ExpiredTokenIsRenewedOnResume()
        {
            // A 5-second token lifetime and a 6-second wait leave the token expired when "resume"
            // runs. The test expects it renewed silently, with the new token saved.
            using var run = new AppRun(("CLOUD_TOKEN_TTL", "5"));
            var output = run.App(AppRun.SignedIn("wait 6", "resume", "menu"));
            Assert.DoesNotContain("Token client id errore", output);
            Assert.Equal("==== MenuPage ====", LastPage(output));
            Assert.Equal((string)Json(run, "cloud.json")["Sessions"][0]["Token"], Pref(run, "token_key"));
        }

        [Fact]
        public void UnknownTokenSignsOut()
        {
            using var signedIn = new AppRun();
            signedIn.App(AppRun.SignIn);
            using var run = new AppRun();
            // The new run gets the signed-in preferences and push token, but its own cloud has no
            // matching session.
            foreach (var f in new[] { "preferences.json", "firebase-token" })
                File.Copy(Path.Combine(signedIn.Dir, f), Path.Combine(run.Dir, f));
            var output = run.App("answer Continua");
            // The token error appears exactly once. The app then returns to the intro and clears
            // the client id.
            Assert.Equal(2, output.Split("Token client id errore").Length);
            Assert.Equal("==== StarterCarouselPage ====", LastPage(output));
            Assert.Equal("", Pref(run, "clientid_key"));
        }
    }
}
