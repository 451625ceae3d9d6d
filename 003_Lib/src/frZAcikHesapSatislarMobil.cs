/*
 * One Entity row of an amount Tutar for a CariAdi and UrunAdi at a Tarih, with Bas, Bit and
 * FirmaId plus the text copies strTarih and strTutar.
 */
using System;
using static Lib.StringE;
namespace Lib
{
    public class frZAcikHesapSatislarMobil : Entity
    {
        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        public int FirmaId { get; set; }
        public string CariAdi { get; set; }
        public decimal Tutar { get; set; }
        public string UrunAdi { get; set; }
        public DateTime Tarih { get; set; }
        public string strTarih { get; set; }
        public string strTutar { get; set; }
    }
}
