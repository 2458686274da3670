/*
 * Drives the app through scripted taps, typed values and dialog answers to exercise the panel
 * programming wizard, then checks the printed transcript. Each test starts an AppRun, joins
 * ToPanel and its own step arrays into one command list through Script, and passes it to run.App,
 * whose output is used as one string. After cuts that string at the last echo of a command, so an
 * assertion sees only what followed it; a command that never ran makes LastIndexOf return -1 and
 * Substring throw. Several tests send settings, start over with ToPanel minus its first two steps,
 * and read the panel back in the same run.
 */
using System.Linq;
using Xunit;

namespace Jobs.Tests
{
    /// <summary>The programming wizard through the cloud, on the seeded Sol 30 panel 39 (factory PIN 9999).</summary>
    public class WizardJobsTests
    {
        /// <summary>
        /// Steps from the menu to the wizard's first page for this panel; later runs in a script
        /// reuse it from its third step, continuing after Nuova programmazione.
        /// </summary>
        static readonly string[] ToPanel =
            { "menu", "tap Programmazione", "tap Sol", "tap Sol 30", "tap Wiz prog method cloud title", "tap Negozio", "tap Successiva" };

        /// <summary>
        /// Flattens the step arrays in order into one list, so shared prefixes like ToPanel and
        /// per-test steps join without nesting, and hands that list to AppRun.SignedIn.
        /// </summary>
        static string[] Script(params string[][] parts) => AppRun.SignedIn(parts.SelectMany(p => p).ToArray());

        /// <summary>What the app printed from the last time the command ran on.</summary>
        static string After(string output, string command) => output.Substring(output.LastIndexOf("> " + command));

        [Fact] // previous wizard
        public void ModelTerminalsAndCloudListTheUnlockedPanelThenThePinStepAndBack()
        {
            using var run = new AppRun();
            var output = run.App(Script(ToPanel, new[] { "tap Precedente" }));
            Assert.Contains("- Negozio", output);
            // The last Successiva is ToPanel's own final step, so this slice is the page it
            // opened, which must offer the PIN field.
            Assert.Contains("tbPassword", After(output, "tap Successiva"));
            Assert.Contains("Wiz sel centrale", After(output, "tap Precedente"));
        }

        [Fact] // a locked panel goes to the SEC path, which the licence server refuses
        public void LockedPanelOffersTheUnlockButTheSecIsRefused()
        {
            using var run = new AppRun();
            run.Admin("admin/lock?device=39");
            // With the device locked, answering Si takes the unlock path; the PIN field must
            // appear nowhere in the output, since the refusal stops the wizard before that page.
            var output = run.App(Script(ToPanel, new[] { "answer Si" }));
            Assert.Contains("Prog err hw 5", output);
            Assert.Contains("(SEC 5)", After(output, "answer Si"));
            Assert.DoesNotContain("tbPassword", output);
        }

        [Fact] // the PIN is checked against the panel's memory, then the panel is read
        public void WrongPinIsRefusedAndTheRightOneReadsThePanel()
        {
            using var run = new AppRun();
            // Continua dismisses the wrong-PIN message, so the second PIN is typed on the same
            // page.
            var output = run.App(Script(ToPanel, new[]
                { "type tbPassword 1234", "tap Successiva", "answer Continua", "type tbPassword 9999", "tap Successiva" }));
            Assert.Contains("Prog err pinerrato", After(output, "type tbPassword 1234"));
            Assert.Contains("Wiz ask mod codice", After(output, "type tbPassword 9999"));
        }

