/*
 * One Entity row of a UrunAdi under a Tip text, with its decimal Miktar and text copy, plus Bas,
 * Bit and FirmaId.
 */
using System;
using static Lib.StringE;
namespace Lib
{
    public class frZStokHareket : Entity
    {
        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        public int FirmaId { get; set; }
        public string Tip { get; set; }
        public string UrunAdi { get; set; }
        public decimal Miktar { get; set; }
        public string strMiktar { get; set; }
    }
}
