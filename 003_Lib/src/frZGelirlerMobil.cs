/*
 * One Entity row of a Tip text with decimal Oran and Tutar, an int SiraNo, text copies of both
 * decimals, and Bas, Bit and FirmaId.
 */
using System;
using static Lib.StringE;
namespace Lib
{
    public class frZGelirlerMobil : Entity
    {
        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        public int FirmaId { get; set; }
        public string Tip { get; set; }
        public decimal Oran { get; set; }
        public decimal Tutar { get; set; }
        public int SiraNo { get; set; }
        public string strOran { get; set; }
        public string strTutar { get; set; }
    }
    /// <summary>
    /// Unlike the other row types, this one does not derive from Entity and has no Bas, Bit or
    /// FirmaId. nakitYuzde and kartYuzde are ints, while Nakit, Kart and Toplam are decimals with
    /// string copies.
    /// </summary>
    public class frZNakitKartMobil
    {
        public decimal Nakit { get; set; }
        public decimal Kart { get; set; }
        public string strNakit { get; set; }
        public string strKart { get; set; }
        public decimal Toplam { get; set; }
        public string strToplam { get; set; }
        public int nakitYuzde { get; set; }
        public int kartYuzde { get; set; }
    }
}
