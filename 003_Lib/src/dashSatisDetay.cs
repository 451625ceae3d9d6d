/*
 * Entity-derived record of decimal amounts tagged with KullaniciId and Tarih; each defaults to
 * zero and none is computed from another, so nothing checks one group of totals against another.
 */
using System;

namespace Lib
{
    public class dashSatisDetay:Entity
    {
        public int KullaniciId { get; set; }
        public decimal Nakit { get; set; }
        public decimal KK { get; set; }
        public decimal Diger { get; set; }
        public decimal Tezgah { get; set; }
        public decimal Masa { get; set; }
        public decimal Paket { get; set; }
        public decimal AcikHesap { get; set; }
        public decimal Masraf { get; set; }
        public decimal Ikram { get; set; }
        public decimal Iptal { get; set; }
        public decimal Iskonto { get; set; }
        public decimal AcikMasa { get; set; }
        public DateTime Tarih { get; set; }
    }
}
