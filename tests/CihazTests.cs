/*
 * Tests the sales screen's device code against processes the tests start themselves. The fiscal
 * printer and card terminal servers come from stubs, each given a free port and a journal file of
 * what it received. Invoice printing goes to a CUPS queue whose PDFs are read back with pdftotext,
 * and a shell script opens a pty for the scale. Before the code under test runs, each test sets
 * the static Ayar, Hugin and Modul settings that select the device and its address. Baslat builds
 * a server if its dll is missing, waits until its port accepts connections and returns a Sunucu
 * that kills it on dispose. Kok finds the folder holding stubs, and Komut runs a program and
 * returns its output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dapper;
using DalvoLin;
using Lib;
using Xunit;
using static Tests.Yansima;

namespace Tests
{
    /// <summary>
    /// The devices of the sales screen against their stand-ins: the fiscal printer (stubs/Hugin), the card
    /// terminal (stubs/Pavo), the invoice printer (a CUPS queue) and the scale (stubs/Terazi on a pty).
    /// </summary>
    [Collection("SqlServer")]
    public class CihazTests
    {
        readonly SqlServerFixture fixture;

        public CihazTests(SqlServerFixture fixture) { this.fixture = fixture; }

        /// <summary>
        /// Three lines, built fresh on each call: 2 × 10 = 20 and 1 × 5 = 5 unpaid, plus a line of
        /// 7 marked Alindi; only the unpaid 25 is expected to be sent, less any discount.
        /// </summary>
        static List<frFis> Fis() => new List<frFis>
        {
            new frFis { UrunAdi = "Çay", Birim = "Adet", Miktar = 2, SatisFiyat = 10, Tutar = 20, KdvOran = 10 },
            new frFis { UrunAdi = "Su", Birim = "Adet", Miktar = 1, SatisFiyat = 5, Tutar = 5, KdvOran = 1 },
            new frFis { UrunAdi = "Ödenmiş", Birim = "Adet", Miktar = 1, SatisFiyat = 7, Tutar = 7, KdvOran = 10, Alindi = true },
        };

        [Fact]
        public void EAdisyon_SendsTheReceiptToTheFiscalPrinter()
        {
            string jurnal = Path.GetTempFileName();
            int port = BosPort();
            using (Baslat("Hugin", $"--port {port} --journal \"{jurnal}\" --serial FT0001", port))
            {
                // Sahte false so receipts really go to the printer, EDonusum off, then the
                // address, port and serial of the started server.
                Ayar.Hugin = true; Hugin.Sahte = false; Modul.EDonusum = false;
                Ayar.HuginIpNumarasi = "127.0.0.1"; Ayar.HuginTcpPort = port.ToString(); Ayar.HuginSeriNo = "FT0001";
                // Baglan must succeed before the sale, since the printer commands need an open
                // connection.
                Assert.True(Hugin.Baglan());

                // A cash sale with a discount of 2 on lines of 25, as nakitBas sends it.
                Ticari.EAdisyon(null, Fis(), true, 2, "", 23, 0);
                // The server journals each command with its answer after =>, so each match checks
                // both what was sent and that it was accepted. The unpaid 25 less the discount of
                // 2 leaves the cash payment of 23 that closes the receipt.
                string[] satirlar = File.ReadAllLines(jurnal);
                Assert.Contains(satirlar, s => s.Contains("ITEM 10|2.00|20.00|Çay => OK"));
                Assert.Contains(satirlar, s => s.Contains("ITEM 1|1.00|5.00|Su => OK"));
                // The line already marked Alindi is never sent.
                Assert.DoesNotContain(satirlar, s => s.Contains("Ödenmiş"));
                Assert.Contains(satirlar, s => s.Contains("DISCOUNT 2.00 => OK"));
                Assert.Contains(satirlar, s => s.Contains("PAYMENT CASH 23.00 => OK"));
                Assert.Contains(satirlar, s => s.Contains("CLOSE => OK Belge 1 kapatıldı, tutar 23.00"));

                // With registration turned off (Sahte) the next sale leaves the printer alone.
                Hugin.Sahte = true;
                Ticari.EAdisyon(null, Fis(), false, 0, "", 0, 25);
                // Turned back off so the Z report and cancel below reach the printer.
                Hugin.Sahte = false;
                // The Z report counts only the first sale, one receipt of 23.00 cash, so the
                // second sale sent nothing.
                Assert.Equal("Z raporu 1: 1 fiş, nakit 23.00, kart 0.00, toplam 23.00", Hugin.ZRapor());
                // Nothing is left open to cancel.
                Assert.Equal("Açık belge yok", Hugin.BelgeIptal());
            }
            // Once the server is stopped, connecting fails and the X report returns the
            // not-connected message instead of throwing.
            Assert.False(Hugin.Baglan());
            Assert.Equal("Yazarkasa bağlı değil!", Hugin.XRapor());
        }

        [Fact]
        public void PavoKontrol_CardSaleCompletesOnTheTerminal()
        {
            using (new ScriptVeritabani(fixture, "CihazPavoKart", false))
            {
                // Adds the PAV1 terminal row at a free port and returns a journal path for the
                // server to write.
                string jurnal = Pavo(out int port);
                using (Baslat("Pavo", $"--port {port} --journal \"{jurnal}\" --serial PAV1", port))
                {
                    // Hugin.Sahte false so the sale is really sent, with the terminal settings for
                    // this case.
                    Ayar.Pavo = true; Hugin.Sahte = false; Ayar.PavoFaturaLimit = 0; Ayar.PavoCloud = false;
                    // Bak must return true without raising a message box; the journal then holds
                    // exactly one request.
                    Assert.Empty(Kutular.Calistir(() => Assert.True(PavoKontrol.Bak(new dbHelper().con(), 41, Fis(), 0, 23, 2, 1))));

                    string satis = File.ReadAllLines(jurnal).Single();
                    // Gross 25 is the unpaid lines; the discount of 2 appears as a price effect
                    // and leaves 23 as both the total and the payment.
                    Assert.Contains("\"GrossPrice\":25,\"TotalPrice\":23", satis);
                    Assert.Contains("\"AddedPriceEffects\":[{\"Type\":2,\"Rate\":0,\"Amount\":2}]", satis);
                    Assert.Contains("\"PaymentMediatorId\":2,\"PaymentAmount\":23", satis);
                    Assert.Contains("\"Name\":\"Çay\",\"ItemQuantity\":2,\"UnitPriceAmount\":10,\"TotalPriceAmount\":20", satis);
                    // No customer was entered, and the request carries this tax number.
                    Assert.Contains("\"TaxNumber\":\"11111111111\"", satis);
                }
            }
        }

        [Fact]
        public void PavoMusteri_SendsTheCustomersDetails()
        {
            using (new ScriptVeritabani(fixture, "CihazPavoMusteri", false))
            {
                string jurnal = Pavo(out int port);
                using (Baslat("Pavo", $"--port {port} --journal \"{jurnal}\"", port))
                using (var form = new frmPavoMusteri(0, Liste.Pavo(new dbHelper().con()).Single(), 42, Fis(), 25, 0, 0))
                {
                    Ayar.PavoCloud = false;
                    Alan<TextBox>(form, "txtVn").Text = "123456789";
                    Alan<TextBox>(form, "txtAd").Text = "ACME LTD";
                    Alan<TextBox>(form, "txtSehir").Text = "Ankara";
                    Alan<TextBox>(form, "txtIlce").Text = "Çankaya";
                    var tikla = typeof(frmPavoMusteri).GetMethod("btnGonder_Click", BindingFlags.NonPublic | BindingFlags.Instance);

                    // A tax number of 9 digits is refused before anything is sent.
                    Assert.Single(Kutular.Calistir(() => tikla.Invoke(form, new object[] { null, null })));
                    // The journal is either absent or empty after the refused click.
                    Assert.False(File.Exists(jurnal) && File.ReadAllText(jurnal) != "");

                    Alan<TextBox>(form, "txtVn").Text = "1234567890";
                    // A ten-digit number is accepted: no box, and one sale whose customer block
                    // carries the four typed fields and the payment of 25.
                    Assert.Empty(Kutular.Calistir(() => tikla.Invoke(form, new object[] { null, null })));
                    string satis = File.ReadAllLines(jurnal).Single();
                    Assert.Contains("\"CustomerParty\":{\"TaxNumber\":\"1234567890\",\"FirstName\":\"ACME LTD\",\"City\":\"Ankara\",\"District\":\"Çankaya\"}", satis);
                    Assert.Contains("\"PaymentMediatorId\":1,\"PaymentAmount\":25", satis);
                }
            }
        }

        [Fact]
        public void DotYaz_TextReachesTheInvoicePrinter()
        {
            // A unique marker in the printed text tells this job's PDF apart from any other PDF in
            // the folder.
            string isaret = "DOT" + Guid.NewGuid().ToString("N").Substring(0, 10).ToUpperInvariant();
            // The PDF folder sits under the current user's home directory, taken from the sixth
            // field of that user's /etc/passwd line.
            string klasor = Path.Combine(File.ReadAllLines("/etc/passwd").Select(l => l.Split(':')).First(p => p[0] == Environment.UserName)[5], "PDF");
            // Two seconds back, so a PDF written around the print call still counts.
            DateTime basla = DateTime.Now.AddSeconds(-2);
            Ayar.FaturaYazici = "Fatura";
            // DotYaz must report success; the page is then waited for below.
            Assert.True(Yazdir.DotYaz("FATURA " + isaret + "\r\nŞİŞE SUYU      2 x 5,00\r\n"));

            var bitis = DateTime.Now.AddSeconds(60);
            string metin = null;
            // Every 500 ms for up to 60 s, each recent PDF is converted to text until one holds
            // the marker.
            while (metin == null && DateTime.Now < bitis)
            {
                Thread.Sleep(500);
                foreach (var pdf in Directory.Exists(klasor) ? new DirectoryInfo(klasor).GetFiles("*.pdf").Where(f => f.LastWriteTime >= basla) : Enumerable.Empty<FileInfo>())
                {
                    string t = Komut("pdftotext", $"\"{pdf.FullName}\" -");
                    if (t.Contains(isaret)) metin = t;
                }
            }
            Assert.NotNull(metin);
            Assert.Contains("SISE SUYU 2 x 5,00", System.Text.RegularExpressions.Regex.Replace(metin, @"\s+", " "));
        }

        [Fact]
        public void Terazi_WeightReachesTem()
        {
            // A fresh temporary directory becomes current, so the relative port name COM7 resolves
            // to the pty link the script creates there.
            string klasor = Path.Combine(Path.GetTempPath(), "terazi-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(klasor);
            string eski = Environment.CurrentDirectory;
            Environment.CurrentDirectory = klasor;
            // The script gets the link's full path, the weight 1.250 and the model WINTEC.
            using (var terazi = Process.Start(new ProcessStartInfo(Path.Combine(Kok(), "stubs", "Terazi", "terazi.sh"), $"\"{Path.Combine(klasor, "COM7")}\" 1.250 WINTEC") { UseShellExecute = false }))
            try
            {
                // Waits up to 5 s (50 × 100 ms) for the link to appear.
                for (int i = 0; i < 50 && !File.Exists("COM7"); i++) Thread.Sleep(100);
                Ayar.TeraziPort = "COM7"; Ayar.TeraziModel = "WINTEC";
                // teraziBak must report the scale as found with these port and model settings.
                Assert.True(Genel.teraziBak());
                Assert.Equal("1.250", TemOku());
            }
            finally
            {
                // Runs even when an assert fails: the script is killed and the previous current
                // directory restored.
                terazi.Kill();
                Environment.CurrentDirectory = eski;
            }
        }

        /// <summary>
        /// Mono never raises SerialPort.DataReceived, so this raises Tem's handler as the port would. Kept out
        /// of the test so that Tem is first touched after its port setting is made.
        /// </summary>
        static string TemOku()
        {
            Assert.True(Tem.mySerialPort.IsOpen, "COM7 did not open: Mono needs LD_PRELOAD=stubs/SerialPort/bin/ptyserial.so (README)");
            var olay = typeof(Tem).GetMethod("DataReceivedHandler", BindingFlags.NonPublic | BindingFlags.Static);
            // Raises the handler at most five times, stopping as soon as Oku holds 1.250.
            for (int i = 0; i < 5 && Tem.Oku != "1.250"; i++) olay.Invoke(null, new object[] { Tem.mySerialPort, null });
            // Closes the port that Tem keeps in a static field.
            Tem.mySerialPort.Close();
            return Tem.Oku;
        }

        /// <summary>A terminal row (PAV1) at a free loopback port in the test database; returns the journal path.</summary>
        static string Pavo(out int port)
        {
            // The row's IpNo is host:port, so the terminal code dials the server started on that
            // port.
            port = BosPort();
            using (var con = new dbHelper().con())
                con.Execute("insert into frPavo (IpNo, SeriNo, TakmaAd, Aktif) values (@IpNo, 'PAV1', 'Kasa 1', 1)", new { IpNo = "127.0.0.1:" + port });
            // Only a path is returned; the server creates the file, which is why the customer test
            // checks whether it exists.
            return Path.Combine(Path.GetTempPath(), "pavo-" + Guid.NewGuid().ToString("N") + ".txt");
        }

        static int BosPort()
        {
            // Port 0 lets the system choose a free loopback port; the listener stops at once so
            // the server can bind that port.
            var dinleyici = new TcpListener(IPAddress.Loopback, 0);
            dinleyici.Start();
            int port = ((IPEndPoint)dinleyici.LocalEndpoint).Port;
            dinleyici.Stop();
            return port;
        }

        static string Kok()
        {
            // Walks up from the test binaries' directory to the first one holding a stubs folder.
            var kok = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(kok.FullName, "stubs"))) kok = kok.Parent;
            return kok.FullName;
        }

        /// <summary>Starts stubs/&lt;ad&gt; (built if needed) and waits until it listens on port; disposing stops it.</summary>
        static Sunucu Baslat(string ad, string argumanlar, int port)
        {
            string dll = Path.Combine(Kok(), "stubs", ad, "bin", "Debug", "net10.0", ad + ".dll");
            // Builds the project only when its dll is missing; Komut returns only after the build
            // ends.
            if (!File.Exists(dll)) Komut("dotnet", $"build \"{Path.Combine(Kok(), "stubs", ad, ad + ".csproj")}\"");
            var p = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" {argumanlar}") { UseShellExecute = false, RedirectStandardOutput = true });
            // Polls a TCP connect every 100 ms for up to 30 s. It gives up early if the server
            // process has exited, and otherwise once the deadline passes.
            for (var bitis = DateTime.Now.AddSeconds(30); ; Thread.Sleep(100))
            {
                try { using (var t = new TcpClient()) { t.Connect(IPAddress.Loopback, port); break; } }
                catch (SocketException) { if (p.HasExited || DateTime.Now > bitis) throw new InvalidOperationException(ad + " stand-in did not start."); }
            }
            return new Sunucu(p);
        }

        sealed class Sunucu : IDisposable
        {
            readonly Process p;
            public Sunucu(Process p) { this.p = p; }
            /// <summary>
            /// Kills the server and waits for it to exit, so it ends with its test's using block.
            /// </summary>
            public void Dispose() { p.Kill(); p.WaitForExit(); p.Dispose(); }
        }

        static string Komut(string dosya, string argumanlar)
        {
            using (var p = Process.Start(new ProcessStartInfo(dosya, argumanlar) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                // The output is read to the end before WaitForExit, so a child whose output pipe
                // fills cannot block waiting for a reader.
                string cikti = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return cikti;
            }
        }
    }
}
