/*
 * Builds an A4 collections and payments report: a header with the period, five list sections that
 * share the same four columns, and a footer. The footer's cash and bank figures are written as
 * text from the model while the report is being built.
 */
using System;
using DevExpress.XtraReports.UI;
using static DalvoLin.RaporParca;
using static Lib.FisParca;

namespace DalvoLin
{
    /// <summary>
    /// Collections and payments on A4, bound to a TahsilatTediyeModel: cash sales, cash and bank
    /// collections and payments (left out when ozet is set), then the cash and bank carry-over,
    /// income, expense and balance of the model.
    /// </summary>
    public class rprTahsilatTediye : XtraReport
    {
        public rprTahsilatTediye(bool ozet, DateTime bas, DateTime bit, Lib.TahsilatTediyeModel model)
        {
            A4(this);
            // Shared builder for the five lists; because it captures ozet, in summary mode every
            // list section is still built but hidden.
            DetailReportBand Liste(string ad, string baslik, int level)
            {
                // Widths 110+200+287+150 sum to 747, the full width of the footer line drawn at x
                // 0.
                var b = Bolum(ad, ad, baslik, 0F, 8F, level, S("Tarih", "Tarih", 110F, "{0:dd.MM.yyyy HH:mm}"), S("Cari", "Cari", 200F), S("Açıklama", "Aciklama", 287F),
                    S("Tutar", "Tutar", 150F, "{0:n2}", true));
                b.Visible = !ozet;
                return b;
            }
            var alt = new ReportFooterBand { Name = "reportFooterBand1", HeightF = 110F };
            alt.Controls.Add(Cizgi("xrLine1", 0F, System.Drawing.Drawing2D.DashStyle.Solid, 0F, 747F));
            // The model's figures are read here directly, so model must not be null. The cash
            // block sits at x 0 and the bank block at x 387, each 360 wide: 360 plus a 27 gap plus
            // 360 gives 747.
            Satirlar(alt, 0F, 10F, 360F, false, "NakitDevir", "Nakit Devir", model.NakitDevir.ToString("n2"), "NakitGelir", "Nakit Gelir", model.NakitGelir.ToString("n2"),
                "NakitGider", "Nakit Gider", model.NakitGider.ToString("n2"), "NakitBakiye", "NAKİT BAKİYE", model.NakitBakiye.ToString("n2"));
            Satirlar(alt, 387F, 10F, 360F, false, "BankaDevir", "Banka Devir", model.BankaDevir.ToString("n2"), "BankaGelir", "Banka Gelir", model.BankaGelir.ToString("n2"),
                "BankaGider", "Banka Gider", model.BankaGider.ToString("n2"), "BankaBakiye", "BANKA BAKİYE", model.BankaBakiye.ToString("n2"));
            // Levels 0 to 4 fix the print order of the five list sections.
            Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 40F }, new BottomMarginBand { HeightF = 40F },
                A4Baslik("TAHSİLAT / TEDİYE", Aralik(bas, bit)), new DetailBand { Name = "Detail", HeightF = 0F },
                Liste("NakitSatislar", "Nakit Satışlar", 0), Liste("NakitTahsilatlar", "Nakit Tahsilatlar", 1), Liste("NakitTediyeler", "Nakit Tediyeler", 2),
                Liste("BankaTahsilatlar", "Banka Tahsilatlar", 3), Liste("BankaTediyeler", "Banka Tediyeler", 4), alt });
        }
    }
}
