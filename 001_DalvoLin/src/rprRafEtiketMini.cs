/*
 * Passes 157 x 79 hundredths of an inch (40 x 20 mm) and md.Kampanya to RafEtiketi.
 */
using DevExpress.XtraReports.UI;

namespace DalvoLin
{
    /// <summary>Small shelf label, 40 x 20 mm.</summary>
    public class rprRafEtiketMini : XtraReport
    {
        public rprRafEtiketMini(Lib.RafEtiketBaski md)
        {
            RaporParca.RafEtiketi(this, md, 157, 79, md.Kampanya);
        }
    }
}
