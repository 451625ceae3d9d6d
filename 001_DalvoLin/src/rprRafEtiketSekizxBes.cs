/*
 * Passes 315 x 197 hundredths of an inch (80 x 50 mm) and md.Kampanya to RafEtiketi.
 */
using DevExpress.XtraReports.UI;

namespace DalvoLin
{
    /// <summary>Shelf label, 80 x 50 mm.</summary>
    public class rprRafEtiketSekizxBes : XtraReport
    {
        public rprRafEtiketSekizxBes(Lib.RafEtiketBaski md)
        {
            RaporParca.RafEtiketi(this, md, 315, 197, md.Kampanya);
        }
    }
}
