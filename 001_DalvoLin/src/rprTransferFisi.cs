/*
 * Builds a roll-paper transfer slip from the values passed in. The header holds the title, the
 * print time, the receipt number and the customer, and each bound line prints as a row. The footer
 * shows the column total, the discount, the amount paid, the amount put on account and the account
 * balance. The discount pair is hidden after the bands are added whenever no discount applies.
 */
using System;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using static DalvoLin.RaporParca;
using static Lib.FisParca;

namespace DalvoLin
{
    /// <summary>
    /// Transfer slip on roll paper: the lines of a receipt moved to a customer account (AdisyonModel
    /// rows), what was paid at the counter, what goes onto the account and the account's balance.
    /// </summary>
    public class rprTransferFisi : XtraReport
    {
        /// <summary>
        /// Widths 45+140+80 sum to 265, the slip's full label width; the captions, the rows and the
        /// totals all use this array.
        /// </summary>
        static readonly Sutun[] Sutunlar = { S("Miktar", "Miktar", 45F, "{0:0.##}"), S("Ürün", "UrunAdi", 140F), S("Tutar", "Tutar", 80F, "{0:n2}", true) };

        public rprTransferFisi(string cariAdi, int fisNo, string bakiye, decimal odenen, decimal cariyeYazilan, decimal iskonto)
        {
            Rulo(this);
            var ust = new ReportHeaderBand { Name = "reportHeaderBand1", HeightF = 132F };
            ust.Controls.AddRange(new XRControl[] { Etiket("lblBaslik", 10F, 0F, 265F, 26F, TextAlignment.MiddleCenter, "TRANSFER FİŞİ", 14.25F, FontStyle.Bold) });
            ust.Controls.AddRange(Cift("Tarih", 10F, 30F, 265F, "Tarih", DateTime.Now.ToString("dd.MM.yyyy HH:mm")));
            ust.Controls.AddRange(Cift("FisNo", 10F, 50F, 265F, "Fiş No", fisNo.ToString()));
            ust.Controls.AddRange(new XRControl[] { Etiket("lblCari", 10F, 72F, 265F, 24F, TextAlignment.MiddleLeft, cariAdi, 11F, FontStyle.Bold), Cizgi("xrLine1", 98F) });
            ust.Controls.AddRange(Basliklar("Satir", 10F, 108F, 8F, Sutunlar));
            var satir = new DetailBand { Name = "Detail", HeightF = 20F };
            satir.Controls.AddRange(Satir("Satir", 10F, 0F, 9.75F, Sutunlar));
            var alt = new ReportFooterBand { Name = "reportFooterBand1", HeightF = 132F };
            alt.Controls.Add(Cizgi("xrLine2", 0F));
            alt.Controls.AddRange(Toplamlar("Satir", 10F, 8F, 9.75F, Sutunlar));
            // Money values are formatted n2 here, whereas bakiye arrives as a ready string.
            alt.Controls.AddRange(Cift("Iskonto", 10F, 28F, 265F, "İskonto", iskonto.ToString("n2")));
            alt.Controls.AddRange(Cift("Odenen", 10F, 48F, 265F, "Ödenen", odenen.ToString("n2")));
            alt.Controls.AddRange(Cift("CariyeYazilan", 10F, 68F, 265F, "Cariye Yazılan", cariyeYazilan.ToString("n2"), 12F, FontStyle.Bold));
            alt.Controls.AddRange(new XRControl[] { Cizgi("xrLine3", 94F, System.Drawing.Drawing2D.DashStyle.Dot) });
            alt.Controls.AddRange(Cift("Bakiye", 10F, 104F, 265F, "Cari Bakiye", bakiye, 11F, FontStyle.Bold));
            Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 20F }, new BottomMarginBand { HeightF = 30F }, ust, satir, alt });
            // This must run after Bands.AddRange so the labels are reachable from the report. The
            // lookup is case-sensitive, and if either name is missing, setting Visible throws on
            // null. For example, an iskonto of 0 or below hides both labels, while 12.50 shows
            // them.
            FindControl("lblIskonto", false).Visible = FindControl("lblIskontoBaslik", false).Visible = iskonto > 0;
        }
    }
}
