/*
 * Checks payments, receipt lists, cashier cash and both Z reports. Products and sales are made the
 * way the sales screen makes them (VT.Sat). Results are read through the forms' public properties
 * and through VT, Z and SQL queries. Kur must run at the start of each test: it sets the static
 * branch and user and creates the category that Urun puts every product in. Amounts are chosen so
 * that each report figure can be traced from the lines sold, the discount and the payments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dapper;
using DalvoLin;
using Lib;
using Xunit;
using static Tests.Yansima;

namespace Tests
{
    /// <summary>
    /// Payments, receipt lists, cashier cash and the Z report through the program's forms on a
    /// database from script.sql: a cash payment closes the receipt with its change, a split payment
    /// leaves the rest open, the Z figures of a day add up to its sales, the receipt list keeps to
    /// its period.
    /// </summary>
    [Collection("SqlServer")]
    public class OdemeTests
    {
        readonly SqlServerFixture fixture;
        readonly dbHelper db = new dbHelper();
        /// <summary>
        /// The payment type id used for card; 0 is passed for cash, and the Z report lists this
        /// type as KREDİ KARTI.
        /// </summary>
        const int KrediKarti = 2;
        /// <summary>
        /// Set by Kur and zero until then, so Urun must only be called after Kur.
        /// </summary>
        int kategori;

        public OdemeTests(SqlServerFixture fixture) { this.fixture = fixture; }

        void Kur()
        {
            Ayar.SubeId = 1;
            Ayar.Subem = VT.CariBilgi(db.con(), 1);
            Login.KullaniciId = 1;
            // Loads the admin user by 1234, the script database's password.
            Login.Kullanicim = VT.ParoladanKullanici(db.con(), "1234");
            kategori = DB.EkleKategori(db.con(), new frKategori { Kategori = "İÇECEK", Aktif = true, SiraNo = 1 });
        }

        /// <summary>
        /// Adds an active POS product in Kur's category; masaFiyat defaults to 0 when only counter
        /// sales are made.
        /// </summary>
        int Urun(string ad, decimal fiyat, decimal masaFiyat = 0) =>
            DB.EkleUrun(db.con(), new frUrun { UrunAdi = ad, TezgahFiyat = fiyat, MasaFiyat = masaFiyat, KategoriId = kategori, BirimId = 1, KdvId = 3, Aktif = true, Pos = true, UrunKodu = ad });

        // A sale line as the sales screen writes it (SP_FisEkle through VT.Sat).
        int Sat(int fisNo, int urunId, decimal fiyat, decimal miktar = 1, int masaId = 0, bool ikram = false) =>
            VT.Sat(db.con(), new { UrunId = urunId, Fiyat = fiyat, FisNo = fisNo, MasaId = masaId, KullaniciId = 1, Ikram = ikram, Miktar = miktar, Aciklama = "", SubeId = 1 });

        static void Yukle(System.Windows.Forms.Form f) =>
            f.GetType().GetMethod(f.GetType().Name + "_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, EventArgs.Empty });

        [Fact]
        public void CashPayment_ClosesTheReceiptWithTheAmountAndShowsTheChange()
        {
            using (new ScriptVeritabani(fixture, "OdemeNakit", false))
            {
                Kur();
                int fisNo = VT.YeniFis(db.con());
                Sat(fisNo, Urun("ÇAY", 12.5m), 12.5m, 2);
                Sat(fisNo, Urun("KOLA", 20m), 20m);
                // The bill is 12.5 × 2 + 20 = 45, read back as Kalan once the Load handler has
                // filled the form.
                var f = new frmHesapAl(fisNo, 0, 0, 0, false);
                Yukle(f);
                Assert.Equal(45m, f.Kalan);

                // 50 handed over in cash for a bill of 45.
                var kutular = Kutular.Calistir(() => Assert.True(f.OdemeTetikle(50m, 0, new List<int>())));
                // 50 offered against 45 leaves a change of 5; the payment itself is recorded as 45
                // of type 0, and every line points at that payment's id.
                Assert.Equal(5m, f.ParaUstu);
                Assert.Contains(kutular, k => k.Contains(5m.ToString("n2")));
                var odeme = VT.OdenenBilgi(db.con(), fisNo, 1).Single();
                Assert.Equal(45m, odeme.Tutar);
                Assert.Equal(0, odeme.OdemeTipiId);
                Assert.Equal(0m, f.Kalan);
                // getFisKapali, asked for branch 1, must report the receipt closed once nothing is
                // left.
                Assert.True(db.con().Query<bool>("select dbo.getFisKapali(@fisNo, 1)", new { fisNo }).Single());
                Assert.All(VT.SatisBilgi(db.con(), fisNo, 0, 1), s => Assert.Equal(odeme.Id, s.OdemeId));
            }
        }

        [Fact]
        public void SplitPayment_PaysThePickedLineAndAnAmountAndLeavesTheRestOpen()
        {
            using (new ScriptVeritabani(fixture, "OdemeBolunmus", false))
            {
                Kur();
                int fisNo = VT.YeniFis(db.con());
                Sat(fisNo, Urun("ÇAY", 12.5m), 12.5m);
                // Sat returns the line id, which is kept for the cola so the next payment can pick
                // that line alone.
                int kola = Sat(fisNo, Urun("KOLA", 20m), 20m);
                Sat(fisNo, Urun("SU", 5m), 5m);
                var f = new frmHesapAl(fisNo, 0, 0, 0, false);
                Yukle(f);

                // Paying 20 by card for the picked cola line marks it taken; 12.5 + 20 + 5 = 37.5
                // less 20 leaves 17.5.
                Assert.True(f.OdemeTetikle(20m, KrediKarti, new List<int> { kola }));
                Assert.True(VT.FisIdToFis(db.con(), kola).Alindi);
                Assert.Equal(17.5m, f.Kalan);
                // A card takes no more than what is left; cash takes part of it.
                Assert.Single(Kutular.Calistir(() => Assert.False(f.OdemeTetikle(30m, KrediKarti, new List<int>()))));
                // Cash of 10 under the 17.5 left pays part of it: no change, and 7.5 stays open.
                Assert.True(f.OdemeTetikle(10m, 0, new List<int>()));
                Assert.Equal(0m, f.ParaUstu);
                Assert.Equal(7.5m, f.Kalan);

                // Two payment rows, sorted: the 10 in cash and the 20 by card.
                Assert.Equal(new[] { 10m, 20m }, VT.OdenenBilgi(db.con(), fisNo, 1).Select(o => o.Tutar).OrderBy(t => t));
                // The short Z sees one open receipt of 7.5 and counts no receipt as done while it
                // is open.
                var z = Z.ZDetaysizCek(db.con(), Tarih.GunBasi(DateTime.Today), Tarih.GunSonu(DateTime.Today), 1);
                Assert.Equal(1, z.AcikFisSayisi);
                Assert.Equal(7.5m, z.AcikFisTutari);
                Assert.Equal(0, z.FisSay);

                // The rest closed as not to be paid closes the receipt and is no income.
                Assert.True(f.OdenmezTetikle("Müdür onayı"));
                // After the 7.5 is closed as unpaid, the receipt counts as done and income stays
                // 10 + 20 = 30.
                z = Z.ZCek(db.con(), Tarih.GunBasi(DateTime.Today), Tarih.GunSonu(DateTime.Today), 1, false);
                Assert.Equal((1, 0), (z.FisSay, z.AcikFisSayisi));
                Assert.Equal(30m, z.Gelirler.Sum(g => g.Tutar));
            }
        }

        [Fact]
        public void ZReport_FiguresOfADayAddUpToItsSales()
        {
            using (new ScriptVeritabani(fixture, "OdemeZ", false))
            {
                Kur();
                // Each product has a counter price and a table price; the prices passed to Sat
                // below follow the counter or the table price as the sale requires.
                int cay = Urun("ÇAY", 12.5m, 15m), kola = Urun("KOLA", 20m, 20m), su = Urun("SU", 5m, 6m);
                int masa = DB.EkleMasa(db.con(), new frMasa { Masa = "M1", SalonId = 1, SubeId = 1, Aktif = true });
                // A customer record whose id is passed to OdemeAl for the sale on account.
                int musteri = db.con().Query<int>("insert into frCari (Ad, Kod, Tip, Aktif, SubeKodu, SubeId) values (N'Müşteri', 'M1', 2, 1, 'MERKEZ', 1) select SCOPE_IDENTITY()").Single();

                // Counter: 25 less a discount of 5, paid 20 cash.
                int f1 = VT.YeniFis(db.con());
                Sat(f1, cay, 12.5m, 2);
                DB.EkleFisIskonto(db.con(), new frFisIskonto { FisNo = f1, Tutar = 5m, Yuzde = false, SubeId = 1 });
                // 20m is the amount paid, and the following 0 means no customer, as the on-account
                // call for f3 shows by passing the customer id there.
                Assert.True(VT.OdemeAl(db.con(), f1, 0, 1, 0, 20m, 0, null, 1, false));
                // Table: a cola paid by card, a water on the house, a tea sent to the kitchen and cancelled.
                int f2 = VT.YeniFis(db.con());
                Sat(f2, kola, 20m, 1, masa);
                Sat(f2, su, 6m, 1, masa, true);
                int iptal = Sat(f2, cay, 15m, 1, masa);
                // The line is marked printed before being reduced by one, and the reduction is
                // then expected in Iptaller at 15.
                db.con().Execute("update frFis set Yazdirildi = 1 where Id = @iptal", new { iptal });
                Assert.True(VT.FisMiktar(db.con(), iptal, "Azalt", 1));
                Assert.True(VT.OdemeAl(db.con(), f2, KrediKarti, 1, 0, 20m, 0, null, 1, false));
                // On the customer's account, as the cash button does with a customer chosen.
                int f3 = VT.YeniFis(db.con());
                Sat(f3, cay, 12.5m);
                Assert.True(VT.OdemeAl(db.con(), f3, 0, 1, 0, 12.5m, musteri, null, 1, false));
                // Still open.
                Sat(VT.YeniFis(db.con()), kola, 20m);

                var f = new frmZ(Tarih.GunBasi(DateTime.Today), Tarih.GunSonu(DateTime.Today), false);
                Yukle(f);
                var z = f.Rapor;
                // The counter figure of 37.5 is f1's 25 plus f3's 12.5. The table figure of 20 is
                // the cola alone, without the free water or the cancelled tea. The open fourth
                // receipt is in neither, so the total is 57.5.
                Assert.Equal(new[] { 37.5m, 20m, 0m, 57.5m }, new[] { z.Tezgah, z.Masa, z.Paket, z.Toplam });
                Assert.Equal(5m, z.Iskonto);
                // Three receipts are finished (f1, f2 and f3); the fourth is still open.
                Assert.Equal(3, z.FisSay);
                Assert.Equal(6m, z.IkramToplam);
                Assert.Equal(15m, z.Iptaller.Single().Tutar);
                Assert.Equal("SU", z.Ikramlar.Single().UrunAdi);
                // Income is one cash 20 (f1's 25 less its discount of 5) and one card 20.
                Assert.Equal(new[] { ("Nakit", 20m), ("KREDİ KARTI", 20m) }, z.Gelirler.Select(g => (g.Tip, g.Tutar)));
                Assert.Equal(12.5m, z.AcikHesapSatislar.Single().Tutar);
                // What was taken plus what went on account is the sales less the discount.
                Assert.Equal(z.Toplam - z.Iskonto, z.Gelirler.Sum(g => g.Tutar) + z.AcikHesapSatislar.Sum(a => a.Tutar));
                Assert.Equal(z.Toplam, z.KategoriCirolar.Sum(k => k.Tutar));
                Assert.Equal(z.Toplam, z.GarsonCirolar.Sum(g => g.Tutar));
                Assert.Equal(z.Toplam, z.UrunSatislari.Sum(u => u.Tutar));
                // The tea quantity is 2 on f1 plus 1 on f3; the cancelled table tea is not
                // counted.
                Assert.Equal(3m, z.UrunSatislari.Single(u => u.UrunAdi == "ÇAY").Miktar);
                Assert.Equal((1, 20m), (z.AcikFisSayisi, z.AcikFisTutari));
                // Cash left equals the cash income of 20, since no cashier entries are made in
                // this test.
                Assert.Equal(20m, z.tplNakitKalan);

                // The full Z (rprZ) reads the same day through the report statistics.
                var r = VT.ZModel(db.con(), Tarih.GunBasi(DateTime.Today), Tarih.GunSonu(DateTime.Today), 1, true);
                Assert.Equal(z.Toplam, r.ToplamTutar);
                Assert.Equal((20m, 20m), (r.NakitSatis, r.KKSatis));
                // MasaSayi is 1, the single table used by f2.
                Assert.Equal((15m, 6m, 1, 5m), (r.Istatistikler.IptalTutar, r.Istatistikler.IkramTutar, r.Istatistikler.MasaSayi, r.Istatistikler.TutarIsk));
                Assert.Equal(12.5m, r.VeresiyeDetaylar.Single().Tutar);
                Assert.Equal(20m, r.OdemeTipleriCirolar.Single().Tutar);
            }
        }

        [Fact]
        public void CashierCashInAndOut_AreSavedListedAndCountedInTheZ()
        {
            using (new ScriptVeritabani(fixture, "OdemeKasiyer", false))
            {
                Kur();
                // One cash-in of 100 and one cash-out of 30, each made through its own form with
                // the same description.
                foreach (var (giris, tutar) in new[] { (true, 100m), (false, 30m) })
                {
                    var k = new frmKasiyerKasa(FisTipiId.SiparisPeşin, giris, DateTime.Now, 0);
                    Yukle(k);
                    k.TutarYakala(tutar);
                    k.AciklamaTetikle("Bozuk para");
                    Assert.True(k.Kaydet() > 0);
                }
                var liste = new frmListPosKasa();
                Yukle(liste);
                // The list shows the cash-out as negative, in the order saved: 100, then −30.
                Assert.Equal(new[] { 100m, -30m }, liste.Liste.Select(u => u.Tutar));
                Assert.All(liste.Liste, u => Assert.Equal("Kasiyer Kasası", u.Kaynak));

                var z = Z.ZCek(db.con(), Tarih.GunBasi(DateTime.Today), Tarih.GunSonu(DateTime.Today), 1, false);
                // Cash left in the Z is 100 − 30 = 70, with no sales made.
                Assert.Equal(70m, z.tplNakitKalan);
            }
        }

        [Fact]
        public void ReceiptList_HoldsThePeriodsReceiptsAndNotTheOthers()
        {
            using (new ScriptVeritabani(fixture, "OdemeFisListe", false))
            {
                Kur();
                int cay = Urun("ÇAY", 12.5m);
                int bugun = VT.YeniFis(db.con());
                Sat(bugun, cay, 12.5m, 2);
                Assert.True(VT.OdemeAl(db.con(), bugun, 0, 1, 0, 25m, 0, null, 1, false));
                int dun = VT.YeniFis(db.con());
                // Yesterday's line is written directly with a noon timestamp, so it falls inside
                // yesterday and outside the default period.
                DB.EkleFis(db.con(), new frFis { UrunId = cay, SatisFiyat = 10m, FisNo = dun, Miktar = 1, Tarih = DateTime.Today.AddDays(-1).AddHours(12), SubeId = 1, Seri = "", Sira = "" });

                var f = new frmListFis(false, 0, false, false);
                Yukle(f);
                // The list opens on today's period, holding only today's receipt: 12.5 × 2 = 25,
                // all paid in cash.
                var fis = f.Liste.Cast<frFis>().Single();
                Assert.Equal((bugun, 25m, 25m), (fis.FisNo, fis.Tutar, fis.Nakit));

                // Setting both pickers to yesterday makes a one-day period, and Listele reloads
                // it.
                Alan<System.Windows.Forms.DateTimePicker>(f, "dtBas").Value = DateTime.Today.AddDays(-1);
                Alan<System.Windows.Forms.DateTimePicker>(f, "dtBit").Value = DateTime.Today.AddDays(-1);
                f.Listele();
                Assert.Equal(dun, f.Liste.Cast<frFis>().Single().FisNo);
            }
        }

        [Fact]
        public void CustomerSearch_FindsTheCustomerWithHisBalanceForTheMiniStatement()
        {
            using (new ScriptVeritabani(fixture, "OdemeCari", false))
            {
                Kur();
                // The customer's phone is kept in Gsm1; the search below matches it by the prefix
                // 555111.
                int musteri = db.con().Query<int>("insert into frCari (Ad, Kod, Tip, Aktif, SubeKodu, SubeId, Gsm1) values (N'Ayşe Yılmaz', 'M1', 2, 1, 'MERKEZ', 1, '5551112233') select SCOPE_IDENTITY()").Single();
                int fisNo = VT.YeniFis(db.con());
                Sat(fisNo, Urun("ÇAY", 12.5m), 12.5m, 2);
                // The 25 put on the customer's account is the balance that both the search and the
                // statement show.
                Assert.True(VT.OdemeAl(db.con(), fisNo, 0, 1, 0, 25m, musteri, null, 1, false));

                var ara = new frmCariAra(false);
                ara.KeywordListele("555111", true);
                Assert.Equal((musteri, 25m), (ara.Sonuclar.Single().Id, ara.Sonuclar.Single().Bakiye));
                ara.KeywordListele("yok", false);
                Assert.Empty(ara.Sonuclar);

                var ekstre = new frmMiniEkstreOnizle(musteri);
                Yukle(ekstre);
                Assert.Equal(25m, ekstre.Cari.Bakiye);
                // A positive balance of 25 is expected under the (Borçlu) label.
                Assert.StartsWith("(Borçlu)", Alan<System.Windows.Forms.Label>(ekstre, "lblBakiye").Text);
            }
        }
    }
}