        [Fact] // new wizard: PIN, description, language and Wi-Fi sent, then read again
        public void PinLanguageAndWifiAreSentThenReadBackFromThePanel()
        {
            using var run = new AppRun();
            // The first run sets PIN 246810, a description, English and the Wi-Fi values and sends
            // them; the second run starts over, where 9999 must now fail and 246810 must read the
            // panel.
            var output = run.App(Script(ToPanel, new[]
            {
                "type tbPassword 9999", "tap Successiva",
                "tap Si", "type tbPassword1 246810", "type tbPassword2 246810", "tap Successiva",
                "tap Si", "type lbDescrizione Negozio Centro", "tap Successiva",
                "tap Si", "tap English", "tap Successiva",
                "tap Si", "type lbSsid Casa", "type lbPassword segreta123", "tap Successiva",
                "tap No", "tap No", "tap No", "tap No", "tap No", "tap Invia", "answer Continua", "tap Nuova programmazione",
            }, ToPanel.Skip(2).ToArray(), new[]
            {
                "type tbPassword 9999", "tap Successiva", "answer Continua", "type tbPassword 246810", "tap Successiva",
                "tap Si", "tap Successiva", "tap Si", "tap Successiva", "tap Si",
            }));
            Assert.Contains("Prog completata", After(output, "tap Invia"));
            // The last typing of 9999 is in the second run, after the PIN was changed to 246810,
            // so it is refused.
            Assert.Contains("Prog err pinerrato", After(output, "type tbPassword 9999"));
            // From the new PIN onwards the output shows the values read back: English selected and
            // the SSID Casa.
            var reread = After(output, "type tbPassword 246810");
            Assert.Contains("<(*) > | <English>", reread);
            Assert.Contains("lbSsid: \"Casa\"", reread);
        }

        [Fact] // an area with its entry time, a scenario with its icon, two terminals and a phone number sent, then read again
        public void AreasScenariosTerminalsAndPhonesAreSentThenReadBack()
        {
            using var run = new AppRun();
            var output = run.App(Script(ToPanel, new[]
            {
                "type tbPassword 9999", "tap Successiva", "tap No", "tap No", "tap No", "tap No",
                "tap Si", "tap lbDettaglioa", "type Etichetta Vetrina", "type slIngresso 30", "tap Conferma", "tap Successiva",
                "tap Si", "tap lbButtonLeft", "tap lbDettaglioa", "type Etichetta Notte", "tap Wiz scenario tipo inserimento",
                "answer Wiz scenario area inserita", "tap grdDisplay", "tap IconaView #5", "tap Conferma", "tap Successiva",
                "tap Si", "tap Terminal zone #2", "answer Terminal output", "tap Frame #2", "tap Eventi attivazione", "back", "back",
                "tap Terminal output", "answer Terminal zone", "tap Frame", "type Etichetta Porta", "tap Aree", "answer Vetrina", "tap Conferma",
                "tap Frame #2", "tap Aree", "answer Vetrina", "tap Conferma", "tap Successiva",
                "tap Si", "tap lbButtonLeft", "answer Vocale", "tap lbDettaglioa", "type Etichetta Mario",
                "type \"Numero telefonico\" 3331234567", "tap Tipologia chiamata", "tap Evento allarmi", "tap Conferma", "tap Conferma",
                "tap Successiva", "tap No", "tap Invia", "answer Continua", "tap Nuova programmazione",
            }, ToPanel.Skip(2).ToArray(), new[]
            {
                "type tbPassword 9999", "tap Successiva", "tap No", "tap No", "tap No", "tap No",
                "tap Si", "tap Vetrina", "tap Conferma", "tap Successiva", "tap Si", "tap Successiva", "tap Si", "tap Successiva", "tap Si",
            }));
            Assert.Contains("<Eventi attivazione>\n> back", output); // Back on the events list closes it alone
            // The only tap on Vetrina is in the second run, so its entry slider shows the 30 sent
            // in the first.
            Assert.Contains("slider slIngresso: 30", After(output, "tap Vetrina"));
            var sent = After(output, "tap Invia");
            Assert.Contains("Prog completata", sent);
            Assert.Contains("Prog num tel", sent);
            // The last Nuova programmazione ends the first run, so this slice holds the whole
            // second run, where all four labels must be read back.
            var reread = After(output, "tap Nuova programmazione");
            Assert.Contains("<Vetrina>", reread);
            Assert.Contains("<Notte>", reread);
            Assert.Contains("<Porta>", reread);
            Assert.Contains("<Mario>", reread);
        }

