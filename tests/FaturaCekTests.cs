/*
 * Drives three back-office screens against a database built from the script. Private handlers are
 * called by reflection, and private fields are read through Alan. Each test first calls Hazirla,
 * because the static Ayar, Login and Modul settings outlive a single test and the screens read
 * them. The invoice test checks the saved lines through frmListFatura and the account balance. The
 * cheque test checks the cheque's status and the cash movement, including a refused second
 * collection. The route-book test checks the printed dispatch notes and the numbering stored in
 * the database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Dapper;
using DalvoLin;
using Lib;
using Xunit;
using static Tests.Yansima;

namespace Tests
{
    /// <summary>
    /// The back office's invoices, cheques and route book through their own screens on a database
    /// from script.sql: an invoice entered in frmFaturaIrsaliye as listed and owed, a cheque
    /// collected into the cash, and a route-book day's dispatch notes read back from the printer.
    /// </summary>
    [Collection("SqlServer")]
    public class FaturaCekTests
    {
        readonly SqlServerFixture fixture;
        /// <summary>
        /// Every query opens its own connection with con() rather than sharing one.
        /// </summary>
        readonly dbHelper db = new dbHelper();

        public FaturaCekTests(SqlServerFixture fixture) { this.fixture = fixture; }

        /// <summary>
        /// Puts branch 1 and its account, user 1 and the listed module and invoice flags into a
        /// fixed state. It must run inside ScriptVeritabani, because Subem is read from that
        /// database.
        /// </summary>
        void Hazirla()
        {
            Ayar.SubeId = 1;
            Ayar.Subem = VT.CariBilgi(db.con(), 1);
            Login.KullaniciId = 1;
            Modul.Sms = false; Modul.EDonusum = false; Modul.Uretim = false;
            Ayar.eFatura = false; Ayar.FaturadaKantarFisi = false; Ayar.FaturadaVarsayilanKdvDahil = false;
            Ayar.OzelBarkodBaslangic = "28"; Ayar.Firma = "";
        }

        /// <summary>
        /// The insert and SCOPE_IDENTITY run in one batch, so Single returns the new account's Id.
        /// The account's code equals its name, and Ayar.Subem must already be set.
        /// </summary>
        int Cari(string ad) => db.con().Query<int>("insert into frCari (Ad, Kod, Tip, Aktif, SubeKodu, SubeId, Gsm1, Gsm2, Gsm3) values (@ad, @ad, 2, 1, @kod, 1, '', '', '') select SCOPE_IDENTITY()",
            new { ad, kod = Ayar.Subem.Kod }).Single();

        /// <summary>
        /// The product's code is its name. alis goes to OzelFiyat1 and satis to TezgahFiyat. The
        /// test's own comments read kdvId 3 as VAT 10 and 4 as VAT 20.
        /// </summary>
        int Urun(string ad, decimal alis, decimal satis, int kdvId) =>
            DB.EkleUrun(db.con(), new frUrun { UrunAdi = ad, OzelFiyat1 = alis, TezgahFiyat = satis, BirimId = 1, KdvId = kdvId, Aktif = true, Tipi = 1, Sevkiyat = true, UrunKodu = ad });

        /// <summary>
        /// Finds the method by name alone, public or not. An overloaded name would make GetMethod
        /// throw AmbiguousMatchException.
        /// </summary>
        static object Cagir(object form, string ad, params object[] a) =>
            form.GetType().GetMethod(ad, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(form, a);

        [Fact]
        public void Invoice_LinesTotalsAndVatAreWhatTheListAndTheBalanceShow()
        {
            using (new ScriptVeritabani(fixture, "FaturaCekFatura", false))
            {
                Hazirla();
                int cari = Cari("TEDARIKCI");
                int un = Urun("UN", 10, 15, 3);       // VAT 10
                int seker = Urun("SEKER", 5, 8, 4);   // VAT 20
                db.con().Execute("insert into frBarkod (UrunId, Barkod) values (@seker, '8690001')", new { seker });

                // A purchase invoice: one line picked by product, one by barcode.
                var f = new frmFaturaIrsaliye(true, 3, false, 0);
                Cagir(f, "frmFaturaIrsaliye_Load", null, EventArgs.Empty);
                Alan<DevExpress.XtraEditors.LookUpEdit>(f, "cbbCari").EditValue = cari;
                Alan<DevExpress.XtraEditors.LookUpEdit>(f, "cbbUrun").EditValue = un;
                Alan<DevExpress.XtraEditors.TextEdit>(f, "txtMiktar").Text = "4";
                // Must return true for UN with quantity 4. The reopened invoice later lists UN
                // first.
                Assert.True((bool)Cagir(f, "EkleKontrol"));
                var barkod = Alan<TextBox>(f, "txtBarkod");
                barkod.Text = "8690001";
                // Enter adds SEKER by its barcode with quantity 1, as the totals below require.
                // The emptied box shows the barcode was taken.
                Cagir(f, "txtBarkod_KeyDown", barkod, new KeyEventArgs(Keys.Return));
                Assert.Equal("", barkod.Text);
                // Kutular.Calistir runs the save and returns the message-box texts it raised, so
                // success is checked by its Dil text.
                var mesajlar = Kutular.Calistir(() => Cagir(f, "btnKaydet_Click", null, EventArgs.Empty));
                Assert.Contains(Dil.FaturaKaydedildi, mesajlar);

                // The list shows the lines' totals: 4 x 10 + 1 x 5 net, VAT 4 + 1.
                var liste = new frmListFatura();
                Cagir(liste, "frmListFatura_Load", null, EventArgs.Empty);
                var fatura = Alan<List<FaturaListeModel>>(liste, "liste").Single();
                // At purchase prices: net 4 × 10 + 1 × 5 = 45; VAT 40 × 10% + 5 × 20% = 4 + 1 = 5;
                // total 45 + 5 = 50.
                Assert.Equal(("TEDARIKCI", "Alış", 45m, 5m, 50m), (fatura.CariAdi, fatura.GirisCikisTipi, fatura.ToplamTutar, fatura.Kdv, fatura.KdvliTutar));

                // Reopened, it holds both lines; the supplier is owed the VAT-inclusive total.
                var duzen = new frmFaturaIrsaliye(true, fatura.EvrakTipi, fatura.Iade, fatura.Id);
                Cagir(duzen, "frmFaturaIrsaliye_Load", null, EventArgs.Empty);
                Assert.Equal(new[] { "UN", "SEKER" }, Alan<List<frFaturaDetay>>(duzen, "satirlar").Select(u => u.UrunAdi));
                // The balance runs from Tarih.Ezel() to the end of today. It is -50 because the
                // whole VAT-inclusive total is owed to the supplier.
                Assert.Equal(-50m, VT.CariBilgiBakiyeli(db.con(), cari, Tarih.Ezel(), Tarih.GunSonu(DateTime.Today)).Bakiye);
            }
        }

        [Fact]
        public void Cheque_CollectedLeavesThePortfolioAndEntersTheCash()
        {
            using (new ScriptVeritabani(fixture, "FaturaCekCek", false))
            {
                Hazirla();
                int cari = Cari("MUSTERI");
                var al = new frmAlinanCek(0, 1);
                Cagir(al, "frmAlinanCek_Load", null, EventArgs.Empty);
                Alan<DevExpress.XtraEditors.LookUpEdit>(al, "cbbCari").EditValue = cari;
                Alan<DevExpress.XtraEditors.TextEdit>(al, "txtNumara").Text = "1001";
                Alan<DevExpress.XtraEditors.TextEdit>(al, "txtTutar").Text = "250";
                Cagir(al, "btnKaydet_Click", null, EventArgs.Empty);
                // The first argument filters by status. With 1 the new cheque is listed; after
                // collection it appears under 4 instead.
                var cek = VT.ListCek(db.con(), 1, 1, 0, 0, 1).Single();
                Assert.Equal((1001, 250m, "MUSTERI"), (cek.Numara, cek.Tutar, cek.CariAdi));

                // Collected into the cash desk (0) as the list's "Tahsil Et" opens it.
                var tahsil = new frmCekTahsil(cek.Tutar, cek.Id);
                Cagir(tahsil, "frmCekTahsil_Load", null, EventArgs.Empty);
                // Tahsil returns true when it records the collection.
                Assert.True(tahsil.Tahsil());
                Assert.Empty(VT.ListCek(db.con(), 1, 1, 0, 0, 1));
                Assert.Equal("Tahsil", VT.ListCek(db.con(), 4, 1, 0, 0, 1).Single().Durum);
                // Today's movements for cash desk 0. Only rows with a positive KasaHareketId
                // count, and exactly one must come from the collection.
                var kasa = VT.KasaHareketleri(db.con(), DateTime.Today, Tarih.GunSonu(DateTime.Today), 0, 1).Single(u => u.KasaHareketId > 0);
                Assert.Equal((250m, true), (kasa.Tutar, kasa.IsGiris));
                // The description begins with the cheque number, 1001.
                Assert.StartsWith("1001 NUMARAL", kasa.Aciklama);

                // A cheque out of the portfolio is not collected twice.
                bool ikinci = true;
                // The second attempt raises exactly one message box and returns false. The cash
                // still has one movement.
                Assert.Single(Kutular.Calistir(() => ikinci = tahsil.Tahsil()));
                Assert.False(ikinci);
                Assert.Single(VT.KasaHareketleri(db.con(), DateTime.Today, Tarih.GunSonu(DateTime.Today), 0, 1).Where(u => u.KasaHareketId > 0));
            }
        }

        [Fact]
        public void RouteBook_DaysDeliveriesPrintTheirDispatchNotes()
        {
            using (new ScriptVeritabani(fixture, "FaturaCekSevk", false))
            {
                Hazirla();
                db.con().Execute("insert into frKullanici (Ad, Parola, YetkiTipi, Aktif, SubeId) values ('PLASIYER', '1', 6, 1, 1)");
                db.con().Execute("insert into frPlasiyerServis (Servis, Aktif) values ('SABAH', 1)");
                int ali = Cari("BAKKAL ALI"), veli = Cari("MARKET VELI");
                int sut = Urun("SUT", 10, 20, 3), yogurt = Urun("YOGURT", 30, 45, 3);
                // Account-specific, VAT-inclusive prices: ALI has SUT at 20 and YOGURT at 45; VELI
                // has SUT only, at 19. These three pairs are exactly the route-book lines expected
                // below.
                foreach (var (c, u, fiyat) in new[] { (ali, sut, 20m), (ali, yogurt, 45m), (veli, sut, 19m) })
                    DB.EkleCariFiyat(db.con(), new frCariFiyat { CariId = c, UrunId = u, Fiyat = fiyat, KdvDahil = true });

                // Both accounts go on the salesman's route through the day summary.
                var bagla = new frmHesapBagla(DateTime.Today);
                Cagir(bagla, "frmHesapBagla_Load", null, EventArgs.Empty);
                // Every row is selected, with ALI given SiraNo 1 and VELI 2. The lines below come
                // out in that order.
                foreach (var s in Alan<List<frmHesapBagla.HesapSatir>>(bagla, "satirlar")) { s.Secili = true; s.SiraNo = s.CariId == ali ? 1 : 2; }
                Assert.True(bagla.Kaydet());

                // The route book makes the day's lines; quantities are typed into them.
                var defter = new frmPlasiyerDefteri(DateTime.Today);
                Cagir(defter, "frmPlasiyerDefteri_Load", null, EventArgs.Empty);
                var grid = Alan<DevExpress.XtraGrid.Views.Grid.GridView>(defter, "gridView1");
                var satirlar = (List<frSevkiyat>)Alan<DevExpress.XtraGrid.GridControl>(defter, "gridControl1").DataSource;
                Assert.Equal(new[] { "BAKKAL ALI SUT", "BAKKAL ALI YOGURT", "MARKET VELI SUT" }, satirlar.Select(s => s.Cari + " " + s.Urun));
                var miktarlar = new[] { 3m, 2m, 5m };
                // Quantities 3, 2 and 5 go into rows 0 to 2 through the grid, so its cell-change
                // events fire as on screen. No message box may appear.
                Assert.Empty(Kutular.Calistir(() =>
                {
                    for (int i = 0; i < 3; i++) grid.SetRowCellValue(i, Alan<DevExpress.XtraGrid.Columns.GridColumn>(defter, "colMiktar"), miktarlar[i]);
                }));

                // Printed to the invoice printer from the text template the Dizayn setting names.
                string isaret = "IRS" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
                string sablon = Path.Combine(Path.GetTempPath(), isaret + ".txt");
                File.WriteAllLines(sablon, new[] { "$12", isaret, "[CariAd.0.20]", "*1", "kalem [Urun.0.10] -1 [Miktar.6.2] -1 [Birim.0.4]" });
                // The registry entries name the template and map the AFFatura printer slot to
                // Fatura. Ayar is then read back from the registry, so TopluIrsKes sees both.
                DalvoLin.Reg.KlasorKaydet("Dizayn", "SevkIrsaliye", sablon);
                DalvoLin.Reg.KlasorKaydet("Yazici", Yazici.AFFatura.ToString(), "Fatura");
                Ayar.DizaynSevkIrsaliye = DalvoLin.Reg.OkuDizayn("SevkIrsaliye");
                Ayar.FaturaYazici = DalvoLin.Reg.OkuYazici(Yazici.AFFatura.ToString());
                Ayar.IrsaliyeSeri = "A"; Ayar.IrsaliyeSira = 7;
                // Two accounts give two dispatch notes.
                Assert.Equal("2 irsaliye kesildi.", defter.TopluIrsKes(true, false, false));

                // Whitespace is collapsed so the template's padding doesn't break the matches.
                // [.,] accepts either decimal separator.
                string bakkal = Regex.Replace(Basilan.Metin(isaret + "BAKKAL ALI"), @"\s+", " ");
                string market = Regex.Replace(Basilan.Metin(isaret + "MARKET VELI"), @"\s+", " ");
                Assert.Matches(@"SUT 3[.,]00 Adet YOGURT 2[.,]00 Adet", bakkal);
                Assert.Matches(@"SUT 5[.,]00 Adet", market);
                Assert.DoesNotContain("YOGURT", market);
                // Numbering starts at A7. ALI's two lines share A7, VELI's line gets A8, and the
                // stored counter moves on to 9.
                Assert.Equal(new[] { "A7", "A7", "A8" }, VT.ListSevkiyat(db.con(), DateTime.Today, 0, 0, false, 1).OrderBy(s => s.Id).Select(s => s.IrsaliyeSeri + s.IrsaliyeSira));
                Assert.Equal("9", VT.ParamCek(db.con(), "IrsaliyeSira"));
            }
        }
    }
}
