/*
 * Declares two row types: StokEkstreModel, a dated movement with quantity, piece count, price,
 * amount and source and target names with their ids, and VadesiYaklasanFatura, an id, name,
 * amount, due date and day count.
 */
using System;
using Dapper;

namespace Lib
{
    public class StokEkstreModel
    {
        public string Islem { get; set; }
        public decimal Miktar { get; set; }
        public int Parca { get; set; }
        public decimal Fiyat { get; set; }
        public decimal Tutar { get; set; }
        public string Hedef { get; set; }
        public string Kaynak { get; set; }
        public string Seri { get; set; }
        public string Sira { get; set; }
        public DateTime Tarih { get; set; }
        public int KaynakCariId { get; set; }
        public int HedefCariId { get; set; }

    }

    public class VadesiYaklasanFatura
    {
        public int FaturaId { get; set; }
        public string Cari { get; set; }
        public decimal Tutar { get; set; }
        public DateTime Vade { get; set; }
        /// <summary>
        /// KalanGun is stored, not computed from Vade, so it is only as current as whatever set it.
        /// </summary>
        public int KalanGun { get; set; }
    }
}
