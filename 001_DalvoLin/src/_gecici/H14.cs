// TEMPORARY build placeholders: each is replaced by the real class, and this file deleted, by the issue that writes it.
using System; using System.Collections.Generic; using System.Windows.Forms; using Lib;
namespace DalvoLin
{
    public static class Hugin { public static bool Sahte, EAdisyonSahte, Bagli; public static bool Baglan() { return false; } public static bool Gonder(System.Data.SqlClient.SqlConnection con, List<frFis> fis, decimal nakit, decimal kart, decimal isk) { return false; } public static string BelgeIptal() { return ""; } public static string BelgeKapat() { return ""; } public static string ZRapor() { return ""; } public static string XRapor() { return ""; } }
    public class frmPavoSec : Form { public frmPavoSec(int fisNo, List<frFis> l, decimal nakit, decimal kart, decimal isk, bool resmi) { } }
    public class frmPavoMusteri : Form { public frmPavoMusteri(int a, frPavo p, int fisNo, List<frFis> l, decimal nakit, decimal kart, decimal isk) { } }
    public class Dot { public bool Open(string d, string p) { return false; } public bool Print(string t) { return false; } public void Close() { } }
    public static class Cevir { public static byte[] StringToByteArray(string s) { return null; } }
}
