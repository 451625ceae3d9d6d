// TEMPORARY build placeholders: each is replaced by the real class, and this file deleted, by the issue that writes it.
using System; using System.Collections.Generic; using System.Windows.Forms; using Lib;
namespace DalvoLin
{
    public class frmQRSiparis : Form { public frmQRSiparis(List<frQRSiparis> l, int masaId, int fisNo) { } }
    public class frmPaketSiparis : Form { public frmPaketSiparis(int a, int fisNo, int b, string s) { } public void KlavyeTetikle(string s, bool b) { } public void KaydetTetikle() { } public void KlavyeTetiklePaket(string s, bool b) { } }
    public class frmPaketBeklet : Form { public frmPaketBeklet(bool beklet, int id) { } }
    public class frmPaketGonderimRaporu : Form { }
    public class frmIlaveSec : Form { public frmIlaveSec(int fisIcerikId, int urunId, int fisNo, bool zorunlu) { } }
    public class frmTartim : Form { public frmTartim(int urunId, decimal fiyat, string ad, bool b) { } }
}
