/*
 * Runs frmAyar's background jobs directly, calling its methods by reflection and filling its
 * private text boxes with Yaz. Each test gets its own database from ScriptVeritabani. The
 * constructor sets branch 1 and the tr-TR culture on the test thread, so amounts may print with a
 * comma; that is why the patterns accept [.,]. Most tests call AY.TopluOku first so Ayar holds the
 * new database's settings. Results are checked through text captured by Basilan, message boxes
 * collected by Kutular.Calistir, and rows read back with Dapper.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dapper;
using IxdaTia;
using Lib;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The tray console's jobs (frmAyar) run through its own methods against the SQL stand-in:
    /// tablet kitchen tickets, caller id from the cid.dll stand-in, the branch to head-office
    /// transfer, the nightly statements and the Z report the report upload builds.
    /// </summary>
    [Collection("SqlServer")]
    public class KonsolTests
    {
        readonly SqlServerFixture fixture;
        readonly dbHelper db = new dbHelper();

        public KonsolTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
            Ayar.SubeId = 1;
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("tr-TR");
        }

        /// <summary>
        /// Returns the method's result boxed, which callers cast to bool.
        /// </summary>
        static object Cagir(frmAyar form, string ad, params object[] arg) =>
            typeof(frmAyar).GetMethod(ad, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, arg);

        /// <summary>
        /// Finds a private control field by name and sets its Text. A wrong name makes GetField
        /// return null, and the call then fails.
        /// </summary>
        static void Yaz(frmAyar form, string kutu, string metin) =>
            ((Control)typeof(frmAyar).GetField(kutu, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text = metin;

        [Fact]
        public void TabletMutfak_PrintsTheKitchenTicketAndTheBillAndMarksThemPrinted()
        {
            using (new ScriptVeritabani(fixture, "KonsolMutfak", false))
            using (var form = new frmAyar())
            {
                // Both printers are registered before TopluOku, so the settings load picks them
                // up.
                Reg.KaydetYazici("MUTFAK", "Mutfak");
                Reg.KaydetYazici("Pos", "Pos");
                Assert.True(AY.TopluOku());
                db.con().Execute("insert into frTabletMutfak (FisId, Miktar, Aciklama, SalonMasa, UrunAdi, Garson, FisNo, Yazici, YaziciId, Onaylandi) values (7, 2, '', 'Teras 4', 'Kuru Fasulye K20M', 'Ali', 55, 'MUTFAK', 1, 1)");
                // A bill asked for from the tablet for a sale of two.
                int fisNo = VT.YeniFis(db.con());
                // Sells two of a product priced 17.5 on a new receipt, so the bill line is 2 ×
                // 17.5 = 35.
                VT.Sat(db.con(), new { UrunId = Urun(db.con(), "Pilav K20A", 17.5m), Fiyat = 17.5m, FisNo = fisNo, MasaId = 0, KullaniciId = 1, Ikram = false, Miktar = 2m, Aciklama = "", SubeId = 1 });
                db.con().Execute("insert into frTabletAdisyon (FisNo) values (@fisNo)", new { fisNo });

                Assert.True((bool)Cagir(form, "TabletMutfakYaz", db.con()));

                var pdf = Basilan.Metin("K20M");
                Assert.Matches(@"(?m)^2 +Kuru Fasulye K20M", pdf);
                Assert.Contains("Teras 4", pdf);
                // The bill shows the product with its line total, 35.00.
                Assert.Matches(@"Ürün Pilav K20A +35[.,]00", Basilan.Metin("Pilav K20A"));
                // Both the ticket and the bill rows must be flagged Yazdirildi after the job.
                Assert.True(db.con().ExecuteScalar<bool>("select Yazdirildi from frTabletMutfak where FisId = 7"));
                Assert.True(db.con().ExecuteScalar<bool>("select Yazdirildi from frTabletAdisyon"));
            }
        }

        [Fact]
        public void TabletMutfak_MissingPrinterGivesTheProgramsMessage()
        {
            using (new ScriptVeritabani(fixture, "KonsolYaziciYok", false))
            using (var form = new frmAyar())
            {
                Reg.KaydetYazici("IZGARA", "Izgara");
                db.con().Execute("insert into frTabletMutfak (FisId, Miktar, Aciklama, UrunAdi, FisNo, Yazici, YaziciId, Onaylandi) values (8, 1, '', 'Adana', 56, 'IZGARA', 2, 1)");

                // Only the registry entry is written and AY.TopluOku is not called. The job must
                // raise exactly one message, the missing-printer text.
                var kutular = Kutular.Calistir(() => Cagir(form, "TabletMutfakYaz", db.con()));
                Assert.Equal(new[] { Dil.YaziciBulunamadi }, kutular);
            }
        }

        [Fact]
        public void CallerId_RecordFromTheBoxIsLoggedWithItsNumberAndTime()
        {
            // The cid.dll stand-in reads the box's records from the file CID_KAYNAK names.
            string kaynak = Path.Combine(Path.GetTempPath(), "cid-" + Guid.NewGuid().ToString("N"));
            // The file starts empty so nothing is read before the record is appended.
            File.WriteAllText(kaynak, "");
            Environment.SetEnvironmentVariable("CID_KAYNAK", kaynak);
            using (new ScriptVeritabani(fixture, "KonsolCid", false))
            using (var form = new frmAyar())
            {
                // CallerIdServis is turned on only while AyarCek runs and is turned off again in
                // finally, so the setting is not left on.
                Reg.KaydetAyar("CallerIdServis", true);
                try { Assert.True((bool)Cagir(form, "AyarCek")); }
                finally { Reg.KaydetAyar("CallerIdServis", false); }
                var an = DateTime.Now;
                // One record: the fields are 01, I, the number, and the time as MM/dd HH:mm.
                // Seconds and year are not written.
                File.AppendAllText(kaynak, "01,I,05321234567," + an.ToString("MM/dd HH:mm") + "\n");

                Assert.True((bool)Cagir(form, "CagriSor"));
                // Polled twice with one record in the file, yet the log below must hold a single
                // row, so a record is logged only once.
                Assert.True((bool)Cagir(form, "CagriSor"));

                var kayit = db.con().Query<frCallerLog>("select * from frCallerLog").Single();
                Assert.Equal("05321234567", kayit.Telefon);
                // Seconds are zeroed to match the written time. The year is taken from the current
                // date.
                Assert.Equal(new DateTime(an.Year, an.Month, an.Day, an.Hour, an.Minute, 0), kayit.Tarih);
                Assert.Equal(1, VT.CagriSorServis(db.con()));
            }
        }

        /// <summary>The console pointed at the head office database through its Merkez* boxes, as branch kod.</summary>
        frmAyar Sube(string merkez, string kod)
        {
            var form = new frmAyar();
            // Head office is the same SQL Server instance on the fixture's port; only the database
            // name differs.
            Yaz(form, "txtMerkezSunucu", "127.0.0.1," + fixture.Port);
            Yaz(form, "txtMerkezSqlKullanici", "sa");
            Yaz(form, "txtMerkezSqlSifre", "test");
            Yaz(form, "txtMerkezSqlData", merkez);
            Yaz(form, "txtSubeKodu", kod);
            return form;
        }

        /// <summary>
        /// Branch account of type 7, named ŞUBE plus the code. Both databases share the code, not
        /// the Id.
        /// </summary>
        static int SubeHesabi(System.Data.SqlClient.SqlConnection con, string kod) =>
            DB.EkleCari(con, new frCari { Ad = "ŞUBE " + kod, Kod = kod, Tip = 7, Aktif = true });

        static int Urun(System.Data.SqlClient.SqlConnection con, string kod, decimal fiyat) =>
            DB.EkleUrun(con, new frUrun { UrunAdi = "Ürün " + kod, UrunKodu = kod, TezgahFiyat = fiyat, BirimId = 1, KdvId = 3, Aktif = true, Pos = true });

        [Fact]
        public void SubeAktar_SendsASaleWithItsPaymentToHeadOfficeOnce()
        {
            using (var merkez = new ScriptVeritabani(fixture, "KonsolMerkez", false))
            {
                // Head office: another branch first, so ids differ between the two sides.
                SubeHesabi(db.con(), "001");
                // In head office 002 is the second branch account, while in the branch database it
                // is the only one.
                int merkezSube = SubeHesabi(db.con(), "002");
                Urun(db.con(), "U20", 30);
                // U21 comes after U20 for the same reason, so the transfer has to match the
                // product by its code.
                int merkezUrun = Urun(db.con(), "U21", 30);
                using (new ScriptVeritabani(fixture, "KonsolSube", false))
                using (var form = Sube(merkez.Ad, "002"))
                {
                    int sube = SubeHesabi(db.con(), "002");
                    int urun = Urun(db.con(), "U21", 30);
                    // Receipt 12 is 2 × 30 = 60, paid in full by a single payment of type 2.
                    DB.EkleFis(db.con(), new frFis { UrunId = urun, FisNo = 12, Miktar = 2, SatisFiyat = 30, KasiyerId = 1, SubeId = sube, Tarih = DateTime.Now });
                    DB.EkleOdeme(db.con(), new frOdeme { OdemeTipiId = 2, Tutar = 60, FisNo = 12, SubeId = sube, Tarih = DateTime.Now });

                    Assert.True(form.SubeAktar());
                    // Run twice, yet the branch has one row with Gon = 1 and head office has one
                    // receipt, so rows already sent are skipped.
                    Assert.True(form.SubeAktar());

                    Assert.Equal(1, db.con().ExecuteScalar<int>("select count(*) from frFis where Gon = 1"));
                    // Reads head office through the same connection string with the database name
                    // swapped.
                    using (var hq = new System.Data.SqlClient.SqlConnection(db.con().ConnectionString.Replace("KonsolSube", merkez.Ad)))
                    {
                        var fis = hq.Query<frFis>("select * from frFis").Single();
                        // The sent rows carry head office's own Ids for branch 002 and product
                        // U21.
                        Assert.Equal((merkezSube, merkezUrun, 2m, 12), (fis.SubeId, fis.UrunId, fis.Miktar, fis.FisNo));
                        var odeme = hq.Query<frOdeme>("select * from frOdeme").Single();
                        Assert.Equal((merkezSube, 2, 60m), (odeme.SubeId, odeme.OdemeTipiId, odeme.Tutar));
                    }
                }
            }
        }

        [Fact]
        public void EkstreCek_RebuildsEachAccountsStatementWithItsBalance()
        {
            using (new ScriptVeritabani(fixture, "KonsolEkstre", false))
            using (var form = new frmAyar())
            {
                Assert.True(AY.TopluOku());
                int musteri = DB.EkleCari(db.con(), new frCari { Ad = "MÜŞTERİ K20E", Kod = "K20E", Tip = 2, Aktif = true });
                int urun = Urun(db.con(), "K20E", 40);
                // A sale of 3 × 40 = 120 to this customer an hour ago.
                DB.EkleFis(db.con(), new frFis { UrunId = urun, FisNo = 30, Miktar = 3, SatisFiyat = 40, KasiyerId = 1, SubeId = 1, CariId = musteri, Tarih = DateTime.Now.AddHours(-1) });
                // A cash receipt of 50 from the same account, dated after the sale.
                DB.EkleKasaHareket(db.con(), new frKasaHareket { Tarih = DateTime.Now, Tutar = 50, Aciklama = "nakit", FisTipiId = 2, KaynakId = musteri, IsGiris = true, SubeId = 1 });
                // An old statement row goes away.
                Ekle.CariEkstre(db.con(), new frCariEkstre { Tarih = DateTime.Today.AddYears(-1), Aciklama = "eski", CariId = musteri, SubeId = 1 });

                Cagir(form, "btnEkstreCek_Click", null, EventArgs.Empty);

                var ekstre = db.con().Query<frCariEkstre>("select * from frCariEkstre where CariId = @musteri and SubeId = 1 order by Id", new { musteri }).ToList();
                // In Id order, the sale's 120 debit gives a balance of 120, then the 50 credit
                // gives 120 − 50 = 70. Only these two rows remain, so the year-old row was
                // removed.
                Assert.Equal(new[] { (120m, 0m, 120m), (0m, 50m, 70m) }, ekstre.Select(e => (e.Borc, e.Alacak, e.Bakiye)));

                Cagir(form, "btnFaturaliEkstreCek_Click", null, EventArgs.Empty);

                var faturali = db.con().Query<frCariFaturaliEkstre>("select * from frCariFaturaliEkstre where CariId = @musteri and SubeId = 1 order by Id", new { musteri }).ToList();
                // The invoiced statement holds the same figures in its own columns.
                Assert.Equal(new[] { (120m, 0m, 120m), (0m, 50m, 70m) }, faturali.Select(e => (e.SatisTutari, e.Tahsilat, e.Bakiye)));
            }
        }

        [Fact]
        public void ZCek_OfADayWithSalesGivesTheDaysTotals()
        {
            using (new ScriptVeritabani(fixture, "KonsolZ", false))
            {
                Assert.True(AY.TopluOku());
                Login.KullaniciId = 1;
                int kategori = DB.EkleKategori(db.con(), new frKategori { Kategori = "YEMEK", Aktif = true, SiraNo = 1 });
                int urun = DB.EkleUrun(db.con(), new frUrun { UrunAdi = "Çorba K20Z", TezgahFiyat = 30, KategoriId = kategori, BirimId = 1, KdvId = 3, Aktif = true, Pos = true });
                // Two receipts: 2 × 30 = 60 paid with type 0, and 1 × 30 = 30 paid with type 2.
                foreach (var (miktar, odemeTipi) in new[] { (2m, 0), (1m, 2) })
                {
                    int fisNo = VT.YeniFis(db.con());
                    VT.Sat(db.con(), new { UrunId = urun, Fiyat = 30m, FisNo = fisNo, MasaId = 0, KullaniciId = 1, Ikram = false, Miktar = miktar, Aciklama = "", SubeId = 1 });
                    // Each receipt is paid in full, miktar × 30, so none is left open.
                    Assert.True(VT.OdemeAl(db.con(), fisNo, odemeTipi, 1, 0, miktar * 30, 0, new List<int>(), 1, false));
                }

                // As MobilGonder builds each day's report.
                Ayar.ZStokIslemleri = true;
                var z = Z.ZCek(db.con(), DateTime.Today, Tarih.GunSonu(DateTime.Today), Ayar.SubeId, false);

                // Total 60 + 30 = 90 over two receipts, with none open.
                Assert.Equal((90m, 2, 0), (z.Toplam, z.FisSay, z.AcikFisSayisi));
                Assert.Equal(new[] { 30m, 60m }, z.Gelirler.Select(g => g.Tutar).OrderBy(t => t));
                // The product appears once with both sales merged: quantity 2 + 1 = 3, amount 90.
                Assert.Equal((3m, 90m), (z.UrunSatislari.Single().Miktar, z.UrunSatislari.Single().Tutar));
                // No logged exception may mention a procedure or UNION.
                Assert.Empty(db.con().Query<string>("select Exc from frLog where Exc like '%procedure%' or Exc like '%UNION%'"));
            }
        }

        [Fact]
        public void MobilGonder_StopsWhenTheReportServiceCantBeReached()
        {
            using (new ScriptVeritabani(fixture, "KonsolMobil", false))
            using (var form = new frmAyar())
            {
                Assert.True(AY.TopluOku());
                // The log row is written first; its Gon flag shows whether it was uploaded.
                Log.Yzdb(db.con(), new Exception("K20L"), "KonsolTests", "Mobil");

                // The job must return true without raising.
                Assert.True((bool)Cagir(form, "MobilGonder"));

                // Nothing went out, so the log row waits for the next upload.
                Assert.False(db.con().ExecuteScalar<bool>("select Gon from frLog where Exc = 'K20L'"));
            }
        }

    }
}
