/*
 * Covers two programming paths. In the QR path, the test decodes the image the app shares and
 * checks that the typed label is stored in installers.db3. In the access point path, the test
 * serves a simulated Panel over loopback TCP with PanelServer. It enters a refused and an accepted
 * installer PIN, sends Wi-Fi settings, and then reads them back from the panel's memory.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using PanelSim;
using SkiaSharp;
using SQLite;
using Xunit;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

namespace Jobs.Tests
{
    /// <summary>Programming by QR code and the panel's Wi-Fi through its access point.</summary>
    public class QrAccessPointJobsTests
    {
        /// <summary>
        /// Decode reads the PNG at the given path and returns the QR text. Decoding throws if no
        /// code is found, which fails the test.
        /// </summary>
        static string Decode(string png)
        {
            using var bitmap = SKBitmap.Decode(png);
            // For a black-and-white image the red channel serves as a gray level, one byte per
            // pixel, as the Gray8 format expects.
            var gray = bitmap.Pixels.Select(p => p.Red).ToArray();
            var source = new RGBLuminanceSource(gray, bitmap.Width, bitmap.Height, RGBLuminanceSource.BitmapFormat.Gray8);
            // Byte mode without ECI is ISO-8859-1 by the QR standard (the payload's "£" separator).
            var hints = new System.Collections.Generic.Dictionary<DecodeHintType, object> { { DecodeHintType.CHARACTER_SET, "ISO-8859-1" } };
            return new QRCodeReader().decode(new BinaryBitmap(new HybridBinarizer(source)), hints).Text;
        }

        [Fact]
        public void QrBranchShowsTheSensorsAsAQrCodeAndKeepsTheirLabels()
        {
            using var run = new AppRun();
            var output = run.App(AppRun.FromMenu("Programmazione", "tap Sol", "tap Sol 30", "tap Wiz prog method qr title",
                "tap lbButtonLeft", "type barcode 00A00123456001", "answer Porta cucina",
                "back", "tap Successiva", "tap Visualizza", "tap toolbar item", "wait 1"));
            var shared = Regex.Match(output, @"\[start\] android.intent.action.SEND file://(\S+)").Groups[1].Value;
            Assert.Equal("0A1234560Porta cucina    £", Decode(shared));
            using var db = new SQLiteConnection(Path.Combine(run.Dir, "installers.db3"));
            // The label typed for the scanned code is stored under serial 123456, taken from that
            // code.
            Assert.Equal("Porta cucina", db.ExecuteScalar<string>("SELECT Etichetta FROM WirelessInfo WHERE Seriale = ?", "123456"));
        }

        [Fact]
        public void AccessPointBranchProgramsThePanelsWifiAfterRefusingAWrongInstallerPin()
        {
            var panel = new Panel("SO030A0000012345");
            // Port 0 lets the system pick a free port. The test reads it back from LocalEndpoint
            // to fill the app's Port field.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The listening task is discarded and keeps serving until the listener stops.
            _ = PanelServer.Listen(panel, "pass", listener);
            using var run = new AppRun();
            var output = run.App(AppRun.FromMenu("Programmazione", "tap Sol", "tap Sol 30", "tap Wiz prog method ap title",
                "type Sn SO030A0000012345", "tap Successiva", "tap Wiz apinstructions wifi settings",
                "tap Successiva", "tap [x]", "type \"Hint ip\" 127.0.0.1", $"type Port {((IPEndPoint)listener.LocalEndpoint).Port}",
                "type \"Codice installatore\" 1234", "tap Wiz apwifi start test", "wait 4", "tap Successiva",
                "type \"Codice installatore\" 9999", "tap Wiz apwifi start test", "wait 4", "tap Successiva", "tap Casa", "type Password casa-segreta", "tap [x]",
                "type \"Hint ip\" 10.1.2.50", "type \"Subnet mask\" 255.255.255.0", "type Gateway 10.1.2.1", "type DNS 10.1.2.2",
                "tap Successiva", "tap Invia", "wait 6"));
            // The listener stops after the app run has ended and before the panel's memory is
            // read.
            listener.Stop();
            Assert.Contains("[start] android.settings.WIFI_SETTINGS", output);
            // From the first "pin wrong" message, the screen after the next "> tap Successiva"
            // must be the connection test page.
            var afterWrongPin = output.Substring(output.IndexOf("Wiz apwifi pin wrong"));
            Assert.Contains("Wiz apconnection test", afterWrongPin.Substring(afterWrongPin.IndexOf("> tap Successiva")).Split("\n> ")[0]);
            Assert.Contains("+-- alert: Operazione completata\n| Prog completata", output);
            // The network name and password fill zero-padded areas of 100 and 50 bytes, so
            // trailing nulls are trimmed before the comparison.
            Assert.Equal("Casa", Encoding.ASCII.GetString(panel.Read(Panel.WifiSettings, 100)).TrimEnd('\0'));
            Assert.Equal("casa-segreta", Encoding.ASCII.GetString(panel.Read(Panel.WifiSettings + 100, 50)).TrimEnd('\0'));
            // The 17 bytes at offset 220 hold the typed address settings and are compared raw.
            Assert.Equal(new byte[] { 50, 2, 1, 10, 0, 255, 255, 255, 1, 2, 1, 10, 2, 2, 1, 10, 0 }, panel.Read(Panel.WifiSettings + 220, 17));
        }
    }
}
