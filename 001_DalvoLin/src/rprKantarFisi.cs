/*
 * Lays out a roll-paper weighbridge slip entirely in the constructor. The header holds the title,
 * the print time, the customer and the column captions; the detail band prints one row per bound
 * line; the footer holds the column totals and the two balances passed in. One Sutunlar array
 * drives the captions, the rows and the totals, so all three line up column for column.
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
    /// Weighbridge slip on roll paper: the lines of an invoice (KantarFisiModel rows) with their
    /// total, and the customer's balance before and after it.
    /// </summary>
    public class rprKantarFisi : XtraReport
    {
        /// <summary>
        /// Widths 78+32+45+50+60 sum to 265, the width of every full-line label placed at x 10; the
        /// trailing true flag is set on Tutar alone.
        /// </summary>
        static readonly Sutun[] Sutunlar = {
            S("Ürün", "UrunAdi", 78F), S("Parça", "Parca", 32F, "{0:0}"), S("Miktar", "Miktar", 45F, "{0:n2}"),
            S("Fiyat", "Fiyat", 50F, "{0:n2}"), S("Tutar", "Tutar", 60F, "{0:n2}", true) };

        public rprKantarFisi(string cariAdi, string oncekiBakiye, string sonrakiBakiye)
        {
            Rulo(this);
            var ust = new ReportHeaderBand { Name = "reportHeaderBand1", HeightF = 110F };
            ust.Controls.AddRange(new XRControl[] { Etiket("lblBaslik", 10F, 0F, 265F, 26F, TextAlignment.MiddleCenter, "KANTAR FİŞİ", 14.25F, FontStyle.Bold) });
            // The time is taken when the report object is built, not when it is printed.
            ust.Controls.AddRange(Cift("Tarih", 10F, 30F, 265F, "Tarih", DateTime.Now.ToString("dd.MM.yyyy HH:mm")));
            ust.Controls.AddRange(new XRControl[] { Etiket("lblCari", 10F, 52F, 265F, 24F, TextAlignment.MiddleLeft, cariAdi, 11F, FontStyle.Bold), Cizgi("xrLine1", 78F) });
            ust.Controls.AddRange(Basliklar("Satir", 10F, 88F, 7F, Sutunlar));
            var satir = new DetailBand { Name = "Detail", HeightF = 17F };
            satir.Controls.AddRange(Satir("Satir", 10F, 0F, 8F, Sutunlar));
            var alt = new ReportFooterBand { Name = "reportFooterBand1", HeightF = 82F };
            alt.Controls.Add(Cizgi("xrLine2", 0F));
            alt.Controls.AddRange(Toplamlar("Satir", 10F, 8F, 8F, Sutunlar));
            // Both balances arrive as ready strings and are printed exactly as given, so the
            // caller does the formatting.
            alt.Controls.AddRange(Cift("OncekiBakiye", 10F, 34F, 265F, "Önceki Bakiye", oncekiBakiye));
            alt.Controls.AddRange(Cift("SonrakiBakiye", 10F, 56F, 265F, "Güncel Bakiye", sonrakiBakiye, 11F, FontStyle.Bold));
            Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 20F }, new BottomMarginBand { HeightF = 30F }, ust, satir, alt });
        }
    }
}
