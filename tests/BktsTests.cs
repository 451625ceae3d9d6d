/*
 * Checks the BKTS notification screen end to end. The test writes a JSON data file describing an
 * account, its known companies and products, and three notices. It starts the stubs/Bkts server on
 * a free loopback port with that file and a journal file, then points the Ayar BKTS settings at
 * it. Opening the screen through frmBackMain stores products and barcodes in the script database
 * and lists the matching notices. Accepting a notice sends a request that the server records in
 * the journal, and the test reads it back. Baslat and Durdur tie the server process's life to a
 * using block, and BosPort picks the port.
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
using Dapper;
using DalvoLin;
using Lib;
using Xunit;
using static Tests.Yansima;

namespace Tests
{
    /// <summary>
    /// BKTS notifications received, listed and accepted through Lib.BKTS against stubs/Bkts.
    /// </summary>
    [Collection("SqlServer")]
    public class BktsTests
    {
        readonly SqlServerFixture fixture;
        readonly dbHelper db = new dbHelper();

        public BktsTests(SqlServerFixture fixture) { this.fixture = fixture; }

        [Fact]
        public void GelenBildirimler_StoresTheNoticesProductsAndAcceptsOne()
        {
            // Date-only timestamp string for the day g days from today.
            string gun(int g) => DateTime.Today.AddDays(g).ToString("yyyy-MM-dd") + "T00:00:00";
            // One detail in the server's JSON form; its KAREKOD joins "01", the GTIN, "21" and the
            // serial, the same string later asserted as the product's barcode.
            string detay(string id, string gtin, string seri) => $@"{{""DETAILID"":""{id}"",""KAREKOD"":""01{gtin}21{seri}"",""GTIN"":""{gtin}"",""LOTNUMBER"":""L1"",""SERIALNUMBER"":""{seri}"",
                ""PRODUCTIONDATE"":""2025-01-02T00:00:00"",""EXPIRATIONDATE"":""2027-01-02T00:00:00"",""CARRIERLABEL1"":null,""CARRIERLABEL2"":""K1"",""STATUS"":""1""}}";
            // One notice from the fixed sender to alici, dated g days from today, holding the
            // given details; its waybill number is IRS followed by its id.
            string bildirim(string id, string alici, int g, string detaylar) => $@"{{""HEADERID"":""{id}"",""SENDER"":""8680000000028"",""RECEIVER"":""{alici}"",""WAYBILLNUMBER"":""IRS{id}"",
                ""WAYBILLDATE"":""{gun(g)}"",""HEADERSTATE"":""1"",""OPERATION"":""S"",""Details"":[{detaylar}]}}";
            string data = Path.GetTempFileName(), jurnal = Path.GetTempFileName();
            // The account matches the settings set below, and only one GTIN has a product name. B1
            // goes to this GLN 3 days back with two known details and one unknown; B2 goes to
            // another GLN; B3 is 200 days back. Only B1 should be listed.
            File.WriteAllText(data, $@"{{""UserName"":""eczane"",""Password"":""parola"",""Comment"":""H19 Eczanesi"",""Gln"":""8680000000011"",""Key"":""ANAHTAR"",
                ""Companies"":{{""8680000000028"":""Tedarik H19""}},""Products"":{{""08680000000035"":""Aşı H19""}},
                ""Notices"":[{bildirim("B1", "8680000000011", -3, detay("D1", "08680000000035", "S1") + "," + detay("D2", "08680000000035", "S2") + "," + detay("D3", "08680000000042", "S3"))},
                             {bildirim("B2", "8680000000099", -3, detay("D4", "08680000000035", "S4"))},
                             {bildirim("B3", "8680000000011", -200, detay("D5", "08680000000035", "S5"))}]}}");
            // The port is released again before the server starts, so the server can bind it while
            // Baslat waits for connections.
            int port = BosPort();
            using (new ScriptVeritabani(fixture, "BktsBildirim", false))
            using (Baslat($"--port {port} --data \"{data}\" --journal \"{jurnal}\"", port))
            {
                // Points the BKTS client at the server on that port, using the account written in
                // the data file.
                Ayar.BktsUrl = $"http://127.0.0.1:{port}/";
                Ayar.BktsKullaniciAdi = "eczane"; Ayar.BktsParola = "parola"; Ayar.BktsGln = "8680000000011"; Ayar.BktsKey = "ANAHTAR";

                // Turned on before frmBackMain is created; the back office stays open across both
                // openings of the screen below and is closed afterwards.
                Ayar.BktsAktif = true;
                var arka = new frmBackMain();
                arka.Show();
                using (var form = Ac(arka))
                {
                    // Only the notice to this GLN within the window is listed, with its sender's name.
                    var liste = (List<frBktsGelenBildirim>)Alan<DevExpress.XtraGrid.GridControl>(form, "gridControl1").DataSource;
                    // B1's three details give UrunSayisi 3, and the sender's name comes from the
                    // data file's Companies map.
                    var b = Assert.Single(liste);
                    Assert.Equal(("B1", "Tedarik H19", 3), (b.BaslikId, b.GonderenFirma, b.UrunSayisi));
                    // The firm name is the account's user name and its Comment joined by " // ".
                    Assert.Equal("eczane // H19 Eczanesi", Ayar.BktsFirmaAdi);

                    // The known GTIN became one product under BKTS with both serials' barcodes; the unknown one none.
                    var urun = db.con().Query<frUrun>("select * from frUrun where UrunAdi = 'Aşı H19'").Single();
                    // The new product sits in a category named BKTS, and its product code is the
                    // GTIN.
                    Assert.Equal("BKTS", db.con().ExecuteScalar<string>("select Kategori from frKategori where Id = @KategoriId", urun));
                    Assert.Equal("08680000000035", urun.UrunKodu);
                    Assert.Equal(new[] { "010868000000003521S1", "010868000000003521S2" },
                        db.con().Query<string>("select Barkod from frBarkod where UrunId = @Id order by Barkod", urun));
                    // Ordered by serial S1, S2, S3: the two known-GTIN details point at the new
                    // product, while the unknown GTIN's detail keeps UrunId 0.
                    Assert.Equal(new[] { urun.Id, urun.Id, 0 }, b.Detaylar.OrderBy(d => d.SeriNo).Select(d => d.UrunId));

                    // Focuses the first grid row, B1, which the accept handler acts on.
                    Alan<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView1").FocusedRowHandle = 0;
                    // Accepted once; the same goods a second time are refused by the service (its answer is shown).
                    Kutular.Calistir(() => Tikla(form, "kabulEtToolStripMenuItem_Click"));
                    Kutular.Calistir(() => Tikla(form, "kabulEtToolStripMenuItem_Click"));
                    // The server journals each request followed by its answer after =>, and only
                    // the accept calls are kept.
                    var kabuller = File.ReadAllLines(jurnal).Where(s => s.StartsWith("PUT /api/main/setTransactionAndDetail")).ToList();
                    Assert.Equal(2, kabuller.Count);
                    // In the first accept the notice's sender is the receiver, its waybill number
                    // is the document number, and the unknown GTIN's serial S3 is sent too; the
                    // answer was Result true with Data 3.
                    Assert.Contains(@"\""receiver\"":\""8680000000028\""", kabuller[0]);
                    Assert.Contains(@"\""documentNumber\"":\""IRSB1\""", kabuller[0]);
                    Assert.Contains(@"\""serialNumber\"":\""S3\""", kabuller[0]);
                    Assert.EndsWith(@"=> {""Result"":true,""Message"":"""",""Data"":3}", kabuller[0]);
                    // The second accept's answer carries the error code 12001.
                    Assert.Contains(@"""Code"":""12001""", kabuller[1]);
                }
                // Opened again, the stored notice is not stored twice.
                using (var form = Ac(arka))
                    Assert.Single((List<frBktsGelenBildirim>)Alan<DevExpress.XtraGrid.GridControl>(form, "gridControl1").DataSource);
                // Reopening also adds no second product for the same GTIN.
                Assert.Equal(1, db.con().ExecuteScalar<int>("select count(*) from frUrun where UrunAdi = 'Aşı H19'"));
                arka.Close();

                // Without the service's account the screen does not open.
                Ayar.BktsParola = "yanlış";
                // With a password the server does not accept, the only message box is the
                // connection error.
                Assert.Equal(new[] { "BKTS'ye bağlanılamadı!" }, Kutular.Calistir(() => new frmBackMain().BktsBildirimleri()));
            }
        }

        /// <summary>The notifications screen as the back office's bar button opens it.</summary>
        static frmBktsGelenBildirimler Ac(frmBackMain arka)
        {
            // Opens the screen into the back office's Ekran; IsType fails the test if another
            // screen, or none, is there.
            arka.BktsBildirimleri();
            return Assert.IsType<frmBktsGelenBildirimler>(arka.Ekran);
        }

        /// <summary>
        /// Raises a private handler as a user's click would, with the form as sender.
        /// </summary>
        static void Tikla(object form, string ad) =>
            form.GetType().GetMethod(ad, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });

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

        /// <summary>Starts stubs/Bkts (built if needed) and waits until it listens; disposing stops it.</summary>
        static IDisposable Baslat(string argumanlar, int port)
        {
            // Walks up from the test binaries' directory to the first one holding a stubs folder.
            var kok = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(kok.FullName, "stubs"))) kok = kok.Parent;
            string dll = Path.Combine(kok.FullName, "stubs", "Bkts", "bin", "Debug", "net10.0", "Bkts.dll");
            // Builds the server project only when its dll is missing, and waits for the build to
            // end.
            if (!File.Exists(dll)) Process.Start("dotnet", $"build \"{Path.Combine(kok.FullName, "stubs", "Bkts", "Bkts.csproj")}\"").WaitForExit();
            var p = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" {argumanlar}") { UseShellExecute = false, RedirectStandardOutput = true });
            // Polls a TCP connect every 100 ms for up to 30 s. It gives up early if the server
            // process has exited, and otherwise once the deadline passes.
            for (var bitis = DateTime.Now.AddSeconds(30); ; Thread.Sleep(100))
            {
                try { using (var t = new TcpClient()) { t.Connect(IPAddress.Loopback, port); break; } }
                catch (SocketException) { if (p.HasExited || DateTime.Now > bitis) throw new InvalidOperationException("Bkts stand-in did not start."); }
            }
            return new Durdur(p);
        }

        /// <summary>
        /// Kills the server process and waits for it to exit, so the server ends with its test's
        /// using block.
        /// </summary>
        sealed class Durdur : IDisposable
        {
            readonly Process p;
            public Durdur(Process p) { this.p = p; }
            public void Dispose() { p.Kill(); p.WaitForExit(); p.Dispose(); }
        }
    }
}
