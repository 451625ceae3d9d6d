// TEMPORARY build placeholders: each is replaced by the real class, and this file deleted, by the issue that writes it.
using System; using System.Collections.Generic; using System.Windows.Forms; using Lib;
namespace DalvoLin
{
    public class frmHesapAl : Form { public frmHesapAl(int fisNo, int masaId, int kuver, int cariId, bool b) { } public void OdenmezTetikle(string s) { } public void OdemeTetikle(decimal t, int o, List<int> l) { } public void NumerikTetikle(NumerikTetik t, decimal d) { } }
    public class frmCariAra : Form { public frmCariAra(bool b) { } public void KeywordListele(string s, bool b) { } }
    public class frmMiniEkstreOnizle : Form { public frmMiniEkstreOnizle(int cariId) { } }
    public class frmListFis : Form { public frmListFis(bool a, int cariId, bool gelenTransfer, bool kasiyer) { } }
    public class frmKasiyerKasa : Form { public frmKasiyerKasa(FisTipiId t, bool b, DateTime d, int i) { } public void AciklamaTetikle(string s) { } public void TutarYakala(decimal d) { } }
    public class frmListPosKasa : Form { }
    public class frmListPosIslem : Form { }
    public class frmZ : Form { public frmZ(DateTime bas, DateTime bit, bool kasiyer) { } }
    public class frmMiniZOnizle : Form { public frmMiniZOnizle(bool kasiyer) { } }
}
