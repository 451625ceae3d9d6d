/*
 * Opens the sales screen's popup forms one by one and calls their private Load handlers through
 * Calistir. Their public trigger methods are then called the way button presses would call them.
 * The tests check the rows written to the database and the data in the forms' private grids and
 * lists. The constructor sets the static branch to 1 before each test. Boxes are answered by
 * Kutular.Calistir, or, for frmNumerik, by a timer in the test itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dapper;
using DalvoLin;
using Lib;
using Xunit;
using static Tests.Yansima;

namespace Tests
{
    /// <summary>
    /// The sales screen's popups against a database made from script.sql: staff with rights,
    /// reservations, the caller log, the stock list, production trays and boxing, product search
    /// and the quick customer add.
    /// </summary>
    [Collection("SqlServer")]
    public class PopupTests
    {
        readonly SqlServerFixture fixture;
        readonly dbHelper db = new dbHelper();

        public PopupTests(SqlServerFixture fixture) { this.fixture = fixture; Ayar.SubeId = 1; }

        [Fact]
        public void Garson_SavedWithRights_IsFoundByPasswordAndGetsThem_SamePasswordRefused()
        {
            using (new ScriptVeritabani(fixture, "PopupGarson", false))
            using (var f = new frmGarson())
            {
                Calistir(f, "frmGarson_Load");
                f.GarsonAdiTetikle("ALİ");
                f.GarsonParolaTetikle(4321);
                var yetki = Alan<CheckedListBox>(f, "clbYetki");
                // Only the Z report right is ticked, so after saving that right is granted and
                // table moving is not.
                yetki.SetItemChecked(yetki.Items.IndexOf("Z Raporu"), true);
                Assert.True(f.KaydetBas());

                var ali = VT.ParoladanKullanici(db.con(), "4321");
                Assert.Equal("ALİ", ali.Ad);
                // The saved staff member gets YetkiTipi 4, and YetkiCek loads his rights into the
                // static Yetki flags.
                Assert.Equal(4, ali.YetkiTipi);
                Assert.True(Yetki.YetkiCek(db.con(), ali.Id));
                Assert.True(Yetki.ZRaporu);
                Assert.False(Yetki.MasaTasima);

                using (var ikinci = new frmGarson())
                {
                    Calistir(ikinci, "frmGarson_Load");
                    ikinci.GarsonAdiTetikle("VELİ");
                    // 1234 is already the admin password in the script database, so this save is
                    // refused with one box.
                    ikinci.GarsonParolaTetikle(1234);
                    bool kaydetti = true;
                    var kutular = Kutular.Calistir(() => kaydetti = ikinci.KaydetBas());
                    Assert.False(kaydetti);
                    Assert.Contains("başka bir kullanıcıda", kutular.Single());
                }
            }
        }

        [Fact]
        public void Rezervasyon_TypedKeyByKeyAndSaved_IsListed()
        {
            using (new ScriptVeritabani(fixture, "PopupRezervasyon", false))
            using (var f = new frmRezervasyon())
            using (var liste = new frmListRezervasyon())
            {
                Calistir(f, "frmRezervasyon_Load");
                // Each letter goes in as a separate key press on the form's keyboard.
                foreach (var harf in "AYŞE") f.KlavyeTetikle(harf.ToString());
                Assert.True(f.KaydetBas());

                liste.Listele();
                var r = Alan<List<frRezervasyon>>(liste, "liste").Single();
                Assert.Equal("AYŞE", r.AdSoyad);
                // The expected time is today at the next full hour; after 23:00 this is midnight
                // of the next day.
                Assert.Equal(DateTime.Today.AddHours(DateTime.Now.Hour + 1), r.Tarih);
            }
        }

        [Fact]
        public void CallerId_ListsTheLoggedCallWithItsCustomer()
        {
            using (new ScriptVeritabani(fixture, "PopupCaller", false))
            using (var f = new frmCallerId())
            {
                // One call matches a customer's Gsm1; the other number has no customer and is
                // expected as TANIMSIZ.
                db.con().Execute("insert into frCari (Ad, Gsm1, Tip, Aktif, SubeId) values ('HASAN', '5321112233', 2, 1, 1)");
                DB.EkleCallerLog(db.con(), new frCallerLog { Tarih = DateTime.Now, Telefon = "5321112233" });
                DB.EkleCallerLog(db.con(), new frCallerLog { Tarih = DateTime.Now, Telefon = "5009998877" });
                Calistir(f, "frmCallerId_Load");
                var cagrilar = Alan<DevExpress.XtraGrid.GridControl>(f, "gridControl1").DataSource as List<CallerIdListModel>;
                // Names are sorted before comparing, so the order of the grid rows does not
                // matter.
                Assert.Equal(new[] { "HASAN", "TANIMSIZ" }, cagrilar.Select(u => u.MusteriAdi).OrderBy(u => u));
            }
        }

        [Fact]
        public void StoklarPos_ProductionMinusSales_OpenLinesAsOrders()
        {
            using (new ScriptVeritabani(fixture, "PopupStok", false))
            using (var f = new frmStoklarPos())
            {
                int urun = UrunEkle("SİMİT");
                Assert.True(VT.UretimGir(db.con(), DateTime.Now, 10, urun, false, 1));
                DB.EkleFis(db.con(), new frFis { UrunId = urun, SatisFiyat = 5, FisNo = 1, Miktar = 3, Tarih = DateTime.Now, SubeId = 1, Alindi = true, Seri = "", Sira = "" });
                DB.EkleFis(db.con(), new frFis { UrunId = urun, SatisFiyat = 5, FisNo = 2, Miktar = 2, Tarih = DateTime.Now, SubeId = 1, Seri = "", Sira = "" });
                Calistir(f, "frmStoklarPos_Load");
                var s = (Alan<DevExpress.XtraGrid.GridControl>(f, "gridControl1").DataSource as List<StoklarPosModel>).Single(u => u.UrunAdi == "SİMİT");
                // Stock is 10 − 3 = 7, open orders are 2, and what remains is 7 − 2 = 5.
                Assert.Equal(new[] { 7m, 2m, 5m }, new[] { s.Stok, s.Siparis, s.Kalan });
            }
        }

        [Fact]
        public void UretimTepsi_IsBoxedOnce_AndTheBoxListsIt()
        {
            using (new ScriptVeritabani(fixture, "PopupKoli", false))
            using (var uretim = new frmUretimBarkod())
            using (var kolile = new frmKolile())
            {
                // A logged-in user and a label printer name are set for the production form;
                // weighing 2.5 then creates one tray.
                Login.Kullanicim = new frKullanici { Parola = "1" };
                Ayar.BarkodYazici = "Barkod";
                UrunEkle("BAKLAVA");
                Calistir(uretim, "frmUretimBarkod_Load");
                uretim.Show();
                uretim.TartimYakala(2.5m);
                var tepsi = db.con().Query<frTepsi>("select * from frTepsi").Single();
                // The tray barcode is 66 followed by the tray id padded to ten digits: id 5 gives
                // 660000000005.
                Assert.Equal("66" + tepsi.Id.ToString("D10"), tepsi.Barkod);
                Assert.Equal(2.5m, tepsi.Miktar);

                Calistir(kolile, "frmKolile_Load");
                // The scanner reads the EAN-13 check digit too.
                Assert.True(kolile.BarkodYakala(tepsi.Barkod + "5"));
                // Closing the box writes a box barcode starting with 77, whose content is this
                // tray, not yet sold (FisNo 0).
                Assert.True(kolile.KoliKapat());
                string koli = db.con().Query<string>("select Barkod from frKoli").Single();
                Assert.StartsWith("77", koli);
                var icerik = VT.ListKoliDetay(db.con(), koli).Single();
                Assert.Equal(new object[] { tepsi.Id, "BAKLAVA" }, new object[] { icerik.Id, icerik.UrunAdi });
                Assert.Equal(0, VT.KoliIcerikSatildiMiList(db.con(), koli).Single().FisNo);

                // Scanning the same tray again is refused, and the box text names the box the tray
                // is already in.
                var kutular = Kutular.Calistir(() => Assert.False(kolile.BarkodYakala(tepsi.Barkod)));
                Assert.Contains(koli, kutular.Single());
            }
        }

        [Fact]
        public void UrunAra_FindsByKeyword_AndAsksTheQuantityForThatProduct()
        {
            using (new ScriptVeritabani(fixture, "PopupUrunAra", false))
            using (var f = new frmUrunAra())
            {
                UrunEkle("KAŞARLI TOST");
                int tost = UrunEkle("SUCUKLU TOST");
                f.KeywordListele("sucuk");
                // The lowercase keyword matches only the uppercase name that contains it; the
                // other product shares just the word TOST.
                Assert.Equal(1, f.SonucSayisi());

                int soruldu = 0;
                using (var zamanlayici = new Timer { Interval = 50 })
                {
                    zamanlayici.Tick += (s, e) =>
                    {
                        // When the quantity form appears, its private urunId is read and the form
                        // is closed, which shows which product UrunSec asked the quantity for.
                        if (Application.OpenForms["frmNumerik"] is frmNumerik n) { soruldu = Alan<int>(n, "urunId"); n.Close(); }
                    };
                    zamanlayici.Start();
                    f.UrunSec();
                }
                Assert.Equal(tost, soruldu);
            }
        }

        [Fact]
        public void KioskCariEkle_SavesTheCustomerOnce()
        {
            using (new ScriptVeritabani(fixture, "PopupCari", false))
            using (var f = new frmKioskCariEkle())
            {
                // The name is typed in lowercase and is expected to be stored in uppercase.
                f.AciklamaTetikle(Alan<TextBox>(f, "txtAd"), "zeynep");
                f.AciklamaTetikle(Alan<TextBox>(f, "txtTelefon"), "5551234567");
                int id = f.KaydetBas();
                Assert.Equal(id, VT.TelefondanCari(db.con(), "5551234567").Id);
                Assert.Equal("ZEYNEP", VT.TelefondanCari(db.con(), "5551234567").Ad);
                // A second save of the same phone returns 0 and shows one box containing kayıtlı.
                Assert.Contains("kayıtlı", Kutular.Calistir(() => Assert.Equal(0, f.KaydetBas())).Single());
            }
        }

        int UrunEkle(string ad)
        {
            // Inserts a bare active product priced 5 and returns its id through SCOPE_IDENTITY in
            // the same batch.
            return db.con().Query<int>("insert into frUrun (UrunAdi, TezgahFiyat, BirimId, Aktif, Tipi, RafOmru) values (@ad, 5, 2, 1, 1, 3) select SCOPE_IDENTITY()", new { ad }).Single();
        }

        /// <summary>
        /// Invokes a private handler by name with a null sender and empty event args; a missing
        /// method makes Invoke throw on null.
        /// </summary>
        static void Calistir(object form, string metod) =>
            form.GetType().GetMethod(metod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
    }
}
