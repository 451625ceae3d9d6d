using DevExpress.XtraReports.UI;
using static DalvoLin.RaporParca;
using static Lib.FisParca;

namespace DalvoLin
{
    /// <summary>
    /// Production order on A4, bound to an UretimEmriRaporModel: the products to make and the raw
    /// materials they use, each with the stock before and after, and the recipes when tarifli.
    /// </summary>
    public class rprUretimEmriRapor : XtraReport
    {
        public rprUretimEmriRapor(bool tarifli)
        {
            A4(this);
            Sutun[] Sutunlar(string urun) => new[] { S(urun, "Hammadde", 297F), S("Miktar", "Miktar", 110F, "{0:n2}"), S("Birim", "Birim", 80F),
                S("Önceki Stok", "OncekiStok", 130F, "{0:n2}"), S("Sonraki Stok", "SonrakiStok", 130F, "{0:n2}") };
            var ust = A4Baslik("ÜRETİM EMRİ", "");
            Bagli((XRLabel)ust.FindControl("lblTarih", false), "Tarih", "{0:dd.MM.yyyy}");
            var tarifler = Bolum("Tarifler", "Tarifler", "Tarifler", 0F, 9F, 2, S("Ürün", "UrunAdi", 200F), S("Tarif", "Tarif", 547F));
            tarifler.Visible = tarifli;
            Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 40F }, new BottomMarginBand { HeightF = 40F }, ust, new DetailBand { Name = "Detail", HeightF = 0F },
                Bolum("Uretilecekler", "UretilecekDetaylar", "Üretilecekler", 0F, 9F, 0, Sutunlar("Ürün")),
                Bolum("Hammaddeler", "HammaddeDetaylar", "Hammaddeler", 0F, 9F, 1, Sutunlar("Hammadde")), tarifler });
        }
    }
}
