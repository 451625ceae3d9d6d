/*
 * Declares two Entity rows keyed by CariId and SubeId: one with Borc, Alacak and Bakiye plus text
 * SeriNo and SiraNo, the other with SatisTutari, AlisTutari, Tahsilat, Odeme and Bakiye.
 */
using System;
using Dapper;

namespace Lib
{
    public class frCariEkstre :Entity
    {
        public DateTime Tarih { get; set; }
        public string Aciklama { get; set; }
        public decimal Borc { get; set; }
        public decimal Alacak { get; set; }
        /// <summary>
        /// Bakiye is stored, not computed from Borc and Alacak here, so a running balance must be
        /// filled in by whatever builds the rows.
        /// </summary>
        public decimal Bakiye { get; set; }
        public string SeriNo { get; set; }
        public string SiraNo { get; set; }
        public int CariId { get; set; }
        public int SubeId { get; set; }
    }

    public class frCariFaturaliEkstre : Entity
    {
        public DateTime Tarih { get; set; }
        public string Aciklama { get; set; }
        public decimal SatisTutari { get; set; }
        public decimal AlisTutari { get; set; }
        public decimal Tahsilat { get; set; }
        public decimal Odeme { get; set; }
        public decimal Bakiye { get; set; }
        public int CariId { get; set; }
        public int SubeId { get; set; }
    }
}