        [Fact] // a SIA-IP receiver typed by the labels beside its fields, sent, then read again
        public void SiaIpReceiverIsSentThenReadBack()
        {
            using var run = new AppRun();
            // Seven refusals skip the earlier wizard steps so the final Si opens the phone page;
            // the same list leads the read-back run there.
            string[] toPhones = { "type tbPassword 9999", "tap Successiva", "tap No", "tap No", "tap No", "tap No", "tap No", "tap No", "tap No", "tap Si" };
            var output = run.App(Script(ToPanel, toPhones, new[]
            {
                "tap lbButtonLeft", "answer Siaip", "tap lbDettaglioa", "type Etichetta Centrale", "type Ip 10.20.30.40",
                "type \"Siaip port lan\" 9000", "tap Encryption", "answer AES 128", "tap icon", "tap [ ] #3", "tap Tipologia chiamata", "tap Evento allarmi", "tap Conferma",
                "tap Conferma", "tap lbDettaglioa", "tap [x]", "back", "tap lbDettaglioa #1", // hex key confirmed, shown as text, cancelled, reopened
                "tap Tipologia chiamata", "back", "tap Conferma",
                "tap Successiva", "tap No", "tap Invia", "answer Continua", "tap Nuova programmazione",
            }, ToPanel.Skip(2).ToArray(), toPhones, new[] { "tap lbDettaglioa" }));
            // The last back is the one on the call-type list, so the receiver page must follow it
            // with its port still 9000.
            Assert.Contains("Siaip port lan | : \"9000\"", After(output, "back")); // Back on the events list returns to the receiver
            Assert.Contains("Prog completata", After(output, "tap Invia"));
            // LastIndexOf also matches the "#1" form of this tap, but the script's final step
            // comes after it, so this slice is the receiver page read back.
            var reread = After(output, "tap lbDettaglioa");
            Assert.Contains("Ip | : \"10.20.30.40\"", reread);
            Assert.Contains("Siaip port lan | : \"9000\"", reread);
            Assert.Contains("Key: \"" + new string('*', 16) + "\"", After(output, "answer AES 128")); // AES-128 default key is 16 characters
            Assert.Contains("Key: \"54616C6D656E657820536D6172744C69\"", After(output, "tap lbDettaglioa #1")); // the confirmed key, in hex
        }

        [Fact] // two new sensors of two kinds sent together and one already on the panel removed, then read again; one read back edited and sent
        public void WirelessSensorsAreEnrolledAndRemovedThenReadBack()
        {
            using var run = new AppRun();
            // Eight refusals lead to the sensor page; send confirms, sends and starts over, and
            // the script chains four runs: enrol, add and delete, edit, read.
            string[] toSensors = { "type tbPassword 9999", "tap Successiva", "tap No", "tap No", "tap No", "tap No", "tap No", "tap No", "tap No", "tap No", "tap Si" };
            string[] send = { "tap Successiva", "answer Si", "tap Invia", "answer Continua", "tap Nuova programmazione" };
            var output = run.App(Script(ToPanel, toSensors, new[] { "tap lbButtonLeft", "type barcode 02123456010010", "type barcode 02123456010000", "answer Finestra", "type barcode 02123456010000", "answer Continua", "back" }, send,
                ToPanel.Skip(2).ToArray(), toSensors, new[]
                {
                    "tap lbButtonLeft", "type barcode 10654321010000", "answer Porta", "back",
                    "tap lbButtonLeft", "type barcode 11111111010000", "answer Corridoio", "back", "tap DELETE", "answer Si",
                }, send, ToPanel.Skip(2).ToArray(), toSensors, new[] { "tap Corridoio", "tap Tipo zona", "answer Ritardata", "tap Conferma" },
                send, ToPanel.Skip(2).ToArray(), toSensors, new[] { "tap Corridoio" }));
            Assert.Contains("+-- alert: Sensore identificato\n| 'Finestra'", output); // a code of another brand, then one already listed
            Assert.Contains("'Finestra'", After(output, "tap DELETE"));
            // The last tap on Corridoio is in the fourth run, so it shows the zone type set to
            // Ritardata in the third.
            Assert.Contains("<Tipo zona> | <Ritardata>", After(output, "tap Corridoio"));
            Assert.Contains("-- Prog wireless microwave sens", After(output, "tap Corridoio")); // the read-back XDT200W's own page
            Assert.Contains("Prog completata", After(output, "tap Invia"));
            // The last tap Si ends toSensors in the fourth run; the list must hold both sensors
            // added in the second run and no longer Finestra.
            var reread = After(output, "tap Si");
            Assert.Contains("<Porta> | <654321>", reread);
            Assert.Contains("<Corridoio> | <111111>", reread);
            Assert.DoesNotContain("Finestra", reread);
        }
    }
}
