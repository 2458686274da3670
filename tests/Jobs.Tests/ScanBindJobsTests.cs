/*
 * Drives the scan page with typed barcodes and checks which alert each code produces. A
 * 4-character code is refused, a 14-character code identifies a sensor, and a 16-character panel
 * serial reaches the licence server.
 */
using System.IO;
using SQLite;
using Xunit;

namespace Jobs.Tests
{
    /// <summary>The scan page, a wireless sensor's code, a panel's serial.</summary>
    public class ScanBindJobsTests
    {
        [Fact]
        public void ScannedCodesAreDispatchedByLengthAndOtherLengthsRefused()
        {
            using var run = new AppRun();
            // "0912" has a length the page refuses. The 14-character code is identified as a
            // sensor.
            var output = run.App(AppRun.FromMenu("Scan", "type barcode 0912", "answer Ok", "type barcode 09123456010200", "answer Continua"));
            Assert.Contains("+-- alert: Attenzione\n| Errore css 1", output);
            Assert.Contains("+-- alert: Sensore identificato\n| Prog wireless descr dt 200 t", output);
        }

        [Fact]
        public void SensorCodeShowsItsStoredLabelBeforeItsDescription()
        {
            using var run = new AppRun();
            run.App(AppRun.SignIn);
            // The label is inserted between two runs, so the second run must read it from the
            // database when the code is scanned.
            using (var db = new SQLiteConnection(Path.Combine(run.Dir, "installers.db3")))
                db.Execute("INSERT INTO WirelessInfo (Seriale, Etichetta) VALUES (?, ?)", "123456", "Porta cucina");
            var output = run.App("menu", "tap Scan", "type barcode 00A00123456001");
            Assert.Contains("+-- alert: Sensore identificato\n| Porta cucina", output);
        }

        [Fact]
        public void PanelSerialShowsTheLicenceServersRefusal()
        {
            using var run = new AppRun();
            var output = run.App(AppRun.FromMenu("Scan", "type barcode 1000000000000040", "answer Ok", "tap Scan text 2", "answer 1000000000000040"));
            // string.Split takes its argument as literal text, not a pattern, so "[73]" is matched
            // as written. The count minus one is the number of times the text appears: once for
            // the scanned serial and once for the typed one.
            Assert.Equal(2, output.Split("| Alert pop up scan text 14[73]").Length - 1);
        }
    }
}
