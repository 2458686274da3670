/*
 * Checks the services hub, reached from the side menu, along with its SIM list, SIM detail actions
 * and panel licence lookups. This After differs from the home tests' helper. It takes the last run
 * of a command, keeps the echo line and stops before the newline of the next echo.
 */
using System.Linq;
using Xunit;

namespace Jobs.Tests
{
    /// <summary>The services hub, SIMs and licences, reached from the side menu.</summary>
    public class ServicesJobsTests
    {
        /// <summary>
        /// Sims adds the tap that opens the SIM list before the given commands.
        /// </summary>
        static string[] Sims(params string[] commands) => AppRun.FromMenu("Service title", new[] { "tap Service text 1" }.Concat(commands).ToArray());

        // The page printed after the command (up to the next command).
        static string After(string output, string command)
        {
            // With LastIndexOf, a repeated command such as "back" yields the screen after its last
            // run.
            var at = output.LastIndexOf("> " + command + "\n");
            Assert.True(at >= 0, command);
            // The search starts one character in, so the echo's own "> " is skipped. The next "\n>
            // " then ends the slice.
            var end = output.IndexOf("\n> ", at + 1);
            return end < 0 ? output.Substring(at) : output.Substring(at, end - at);
        }

        [Fact]
        public void MenuOpensServicesWithNoLicencesCounted()
        {
            using var run = new AppRun();
            var hub = After(run.App(AppRun.FromMenu("Service title")), "tap Service title");
            Assert.Contains("==== Service title ====", hub);
            // Each licence label is followed by its count, and both counts are 0.
            Assert.Contains("License text 1\n0\nLicense text 2\n0\n", hub);
        }

        [Fact]
        public void SimListFiltersByOwnerAndSearchesByName()
        {
            using var run = new AppRun();
            // Filter 2 lists only SIM 601, and the search "602" narrows the list to SIM 602.
            var output = run.App(Sims("tap Filter name sim 2", "tap Filter name sim 1", "type searchbar 602"));
            Assert.Contains("SIM 602", After(output, "tap Service text 1"));
            var installer = After(output, "tap Filter name sim 2");
            Assert.Contains("<SIM 601>", installer);
            Assert.DoesNotContain("SIM 602", installer);
            var search = After(output, "type searchbar 602");
            Assert.Contains("<SIM 602>", search);
            Assert.DoesNotContain("SIM 601", search);
        }

        [Fact]
        public void SearchNarrowsTheCustomerFilterAndNeverWidensIt()
        {
            using var run = new AppRun();
            var output = run.App(Sims("tap Filter name sim 3", "type searchbar SIM"));
            // The customer filter starts empty, and searching within it must not bring back any
            // SIM.
            Assert.DoesNotContain("<SIM", After(output, "tap Filter name sim 3"));
            Assert.DoesNotContain("<SIM", After(output, "type searchbar SIM"));
        }

        [Fact]
        public void TypedIccidIsRegisteredAndItsDetailOpens()
        {
            using var run = new AppRun();
            // The typed ICCID is registered, and "back" shows its detail with the name "SIM 603".
            var output = run.App(Sims("tap StackLayout", "tap lbManuale", "answer 89390000000000000603", "back"));
            Assert.Contains("Pop up sim text 1", After(output, "answer 89390000000000000603"));
            Assert.Contains("txtNameSim: \"SIM 603\"", After(output, "back"));
        }

        [Fact]
        public void SimDetailSetsOwnerRevokesAndRenames()
        {
            using var run = new AppRun();
            var output = run.App(Sims("tap SIM 602",
                "tap Detail sim text button 2", "tap Conferma", "back",
                "tap Detail sim text button 4", "tap Conferma", "back",
                "tap Detail sim text button 8", "tap Conferma", "back",
                "type txtNameSim Centrale Neri", "back"));
            // Skip(1) drops the text before the first "Conferma", so steps[i] is the output after
            // the i-th confirmation.
            var steps = output.Split("> tap Conferma\n").Skip(1).ToArray();
            Assert.Contains("Pop up sim text 5", steps[0]);
            Assert.Contains("Pop up sim text 19", steps[1]);
            Assert.Contains("Pop up sim text 6", steps[2]);
            Assert.Contains("Detail sim text 4\nMarco Verdi", output);
            // The last "back" returns to the list, where the renamed SIM shows with its ICCID.
            Assert.Contains("<Centrale Neri> | <89390000000000000602>", After(output, "back"));
        }

