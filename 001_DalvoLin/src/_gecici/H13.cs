// TEMPORARY build placeholders: each is replaced by the real class, and this file deleted, by the issue that writes it.
using System; using System.Collections.Generic; using System.Windows.Forms; using Lib;
namespace DalvoLin
{
    public class rprTepsiBarkodEng : DevExpress.XtraReports.UI.XtraReport { public rprTepsiBarkodEng(params object[] a) { } }
    public class rprBesinOgeTablosu : DevExpress.XtraReports.UI.XtraReport { public rprBesinOgeTablosu(params object[] a) { } }
    public class rprTepsiBarkodLondra : DevExpress.XtraReports.UI.XtraReport { public rprTepsiBarkodLondra(params object[] a) { } }
    public class rprRafEtiketKampanya : DevExpress.XtraReports.UI.XtraReport { public rprRafEtiketKampanya(params object[] a) { } }
    public class rprRafEtiket : DevExpress.XtraReports.UI.XtraReport { public rprRafEtiket(params object[] a) { } }
    public class rprRafEtiketMini : DevExpress.XtraReports.UI.XtraReport { public rprRafEtiketMini(params object[] a) { } }
    public class rprRafEtiketSekizxBes : DevExpress.XtraReports.UI.XtraReport { public rprRafEtiketSekizxBes(params object[] a) { } }
    public partial class rprZ { void InitializeComponent() { } }
}
