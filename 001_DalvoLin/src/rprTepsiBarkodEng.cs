using DevExpress.XtraReports.UI;

namespace DalvoLin
{
    /// <summary>English tray label; its nutrition table prints apart (rprBesinOgeTablosu).</summary>
    public class rprTepsiBarkodEng : XtraReport
    {
        public rprTepsiBarkodEng(Lib.TepsiBarkodModel md)
        {
            RaporParca.TepsiEtiketi(this, md, false);
        }
    }
}
