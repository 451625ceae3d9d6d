/*
 * Drives the back-office imports and the halls page through real forms. Each test seeds data
 * inside a ScriptVeritabani scope, opens a form and invokes its private handlers by reflection. A
 * Windows Forms timer answers the dialogs those handlers open, and the test then checks the
 * database and the form's own lists. The constructor fixes branch 1 and Turkish culture for every
 * test, and Dispose restores the thread's culture.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dapper;
using DalvoLin;
using Lib;
using NPOI.HSSF.UserModel;
using Xunit;
using Reg = DalvoLin.Reg;

namespace Tests
{
    /// <summary>
    /// The back-office imports (Aktar) read .xls sheets chosen in the file dialog; the sheets here are
    /// written with NPOI and the dialog is answered with their path.
    /// </summary>
    [Collection("SqlServer")]
    public class AktarTests : IDisposable
    {
        readonly SqlServerFixture fixture;
        readonly dbHelper db = new dbHelper();
        /// <summary>
        /// The culture at construction, which Dispose puts back so the tr-TR culture set for these
        /// tests does not stay on the thread for later tests.
        /// </summary>
        readonly System.Globalization.CultureInfo kultur = System.Threading.Thread.CurrentThread.CurrentCulture;

        public AktarTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
            // Ayar.SubeId is static, so every test here runs as branch 1; the halls and tables
            // created below also carry SubeId 1.
            Ayar.SubeId = 1;
            // As Program.Main: names upper-case and prices read in Turkish.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
        }

        public void Dispose() => System.Threading.Thread.CurrentThread.CurrentCulture = kultur;

        [Fact]
        public void ExcelCari_CreatesTheSheetsAccounts()
        {
            using (new ScriptVeritabani(fixture, "AktarCari", false))
            {
                // T2's name and opening debt are empty, so Sayfa writes no cells for them. T1's
                // debt of 150 and T3's debt of 0 are checked below against frAcilisBakiye.
                string xls = Sayfa("Sayfa1", new[] { "Kod", "cariAd", "cariSehir", "tel", "acilisBorc" },
                    new[] { "T1", "Tedarikçi H19A", "İzmir", "5550001", "150" },
                    new[] { "T2", "", "Bursa", "5550002", "" },
                    new[] { "T3", "Tedarikçi H19B", "Ankara", "5550003", "0" });

                // Started from the suppliers' list, which the import lists again.
                var liste = new frmListCari(1);
                liste.Show();
                // The import runs inside the list's button handler, so the dialog is answered
                // while that handler runs, and liste.Liste is read only after it returns.
                var kutular = Sec(xls, () => Cagir(liste, "btnExcelAktar_Click"));
                var listelenen = liste.Liste.Select(c => c.Ad).ToList();
                liste.Close();

                Assert.Equal(new[] { Dil.AktarimTamamlandi + Environment.NewLine }, kutular);
                var cariler = db.con().Query<frCari>("select * from frCari where Ad like '%H19%' order by Ad").ToList();
                Assert.Equal(new[] { "Tedarikçi H19A", "Tedarikçi H19B" }, cariler.Select(c => c.Ad));
                Assert.All(cariler, c => Assert.Equal(1, c.Tip));
                Assert.Equal(cariler.Select(c => c.Ad), listelenen.Where(a => a.Contains("H19")).OrderBy(a => a));
                // cariler is ordered by Ad, so index 0 is Tedarikçi H19A (T1, İzmir, debt 150) and
                // index 1 is H19B (T3, debt 0, so no balance row).
                Assert.Equal("İzmir", cariler[0].Il);
                Assert.Equal(150m, db.con().ExecuteScalar<decimal>("select AcilisBorc from frAcilisBakiye where CariId = @Id", new { cariler[0].Id }));
                Assert.Equal(0, db.con().ExecuteScalar<int>("select count(*) from frAcilisBakiye where CariId = @Id", new { cariler[1].Id }));

                // A second import of the same sheet finds the names and adds nothing.
                Sec(xls, () => Aktar.ExcelCari(1));
                Assert.Equal(2, db.con().ExecuteScalar<int>("select count(*) from frCari where Ad like '%H19%'"));
            }
        }

        [Fact]
        public void ExcelCari_RefusesAFileWithoutSayfa1()
        {
            using (new ScriptVeritabani(fixture, "AktarSayfasiz", false))
            {
                // The only sheet is named Sheet1, so the import finds no Sayfa1.
                string xls = Sayfa("Sheet1", new[] { "Kod", "cariAd" }, new[] { "T1", "Tedarikçi H19C" });

                var kutular = Sec(xls, () => Assert.False(Aktar.ExcelCari(1)));

                // The missing sheet gives no table; the error is shown and nothing is added.
                Assert.StartsWith("Object reference not set", Assert.Single(kutular));
                Assert.Equal(0, db.con().ExecuteScalar<int>("select count(*) from frCari where Ad like '%H19%'"));
            }
        }

        [Fact]
        public void ExcelUrun_CreatesTheSheetsProducts()
        {
            using (new ScriptVeritabani(fixture, "AktarUrun", false))
            {
                // 'Simit  h19' has a double space and a lower-case h and is expected back as
                // 'SİMİT H19', with one space and Turkish upper-casing, where i becomes İ. The
                // last row is all blank, so it exists with no cells and draws the warning naming
                // row 3.
                string xls = Sayfa("Sayfa1", new[] { "AD", "KATEGORI", "BIRIM", "KDV", "BARKOD", "TEZGAH", "MASA", "UM", "STOK" },
                    new[] { "Simit  h19", "Fırın H19", "Adet", "10", "8690000019001", "12.50", "15", "", "" },
                    new[] { "Poğaça H19", "Fırın H19", "Adet", "10", "", "20", "", "M", "" },
                    new[] { "", "", "", "", "", "", "", "", "" });

                // Started from the product list, which the import lists again.
                var liste = new frmListUrun();
                liste.Show();
                var kutular = Sec(xls, () => Cagir(liste, "btnExcelAktar_Click"));
                // The listed products are read from the DataSource bound to the form's private
                // gridControl1.
                var listelenen = ((IEnumerable<frUrun>)Alan<DevExpress.XtraGrid.GridControl>(liste, "gridControl1").DataSource).Select(u => u.UrunAdi).ToList();
                liste.Close();

                Assert.Equal(new[] { Dil.AktarimTamamlandi + Environment.NewLine + "3. satırda ürün adı / birim / kategori bilgisi eksik. İlgili satırı kontrol edin " + Environment.NewLine }, kutular);
                var urunler = db.con().Query<frUrun>("select * from frUrun where UrunAdi like '%H19' order by UrunAdi").ToList();
                Assert.Equal(new[] { "POĞAÇA H19", "SİMİT H19" }, urunler.Select(u => u.UrunAdi));
                // The product list shows products (Tipi 1), not materials.
                Assert.Equal(new[] { "SİMİT H19" }, listelenen.Where(u => u.EndsWith("H19")));
                // The category is stored upper-cased as well: 'Fırın H19' becomes 'FIRIN H19',
                // with dotless ı mapping to I.
                int kategori = db.con().ExecuteScalar<int>("select Id from frKategori where Kategori = 'FIRIN H19'");
                Assert.All(urunler, u => Assert.Equal(kategori, u.KategoriId));
                // urunler is ordered by name, so [0] is POĞAÇA H19 (UM 'M', Tipi 2) and [1] is
                // SİMİT H19, whose 12.50 counter price, 15 table price and barcode are checked.
                Assert.Equal(12.5m, urunler[1].TezgahFiyat);
                Assert.Equal(15m, urunler[1].MasaFiyat);
                Assert.Equal(2, urunler[0].Tipi);
                Assert.Equal(urunler[1].Id, db.con().ExecuteScalar<int>("select UrunId from frBarkod where Barkod = '8690000019001'"));
            }
        }

        [Fact]
        public void TopluMasaAc_FromTheHallsPageCreatesTheCountAskedWithTheirNames()
        {
            using (new ScriptVeritabani(fixture, "AktarToplu", false))
            using (var sabitler = Salonlar("Bahçe H19", out int salon))
            {
                // -1 means the tick never ran, so the final check for 0 also proves the first save
                // attempt happened.
                int onEksiz = -1;
                // The ticks must fire while btnTopluMasa_Click is still running, because the timer
                // is disposed as soon as that call returns; the tick handler then drives the
                // dialog the click opened.
                using (var zamanlayici = new Timer { Interval = 50 })
                {
                    zamanlayici.Tick += (s, e) =>
                    {
                        // Ticks before the dialog appears do nothing; once the dialog is found,
                        // the timer stops so the steps below run only once.
                        if (!(Application.OpenForms["frmTopluMasaAc"] is frmTopluMasaAc form)) return;
                        zamanlayici.Stop();
                        // Without a prefix nothing is saved and the dialog stays.
                        Alan<NumericUpDown>(form, "nmSayi").Value = 10;
                        Cagir(form, "btnTasi_Click");
                        onEksiz = VT.ListMasa(db.con(), salon).Count;
                        Alan<TextBox>(form, "txtOnEk").Text = "B-";
                        // With prefix B-, a start of 5 and a count of 10, the tables should be B-5
                        // to B-14, the same as Enumerable.Range(5, 10) below.
                        Alan<NumericUpDown>(form, "nmBaslangicNo").Value = 5;
                        Cagir(form, "btnTasi_Click");
                    };
                    zamanlayici.Start();
                    Cagir(sabitler, "btnTopluMasa_Click");
                }
                Assert.Equal(0, onEksiz);
                // The halls page lists the new tables.
                var masalar = Alan<List<frMasa>>(sabitler, "masalar");
                Assert.Equal(Enumerable.Range(5, 10).Select(i => "B-" + i), masalar.OrderBy(m => m.Id).Select(m => m.Masa));
                Assert.All(VT.ListMasa(db.con(), salon), m => Assert.True(m.Aktif));
            }
        }

        [Fact]
        public void QRMasa_PrintsACardPerTableWhoseCodeReadsBackItsMenuAddress()
        {
            using (new ScriptVeritabani(fixture, "AktarQR", false))
            {
                // The POS slip printer is set through the registry and Ayar, with preview off, and
                // MenuFirmaId 77 is expected inside each card's code.
                Reg.KaydetYazici(Yazici.PosFisi.ToString(), "Pos");
                Ayar.PosYazici = Reg.OkuYazici(Yazici.PosFisi.ToString());
                Ayar.AdisyonOnizleme = false;
                Ayar.MenuFirmaId = 77;
                int salon = DB.EkleSalon(db.con(), new frSalon { Salon = "Teras H19Q", Tip = 1, SubeId = 1 });
                var masalar = new[] { "Q1", "Q2" }.Select(m => DB.EkleMasa(db.con(), new frMasa { Masa = m, SalonId = salon, SubeId = 1 })).ToList();

                using (var sabitler = Salonlar("Teras H19Q", out _))
                    Cagir(sabitler, "btnMasaQR_Click");

                // Each expected text ends with the table Id returned by EkleMasa; both sides are
                // sorted, so the order of cards on the page is not checked.
                Assert.Equal(masalar.Select(m => "https://api.siparis.example/Bey/Menu?FirmaId=77&EpMasaId=" + m).OrderBy(m => m),
                    QrKodlari("Teras H19Q").OrderBy(m => m));
            }
        }

        /// <summary>The constants screen shown, with the named hall focused on its halls page.</summary>
        frmSabitler Salonlar(string ad, out int salon)
        {
            // Reuses a branch-1 hall of that name when one exists, otherwise adds it, and passes
            // its Id out through salon.
            salon = VT.ListSalon(db.con(), 1).FirstOrDefault(u => u.Salon == ad)?.Id ?? DB.EkleSalon(db.con(), new frSalon { Salon = ad, Tip = 1, SubeId = 1 });
            var sabitler = new frmSabitler();
            sabitler.Show();
            var salonlar = Alan<List<frSalon>>(sabitler, "salonlar");
            // The row index comes from the form's own salonlar list, and the row-click handler is
            // then invoked as if that row had been clicked.
            Alan<DevExpress.XtraGrid.Views.Grid.GridView>(sabitler, "gvSalon").FocusedRowHandle = salonlar.FindIndex(u => u.Salon == ad);
            Cagir(sabitler, "gvSalon_RowCellClick");
            return sabitler;
        }

        /// <summary>The QR codes on the newest printed page that holds metin (cups-pdf writes it to /root/PDF).</summary>
        static List<string> QrKodlari(string metin)
        {
            // Tries up to 60 times and sleeps 500 ms after each pass, about 30 seconds in all.
            // Only PDFs written in the last two minutes are read, newest first, and the first one
            // whose text contains metin is decoded.
            for (int i = 0; i < 60; i++, System.Threading.Thread.Sleep(500))
                foreach (var f in new DirectoryInfo("/root/PDF").GetFiles("*.pdf").Where(f => f.LastWriteTime > DateTime.Now.AddMinutes(-2)).OrderByDescending(f => f.LastWriteTime))
                {
                    if (!Komut("pdftotext", $"\"{f.FullName}\" -").Contains(metin)) continue;
                    string png = Path.Combine(Path.GetTempPath(), "h19-" + Guid.NewGuid().ToString("N"));
                    // pdftoppm writes one PNG per page named from the png prefix, hence the prefix
                    // pattern used to collect them below.
                    Komut("pdftoppm", $"-r 150 -png \"{f.FullName}\" \"{png}\"");
                    var okuyucu = new ZXing.BarcodeReader { Options = { TryHarder = true } };
                    var kodlar = new List<string>();
                    foreach (string sayfa in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(png) + "*.png"))
                    {
                        using (var b = new System.Drawing.Bitmap(sayfa))
                            kodlar.AddRange((okuyucu.DecodeMultiple(b) ?? new ZXing.Result[0]).Select(r => r.Text));
                        File.Delete(sayfa);
                    }
                    return kodlar;
                }
            throw new Exception("No printed page holds " + metin);
        }

        static string Komut(string dosya, string argumanlar)
        {
            using (var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(dosya, argumanlar) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                // All output is read before WaitForExit, so the child cannot block on a full
                // redirected pipe while this process waits for it to exit.
                string cikti = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return cikti;
            }
        }

        /// <summary>An .xls file with one sheet: a header row, then the rows as text cells.</summary>
        static string Sayfa(string sayfa, string[] basliklar, params string[][] satirlar)
        {
            string yol = Path.Combine(Path.GetTempPath(), "h19-" + Guid.NewGuid().ToString("N") + ".xls");
            var kitap = new HSSFWorkbook();
            var s = kitap.CreateSheet(sayfa);
            var tum = new[] { basliklar }.Concat(satirlar).ToList();
            for (int i = 0; i < tum.Count; i++)
            {
                var satir = s.CreateRow(i);
                for (int j = 0; j < tum[i].Length; j++)
                    if (tum[i][j] != "") satir.CreateCell(j).SetCellValue(tum[i][j]);
            }
            using (var f = File.Create(yol)) kitap.Write(f);
            return yol;
        }

        /// <summary>Runs is_, choosing dosya in the file dialog it opens; returns the message boxes' texts.</summary>
        static List<string> Sec(string dosya, Action is_) => Kutular.Calistir(() =>
        {
            using (var zamanlayici = new Timer { Interval = 50 })
            {
                // The timer ticks while is_ runs and answers every file dialog it opens; it is
                // disposed when is_ returns.
                zamanlayici.Tick += (s, e) =>
                {
                    // Mono shows a FileDialog in its own form: type the path and press Open.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "DialogForm").ToList())
                    {
                        var dialog = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                        if (!(dialog is FileDialog)) continue;
                        // The fields are looked up on FileDialog itself, because reflection does
                        // not return private fields declared on a base class when asked of the
                        // derived type.
                        Alan<ComboBox>(dialog, "fileNameComboBox", typeof(FileDialog)).Text = dosya;
                        Alan<Button>(dialog, "openSaveButton", typeof(FileDialog)).PerformClick();
                    }
                };
                zamanlayici.Start();
                is_();
            }
        });

        /// <summary>
        /// Reads a private instance field; tip names the declaring type when the field sits on a
        /// base class, and a field that is not found ends in a NullReferenceException.
        /// </summary>
        static T Alan<T>(object o, string ad, Type tip = null) => (T)(tip ?? o.GetType()).GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// Invokes a private handler with the object itself as sender and EventArgs.Empty as its
        /// arguments.
        /// </summary>
        static void Cagir(object o, string ad) => o.GetType().GetMethod(ad, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });
    }
}
