/*
 * Drives frmSatis directly against a database built from script.sql. Urun adds a category, a
 * product and its barcode; Ekranda logs in with the 1234 password, shows the form under tr-TR,
 * runs the test's steps and asserts that Kutular.Calistir reports nothing, then closes the form
 * and restores the culture. Miktarlar reads the Miktar column of each grid row through the private
 * gridView1 field, and the tests compare it with the receipt rows VT.SatisBilgi returns and with
 * the form's labels. Registry options a test turns on are turned off again in finally blocks, so
 * later tests start with them off.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dapper;
using DalvoLin;
using DevExpress.XtraGrid.Views.Grid;
using Lib;
using Xunit;
using static Tests.Yansima;

namespace Tests
{
    /// <summary>
    /// Selling on the sales screen (frmSatis) on a database from script.sql: by the product's button,
    /// by barcode (a plain code adds onto its line, a scale label carries its weight, a tray code
    /// sells the tray), and a number pad result that reaches its handler under the caller's name.
    /// </summary>
    [Collection("SqlServer")]
    public class SatisTests
    {
        readonly SqlServerFixture fixture;
        readonly dbHelper db = new dbHelper();

        public SatisTests(SqlServerFixture fixture) { this.fixture = fixture; }

        /// <summary>
        /// Every call adds a new GIDA category as well, so two calls in one database leave two
        /// categories of that name; the product code is set to the product name.
        /// </summary>
        int Urun(string ad, decimal fiyat, int birimId, string barkod)
        {
            int kateg = DB.EkleKategori(db.con(), new frKategori { Kategori = "GIDA", Aktif = true, SiraNo = 1 });
            int id = DB.EkleUrun(db.con(), new frUrun { UrunAdi = ad, TezgahFiyat = fiyat, KategoriId = kateg, BirimId = birimId, KdvId = 3, Aktif = true, Pos = true, UrunKodu = ad });
            DB.EkleBarkod(db.con(), new frBarkod { UrunId = id, Barkod = barkod });
            return id;
        }

        // Opens the sales screen as the login does, runs the job and gives back the screen's lines.
        void Ekranda(Action<frmSatis> is_)
        {
            // AY.TopluOku must succeed first, and the 1234 password finds the ADMIN user that
            // script.sql creates, whose Id becomes Login.KullaniciId.
            Assert.True(AY.TopluOku());
            Login.Kullanicim = VT.ParoladanKullanici(db.con(), "1234");
            Login.KullaniciId = Login.Kullanicim.Id;
            // Program.Main runs the screens under the Turkish culture (decimal comma).
            var kultur = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
            var f = new frmSatis();
            try
            {
                // The job runs inside the same call as Show and DoEvents, so the form's Load has
                // run before the job starts.
                Assert.Empty(Kutular.Calistir(() => { f.Show(); Application.DoEvents(); is_(f); }));
            }
            finally { f.Close(); System.Threading.Thread.CurrentThread.CurrentCulture = kultur; }
        }

        /// <summary>
        /// The cast unboxes the cell, so it throws if a Miktar cell holds anything other than a
        /// decimal.
        /// </summary>
        static decimal[] Miktarlar(frmSatis f)
        {
            var grid = Alan<GridView>(f, "gridView1");
            return Enumerable.Range(0, grid.RowCount).Select(i => (decimal)grid.GetRowCellValue(i, "Miktar")).ToArray();
        }

        [Fact]
        public void ButtonAndBarcode_AddLinesAndTheTotalTheScreenShows()
        {
            using (new ScriptVeritabani(fixture, "SatisButon", false))
            {
                int cay = Urun("ÇAY", 12.5m, 1, "8690001");
                Ekranda(f =>
                {
                    Assert.True(f.UrunSat(cay, "ÇAY", 12.5m, false, 1));
                    Assert.True(f.UrunSat(cay, "ÇAY", 12.5m, false, 1));
                    Assert.True(f.BarkodYakala("8690001"));
                    // Each button press adds a line; the barcode adds onto the product's open line.
                    Assert.Equal(new[] { 2m, 1m }, Miktarlar(f));
                    var fis = VT.SatisBilgi(db.con(), f.fisNo, 0, Ayar.SubeId);
                    // 2 + 1 pieces at 12.5 make 37.5; the comma is swapped for a point and only
                    // the end of the label is compared, so text before the number does not matter.
                    Assert.Equal(37.5m, fis.Sum(s => s.Tutar));
                    Assert.EndsWith("37.50", Alan<Label>(f, "lblTutar").Text.Replace(',', '.'));
                });
            }
        }

        [Fact]
        public void ScaleLabelAndTrayCodes_SellWhatTheirCodesCarry()
        {
            using (new ScriptVeritabani(fixture, "SatisTartim", false))
            {
                // The option is on only for the scale label part, and finally turns it off even
                // when an assertion fails.
                DalvoLin.Reg.KaydetAyar("OzelBarkodKullanimi", true);
                try
                {
                    int peynir = Urun("PEYNİR", 200m, 2, "8800001");
                    Ekranda(f =>
                    {
                        // 88 00001 01250 x: product 8800001, 1.250 kg.
                        Assert.True(f.BarkodYakala("8800001012507"));
                        // One line of 1.25 is expected, where the plain barcode in the first test
                        // added 1.
                        Assert.Equal(new[] { 1.25m }, Miktarlar(f));
                        Assert.Equal("PEYNİR", VT.SatisBilgi(db.con(), f.fisNo, 0, Ayar.SubeId).Single().UrunAdi);
                    });
                }
                finally { DalvoLin.Reg.KaydetAyar("OzelBarkodKullanimi", false); }

                // This is set only after OzelBarkodKullanimi is off again, so the tray code is
                // read with this option alone.
                DalvoLin.Reg.KaydetAyar("TepsiKoli", true);
                try
                {
                    int baklava = Urun("BAKLAVA", 300m, 2, "8690002");
                    // The tray record holds 2.5 of BAKLAVA under its own barcode 660000000001.
                    DB.EkleTepsi(db.con(), new frTepsi { UrunId = baklava, BirimId = 2, Miktar = 2.5m, Barkod = "660000000001", SubeId = 1, Tarih = DateTime.Now });
                    Ekranda(f =>
                    {
                        // The scanned code is the tray's stored barcode with one more digit at the
                        // end; the sold line must take the tray's 2.5 and keep the stored code in
                        // Aciklama.
                        Assert.True(f.BarkodYakala("6600000000013"));
                        var satir = VT.SatisBilgi(db.con(), f.fisNo, 0, Ayar.SubeId).Single();
                        Assert.Equal(2.5m, satir.Miktar);
                        Assert.Equal("660000000001", satir.Aciklama);
                    });
                }
                finally { DalvoLin.Reg.KaydetAyar("TepsiKoli", false); }
            }
        }

        [Fact]
        public void NumberPadResult_ReachesItsHandlerUnderTheCallersName()
        {
            using (new ScriptVeritabani(fixture, "SatisNumerik", false))
            {
                int cay = Urun("ÇAY", 12.5m, 1, "8690001");
                Ekranda(f =>
                {
                    // 2 × 12.5 = 25 on the ticket, so receiving 50 leaves 25 as change.
                    f.UrunSat(cay, "ÇAY", 12.5m, false, 2);
                    // frmNumerik reports the cash received as Bozum; the screen handles AlinanPara.
                    f.NumerikTetikle(NumerikTetik.Bozum, 50);
                    Assert.Contains("25", Alan<Label>(f, "lblParaUstu").Text);
                    // The sales screen's + key passes MiktarArttir; GridTetikle handles Arttir.
                    typeof(frmSatis).GetMethod("GridTetikle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { GridIslemTipi.MiktarArttir });
                    Assert.Equal(new[] { 3m }, Miktarlar(f));
                });
            }
        }

        [Fact]
        public void CashButton_ClosesTheTicketWithItsPaymentAndPrintsTheBill()
        {
            using (new ScriptVeritabani(fixture, "SatisNakit", false))
            {
                // The POS printer is registered and SatisOtomatikYazdir turned on so the cash
                // payment prints a bill that Basilan.Metin can read below.
                DalvoLin.Reg.KaydetYazici(Yazici.PosFisi.ToString(), "Pos");
                DalvoLin.Reg.KaydetAyar("SatisOtomatikYazdir", true);
                try
                {
                    int kola = Urun("KOLA N12", 12.5m, 1, "8690003");
                    Ekranda(f =>
                    {
                        f.UrunSat(kola, "KOLA N12", 12.5m, false, 2);
                        // The ticket number is saved before the click, since the screen moves to a
                        // new ticket afterwards.
                        int fisNo = f.fisNo;
                        // The private click handler is invoked with a null sender and
                        // EventArgs.Empty.
                        typeof(frmSatis).GetMethod("btnNakit_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                        // The payment closes the ticket and the screen starts a new one.
                        var odeme = db.con().Query<frOdeme>("select * from frOdeme where FisNo = @fisNo", new { fisNo }).Single();
                        // Single requires exactly one payment row for the ticket, holding 2 × 12.5
                        // = 25.
                        Assert.Equal(25m, odeme.Tutar);
                        // Each sold line of the closed ticket must point at that payment's Id.
                        Assert.All(VT.SatisBilgi(db.con(), fisNo, 0, Ayar.SubeId), s => Assert.Equal(odeme.Id, s.OdemeId));
                        Assert.Empty(Miktarlar(f));
                        // [\s\S]* spans line breaks, so 25,00 may appear on a later line than the
                        // product name.
                        Assert.Matches(@"KOLA N12[\s\S]*25,00", Basilan.Metin("KOLA N12"));
                    });
                }
                finally { DalvoLin.Reg.KaydetAyar("SatisOtomatikYazdir", false); }
            }
        }
    }
}
