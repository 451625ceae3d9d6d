using DevExpress.XtraReports.UI;

namespace DalvoLin
{
    /// <summary>English tray label with the nutrition table under it, bound to an rprBesinOgeTablosuModel.</summary>
    public class rprTepsiBarkodLondra : XtraReport
    {
        public rprTepsiBarkodLondra(Lib.TepsiBarkodModel md)
        {
            RaporParca.TepsiEtiketi(this, md, true);
        }
    }
}
