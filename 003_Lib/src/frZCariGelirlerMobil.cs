/*
 * One Entity row of a Tutar for a CariAdi at a Tarih, labelled by Tip and Aciklama, with text
 * copies of Tarih and Tutar and the Bas, Bit and FirmaId fields.
 */
using System;
using static Lib.StringE;
namespace Lib
{
    public class frZCariGelirlerMobil : Entity
    {
        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        public int FirmaId { get; set; }
        public string CariAdi { get; set; }
        public decimal Tutar { get; set; }
        public string Aciklama { get; set; }
        public DateTime Tarih { get; set; }
        public string Tip { get; set; }
        public string strTarih { get; set; }
        public string strTutar { get; set; }
    }
}
