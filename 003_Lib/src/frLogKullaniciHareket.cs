/*
 * Declares two row shapes sharing nine fields: KullaniciHareketleri is a plain row that also
 * carries Sube and Kullanici names, while frKullaniciLog derives from Entity and has no name
 * fields.
 */
using System;
using Dapper;

namespace Lib
{
    public class KullaniciHareketleri
    {
        public string Sube { get; set; }
        public string Kullanici { get; set; }
        public int KullaniciId { get; set; }
        public string Tablo { get; set; }
        public string Islem { get; set; }
        public DateTime Tarih { get; set; }
        /// <summary>
        /// LocalIp is a plain string, so no address format is checked here.
        /// </summary>
        public string LocalIp { get; set; }
        public int TabloId { get; set; }
        public string PcAdi { get; set; }
        public string PcKullanici { get; set; }
        public int SubeId { get; set; }
    }

    /// <summary>
    /// Holds the same nine fields as KullaniciHareketleri without Sube and Kullanici, so converting
    /// from it drops the names and converting to it needs them looked up.
    /// </summary>
    public class frKullaniciLog :Entity
    {
        public int KullaniciId { get; set; }
        public string Tablo { get; set; }
        public string Islem { get; set; }
        public DateTime Tarih { get; set; }
        public string LocalIp { get; set; }
        public int TabloId { get; set; }
        public string PcAdi { get; set; }
        public string PcKullanici { get; set; }
        public int SubeId { get; set; }
    }
}