        [Fact]
        public void SimIsAssignedToAListedCustomerOrATypedEmail()
        {
            using var run = new AppRun();
            // SIM 602 goes to a listed customer and SIM 601 to a typed email. Three backs and
            // filter 3 then show both SIMs under customers.
            var output = run.App(Sims("tap SIM 602", "tap Detail sim text button 3", "tap Neri Giulia", "tap Conferma", "answer Ok",
                "tap SIM 601", "tap Detail sim text button 3", "tap StackLayout", "type txtNameSim mario.gialli@example.com", "tap Conferma",
                "back", "back", "back", "tap Filter name sim 3"));
            Assert.Contains("| Pop up sim text 8 Neri Giulia Pop up sim text 20", output);
            Assert.Contains("Pop up sim text 8 mario.gialli@example.com Pop up sim text 20", output);
            var customers = After(output, "tap Filter name sim 3");
            Assert.Contains("<SIM 601>", customers);
            Assert.Contains("<SIM 602>", customers);
        }

        [Fact]
        public void ContractIsReadThenAccepted()
        {
            using var run = new AppRun();
            var output = run.App(Sims("tap SIM 602", "tap Detail sim text button 2", "tap Conferma", "back", "tap Detail sim text button 5", "tap txtConditionOne", "back",
                "tap Detail sim text button 6", "tap chkConditionOne", "tap chkConditionTwo", "tap chkConditionThree",
                "tap btnAcceptContract", "back", "tap Service text 1", "tap Filter name sim 2"));
            // An opened web page is printed as a "[browser]" line with its URL.
            Assert.Contains("[browser] https://portal.example/legal", output);
            Assert.Contains("Pop up sim text 7", After(output, "tap btnAcceptContract"));
            // Once the contract is accepted, SIM 602 joins SIM 601 under filter 2.
            Assert.Contains("<SIM 602>", After(output, "tap Filter name sim 2"));
        }

        [Fact]
        public void PanelLicencesShowTheLicenceServersRefusal()
        {
            using var run = new AppRun();
            // The serial is typed by hand, "Si" confirms the panel found, and the licence action
            // then meets the server's refusal.
            var output = run.App(AppRun.FromMenu("Service title", "tap Service text 4", "tap lbManuale", "answer 1000000000000038", "answer Si", "tap License text 10"));
            Assert.Contains("Alert pop up scan text 8 Magazzino( 1000000000000038)", output);
            Assert.Contains("Attenzione errore status : 72", output);
            Assert.Contains("+-- alert: Attenzione\n| Alert license pop up text 3", After(output, "tap License text 10"));
        }

        [Fact]
        public void PanelLookupThatFailsShowsTheFailureOnly()
        {
            using var run = new AppRun();
            run.App(AppRun.SignIn);
            // The second run shares the first run's signed-in data directory, but its server
            // address points at the port FreePort returns. "answer Continua" dismisses the alert
            // shown at start.
            using var offline = new AppRun(("PRILAZA_DATA", run.Dir), ("PRILAZA_SERVER", $"http://127.0.0.1:{AppRun.FreePort()}"));
            var output = offline.App("answer Continua", "menu", "tap Service title", "tap Service text 4", "tap lbManuale", "answer 1000000000000038");
            var scan = After(output, "answer 1000000000000038");
            // Only the failure alert may appear, not the text 13 message.
            Assert.Contains("+-- alert: Attenzione\n| Alert pop up scan text 14[", scan);
            Assert.DoesNotContain("Alert pop up scan text 13", scan);
        }
    }
}
