using System;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using static DalvoLin.RaporParca;
using static Lib.FisParca;

namespace DalvoLin
{
    /// <summary>
    /// Invoiced (faturali) or daily statement of a customer on A4, bound to a
    /// CariFaturaliEkstreRaporModel: a row per document with sales, purchases, collections,
    /// payments and the running balance, their sums, and the balance.
    /// </summary>
    public class rprCariFaturaliEkstre : XtraReport
    {
        public rprCariFaturaliEkstre(int cariId, DateTime bas, DateTime bit, bool faturali)
        {
            A4(this);
            var alt = new ReportFooterBand { Name = "reportFooterBand1", HeightF = 40F };
            alt.Controls.Add(Cizgi("xrLine1", 0F, System.Drawing.Drawing2D.DashStyle.Solid, 0F, 747F));
            alt.Controls.AddRange(Cift("Bakiye", 347F, 12F, 400F, "BAKİYE", "", 11F, FontStyle.Bold));
            Bagli((XRLabel)alt.Controls[2], "Bakiye");
            Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 40F }, new BottomMarginBand { HeightF = 40F },
                A4Baslik(faturali ? "CARİ FATURALI EKSTRE" : "CARİ GÜNLÜK EKSTRE", Aralik(bas, bit), "CariAdi"), new DetailBand { Name = "Detail", HeightF = 0F },
                Bolum("Ekstre", "Ekstre", "Hareketler", 0F, 8F, 0, S("Tarih", "Tarih", 75F, "{0:dd.MM.yyyy}"), S("Fiş No", "FisNo", 50F, "{0:0}"), S("Açıklama", "Aciklama", 172F),
                    S("Satış", "SatisTutari", 90F, "{0:n2}", true), S("Alış", "AlisTutari", 90F, "{0:n2}", true), S("Tahsilat", "Tahsilat", 90F, "{0:n2}", true),
                    S("Ödeme", "Odeme", 90F, "{0:n2}", true), S("Bakiye", "Bakiye", 90F, "{0:n2}")),
                alt });
        }
    }
}
