/*
 * Declares two Entity rows: one with hkId, person name, wage data, month id and text, and decimal
 * Tahakkuk, NakitOdeme, BankaOdeme and Kalan; the other with CariId, AyId, Tahakkuk, Odeme,
 * BankaId and BankaOdeme.
 */
using System;
using Dapper;

namespace Lib
{
    public class PersonelHakedisModel : Entity
    {
       public int hkId { get; set; }
       public DateTime Tarih { get; set; }
       public string Personel { get; set; }
       public decimal Maas { get; set; }
       public string MaasTipi { get; set; }
       public int AyId { get; set; }
       public string Ay { get; set; }
       public decimal Tahakkuk { get; set; }       
        public decimal NakitOdeme { get; set; }
        public decimal BankaOdeme { get; set; }
        /// <summary>
        /// Kalan is stored rather than computed from Tahakkuk minus the two payments, so it
        /// reflects whatever set it.
        /// </summary>
        public decimal Kalan { get; set; }
        public string BakiyeAciklama { get; set; }

    }

    public class frPersonelHakedis : Entity
    {
        public DateTime Tarih { get; set; }
        public int AyId { get; set; }
        public int CariId { get; set; }
        public decimal Tahakkuk { get; set; }
        public decimal Odeme { get; set; }
        public int BankaId { get; set; }
        public decimal BankaOdeme { get; set; }
    }
}
