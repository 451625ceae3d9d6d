/*
 * Exercises the table map, ticket moving, held receipts, delivery orders and product extras. It
 * builds rows through the DB and VT helpers and loads each form through its private Load handler.
 * It then reads the results from the form and back from the database. Hazirla runs first in each
 * test because the forms read the branch from the static Ayar settings. Sale lines come from
 * Satir, and halls and tables from Salon and Masa.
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
    /// Tables, held receipts, delivery orders and extras through the program's own forms against
    /// a database made from script.sql.
    /// </summary>
    [Collection("SqlServer")]
    public class MasaPaketTests
    {
        readonly SqlServerFixture fixture;
        readonly dbHelper db = new dbHelper();

        public MasaPaketTests(SqlServerFixture fixture) { this.fixture = fixture; }

        [Fact]
        public void TableMap_ShowsTableBusyWithItsTotal_AndFreeOncePaid()
        {
            using (new ScriptVeritabani(fixture, "MasaHarita", false))
            {
                Hazirla();
                int salon = Salon("BAHÇE", 1), masa1 = Masa(salon, "1"), masa2 = Masa(salon, "2");
                // Ticket 41 on table 1 totals 12.5 × 2 + 5 × 1 = 30, the amount the busy button
                // must show and the payment below clears.
                Satir(41, masa1, 12.5m, 2);
                Satir(41, masa1, 5m, 1);
                // The map reads these static settings and the selected hall when SalonlariGetir
                // builds its buttons.
                Ayar.MasadaTutarGoster = true;
                Ayar.GarsonSor = false;
                Genel.seciliSalonId = salon;

                var harita = new frmMasaTakibi();
                harita.SalonlariGetir();
                // A busy table's button is expected with TabStop true and a free one with false,
                // so TabStop serves as the busy mark here.
                Assert.True(MasaButonu(harita, masa1).TabStop);
                Assert.Contains(30m.ToString("n2"), MasaButonu(harita, masa1).Text);
                Assert.False(MasaButonu(harita, masa2).TabStop);

                DB.EkleOdeme(db.con(), new frOdeme { FisNo = 41, Tutar = 30m, Tarih = DateTime.Now, SubeId = 1, DovizTipiId = 1 });
                harita.SalonlariGetir();
                Assert.False(MasaButonu(harita, masa1).TabStop);
                harita.Dispose();
            }
        }

        [Fact]
        public void MovingATicket_MovesItsLines_AndOntoABusyTableJoinsItsTicket()
        {
            using (new ScriptVeritabani(fixture, "MasaTasi", false))
            {
                Hazirla();
                int salon = Salon("SALON", 1), masa1 = Masa(salon, "1"), masa2 = Masa(salon, "2"), masa3 = Masa(salon, "3");
                // Ticket 51 is 10 × 1 + 4 × 3 = 22 on table 1; ticket 52 is 7 on table 3, which
                // makes table 3 busy for the second move.
                Satir(51, masa1, 10m, 1);
                Satir(51, masa1, 4m, 3);
                Satir(52, masa3, 7m, 1);

                // After the move every line of 51 names table 2, table 1 shows FisNo 0 (free) and
                // table 2 carries the 22.
                Tasi(51, masa2);
                Assert.All(Liste.FisDetayByFisNo(db.con(), 51, 1), f => Assert.Equal(masa2, f.MasaId));
                var masalar = VT.Masalar(db.con(), 1, salon);
                Assert.Equal(0, masalar.Single(m => m.Id == masa1).FisNo);
                Assert.Equal(22m, masalar.Single(m => m.Id == masa2).FisTutar);

                // Moving onto busy table 3 joins the tickets: 51 has no lines left and table 3
                // totals 22 + 7 = 29.
                Tasi(51, masa3);
                Assert.Empty(Liste.FisDetayByFisNo(db.con(), 51, 1));
                Assert.Equal(29m, VT.Masalar(db.con(), 1, salon).Single(m => m.Id == masa3).FisTutar);
            }
        }

        [Fact]
        public void HeldTicket_IsListedWithItsSalesperson_AndComesBackWhole()
        {
            using (new ScriptVeritabani(fixture, "Beklet", false))
            {
                Hazirla();
                Satir(61, 0, 12.5m, 2);
                Satir(61, 0, 5m, 1);
                // Ticket 61 (12.5 × 2 + 5 = 30, table 0) is held under a salesperson name that the
                // held list must show back.
                Assert.True(VT.ExecFisiBeklet(db.con(), 61, 0, "AYŞE"));

                var pano = new frmPaketBeklet(true, 0);
                Yukle(pano);
                var fis = pano.BekletListele().Single();
                Assert.Equal(61, fis.FisNo);
                Assert.Equal(30m, fis.FisTutar);
                Assert.Equal("AYŞE", fis.Garson);
                Assert.Equal(2, Liste.FisDetayByFisNo(db.con(), 61, 1).Count);

                // A second held receipt takes another slot; paying the first frees its slot.
                Satir(62, 0, 3m, 1);
                VT.ExecFisiBeklet(db.con(), 62, 0, "");
                DB.EkleOdeme(db.con(), new frOdeme { FisNo = 61, Tutar = 30m, Tarih = DateTime.Now, SubeId = 1, DovizTipiId = 1 });
                // Ticket 62 was held with an empty salesperson; once 61 is paid, only 62 remains
                // in the list.
                Assert.Equal(new[] { 62 }, pano.BekletListele().Select(m => m.FisNo));
                pano.Dispose();
            }
        }

        [Fact]
        public void DeliveryOrder_IsStoredWithCustomerAndCourier_AndListedInTheDeliveryReport()
        {
            using (new ScriptVeritabani(fixture, "Paket", false))
            {
                Hazirla();
                // The delivery hall is the script's row of Tip 2; a table in it stands for the
                // courier region, which is reported below as Bolge.
                int paketSalon = db.con().Query<int>("select Id from frSalon where Tip = 2").First();
                int kurye = Masa(paketSalon, "MERKEZ");
                Satir(71, 0, 20m, 2);

                // Ticket 71 is 20 × 2 = 40; the order form is given the ticket, the courier table
                // and the phone number.
                var siparis = new frmPaketSiparis(0, 71, kurye, "05321112233");
                Yukle(siparis);
                Alan<TextBox>(siparis, "txtMusteri").Text = "Ali Veli";
                Alan<TextBox>(siparis, "txtAdres").Text = "Çiçek Sk. 3";
                // Kaydet returns the new id; the checks below expect the courier on the ticket,
                // the customer found by phone and every line moved onto the courier table.
                int id = siparis.Kaydet();
                Assert.True(id > 0);

                var pf = Bilgi.PaketFis(db.con(), 1, 71);
                Assert.Equal(kurye, pf.PaketciId);
                Assert.Equal("Ali Veli", VT.CariBilgi(db.con(), pf.CariId).Ad);
                Assert.Equal("05321112233", VT.TelefondanCari(db.con(), "05321112233").Gsm1);
                Assert.All(Liste.FisDetayByFisNo(db.con(), 71, 1), f => Assert.Equal(kurye, f.MasaId));

                var rapor = new frmPaketGonderimRaporu();
                Yukle(rapor);
                var satir = rapor.Listele().Single();
                Assert.Equal(71, satir.FisNo);
                Assert.Equal("Ali Veli", satir.Musteri);
                Assert.Equal("MERKEZ", satir.Bolge);
                Assert.Equal(40m, satir.Tutar);
                rapor.Dispose();
            }
        }

        [Fact]
        public void AnExtrasPrice_AddsToItsLine()
        {
            using (new ScriptVeritabani(fixture, "Ilave", false))
            {
                Hazirla();
                int urun = Urun();
                // The first extra carries a price of 4 with Arti set; the second has no price, so
                // only one extra adds money.
                int ekstra = DB.EkleUrunIlave(db.con(), new frIlave { UrunId = urun, IlaveAdi = "Kaşar", Fiyat = 4m, Arti = true });
                DB.EkleUrunIlave(db.con(), new frIlave { UrunId = urun, IlaveAdi = "Soğansız" });
                // A line of 10 × 2 = 20 for the new product on ticket 81; its id ties the extra
                // picker to this line.
                int satir = Satir(81, 0, 10m, 2, urun);

                var sec = new frmIlaveSec(satir, urun, 81, true);
                Yukle(sec);
                // A mandatory extra: saving with none picked only warns.
                Assert.Single(Kutular.Calistir(() => Assert.False(sec.Kaydet())));
                Assert.True(sec.IlaveSec(ekstra));
                Assert.True(sec.Kaydet());

                var line = VT.SatisBilgi(db.con(), 81, 0, 1).Single();
                // The extra's 4 counts per unit, giving 20 + 4 × 2 = 28, and its name joins the
                // line's product name.
                Assert.Equal(28m, line.Tutar);
                Assert.Contains("Kaşar", line.UrunAdi);
                // Paying the line without its extra leaves the receipt open in the receipt list.
                Login.KullaniciId = 1;
                // Only 20 of the 28 is paid, so 8 stays open.
                Assert.True(VT.OdemeAl(db.con(), 81, 0, 1, 0, 20m, 0, null, 1, false));
                Assert.True(VT.ListeleFis(db.con(), DateTime.Today, DateTime.Today.AddDays(1), 1, 0).Single(f => f.FisNo == 81).Acik);
            }
        }

        /// <summary>
        /// Sets branch 1 and its record and turns off tray boxing; the forms read these static
        /// settings.
        /// </summary>
        void Hazirla()
        {
            Ayar.SubeId = 1;
            Ayar.Subem = VT.CariBilgi(db.con(), 1);
            Ayar.TepsiKoli = false;
        }

        int Salon(string ad, int tip) =>
            db.con().Query<int>("insert into frSalon (Salon, Tip, SiraNo, SubeId) values (@ad, @tip, 1, 1) select SCOPE_IDENTITY()", new { ad, tip }).Single();

        int Masa(int salon, string ad) => DB.EkleMasa(db.con(), new frMasa { Masa = ad, SalonId = salon, SubeId = 1 });

        int Urun() =>
            db.con().Query<int>("insert into frUrun (UrunAdi, TezgahFiyat, MasaFiyat, Aktif, BirimId, KategoriId) values (N'Tost', 10, 10, 1, 1, 1) select SCOPE_IDENTITY()").Single();

        /// <summary>
        /// Writes one sale line straight through DB.EkleFis and returns its id; masaId 0 is used
        /// here for counter and held sales.
        /// </summary>
        int Satir(int fisNo, int masaId, decimal fiyat, decimal miktar, int urunId = 1) =>
            DB.EkleFis(db.con(), new frFis { UrunId = urunId, SatisFiyat = fiyat, Miktar = miktar, FisNo = fisNo, MasaId = masaId, Tarih = DateTime.Now, SubeId = 1, Seri = "", Sira = "" });

        void Tasi(int fisNo, int hedef)
        {
            var tasi = new frmMasayaTasi(fisNo);
            Yukle(tasi);
            Assert.True(tasi.Tasi(hedef));
        }

        /// <summary>
        /// Calls the form's private Load handler found by the Name_Load convention, with the form
        /// as sender; if no such method exists, Invoke is called on null and throws.
        /// </summary>
        static void Yukle(Form f) =>
            f.GetType().GetMethod(f.GetType().Name + "_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, EventArgs.Empty });

        /// <summary>
        /// Finds a table's button in the map's panel by the table id kept in its Tag; Single throws
        /// unless exactly one button matches.
        /// </summary>
        static Control MasaButonu(frmMasaTakibi f, int masaId) =>
            Alan<FlowLayoutPanel>(f, "flpMasalar").Controls.Cast<Control>().Single(c => (int)c.Tag == masaId);
    }
}
