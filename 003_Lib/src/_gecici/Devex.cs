// TEMPORARY build placeholders: replaced by the real members, and this file deleted, by the DalvoLin start issue.
using System; using System.Windows.Forms;
namespace Lib
{
    public partial class Devex
    {
        public static string MusteriHizmetleri = "";
        public static void HesapAlDovizGridHesapla() { }
        public static bool MusteriEkraniVarmi() { return false; }
        public static void MusteriEkrani() { }
        public static string cekUrunFiyat(decimal d) { return ""; }
        public static System.Drawing.Point Konumla() { return default; }
        public static void KuverKontrol(int masaId) { }
        public static void Combo(object c, DoldurTipi t, object x = null) { }
        public static void ComboEdit(object c, DoldurTipi t) { }
        public static void Dec_KeyPress(object sender, KeyPressEventArgs e) { }
        public static void TxtSec(object s, EventArgs e, object t) { }
        public static void TxtSifirYap(object t) { }
        public static void DevexDuzenKaydet(object v, string ad) { }
        public static bool DevexDuzenYukle(object v, string ad) { return false; }
        public static void DevexGeriYukle(object v) { }
        public static void DevexYedekle(object v) { }
        public static void DevexYerlesimiSifirla(object v, string ad) { }
    }
}
