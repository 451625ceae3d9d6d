/*
 * One Entity row of a UrunAdi with decimal Miktar and Tutar, its Birim, text copies of both
 * numbers, and Bas, Bit and FirmaId.
 */
using System;
using static Lib.StringE;
namespace Lib
{
    public class frZUrunSatisDetaylarMobil : Entity
    {
        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        public int FirmaId { get; set; }
        public string UrunAdi { get; set; }
        public decimal Miktar { get; set; }
        public decimal Tutar { get; set; }
        public string Birim { get; set; }
        public string strTutar { get; set; }
        public string strMiktar { get; set; }
    }
}
