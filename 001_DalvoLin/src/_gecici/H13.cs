// TEMPORARY build placeholders: each is replaced by the real class, and this file deleted, by the issue that writes it.
using System; using System.Collections.Generic; using System.Windows.Forms; using Lib;
namespace DalvoLin
{
    public class rprUretimEmriRapor : DevExpress.XtraReports.UI.XtraReport { public rprUretimEmriRapor(params object[] a) { } }
    public class rprCariEkstre : DevExpress.XtraReports.UI.XtraReport { public rprCariEkstre(params object[] a) { } }
    public class rprCariGunlukSatis : DevExpress.XtraReports.UI.XtraReport { public rprCariGunlukSatis(params object[] a) { } }
    public class rprBilanco : DevExpress.XtraReports.UI.XtraReport { public rprBilanco(params object[] a) { } }
    public class rprCariBazliToplamlar : DevExpress.XtraReports.UI.XtraReport { public rprCariBazliToplamlar(params object[] a) { } }
    public class rprCariFaturaliEkstre : DevExpress.XtraReports.UI.XtraReport { public rprCariFaturaliEkstre(params object[] a) { } }
    public class rprCariEkstreMini : DevExpress.XtraReports.UI.XtraReport { public rprCariEkstreMini(params object[] a) { } }
    public class rprCariBakiyeListMini : DevExpress.XtraReports.UI.XtraReport { public rprCariBakiyeListMini(params object[] a) { } }
    public class rprTahsilatTediye : DevExpress.XtraReports.UI.XtraReport { public rprTahsilatTediye(params object[] a) { } }
    public class rprPaketGonderimRaporu : DevExpress.XtraReports.UI.XtraReport { public rprPaketGonderimRaporu(params object[] a) { } }
    public class rprYeniZ : DevExpress.XtraReports.UI.XtraReport { public rprYeniZ(params object[] a) { } }
    public class rprTepsiBarkodEng : DevExpress.XtraReports.UI.XtraReport { public rprTepsiBarkodEng(params object[] a) { } }
    public class rprBesinOgeTablosu : DevExpress.XtraReports.UI.XtraReport { public rprBesinOgeTablosu(params object[] a) { } }
    public class rprTepsiBarkodLondra : DevExpress.XtraReports.UI.XtraReport { public rprTepsiBarkodLondra(params object[] a) { } }
    public class rprQR : DevExpress.XtraReports.UI.XtraReport { public rprQR(params object[] a) { } }
    public class rprRafEtiketKampanya : DevExpress.XtraReports.UI.XtraReport { public rprRafEtiketKampanya(params object[] a) { } }
    public class rprRafEtiket : DevExpress.XtraReports.UI.XtraReport { public rprRafEtiket(params object[] a) { } }
    public class rprRafEtiketMini : DevExpress.XtraReports.UI.XtraReport { public rprRafEtiketMini(params object[] a) { } }
    public class rprRafEtiketSekizxBes : DevExpress.XtraReports.UI.XtraReport { public rprRafEtiketSekizxBes(params object[] a) { } }
    public class rprTransferFisi : DevExpress.XtraReports.UI.XtraReport { public rprTransferFisi(params object[] a) { } }
    public class rprKantarFisi : DevExpress.XtraReports.UI.XtraReport { public rprKantarFisi(params object[] a) { } }
    public partial class rprZ { void InitializeComponent() { } }
}
