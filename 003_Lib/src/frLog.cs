/*
 * Entity-derived log record; Kullanici is an int id rather than a name, Tarih is a non-nullable
 * DateTime, and Gon is a bool that starts false.
 */
using System;

namespace Lib
{
    public class frLog : Entity
    {
        public string Detay { get; set; }

        public string Form { get; set; }

        public DateTime Tarih { get; set; }

        public int Kullanici { get; set; }

        public string Islem { get; set; }

        public string Exc { get; set; }

        public string FirmaAdi { get; set; }

        public string LocalIp { get; set; }

        public int SubeId { get; set; }

        public string SubeAdi { get; set; }

        public bool Gon { get; set; }

        public int FirmaId { get; set; }

    }
}
