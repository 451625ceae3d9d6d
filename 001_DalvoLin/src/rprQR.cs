using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using static DalvoLin.RaporParca;
using static Lib.FisParca;

namespace DalvoLin
{
    /// <summary>
    /// Table QR cards on roll paper, bound to QRMasaModel rows: one card per table of Masalar, with
    /// the hall and table name over the QR image its frMasa holds, and a line to cut along.
    /// </summary>
    public class rprQR : XtraReport
    {
        public rprQR()
        {
            Rulo(this);
            var kart = new DetailBand { Name = "dtMasa", HeightF = 300F };
            kart.Controls.AddRange(new XRControl[] {
                Bagli(Etiket("lblSalon", 10F, 0F, 265F, 20F, TextAlignment.MiddleCenter), "SalonAdi"),
                Bagli(Etiket("lblMasa", 10F, 20F, 265F, 30F, TextAlignment.MiddleCenter, "", 16F, FontStyle.Bold), "Masa"),
                new XRPictureBox { Name = "pbQR", LocationFloat = new DevExpress.Utils.PointFloat(42.5F, 55F), SizeF = new SizeF(200F, 200F), Sizing = ImageSizeMode.StretchImage },
                Cizgi("xrLine1", 280F, DashStyle.Dot) });
            kart.Controls[2].DataBindings.Add(new XRBinding("Image", null, "QR"));
            var masalar = new DetailReportBand { Name = "drMasalar", DataMember = "Masalar" };
            masalar.Bands.Add(kart);
            Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 20F }, new BottomMarginBand { HeightF = 30F }, new DetailBand { Name = "Detail", HeightF = 0F }, masalar });
        }
    }
}
