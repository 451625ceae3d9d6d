/*
 * Holds one Entity record with ids, three dates, an amount and a number, followed by a separate
 * group of text names plus Odenen and KalanGun.
 */
using System;
using Dapper;
namespace Lib
{ 
    public class frCek : Entity
    {
        public int DurumId { get; set; }
        public int TipId { get; set; }
        public int CariId { get; set; }
        public int BankaId { get; set; }
        /// <summary>
        /// The three DateTime fields default to DateTime.MinValue when unset, so an empty CiroTarih
        /// cannot be told apart from that date.
        /// </summary>
        public DateTime VadeTarih { get; set; }
        public DateTime CiroTarih { get; set; }
        public decimal Tutar { get; set; }
        public string Keside { get; set; }
        public int Numara { get; set; }
        public string AlinanBanka { get; set; }
        public string AlinanSube { get; set; }
        public int CiroCariId { get; set; }
        public DateTime AlinanTarih { get; set; }
        public int SubeId { get; set; }

        /// <summary>
        /// These fields repeat, as text, what the id fields above point to, such as Banka beside
        /// BankaId; nothing here keeps them in step.
        /// </summary>
        public string Banka { get; set; }
        public string CariAdi { get; set; }
        public string CiroEdilen { get; set; }
        public string Durum { get; set; }
        public decimal Odenen { get; set; }
        public int KalanGun { get; set; }

    }

    
}
