/*
 * Drives the app through scripted command lists and checks the home tiles, the alarm and fault
 * lists, assigning new installations to customers, offline panels, invites and the event log
 * filters. Each test starts its own AppRun and may seed events with run.Admin. It then runs
 * commands with App and cuts the printed transcript into one screen per command with After. Rows
 * reads a list screen's rows, and Cloud reads the cloud.json the run leaves in its directory.
 * After needs every command echoed on its own line as "> command".
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

namespace Jobs.Tests
{
    /// <summary>Home counters, alerts and faults, new installations, offline panels, invites, event log.</summary>
    public class HomeAlertJobsTests
    {
        // What the app printed after the first such command, up to the next command.
        static string After(string output, string command)
        {
            // The match needs a newline before the echo, so a command echoed on the very first
            // line of output is not found. The newline after it keeps "tap Allarmi" from matching
            // a longer command that begins the same way.
            var start = output.IndexOf("\n> " + command + "\n");
            Assert.True(start >= 0, "not run: " + command);
            // This skips the three characters of "\n> ", the command and its closing newline. For
            // example, "refresh" (7 characters) found at index 10 gives start 21, the first
            // character after the echo line.
            start += command.Length + 4;
            var end = output.IndexOf("\n> ", start);
            // The slice runs to the newline that ends the screen's last line, so that line keeps
            // its "\n". If no later command was echoed, the slice runs to the end of the output.
            return end < 0 ? output[start..] : output[start..(end + 1)];
        }

        /// <summary>
        /// cloud.json is read again on every call, so the result shows the state after the last App
        /// call. First throws if no object has that Id, which fails the test.
        /// </summary>
        internal static JsonObject Cloud(AppRun run, string list, int id) =>
            JsonNode.Parse(File.ReadAllText(Path.Combine(run.Dir, "cloud.json")))[list].AsArray().Select(n => n.AsObject()).First(o => (int)o["Id"] == id);

        [Fact]
        public void CountersMatchTheCloudAndFollowAChange()
        {
            using var run = new AppRun();
            // Each tile prints its number and then its label, each in angle brackets. After
            // sign-in the seeded cloud gives 1 alarm, 2 faults, 2 new installations and 3
            // customers.
            Assert.Contains("<1>\n<Allarmi>\n<2>\n<Guasti scomparse>\n<2>\n<Nuove installazioni>\n<3>\n<Clienti totali>", After(run.App(AppRun.SignIn), "tap Login"));
            // As the next assertion shows, a class 2 event on device 38 raises the fault tile from
            // 2 to 3 after a refresh, while the alarm tile stays at 1.
            run.Admin("admin/event?device=38&class=2&description=Batteria%20scarica");
            Assert.Contains("<1>\n<Allarmi>\n<3>\n<Guasti scomparse>", After(run.App("refresh"), "refresh"));
        }

        [Fact]
        public void EachTileOpensItsList()
        {
            using var run = new AppRun();
            // Each "back" returns to the home page, so every tap is made on a tile.
            var output = run.App(AppRun.SignedIn("tap Allarmi", "back", "tap Guasti scomparse", "back", "tap Nuove installazioni", "back", "tap Clienti totali"));
            Assert.Contains("Allarme zona Ingresso", After(output, "tap Allarmi"));
            Assert.Contains("Mancanza rete 230V", After(output, "tap Guasti scomparse"));
            Assert.Contains("- Negozio", After(output, "tap Nuove installazioni"));
            Assert.Contains("Neri Giulia", After(output, "tap Clienti totali"));
        }

        [Fact]
        public void ScanShortcutOpensTheScanPage()
        {
            using var run = new AppRun();
            var scan = After(run.App(AppRun.SignedIn("tap Scan")), "tap Scan");
            Assert.Contains("(back: to Cfbundle display name)", scan);
            Assert.Contains("barcode: \"\"", scan);
        }

        [Fact]
        public void AlarmsNewestFirstTwentyAPage()
        {
            using var run = new AppRun();
            // These 24 alarms plus the seeded "Allarme zona Ingresso" make 25. The first page of
            // 20 holds n24 down to n5, and "more" brings the older ones, including the seeded
            // alarm.
            for (int i = 1; i <= 24; i++)
                run.Admin($"admin/event?device=36&class=1&description=Allarme%20n{i}");
            var output = run.App(AppRun.SignedIn("tap Allarmi", "more"));
            var page = After(output, "tap Allarmi");
            Assert.True(page.IndexOf("Allarme n24") < page.IndexOf("Allarme n5\n"));
            Assert.DoesNotContain("Allarme n4\n", page);
            Assert.Contains("Allarme zona Ingresso", After(output, "more"));
        }

        [Fact]
        public void FaultsNewestFirst()
        {
            using var run = new AppRun();
            var faults = After(run.App(AppRun.SignedIn("tap Guasti scomparse")), "tap Guasti scomparse");
            // InRange passes only if "Batteria bassa" is present and printed before "Mancanza rete
            // 230V". A missing "Mancanza rete 230V" gives an upper bound of -1, and the assertion
            // fails.
            Assert.InRange(faults.IndexOf("Batteria bassa"), 0, faults.IndexOf("Mancanza rete 230V"));
        }

        [Fact]
        public void AcknowledgeAllDropsAlarmsFromListAndCounter()
        {
            using var run = new AppRun();
            // The toolbar item acknowledges every alarm. "Si" confirms and "Continua" dismisses
            // the result. Refresh reloads the list, and back shows the home tiles with 0 alarms
            // while the faults stay at 2.
            var output = run.App(AppRun.SignedIn("tap Allarmi", "tap toolbar item", "answer Si", "answer Continua", "refresh", "back"));
            Assert.Contains("Silenziare ok", After(output, "answer Si"));
            Assert.DoesNotContain("Allarme zona Ingresso", After(output, "refresh"));
            Assert.Contains("<0>\n<Allarmi>\n<2>\n<Guasti scomparse>", After(output, "back"));
        }

        [Fact]
        public void CallTheCustomerOfAnAlert()
        {
            using var run = new AppRun();
            var output = run.App(AppRun.SignedIn("tap Allarmi", "tap Allarme zona Ingresso", "tap Chiama"));
            // Started intents are printed as "[start]" followed by the action and its data. Here
            // the data is the alert customer's phone number.
            Assert.Contains("[start] android.intent.action.CALL tel:333 1010000", After(output, "tap Chiama"));
        }

        [Fact]
        public void AnAlertOpensItsPanelsEventLog()
        {
            using var run = new AppRun();
            // "Si" confirms opening the log of the alert's panel. The search, the row tap and
            // "Chiama" show that a log row also calls the same customer.
            var output = run.App(AppRun.SignedIn("tap Allarmi", "tap Allarme zona Ingresso", "tap Go eventi titolo", "answer Si",
                "tap toolbar item", "type searchbar ripristino", "tap Ripristino zona Ingresso", "tap Chiama"));
            var log = After(output, "answer Si");
            Assert.Contains("(back: to Allarmi)", log);
            Assert.Contains("- Ripristino zona Ingresso", log);
            Assert.Contains("tel:333 1010000", After(output, "tap Chiama"));
        }

        [Fact]
        public void NewInstallationsAreThePanelsWithoutCustomer()
        {
            using var run = new AppRun();
            var list = After(run.App(AppRun.SignedIn("tap Nuove installazioni")), "tap Nuove installazioni");
            Assert.Contains("- Negozio", list);
            Assert.Contains("- Magazzino", list);
            // "Casa Rossi" already has a customer, so it must not appear among the new
            // installations.
            Assert.DoesNotContain("Casa Rossi", list);
        }

        [Fact]
        public void AssignToAnExistingCustomerFoundBySearch()
        {
            // PRILAZA_LOCATION gives the app this position. It is checked below as the panel's
            // Lat, rounded to 44.8.
            using var run = new AppRun(("PRILAZA_LOCATION", "44.80,10.33"));
            // As the later assertions show, the panel chosen here is Magazzino, stored as device
            // 38. It is assigned to Neri Giulia, the only match for "ner".
            var output = run.App(AppRun.SignedIn("tap Nuove installazioni", "tap ic_plus.png #2", "tap Cliente esistente", "type searchbar ner",
                "tap Neri Giulia", "answer Ok", "tap image icon E55F", "type txIndirizzo Via Verdi 1, Parma", "tap Ok",
                "back", "tap Clienti totali", "tap giulia.neri@example.com"));
            Assert.Contains("- Neri Giulia", After(output, "type searchbar ner"));
            Assert.DoesNotContain("Rossi Anna", After(output, "type searchbar ner"));
            Assert.DoesNotContain("Magazzino", After(output, "tap Ok"));
            Assert.Contains("Magazzino", After(output, "tap giulia.neri@example.com"));
            var panel = Cloud(run, "Devices", 38);
            // Lat is rounded to two places before the comparison, so the stored double matches the
            // 44.80 given in the environment.
            Assert.Equal((103, "Via Verdi 1, Parma", 44.8), ((int)panel["CustomerId"], (string)panel["Address"], System.Math.Round((double)panel["Lat"], 2)));
        }

        [Fact]
        public void AssignToANewCustomer()
        {
            using var run = new AppRun();
            var output = run.App(AppRun.SignedIn("tap Nuove installazioni", "tap ic_plus.png", "tap Nuovo cliente", "type entryFirstName Paolo",
                "type entryLastName Gialli", "type entryEmail paolo.gialli@example.com", "tap toolbar item", "answer Ok",
                "type txIndirizzo Via Nuova 2, Ferrara", "tap Ok", "back"));
            Assert.DoesNotContain("Negozio", After(output, "tap Ok"));
            // Assigning Negozio lowers the new installations tile from 2 to 1 and raises the
            // customer tile from 3 to 4.
            Assert.Contains("<1>\n<Nuove installazioni>\n<4>\n<Clienti totali>", After(output, "back"));
            Assert.Equal("Via Nuova 2, Ferrara", (string)Cloud(run, "Devices", 39)["Address"]);
            // The test follows device 39's CustomerId to the new customer's record, whose Lastname
            // must be the typed "Gialli".
            Assert.Equal("Gialli", (string)Cloud(run, "Customers", (int)Cloud(run, "Devices", 39)["CustomerId"])["Lastname"]);
        }

        [Fact]
        public void OfflinePanelOpensItsCustomer()
        {
            using var run = new AppRun();
            // The offline panel's customer page reports "Panel status" as its back target.
            var customer = After(run.App(AppRun.SignedIn("tap Allarmi", "tap Offline", "tap Ufficio Bianchi (SO60)")), "tap Ufficio Bianchi (SO60)");
            Assert.Contains("(back: to Panel status)", customer);
            Assert.Contains("Bianchi Luca", customer);
        }

        [Fact]
        public void InviteAnEndUserAndAnEmptyEmailSendsNothing()
        {
            using var run = new AppRun();
            // The first invite sends an email. The second one answers the prompt with nothing.
            var output = run.App(AppRun.SignedIn("tap Allarmi", "tap Condividi", "tap imgShare #4", "answer Si", "answer mario.rossi@example.com",
                "answer Continua", "tap imgShare #3", "answer Si", "answer"));
            Assert.Contains("Operazione completata", After(output, "answer mario.rossi@example.com"));
            // After matches "\n> answer\n" exactly, so it finds only the final empty answer. No
            // alert may follow it.
            Assert.DoesNotContain("alert", After(output, "answer"));
            // Single fails unless device 36 has exactly one user, the invited email. Device 37
            // must have none.
            Assert.Equal("mario.rossi@example.com", (string)Cloud(run, "Devices", 36)["_Users"].AsArray().Single());
            Assert.Empty(Cloud(run, "Devices", 37)["_Users"].AsArray());
        }

        [Fact]
        public void EventLogFiltersPanelLogAndSearch()
        {
            using var run = new AppRun();
            // The test seeds one restored class 1 alarm and ten class 4 events on device 37.
            run.Admin("admin/event?device=37&class=1&description=Allarme%20ufficio&restore=1");
            for (int i = 1; i <= 10; i++)
                run.Admin($"admin/event?device=37&class=4&description=Evento%20n{i}");
            var output = run.App(AppRun.SignedIn("tap Guasti scomparse", "tap Mancanza rete 230V", "tap Go eventi titolo", "answer Si",
                "tap Sabotaggi", "tap Cloud", "tap Tutti", "tap Mancanza rete 230V", "tap Chiama",
                "tap Centrale", "tap 10", "answer 25", "tap toolbar item", "type searchbar rete"));
            // The log opened from the fault shows only that fault.
            Assert.Equal(new[] { "Mancanza rete 230V" }, Rows(After(output, "answer Si")));
            Assert.Equal(new[] { "Allarme ufficio Restore" }, Rows(After(output, "tap Sabotaggi")));
            // The filters give 11 rows under Cloud and 13 under Tutti. Centrale shows 10 rows
            // until page size 25 is typed, and then all 13 appear.
            Assert.Equal(11, Rows(After(output, "tap Cloud")).Length);
            Assert.Equal(13, Rows(After(output, "tap Tutti")).Length);
            Assert.Contains("tel:333 1020000", After(output, "tap Chiama"));
            Assert.Equal(10, Rows(After(output, "tap Centrale")).Length);
            Assert.Equal(13, Rows(After(output, "answer 25")).Length);
            // The search "rete" keeps only the one row whose description contains it.
            Assert.Equal(new[] { "Mancanza rete 230V" }, Rows(After(output, "type searchbar rete")));
        }

        // The descriptions of a list's rows.
        static string[] Rows(string screen) =>
            screen.Split('\n').Where(l => l.StartsWith("- ")).Select(l => l[2..].Split(" | ")[0]).ToArray();
    }
}
