/*
 * The same shape as frZCariGelirlerMobil without Tip: a CariAdi, Tutar, Aciklama and Tarih, their
 * text copies, and Bas, Bit and FirmaId.
 */
using System;
using static Lib.StringE;
namespace Lib
{
    public class frZCariGiderlerMobil : Entity
    {
        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        public int FirmaId { get; set; }
        public string CariAdi { get; set; }
        public decimal Tutar { get; set; }
        public string Aciklama { get; set; }
        public DateTime Tarih { get; set; }
        public string strTarih { get; set; }
        public string strTutar { get; set; }
    }
}
