using System;
using DevExpress.XtraReports.UI;
using static DalvoLin.RaporParca;

namespace DalvoLin
{
    /// <summary>
    /// Customers' daily sales and purchases on A4, bound to a CariSatislariModel: its Hareketler
    /// (sales) and Alislar (purchases), each with its total.
    /// </summary>
    public class rprCariGunlukSatis : XtraReport
    {
        public rprCariGunlukSatis(DateTime bas)
        {
            A4(this);
            Sutun[] Sutunlar() => new[] { S("Tarih", "Tarih", 75F, "{0:dd.MM.yyyy}"), S("Cari", "CariAdi", 200F), S("Ürün", "UrunAdi", 200F),
                S("Miktar", "MiktarString", 80F, ""), S("Birim", "Birim", 60F), S("Tutar", "Tutar", 132F, "{0:n2}", true) };
            Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 40F }, new BottomMarginBand { HeightF = 40F },
                A4Baslik("CARİ GÜNLÜK SATIŞLAR", bas.ToString("dd.MM.yyyy")), new DetailBand { Name = "Detail", HeightF = 0F },
                Bolum("Satislar", "Hareketler", "Satışlar", 0F, 8F, 0, Sutunlar()),
                Bolum("Alislar", "Alislar", "Alışlar", 0F, 8F, 1, Sutunlar()) });
        }
    }
}
