/*
 * Passes 236 x 157 hundredths of an inch (60 x 40 mm), campaign off, to RafEtiketi.
 */
using DevExpress.XtraReports.UI;

namespace DalvoLin
{
    /// <summary>Shelf label, 60 x 40 mm.</summary>
    public class rprRafEtiket : XtraReport
    {
        public rprRafEtiket(Lib.RafEtiketBaski md)
        {
            RaporParca.RafEtiketi(this, md, 236, 157, false);
        }
    }
}
