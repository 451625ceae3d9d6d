/*
 * One Entity row of a Paketci with an int Sayi, decimal Tutar, Nakit and Kart, text copies of all
 * three decimals, and Bas, Bit and FirmaId.
 */
using System;
using static Lib.StringE;
namespace Lib
{
    public class frZPaketciRaporuMobil : Entity
    {
        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        public int FirmaId { get; set; }
        public string Paketci { get; set; }
        public int Sayi { get; set; }
        public decimal Tutar { get; set; }
        public decimal Nakit { get; set; }
        public decimal Kart { get; set; }
        public string strTutar { get; set; }
        public string strNakit { get; set; }
        public string strKart { get; set; }
    }
}
