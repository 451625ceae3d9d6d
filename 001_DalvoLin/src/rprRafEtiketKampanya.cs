using DevExpress.XtraReports.UI;

namespace DalvoLin
{
    /// <summary>Campaign shelf label, 60 x 40 mm: the old price struck through beside the new one.</summary>
    public class rprRafEtiketKampanya : XtraReport
    {
        public rprRafEtiketKampanya(Lib.RafEtiketBaski md)
        {
            RaporParca.RafEtiketi(this, md, 236, 157, true);
        }
    }
}
