/*
 * Builds a roll-paper statement of one customer bound to a CariEkstreModel. A header carries the
 * title, the bound customer name and the period as text. Below it come the movements band, an
 * optional product-quantity band and a footer with the bound balance.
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
    /// Short customer statement on roll paper, bound to a CariEkstreModel: the movements with their
    /// running balance, the product quantities when urunDetaylari is set, and the balance.
    /// </summary>
    public class rprCariEkstreMini : XtraReport
    {
        public rprCariEkstreMini(int cariId, DateTime bas, DateTime bit, bool urunDetaylari)
        {
            Rulo(this);
            // The period label gets its text here from bas and bit, not from the data source.
            var ust = new ReportHeaderBand { Name = "reportHeaderBand1", HeightF = 80F };
            ust.Controls.AddRange(new XRControl[] {
                Etiket("lblBaslik", 10F, 0F, 265F, 26F, TextAlignment.MiddleCenter, "CARİ EKSTRE", 12F, FontStyle.Bold),
                Bagli(Etiket("lblCariAdi", 10F, 30F, 265F, 24F, TextAlignment.MiddleLeft, "", 11F, FontStyle.Bold), "CariAdi"),
                Etiket("lblTarih", 10F, 56F, 265F, 20F, TextAlignment.MiddleLeft, bas.ToString("dd.MM.yyyy") + " - " + bit.ToString("dd.MM.yyyy")) });
            var urunler = Bolum("Urunler", "Toplamlar", "Ürünler", 10F, 8F, 1, S("Ürün", "UrunAdi", 195F), S("Miktar", "Miktar", 70F, "{0:n2}"));
            // When urunDetaylari is false the band stays in the report but is hidden.
            urunler.Visible = urunDetaylari;
            var alt = new ReportFooterBand { Name = "reportFooterBand1", HeightF = 40F };
            alt.Controls.Add(Cizgi("xrLine1", 0F));
            alt.Controls.AddRange(Cift("Bakiye", 10F, 12F, 265F, "BAKİYE", "", 9.75F, FontStyle.Bold));
            // Index 2 is the second label Cift adds, after the line at 0 and the first label at 1.
            // Binding it to Bakiye fills the empty value text.
            Bagli((XRLabel)alt.Controls[2], "Bakiye");
            // The movement columns are 45 + 70 + 50 + 50 + 50 = 265 wide, the same width as the
            // header labels at x = 10, so they fit the roll.
            Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 20F }, new BottomMarginBand { HeightF = 30F }, ust, new DetailBand { Name = "Detail", HeightF = 0F },
                Bolum("Hareketler", "Hareketler", "Hareketler", 10F, 7F, 0, S("Tarih", "Tarih", 45F, "{0:dd.MM.yy}"), S("Açıklama", "Aciklama", 70F),
                    S("Borç", "Borc", 50F, "{0:n2}", true), S("Alacak", "Alacak", 50F, "{0:n2}", true), S("Bakiye", "Bakiye", 50F, "{0:n2}")),
                urunler, alt });
        }
    }
}
