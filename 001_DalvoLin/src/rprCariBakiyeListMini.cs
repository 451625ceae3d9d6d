using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using static DalvoLin.RaporParca;
using static Lib.FisParca;

namespace DalvoLin
{
    /// <summary>
    /// Customer balance list on roll paper, bound to a CariBakiyeList: each customer with its
    /// balance, and the sum of the balances.
    /// </summary>
    public class rprCariBakiyeListMini : XtraReport
    {
        public rprCariBakiyeListMini()
        {
            Rulo(this);
            var ust = new ReportHeaderBand { Name = "reportHeaderBand1", HeightF = 54F };
            ust.Controls.AddRange(new XRControl[] {
                Etiket("lblBaslik", 10F, 0F, 265F, 26F, TextAlignment.MiddleCenter, "CARİ BAKİYE LİSTESİ", 12F, FontStyle.Bold),
                Bagli(Etiket("lblTarih", 10F, 30F, 265F, 20F, TextAlignment.MiddleCenter), "Tarih", "{0:dd.MM.yyyy}") });
            Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 20F }, new BottomMarginBand { HeightF = 30F }, ust, new DetailBand { Name = "Detail", HeightF = 0F },
                Bolum("Cariler", "Cariler", "Cariler", 10F, 8F, 0, S("Cari", "Ad", 180F), S("Bakiye", "Bakiye", 85F, "{0:n2}", true)) });
        }
    }
}
