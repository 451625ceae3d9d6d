/*
 * One Entity row of an amount Tutar at a Tarih, labelled by Tip, MasrafTipi and Aciklama, with
 * text copies of Tutar and Tarih and the Bas, Bit and FirmaId fields.
 */
using System;
using static Lib.StringE;
namespace Lib
{
    public class frZMasrafDetaylarMobil : Entity
    {
        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        public int FirmaId { get; set; }
        public string Tip { get; set; }
        public string Aciklama { get; set; }
        public decimal Tutar { get; set; }
        public string MasrafTipi { get; set; }
        public DateTime Tarih { get; set; }
        public string strTutar { get; set; }
        public string strTarih { get; set; }
    }
}
