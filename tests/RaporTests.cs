/*
 * Tests the printed reports of Yazdir. Each test sets up its rows through DB, VT or plain SQL,
 * calls one Yazdir method, and then asserts on the text Basilan.Metin returns for a marker found
 * only in that test's own data. The constructor registers the POS and label printers in the
 * registry, copies them into Ayar, sets AdisyonOnizleme off, fixes the branch to 1 and switches
 * the thread to tr-TR, and Dispose puts the saved culture back. The shelf label test opens no
 * ScriptVeritabani.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Dapper;
using DalvoLin;
using Lib;
using Xunit;
using Reg = DalvoLin.Reg;

namespace Tests
{
    /// <summary>
    /// Yazdir prints the reports on the CUPS queues its settings name; each test reads back the PDF
    /// that cups-pdf made of its page.
    /// </summary>
    [Collection("SqlServer")]
    public class RaporTests : IDisposable
    {
        readonly SqlServerFixture fixture;
        readonly dbHelper db = new dbHelper();
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the runner thread's
        /// culture before the constructor replaces it.
        /// </summary>
        readonly System.Globalization.CultureInfo kultur = Thread.CurrentThread.CurrentCulture;

        public RaporTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
            // The printers as the program reads them: role in the registry, then Ayar.
            Reg.KaydetYazici(Yazici.PosFisi.ToString(), "Pos");
            Reg.KaydetYazici(Yazici.Barkod.ToString(), "Barkod");
            Ayar.PosYazici = Reg.OkuYazici(Yazici.PosFisi.ToString());
            Ayar.BarkodYazici = Reg.OkuYazici(Yazici.Barkod.ToString());
            Ayar.AdisyonOnizleme = false;
            Ayar.SubeId = 1;
            // As Program.Main: amounts print with the Turkish separators.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
        }

        /// <summary>
        /// xUnit makes a new instance for each test and disposes it afterwards, so the culture is
        /// restored after every test.
        /// </summary>
        public void Dispose() => Thread.CurrentThread.CurrentCulture = kultur;

        [Fact]
        public void Mutfak_PrintsTheLinesOnTheKitchenPrinter()
        {
            // Each test builds its own database under the name given here, and false leaves
            // updateTrigger.sql out.
            using (new ScriptVeritabani(fixture, "RaporMutfak", false))
            {
                // The line's Yazici value MUTFAK matches this key, so the key is registered with
                // the queue name Mutfak before printing.
                Reg.KaydetYazici("MUTFAK", "Mutfak");
                var satir = new MutfakFisModel { Miktar = 2, UrunAdi = "Mercimek H13M", Aciklama = "", SalonMasa = "Bahçe 7", Garson = "Ayşe", FisNo = 41, Yazici = "MUTFAK", YaziciId = 1 };
                Yazdir.Mutfak(new List<MutfakFisModel> { satir });

                var pdf = Basilan.Metin("H13M");
                // (?m) lets ^ match at each line start, so the quantity 2 must begin a line and be
                // followed by spaces and the product name.
                Assert.Matches(@"(?m)^2 +Mercimek H13M", pdf);
                Assert.Contains("Bahçe 7", pdf);
            }
        }

        [Fact]
        public void PaketGonderimRaporu_ListsTheUnpaidDeliveriesProducts()
        {
            using (new ScriptVeritabani(fixture, "RaporPaket", false))
            {
                int cari = DB.EkleCari(db.con(), new frCari { Ad = "Müşteri H13P", Tip = 2, Aktif = true });
                int urun = DB.EkleUrun(db.con(), new frUrun { UrunAdi = "Lahmacun H13P", Aktif = true });
                int paketci = DB.EkleMasa(db.con(), new frMasa { Masa = "Kurye", SubeId = 1, Aktif = true });
                // Two tickets for the same customer, courier and product, both stamped with the
                // current time so they fall inside today's range.
                foreach (var (fisNo, miktar) in new[] { (901, 2m), (902, 3m) })
                {
                    // A delivery order with its ticket attached, as the order screen leaves it.
                    db.con().Execute("insert into frPaketFis (FisNo, CariId, PaketciId, SubeId, GonderimTarihi, GelAl) values (@fisNo, @cari, @paketci, 1, @tarih, 0)",
                        new { fisNo, cari, paketci, tarih = DateTime.Now });
                    DB.EkleFis(db.con(), new frFis { FisNo = fisNo, UrunId = urun, Miktar = miktar, SatisFiyat = 50, SubeId = 1, Tarih = DateTime.Now });
                }

                // The range runs from midnight today to midnight tomorrow, which takes in the
                // DateTime.Now stamps written above.
                Assert.True(Yazdir.PaketGonderimRaporu(DateTime.Today, DateTime.Today.AddDays(1), false));

                var pdf = Basilan.Metin("H13P");
                // The delivery section and the totals each hold the product once, with both receipts' 5.
                Assert.Equal(2, Regex.Matches(pdf, @"(?m)^5 +Lahmacun H13P").Count);
            }
        }

        [Fact]
        public void ZReportBas_PrintsTheDaysSalesByCategoryAndPayment()
        {
            using (new ScriptVeritabani(fixture, "RaporZ", false))
            {
                // AY.TopluOku must return true before the sale, and user 1 matches the kullaniciId
                // the sale passes.
                Assert.True(AY.TopluOku());
                Login.KullaniciId = 1;
                int kateg = DB.EkleKategori(db.con(), new frKategori { Kategori = "KATZ13", Aktif = true, SiraNo = 1 });
                int urun = DB.EkleUrun(db.con(), new frUrun { UrunAdi = "Simit Z13", TezgahFiyat = 12.5m, KategoriId = kateg, BirimId = 1, KdvId = 3, Aktif = true, Pos = true });
                int fisNo = VT.YeniFis(db.con());
                // 3 × 12.5 = 37.5, the amount OdemeAl is given and the one the report must show.
                VT.Sat(db.con(), new { urunId = urun, urunFiyat = 12.5m, fisNo, masaId = 0, kullaniciId = 1, ustuneEkle = false, miktar = 3m, tkbarkod = "", subeId = 1 });
                Assert.True(VT.OdemeAl(db.con(), fisNo, 0, 1, 0, 37.5m, 0, null, 1, false));

                // The end is one second before tomorrow's midnight, so the whole of today is
                // covered.
                Assert.True(Yazdir.ZReportBas(DateTime.Today, DateTime.Today.AddDays(1).AddSeconds(-1), true));

                var pdf = Basilan.Metin("KATZ13");
                // Under tr-TR the amount prints as 37,50; . does not cross a line end, so the
                // amount must follow the category name on the same line.
                Assert.Matches(@"KATZ13.*37,50", pdf);
            }
        }

        [Fact]
        public void RafEtiketi_PrintsProductPriceAndBarcodeOnTheLabelPrinter()
        {
            // Every value checked below comes from this object, and no database is opened for it.
            var etiket = new RafEtiketBaski { UrunAdi = "Ayran H13R", Birim = "Adet", Barkod = "8690000000012", Fiyat = 12.5m, EskiFiyatString = "15,00 TL", Kampanya = true };
            Assert.True(Yazdir.RafEtiketi(etiket));

            var pdf = Basilan.Metin("H13R");
            // Fiyat 12.5 must print as 12,50 TL under tr-TR, while EskiFiyatString is already
            // formatted and must appear as given.
            Assert.Contains("12,50 TL", pdf);
            Assert.Contains("15,00 TL", pdf);
            Assert.Contains("8690000000012", pdf);
        }

    }
}
