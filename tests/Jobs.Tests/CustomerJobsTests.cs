/*
 * These tests run the app once per script as the seeded installer and read single pages out of its
 * printed output with Screen. Most tests check the customers list, detail, edit and photo flows,
 * and the second class covers a customer's panel. Each test starts its own AppRun, so a test sees
 * only the seeded customers plus its own changes. Some tests also look at files under run.Dir, or
 * pass a photo through PRILAZA_PHOTO.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Jobs.Tests
{
    /// <summary>The customers, run as the seeded installer (Bianchi, Neri, Rossi = 101).</summary>
    public class CustomerJobsTests
    {
        /// <summary>The page printed after the last run of this command.</summary>
        internal static string Screen(string output, string command)
        {
            // The start skips "> ", the command and its newline (command.Length + 3); for "> tap
            // A\nP1\n> tap A\nP2\n> quit" and "tap A" the last match gives "P2\n> quit", which is
            // cut to "P2".
            var s = output[(output.LastIndexOf("> " + command + "\n") + command.Length + 3)..];
            int next = s.IndexOf("\n> ");
            return next < 0 ? s : s[..next];
        }

        [Fact]
        public void SearchFiltersTheListByShownName()
        {
            using var run = new AppRun();
            // The "tap Clienti" page shows the whole list, while after typing "ross" only Rossi
            // remains, so the lowercase query matches the capitalised name.
            var output = run.App(AppRun.FromMenu("Clienti", "type searchbar ross"));
            Assert.Contains("<Bianchi Luca>", Screen(output, "tap Clienti"));
            var byName = Screen(output, "type searchbar ross");
            Assert.Contains("<Rossi Anna>", byName);
            Assert.DoesNotContain("Bianchi", byName);
        }

        [Fact]
        public void QuickCardCallsMailsTakesAndRemovesThePhotoAndOpensEdit()
        {
            // The photo file is the picture the host returns when the app asks for one.
            using var run = new AppRun(("PRILAZA_PHOTO", Photo(300)));
            var output = run.App(AppRun.FromMenu("Clienti", "tap ciInfo #3", "tap CallButton", "tap EmailButton",
                "tap OctocatImage", "wait 1", "tap CloseImage", "answer Si", "wait 1", "tap ModificaButton"));
            Assert.Contains("[start] android.intent.action.CALL tel:333 1010000", output);
            Assert.Contains("[open] mailto:anna.rossi@example.com", output);
            // Tapping CloseImage asks for confirmation first; after "Si" the page no longer shows
            // CloseImage, so the photo was removed.
            Assert.Contains("| Rimuovi immagine", Screen(output, "tap CloseImage"));
            Assert.DoesNotContain("CloseImage", Screen(output, "answer Si"));
            Assert.Contains("entryFirstName: \"Anna\"", Screen(output, "tap ModificaButton"));
        }

        [Fact]
        public void CreateChecksRequiredFieldsThenListAndHomeCounterFollow()
        {
            using var run = new AppRun();
            // The first save with only a first name is refused with "Verifica valori"; since
            // Screen takes the last run of a command, "tap toolbar item" gives the second save,
            // which confirms creation.
            var output = run.App(AppRun.FromMenu("Clienti", "tap StackLayout", "type entryFirstName Mario", "tap toolbar item",
                "answer Continua", "type entryLastName Gialli", "tap toolbar item", "answer Continua", "menu", "tap Home"));
            Assert.Contains("| Verifica valori", output);
            Assert.Contains("| Crea utente conferma", Screen(output, "tap toolbar item"));
            Assert.Contains("<Gialli Mario>", Screen(output, "answer Continua"));
            // The three seeded customers plus the new one give 4 on the home counter.
            Assert.Contains("<4>\n<Clienti totali>", Screen(output, "tap Home"));
        }

        [Fact]
        public void DetailShowsTheCustomerAndTheirPanels()
        {
            using var run = new AppRun();
            var detail = Screen(run.App(AppRun.FromMenu("Clienti", "tap Rossi Anna")), "tap Rossi Anna");
            Assert.Contains("Rossi Anna", detail);
            Assert.Contains("| Casa Rossi | Prime 240 (1000000000000036) |", detail);
        }

        [Fact]
        public void CallAndEmailGoToTheHost()
        {
            using var run = new AppRun();
            var output = run.App(AppRun.FromMenu("Clienti", "tap Rossi Anna", "tap Chiama ora", "tap Manda email"));
            // StartsWith checks that the host prints the call intent right after the command,
            // before any other page output.
            Assert.StartsWith("[start] android.intent.action.CALL tel:333 1010000", Screen(output, "tap Chiama ora"));
            Assert.StartsWith("[open] mailto:anna.rossi@example.com", Screen(output, "tap Manda email"));
        }

        [Fact]
        public void PhotoIsShownFromTheCacheAfterRestartAndASmallerOneReplacesItWhole()
        {
            // The first run stores a 300-byte photo; the file is then cut to 40 bytes, and the
            // second run, with no sign-in commands, takes the photo again.
            var photo = Photo(300);
            using var run = new AppRun(("PRILAZA_PHOTO", photo));
            run.App(AppRun.FromMenu("Clienti", "tap Rossi Anna", "tap imgUser", "wait 1"));
            File.WriteAllBytes(photo, new byte[40]);
            var output = run.App("menu", "tap Clienti", "tap Rossi Anna", "tap imgUser", "wait 1");
            // Before imgUser is tapped again, the detail already shows the photo from the cached
            // 101_full.jpg.
            Assert.Contains("<image imgUser 101_full.jpg>", Screen(output, "tap Rossi Anna"));
            foreach (var kind in new[] { "full", "thumb" })
                Assert.Equal(40, new FileInfo(Directory.GetFiles(run.Dir, $"101_{kind}.jpg", SearchOption.AllDirectories).Single()).Length);
        }

        [Fact]
        public void EditIsSavedAndDeleteRemovesTheCustomerFromListAndCounter()
        {
            using var run = new AppRun();
            // "Modifica cliente" and "answer Continua" each run twice, so Screen reads the second
            // edit page (showing the saved city) and the list after the deletion.
            var output = run.App(AppRun.FromMenu("Clienti", "tap Neri Giulia", "tap Modifica cliente", "type entryCity Modena",
                "tap toolbar item", "answer Continua", "back", "tap Neri Giulia", "tap Modifica cliente",
                "tap Elimina cliente", "answer Si", "answer Continua", "menu", "tap Home"));
            Assert.Contains("entryCity: \"Modena\"", Screen(output, "tap Modifica cliente"));
            var list = Screen(output, "answer Continua");
            Assert.Contains("<Rossi Anna>", list);
            Assert.DoesNotContain("Neri", list);
            // The three seeded customers minus Neri leave 2 on the counter.
            Assert.Contains("<2>\n<Clienti totali>", Screen(output, "tap Home"));
        }

        [Fact]
        public void NewInstallationIsLinkedToThisCustomer()
        {
            using var run = new AppRun();
            // The plus icon offers the panel named 'Negozio', and after Ok the new installation
            // appears in the customer's list.
            var output = run.App(AppRun.FromMenu("Clienti", "tap Neri Giulia", "tap Nuovo impianto", "tap ic_plus.png",
                "answer Ok", "type txIndirizzo Via Po 1", "tap Ok"));
            Assert.Contains("'Negozio'", Screen(output, "tap ic_plus.png"));
            Assert.Contains("Associazione messaggio 1\nNegozio\n", Screen(output, "answer Ok"));
            Assert.Contains("| Negozio |", Screen(output, "tap Ok"));
        }

        static string Photo(int size)
        {
            // Each call gets its own temporary folder; the bytes run 0 to 255 and then wrap,
            // because of the byte cast.
            var path = Path.Combine(Directory.CreateTempSubdirectory("prilaza-photo-").FullName, "photo.jpg");
            File.WriteAllBytes(path, Enumerable.Range(0, size).Select(i => (byte)i).ToArray());
            return path;
        }
    }

    /// <summary>A customer's panel (Rossi's Casa Rossi, 36; Bianchi's panel for the unlink).</summary>
    public class CustomerPanelJobsTests
    {
        static string Screen(string output, string command) => CustomerJobsTests.Screen(output, command);

        [Fact]
        public void NameAddressAndPinAreSaved()
        {
            using var run = new AppRun();
            // "lat,lon" is the map stub's entry, where a typed point counts as a long press on the
            // map; "Si" accepts that point for the pin.
            var output = run.App(AppRun.FromMenu("Clienti", "tap Rossi Anna", "tap StackLayout", "type entryNomeImpianto Villa Rossi",
                "type lat,lon 44.4952,11.3428", "enter lat,lon", "answer Si", "tap toolbar item", "answer Continua", "tap StackLayout"));
            Assert.Contains("| Villa Rossi |", Screen(output, "answer Continua"));
            // "tap StackLayout" runs twice, so this is the panel page opened again after the save;
            // the pin line follows the map stub's "label - address (position)" format.
            var info = Screen(output, "tap StackLayout");
            Assert.Contains("entryNomeImpianto: \"Villa Rossi\"", info);
            Assert.Contains("<Villa Rossi - Via Emilia 10, Bologna (44.4952", info);
        }

        [Fact]
        public void UnlinkRemovesThePanelFromTheCustomer()
        {
            using var run = new AppRun();
            var output = run.App(AppRun.FromMenu("Clienti", "tap Bianchi Luca", "tap StackLayout", "tap Disassocia centrale", "answer Si"));
            // With its only panel unlinked, Bianchi's page shows "Nessuna centrale".
            Assert.Contains("Nessuna centrale", Screen(output, "answer Si"));
        }

        [Fact]
        public void SystemStatusShowsPanelAndPeripheralsRead()
        {
            using var run = new AppRun();
            // The waits give the panel's status time to load before its page is read.
            var output = run.App(AppRun.FromMenu("Clienti", "tap Rossi Anna", "tap ciInfo", "wait 2", "tap Comunicatore GSM"));
            var status = Screen(output, "tap Comunicatore GSM");
            Assert.Contains("- Prime 240", status);
            Assert.Contains("- Tastiera", status);
            Assert.Contains("| Operatore |", status);
        }

        [Fact]
        public void AreasListTheirZones()
        {
            using var run = new AppRun();
            var output = run.App(AppRun.FromMenu("Clienti", "tap Rossi Anna", "tap ciInfo", "tap Aree zone title", "wait 1", "tap Casa"));
            var areas = Screen(output, "tap Casa");
            // Zones listed after an area are marked as included; the Garage area ends the page
            // with its total.
            Assert.Contains("- Casa | Ingresso | Aree zone inclusa | Soggiorno | Aree zone inclusa\n", areas);
            Assert.EndsWith("- Garage | Aree zone totale", areas);
        }

        [Fact]
        public void OutputsShowTheirState()
        {
            using var run = new AppRun();
            // The page read is the one printed after the one-second wait, once the outputs and
            // their states have been read.
            var outputs = Screen(run.App(AppRun.FromMenu("Clienti", "tap Rossi Anna", "tap ciInfo", "tap Smart home title", "wait 1")), "wait 1");
            Assert.Contains("- Luce giardino | On", outputs);
            Assert.Contains("- Tapparella | 100%", outputs);
        }
    }
}
