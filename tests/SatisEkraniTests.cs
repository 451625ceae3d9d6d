using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Lib;
using Xunit;
using static Tests.Yansima;

namespace Tests
{
    /// <summary>
    /// The sales screen as its designer builds it: shown on a database from script.sql, its Load
    /// fills the category and product panels to the sizes they are laid out at and lists the
    /// open receipt in the grid.
    /// </summary>
    [Collection("SqlServer")]
    public class SatisEkraniTests
    {
        readonly SqlServerFixture fixture;
        readonly dbHelper db = new dbHelper();

        public SatisEkraniTests(SqlServerFixture fixture) { this.fixture = fixture; }

        [Fact]
        public void Shown_LoadFillsCategoriesProductsAndTheReceipt()
        {
            using (new ScriptVeritabani(fixture, "SatisEkraniYukle", false))
            {
                Assert.True(DalvoLin.AY.TopluOku());
                Login.Kullanicim = VT.ParoladanKullanici(db.con(), "1234");
                Login.KullaniciId = Login.Kullanicim.Id;
                int urun = 0;
                foreach (var kategori in new[] { "İÇECEK", "TATLI" })
                {
                    int id = DB.EkleKategori(db.con(), new frKategori { Kategori = kategori, Aktif = true, SiraNo = 1 });
                    for (int i = 1; i <= 3; i++)
                        urun = DB.EkleUrun(db.con(), new frUrun { UrunAdi = kategori + i, TezgahFiyat = 10, KategoriId = id, BirimId = 1, KdvId = 3, Aktif = true, Pos = true, UrunKodu = kategori + i });
                }
                int fisNo = VT.YeniFis(db.con());
                VT.Sat(db.con(), new { urunId = urun, urunFiyat = 10m, fisNo, masaId = 0, kullaniciId = 1, ustuneEkle = true, miktar = 2m, tkbarkod = "", subeId = 1 });

                var f = new DalvoLin.frmSatis { fisNo = fisNo };
                var kutular = Kutular.Calistir(() => { f.Show(); Application.DoEvents(); });
                try
                {
                    Assert.Empty(kutular);
                    Assert.Equal(2, Alan<FlowLayoutPanel>(f, "flpKategoriler").Controls.Count);
                    // The first category opens by itself with its products.
                    Assert.Equal(new[] { "İÇECEK1", "İÇECEK2", "İÇECEK3" }, Alan<FlowLayoutPanel>(f, "flpUrunler").Controls.Cast<Control>().Select(b => b.Text));
                    var grid = Alan<GridView>(f, "gridView1");
                    Assert.Equal(1, grid.RowCount);
                    Assert.Equal("TATLI3", grid.GetRowCellValue(0, "UrunAdi"));
                    var tutar = Alan<Label>(f, "lblTutar").Text;
                    Assert.EndsWith("20.00", tutar.Replace(',', '.'));
                    // The customer display reads the amount the label shows.
                    Assert.Equal(tutar, Genel.MusteriEkraniTutar);
                }
                finally { f.Close(); }
            }
        }
    }
}
