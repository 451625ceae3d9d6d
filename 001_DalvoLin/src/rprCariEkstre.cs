using System;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using static DalvoLin.RaporParca;
using static Lib.FisParca;

namespace DalvoLin
{
    /// <summary>
    /// Customer statement on A4, bound to a CariEkstreModel: the movements with debit, credit and
    /// running balance, the products bought and the payments by kind (each only when the caller
    /// says it has rows), and the balance when bakiyeGoster is set.
    /// </summary>
    public class rprCariEkstre : XtraReport
    {
        public rprCariEkstre(int cariId, DateTime bas, DateTime bit, bool bakiyeGoster, bool toplamlarVar, bool odemeTahsilatVar)
        {
            A4(this);
            var toplamlar = Bolum("Toplamlar", "Toplamlar", "Ürün Toplamları", 0F, 9F, 1, S("Ürün", "UrunAdi", 447F), S("Miktar", "Miktar", 150F, "{0:n2}"), S("Tutar", "Tutar", 150F, "{0:n2}", true));
            toplamlar.Visible = toplamlarVar;
            var odemeler = Bolum("Odemeler", "OdemeTahsilatToplamlar", "Ödeme / Tahsilat Toplamları", 0F, 9F, 2, S("Tür", "UrunAdi", 597F), S("Tutar", "Tutar", 150F, "{0:n2}", true));
            odemeler.Visible = odemeTahsilatVar;
            var alt = new ReportFooterBand { Name = "reportFooterBand1", HeightF = 40F, Visible = bakiyeGoster };
            alt.Controls.Add(Cizgi("xrLine1", 0F, System.Drawing.Drawing2D.DashStyle.Solid, 0F, 747F));
            alt.Controls.AddRange(Cift("Bakiye", 347F, 12F, 400F, "BAKİYE", "", 11F, FontStyle.Bold));
            Bagli((XRLabel)alt.Controls[2], "Bakiye");
            Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 40F }, new BottomMarginBand { HeightF = 40F }, A4Baslik("CARİ HESAP EKSTRESİ", Aralik(bas, bit), "CariAdi"),
                new DetailBand { Name = "Detail", HeightF = 0F },
                Bolum("Hareketler", "Hareketler", "Hareketler", 0F, 8F, 0, S("Tarih", "Tarih", 75F, "{0:dd.MM.yyyy}"), S("Açıklama", "Aciklama", 190F), S("Ürün", "UrunAdi", 150F),
                    S("Miktar", "Miktar", 60F, "{0:0.##}"), S("Borç", "Borc", 90F, "{0:n2}", true), S("Alacak", "Alacak", 90F, "{0:n2}", true), S("Bakiye", "Bakiye", 92F, "{0:n2}")),
                toplamlar, odemeler, alt });
        }
    }
}
