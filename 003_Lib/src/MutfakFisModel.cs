/*
 * Flat record for one line that carries several pairs of related fields and bool flags that
 * default to false; nothing here keeps the pairs in step.
 */
using System;
using System.Collections.Generic;

namespace Lib
{
   public class MutfakFisModel
    {
        public int FisId { get; set; }
        public decimal Miktar { get; set; }
        /// <summary>
        /// MiktarStr is not derived from Miktar.
        /// </summary>
        public string MiktarStr { get; set; }
        public string Aciklama { get; set; }
        public string Masa { get; set; }
        public string Salon { get; set; }
        public string SalonMasa { get; set; }
        public string Birim { get; set; }
        public string UrunAdi { get; set; }
        public string Garson { get; set; }
        public int FisNo { get; set; }
        public bool Iptal { get; set; }
        /// <summary>
        /// Yazici and YaziciId, like MasaYaziciAdi and MasaYaziciId, are a name and an id set
        /// separately, so they can disagree.
        /// </summary>
        public string Yazici { get; set; }
        public int YaziciId { get; set; }
        public int UrunId { get; set; }
        public int MasaYaziciId { get; set; }
        public string MasaYaziciAdi { get; set; }
        public string strSatir { get; set; }
        public bool Yazdirildi { get; set; }
        public bool Onaylandi { get; set; }
        public bool FarkliYazici { get; set; }
        public DateTime TarihSimdi { get; set; }

        /// <summary>
        /// Ilaveler holds frFisIlave objects while IlaveliAd is a single string; changing the list
        /// does not update it, and the list is null until assigned.
        /// </summary>
        public List<frFisIlave> Ilaveler { get; set; }
        public string IlaveliAd { get; set; }
    }
}
