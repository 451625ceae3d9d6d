/*
 * Carries a statement report: a header with a date range, a name and a balance, over a list of
 * CariFaturaliEkstreModel rows that each hold a date, four decimal amounts, a running Bakiye and
 * ids.
 */
using System;
using System.Collections.Generic;
using Dapper;
namespace Lib
{
    public class CariFaturaliEkstreRaporModel
    {
        public List<CariFaturaliEkstreModel> Ekstre { get; set; }
        public DateTime Baslangic { get; set; }
        public DateTime Bitis { get; set; }
        public string CariAdi { get; set; }
        /// <summary>
        /// Bakiye is a string here, unlike the decimal Bakiye on each row, so the header holds text
        /// rather than a number to compute with.
        /// </summary>
        public string Bakiye { get; set; }
    }


    public class CariFaturaliEkstreModel
    {
        public DateTime Tarih { get; set; }
        public string Aciklama { get; set; }
        /// <summary>
        /// Decimal amounts default to zero, so a row with only SatisTutari set shows zero in the
        /// other three.
        /// </summary>
        public decimal SatisTutari { get; set; }
        public decimal AlisTutari { get; set; }
        public decimal Tahsilat { get; set; }
        public decimal Odeme { get; set; }
        public decimal Bakiye { get; set; }
        public string CariAdi { get; set; }
        public int CariId { get; set; }
        public int FisNo { get; set; }
    }
}
