/*
 * Entity-derived record of three strings: KullaniciAdi, Parola and FirmaAdi.
 */
namespace Lib
{
    public class dashKullanici:Entity
    {
        public string KullaniciAdi { get; set; }
        public string Parola { get; set; }
        public string FirmaAdi { get; set; }
    }
}
