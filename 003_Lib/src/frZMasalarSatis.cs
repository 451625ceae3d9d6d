/*
 * One Entity row of a Masa name with an int Sayi, a decimal Toplam and its text copy, plus Bas,
 * Bit and FirmaId.
 */
using System;
using static Lib.StringE;
namespace Lib
{
    public class frZMasalarSatis : Entity
    {
        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        public int FirmaId { get; set; }
        public int Sayi { get; set; }
        public string Masa { get; set; }
        public decimal Toplam { get; set; }
        public string strToplam { get; set; }
    }
}
