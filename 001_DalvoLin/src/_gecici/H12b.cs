// TEMPORARY build placeholders: each is replaced by the real class, and this file deleted, by the issue that writes it.
using System; using System.Collections.Generic; using System.Windows.Forms; using Lib;
namespace DalvoLin
{
    public class frmUretimBarkod : Form { public void TartimYakala(decimal d) { } public void TepsiMiktarYakala(decimal d) { } }
    public class frmKolile : Form { public void BarkodYakala(string s) { } }
    public class frmKioskBilgi : Form { public frmKioskBilgi(int a, string b, string c, string d, string e, string f, string g, string h) { } }
    public class frmKioskCariEkle : Form { public void AciklamaTetikle(TextBox t, string s) { } }
    public class frmMusteriEkrani : Form { public void LabelTazele() { } public void FisTetikle(int fisNo) { } }
}
