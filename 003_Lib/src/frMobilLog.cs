/*
 * Entity-derived log record with the same text fields as frLog but without Kullanici, LocalIp or
 * Gon; Tarih is a non-nullable DateTime.
 */
using System;

namespace Lib
{
    public class frMobilLog:Entity
    {
        public DateTime Tarih { get; set; }
        public int FirmaId { get; set; }
        public int SubeId { get; set; }
        public string FirmaAdi { get; set; }
        public string SubeAdi { get; set; }
        public string Detay { get; set; }
        public string Islem { get; set; }
        public string Form { get; set; }
        public string Exc { get; set; }
    }
}
