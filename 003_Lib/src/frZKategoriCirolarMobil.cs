/*
 * One Entity row of a Kategori with its decimal Tutar and Oran, their text copies, and Bas, Bit
 * and FirmaId.
 */
using System;
using static Lib.StringE;
namespace Lib
{
    public class frZKategoriCirolarMobil : Entity
    {
        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        public int FirmaId { get; set; }
        public string Kategori { get; set; }
        public decimal Tutar { get; set; }
        public decimal Oran { get; set; }
        public string strTutar { get; set; }
        public string strOran { get; set; }
    }
}
