/*
 * One Entity row for a Garson: decimal Tutar, int Sayi and decimal Oran, with text forms of Oran
 * and Tutar, plus Bas, Bit and FirmaId.
 */
using System;
using static Lib.StringE;
namespace Lib
{
    public class frZGarsonMobil : Entity
    {
        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        public int FirmaId { get; set; }
        public string Garson { get; set; }
        public decimal Tutar { get; set; }
        public int Sayi { get; set; }
        public decimal Oran { get; set; }
        public string strOran { get; set; }
        public string strTutar { get; set; }
    }
}
