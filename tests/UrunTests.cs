/*
 * Drives the product card, the extra-item editor, the recipe form and the label dialog as a user
 * would. It sets the forms' designer fields through Alan and invokes their non-public handlers
 * through Cagir, then reads the results back through VT, DB and Doldur. Each test runs inside a
 * ScriptVeritabani scope created with its own name. Message boxes raised during a call are
 * collected by Kutular.Calistir, and the tests compare their exact texts. The constructor sets
 * branch 1 and the tr-TR culture for the thread, and Dispose puts the original culture back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dapper;
using DalvoLin;
using DalvoLin.Classes;
using Lib;
using Xunit;
using Reg = DalvoLin.Reg;
using static Tests.Yansima;

namespace Tests
{
    /// <summary>
    /// The product card saves what the rest of the program reads; its recipe costs and its labels.
    /// </summary>
    [Collection("SqlServer")]
    public class UrunTests : IDisposable
    {
        /// <summary>
        /// Kept so each test can pass it to ScriptVeritabani.
        /// </summary>
        readonly SqlServerFixture fixture;
        readonly dbHelper db = new dbHelper();
        /// <summary>
        /// Captured before the constructor replaces the culture, so Dispose can restore it.
        /// </summary>
        readonly System.Globalization.CultureInfo kultur = Thread.CurrentThread.CurrentCulture;

        public UrunTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
            // Branch 1 matches the SubeId that Fatura writes on its invoices.
            Ayar.SubeId = 1;
            // As Program.Main: amounts are typed and printed with the Turkish separators.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
        }

        /// <summary>
        /// The culture belongs to the whole thread, so restoring it keeps tr-TR from leaking into
        /// other tests.
        /// </summary>
        public void Dispose() => Thread.CurrentThread.CurrentCulture = kultur;

        [Fact]
        public void Kaydet_ProductIsWhatDoldurAndTheSalesScreenRead()
        {
            using (new ScriptVeritabani(fixture, "UrunKaydet", false))
            {
                int kateg = DB.EkleKategori(db.con(), new frKategori { Kategori = "ÇORBALAR", Aktif = true, VergiKateg = "" });
                using (var kart = Ac(new frmUrun(0, "", 1, false, 0)))
                {
                    // Under tr-TR the comma is the decimal separator, so "85,5" becomes 85.5.
                    Doldur(kart, "mercimek çorbası", "C01", "85,5", kateg);
                    // A picture chosen before the first save is stored with it.
                    string resim = Path.Combine(Path.GetTempPath(), "h17-urun.jpg");
                    using (var b = new System.Drawing.Bitmap(8, 8)) b.Save(resim, System.Drawing.Imaging.ImageFormat.Jpeg);
                    // The picture path is set in the private field, as if the user had chosen a
                    // picture.
                    kart.GetType().GetField("basilacakResimYol", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(kart, resim);
                    // KaydetBas is invoked with false. The only message box shown must be the
                    // success message.
                    Assert.Equal(new[] { Dil.Urun + " " + Dil.BasariylaKaydedildi }, Kutular.Calistir(() => Cagir(kart, "KaydetBas", false)));
                }

                // The name typed in lower case is stored upper-cased under tr-TR, so i becomes İ:
                // "mercimek çorbası" is stored as "MERCİMEK ÇORBASI".
                int id = VT.UrunBilgi(db.con(), "MERCİMEK ÇORBASI").Id;
                frUrun urun = DalvoLin.Classes.Doldur.Urun(id);
                // Birim "Adet" comes from the unit id 1 chosen on the card. Tipi, Aktif and Pos
                // come back as 1, true and true, although the form sets none of them.
                Assert.Equal(("C01", 85.5m, kateg, "Adet", 1, true, true), (urun.UrunKodu, urun.TezgahFiyat, urun.KategoriId, urun.Birim, urun.Tipi, urun.Aktif, urun.Pos));
                // The stored image bytes must decode back into an image.
                Assert.NotNull(Genel.ByteToImage(urun.Resim));
                // Single fails unless the sales screen's list for the category holds exactly one
                // product.
                var satista = VT.KategUrunDoldur(db.con(), kateg, false).Single();
                Assert.Equal((id, "MERCİMEK ÇORBASI", 85.5m), (satista.Id, satista.UrunAdi, satista.TezgahFiyat));

                // The card opened on it shows it again and the product list holds it.
                using (var kart = Ac(new frmUrun(id, urun.UrunAdi, 1, false, 0)))
                    Assert.Equal("85,5000", Alan<TextBox>(kart, "txtTezgahFiyat").Text);
                // The list form is filled by invoking its load handler, and grid row 0 must hold
                // the new product.
                using (var liste = new frmListUrun())
                {
                    Cagir(liste, "frmListUrun_Load", null, null);
                    Assert.Equal(id, Alan<DevExpress.XtraGrid.Views.Grid.GridView>(liste, "gridView1").GetRowCellValue(0, "Id"));
                }
            }
        }

        [Fact]
        public void Kaydet_SameCodeIsRefused()
        {
            using (new ScriptVeritabani(fixture, "UrunAyniKod", false))
            {
                int kateg = DB.EkleKategori(db.con(), new frKategori { Kategori = "ÇORBALAR", Aktif = true, VergiKateg = "" });
                // Another product already uses code C01, so the card's save must meet it.
                DB.EkleUrun(db.con(), new frUrun { UrunAdi = "EZOGELİN", UrunKodu = "C01", BirimId = 1, KategoriId = kateg, Tipi = 1, Aktif = true });
                using (var kart = Ac(new frmUrun(0, "", 1, false, 0)))
                {
                    Doldur(kart, "TARHANA", "C01", "60", kateg);
                    // KaydetBas returns false and shows only the duplicate-code message.
                    Assert.Equal(new[] { "Aynı koda sahip bir ürün var!" }, Kutular.Calistir(() => Assert.False((bool)Cagir(kart, "KaydetBas", false))));
                }
                // Nothing was saved, so looking up the name returns null.
                Assert.Null(VT.UrunBilgi(db.con(), "TARHANA"));
            }
        }

        [Fact]
        public void EkstraEkle_UnitIsChosenOnTheCard_BarcodeOfAnotherProductIsRefused()
        {
            using (new ScriptVeritabani(fixture, "UrunEkstra", false))
            {
                int ayran = DB.EkleUrun(db.con(), new frUrun { UrunAdi = "AYRAN", BirimId = 1, Tipi = 1, Aktif = true });
                DB.EkleBarkod(db.con(), new frBarkod { UrunId = ayran, Barkod = "8690000001712" });
                int cay = DB.EkleUrun(db.con(), new frUrun { UrunAdi = "ÇAY", BirimId = 1, Tipi = 1, Aktif = true });
                using (var kart = Ac(new frmUrun(cay, "ÇAY", 1, false, 0)))
                {
                    // The editors find the card among the open forms.
                    kart.Show();
                    // Unit mode with id 0 adds a new unit.
                    var birim = new frmEkstraEkle(EkstraEkle.Birim, 0);
                    Alan<TextBox>(birim, "txtAd").Text = "Porsiyon";
                    Assert.True(birim.Kaydet());
                    // Saving the unit selected it in the open card's unit combo.
                    Assert.Equal(VT.BirimBilgi(db.con(), "Porsiyon").Id, Alan<ComboBox>(kart, "cbbBirim").SelectedValue);

                    // Barcode mode takes the product id. This barcode already belongs to AYRAN, so
                    // the editor must refuse it and name that product.
                    var barkod = new frmEkstraEkle(EkstraEkle.Barkod, cay);
                    Alan<TextBox>(barkod, "txtAd").Text = "8690000001712";
                    Assert.Equal(new[] { "Bu barkod AYRAN ürününde kayıtlı!" }, Kutular.Calistir(() => Assert.False(barkod.Kaydet())));
                    // The barcode still maps to AYRAN after the refusal.
                    Assert.Equal(ayran, VT.BarkodCek(db.con(), "8690000001712").Id);
                    // The card was shown for the editors, so it is closed before disposal.
                    kart.Close();
                }
            }
        }

        [Fact]
        public void Recete_CostIsTheLinesShareOfTheLastPurchasePrices()
        {
            using (new ScriptVeritabani(fixture, "UrunRecete", false))
            {
                int corba = DB.EkleUrun(db.con(), new frUrun { UrunAdi = "ÇORBA", BirimId = 1, Tipi = 1, Aktif = true });
                int mercimek = DB.EkleUrun(db.con(), new frUrun { UrunAdi = "MERCİMEK", BirimId = 2, Tipi = 2, Aktif = true });
                int sogan = DB.EkleUrun(db.con(), new frUrun { UrunAdi = "SOĞAN", BirimId = 2, Tipi = 2, Aktif = true });
                // Lentils bought at 10, later at 12; onions at 4; a sales invoice does not count.
                Fatura(1, DateTime.Today.AddDays(-5), mercimek, 10);
                Fatura(1, DateTime.Today.AddDays(-1), mercimek, 12);
                Fatura(1, DateTime.Today.AddDays(-3), sogan, 4);
                // Type 2 is the sales invoice. Although it is the newest invoice for onions, its
                // price of 9 must not enter the cost.
                Fatura(2, DateTime.Today, sogan, 9);

                using (var recete = new frmRecete(corba))
                {
                    // The recipe form is loaded by invoking its load handler.
                    Cagir(recete, "frmRecete_Load", null, null);
                    // For 2 soups: 0,5 kg lentils and 1 kg onions.
                    Alan<TextBox>(recete, "txtOrjMiktar").Text = "2";
                    // Each Satir call adds one recipe line.
                    Satir(recete, mercimek, "0,5");
                    Satir(recete, sogan, "1");
                    // 12 × 0,5 / 2 + 4 × 1 / 2
                    Assert.Equal(5m, recete.Listele());
                    // 12 × 0,5 / 2 = 3 and 4 × 1 / 2 = 2, so the cost is 5, which tr-TR formats as
                    // "5,00 TL".
                    Assert.Equal("Maliyet: 5,00 TL", Alan<Label>(recete, "lblMaliyet").Text);
                }
                // The latest purchase wins: 12 from one day ago, not 10 from five days ago.
                Assert.Equal(12m, VT.SonAlisBul(db.con(), 1, mercimek));
            }
        }

        [Fact]
        public void TepsiEtiketi_StoresTheTrayAndPrintsItsBarcode()
        {
            using (new ScriptVeritabani(fixture, "UrunTepsi", false))
            {
                // Saves the printer setting to the registry and loads it into Ayar before
                // printing.
                Yazicilar();
                Login.Kullanicim = new frKullanici { Id = 1, Ad = "ADMIN", Parola = "1234" };
                // RafOmru 3 matches the three days between production and expiry set in the model.
                int urun = DB.EkleUrun(db.con(), new frUrun { UrunAdi = "SU BÖREĞİ H17T", BirimId = 1, Tipi = 1, Aktif = true, RafOmru = 3, TezgahFiyat = 40 });
                var md = new TepsiBarkodModel { UrunAdi = "SU BÖREĞİ H17T", Birim = "Adet", UretimTarihi = DateTime.Today, SonKullanimTarihi = DateTime.Today.AddDays(3) };
                using (var f = new frmBarkodMiktarSor("Adet", md, true, urun, 1, 40, BarkodTipi.Tepsi))
                {
                    Alan<TextBox>(f, "txtMiktar").Text = "6";
                    // With the amount 6 typed in, Bas must succeed and store the tray.
                    Assert.True(f.Bas());
                }
                // The tray row found by this barcode holds the product and the amount 6.
                var tepsi = VT.BarkodCekTepsi(db.con(), "660000000001");
                Assert.Equal((urun, 6m), (tepsi.UrunId, tepsi.Miktar));
                // The printed text must hold the amount as "6 ADET" and the tray barcode.
                var pdf = Basilan.Metin("H17T");
                Assert.Contains("6 ADET", pdf);
                Assert.Contains("660000000001", pdf);
            }
        }

        [Fact]
        public void RafEtiketi_PrintsTheProductsNamePriceAndBarcode()
        {
            using (new ScriptVeritabani(fixture, "UrunRaf", false))
            {
                Yazicilar();
                // Under tr-TR the price 17.5 prints as "17,50 TL".
                int urun = DB.EkleUrun(db.con(), new frUrun { UrunAdi = "AYRAN H17R", BirimId = 1, Tipi = 1, Aktif = true, TezgahFiyat = 17.5m });
                DB.EkleBarkod(db.con(), new frBarkod { UrunId = urun, Barkod = "8690000001712" });
                var md = new TepsiBarkodModel { UrunAdi = "AYRAN H17R", Birim = "Adet" };
                using (var f = new frmBarkodMiktarSor("Adet", md, true, urun, 1, 17.5m, BarkodTipi.Tepsi))
                {
                    // Ticking the shelf option turns the print into a shelf label, although the
                    // dialog was opened with BarkodTipi.Tepsi.
                    Alan<DevExpress.XtraEditors.CheckEdit>(f, "chbRaf").Checked = true;
                    Assert.True(f.Bas());
                }
                var pdf = Basilan.Metin("H17R");
                Assert.Contains("17,50 TL", pdf);
                Assert.Contains("8690000001712", pdf);
                // A shelf label is no tray.
                Assert.Empty(VT.ListTepsi(db.con()));
            }
        }

        /// <summary>
        /// Runs the load handler, fails the test if it shows any message box, and returns the same
        /// card for use in a using block.
        /// </summary>
        static frmUrun Ac(frmUrun kart)
        {
            Assert.Empty(Kutular.Calistir(() => Cagir(kart, "frmUrun_Load", null, null)));
            return kart;
        }

        // Fills a new product's card as a user would.
        static void Doldur(frmUrun kart, string ad, string kod, string fiyat, int kateg)
        {
            Alan<TextBox>(kart, "txtUrunAdi").Text = ad;
            Alan<TextBox>(kart, "txtUrunKodu").Text = kod;
            Alan<TextBox>(kart, "txtTezgahFiyat").Text = fiyat;
            Alan<ComboBox>(kart, "cbbKateg").SelectedValue = kateg;
            // Unit id 1 reads back as "Adet" in the first test.
            Alan<ComboBox>(kart, "cbbBirim").SelectedValue = 1;
        }

        static void Satir(frmRecete recete, int malzeme, string miktar)
        {
            Alan<ComboBox>(recete, "cbbMalzeme").SelectedValue = malzeme;
            Alan<TextBox>(recete, "txtMiktar").Text = miktar;
            // Ekle must accept the line, or the test fails here.
            Assert.True(recete.Ekle());
        }

        void Fatura(int tip, DateTime tarih, int urun, decimal fiyat)
        {
            // SCOPE_IDENTITY in the same batch returns the new invoice's id. Every invoice gets
            // customer 1 and branch 1.
            int fat = db.con().Query<int>("insert into frFatura (CariId, Tip, Tarih, SubeId) values (1, @tip, @tarih, 1) select SCOPE_IDENTITY()", new { tip, tarih }).Single();
            // The quantity is always 5 and the unit 2. Only the price varies between calls.
            db.con().Execute("insert into frFaturaDetay (FaturaId, UrunId, Fiyat, Miktar, BirimId) values (@fat, @urun, @fiyat, 5, 2)", new { fat, urun, fiyat });
        }

        static void Yazicilar()
        {
            Reg.KaydetYazici(Yazici.Barkod.ToString(), "Barkod");
            // Reads the printer back from the registry, so the print path uses the stored setting.
            Ayar.BarkodYazici = Reg.OkuYazici(Yazici.Barkod.ToString());
        }


        /// <summary>
        /// Finds the method by name among public and non-public instance methods and returns what
        /// it returns, such as KaydetBas's bool. Through params, Cagir(form, "x", null, null)
        /// passes two null arguments to the handler.
        /// </summary>
        static object Cagir(object form, string ad, params object[] p) => form.GetType().GetMethod(ad, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(form, p);
    }
}
