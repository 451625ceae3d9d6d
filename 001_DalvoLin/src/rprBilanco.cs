using System;
using System.Drawing;
using DevExpress.XtraReports.UI;
using static DalvoLin.RaporParca;
using static Lib.FisParca;

namespace DalvoLin
{
    /// <summary>
    /// Balance sheet on A4 from the figures the caller worked out: sales and takings, purchases and
    /// costs, the stock values at the start and end of the period and their difference, the other
    /// income and expense, and the result.
    /// </summary>
    public class rprBilanco : XtraReport
    {
        public rprBilanco(DateTime bas, DateTime bit, decimal satisTutari, decimal posNakit, decimal posBanka, decimal alisTutari, decimal masraf,
            decimal DBSD, decimal DSSD, decimal fark, decimal gelir, decimal gider, decimal sonuc)
        {
            A4(this);
            var d = new DetailBand { Name = "Detail" };
            float y = Satirlar(d, 173F, 10F, 400F, false, "SatisTutari", "Satış Tutarı", satisTutari.ToString("n2"), "PosNakit", "Pos Nakit", posNakit.ToString("n2"),
                "PosBanka", "Pos Banka", posBanka.ToString("n2"), "AlisTutari", "Alış Tutarı", alisTutari.ToString("n2"), "Masraf", "Masraf", masraf.ToString("n2"));
            y = Satirlar(d, 173F, y + 10F, 400F, false, "DBSD", "Dönem Başı Stok Değeri", DBSD.ToString("n2"), "DSSD", "Dönem Sonu Stok Değeri", DSSD.ToString("n2"),
                "Fark", "Stok Farkı", fark.ToString("n2"));
            y = Satirlar(d, 173F, y + 10F, 400F, false, "Gelir", "Gelir", gelir.ToString("n2"), "Gider", "Gider", gider.ToString("n2"));
            d.Controls.Add(Cizgi("xrLine1", y + 4F, System.Drawing.Drawing2D.DashStyle.Solid, 173F, 400F));
            d.Controls.AddRange(Cift("Sonuc", 173F, y + 14F, 400F, "SONUÇ", sonuc.ToString("n2"), 12F, FontStyle.Bold));
            d.HeightF = y + 44F;
            Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 40F }, new BottomMarginBand { HeightF = 40F }, A4Baslik("BİLANÇO", Aralik(bas, bit)), d });
        }
    }
}
