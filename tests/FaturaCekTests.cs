using System;
using System.Linq;
using System.Reflection;
using Dapper;
using DalvoLin;
using Lib;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The back office's cheques through their own screens on a database from script.sql: a cheque
    /// received and collected into the cash.
    /// </summary>
    [Collection("SqlServer")]
    public class FaturaCekTests
    {
        readonly SqlServerFixture fixture;
        readonly dbHelper db = new dbHelper();

        public FaturaCekTests(SqlServerFixture fixture) { this.fixture = fixture; }

        void Hazirla()
        {
            Ayar.SubeId = 1;
            Ayar.Subem = VT.CariBilgi(db.con(), 1);
            Login.KullaniciId = 1;
        }

        int Cari(string ad) => db.con().Query<int>("insert into frCari (Ad, Kod, Tip, Aktif, SubeKodu, SubeId, Gsm1, Gsm2, Gsm3) values (@ad, @ad, 2, 1, @kod, 1, '', '', '') select SCOPE_IDENTITY()",
            new { ad, kod = Ayar.Subem.Kod }).Single();

        static object Cagir(object form, string ad, params object[] a) =>
            form.GetType().GetMethod(ad, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(form, a);

        static T Alan<T>(object form, string ad) => (T)form.GetType().GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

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
                var cek = VT.ListCek(db.con(), 1, 1, 0, 0, 1).Single();
                Assert.Equal((1001, 250m, "MUSTERI"), (cek.Numara, cek.Tutar, cek.CariAdi));

                // Collected into the cash desk (0) as the list's "Tahsil Et" opens it.
                var tahsil = new frmCekTahsil(cek.Tutar, cek.Id);
                Cagir(tahsil, "frmCekTahsil_Load", null, EventArgs.Empty);
                Assert.True(tahsil.Tahsil());
                Assert.Empty(VT.ListCek(db.con(), 1, 1, 0, 0, 1));
                Assert.Equal("Tahsil", VT.ListCek(db.con(), 4, 1, 0, 0, 1).Single().Durum);
                var kasa = VT.KasaHareketleri(db.con(), DateTime.Today, Tarih.GunSonu(DateTime.Today), 0, 1).Single(u => u.KasaHareketId > 0);
                Assert.Equal((250m, true), (kasa.Tutar, kasa.IsGiris));
                Assert.StartsWith("1001 NUMARAL", kasa.Aciklama);

                // A cheque out of the portfolio is not collected twice.
                bool ikinci = true;
                Assert.Single(Kutular.Calistir(() => ikinci = tahsil.Tahsil()));
                Assert.False(ikinci);
                Assert.Single(VT.KasaHareketleri(db.con(), DateTime.Today, Tarih.GunSonu(DateTime.Today), 0, 1).Where(u => u.KasaHareketId > 0));
            }
        }
    }
}
