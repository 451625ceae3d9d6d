using System;
using System.Linq;
using Lib;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The sales screen's data path on a database from script.sql: categories and products for the
    /// buttons, a sale line written as frmSatis.UrunSat writes it, the ticket read back through
    /// VT.SatisBilgi, quantity changes and the enum join that takes a caller's value to its handler.
    /// </summary>
    [Collection("SqlServer")]
    public class SatisTests
    {
        readonly SqlServerFixture fixture;
        readonly dbHelper db = new dbHelper();

        public SatisTests(SqlServerFixture fixture) { this.fixture = fixture; }

        int Urun(string ad, decimal fiyat)
        {
            int kateg = DB.EkleKategori(db.con(), new frKategori { Kategori = "İÇECEK", Aktif = true, SiraNo = 1 });
            return DB.EkleUrun(db.con(), new frUrun { UrunAdi = ad, TezgahFiyat = fiyat, KategoriId = kateg, BirimId = 1, KdvId = 3, Aktif = true, Pos = true, UrunKodu = ad });
        }

        // The parameters frmSatis.UrunSat passes to SP_FisEkle.
        static object Satir(int urunId, decimal fiyat, int fisNo, bool ustuneEkle, decimal miktar) =>
            new { urunId, urunFiyat = fiyat, fisNo, masaId = 0, kullaniciId = 1, ustuneEkle, miktar, tkbarkod = "", subeId = 1 };

        [Fact]
        public void Sale_ProductButtonsListAndTheTicketTotalAddsUp()
        {
            using (new ScriptVeritabani(fixture, "SatisSat", false))
            {
                Ayar.SubeId = 1;
                int cay = Urun("ÇAY", 12.5m);
                var kategori = VT.KategDoldur(db.con()).Single();
                Assert.Equal(cay, VT.KategUrunDoldur(db.con(), kategori.Id, false).Single().Id);

                int fisNo = VT.YeniFis(db.con());
                Assert.True(fisNo > 0);
                Assert.True(VT.YeniFis(db.con()) > fisNo);

                int satir = VT.Sat(db.con(), Satir(cay, 12.5m, fisNo, true, 1));
                Assert.Equal(satir, VT.Sat(db.con(), Satir(cay, 12.5m, fisNo, true, 1)));
                Assert.NotEqual(satir, VT.Sat(db.con(), Satir(cay, 12.5m, fisNo, false, 1)));

                var fis = VT.SatisBilgi(db.con(), fisNo, 0, 1);
                Assert.Equal(new[] { 2m, 1m }, fis.Select(f => f.Miktar));
                Assert.Equal("ÇAY", fis[0].UrunAdi);
                Assert.Equal(37.5m, fis.Sum(f => f.Tutar));

                Assert.True(VT.FisMiktar(db.con(), satir, "Azalt", 1));
                Assert.True(VT.FisMiktar(db.con(), fis[1].Id, "Degistir", 3));
                Assert.Equal(new[] { 1m, 3m }, VT.SatisBilgi(db.con(), fisNo, 0, 1).Select(f => f.Miktar));
                Assert.True(VT.FisMiktar(db.con(), fisNo, "Temizle", 0));
                Assert.Empty(VT.SatisBilgi(db.con(), fisNo, 0, 1));
            }
        }

        [Fact]
        public void EnumJoin_CallersNamesReachTheirHandlersCases()
        {
            Assert.Equal(Numerik.aUrunSepetMiktar, Numerik.Genel);
            Assert.Equal(NumerikTetik.AlinanPara, NumerikTetik.Bozum);
            Assert.Equal(GridIslemTipi.VersoEkle, GridIslemTipi.Ilave);
            Assert.Equal(Klavye.OdemeAciklama, Klavye.IptalSebebi);
        }
    }
}
