/*
 * Declares three plain data holders: CariSatislariModel pairs a date range with two lists of
 * CariSatislari rows, PaketSipModel pairs a FisNo with a decimal amount, and CariSatislari is one
 * row of ids, quantity, unit, name and amount.
 */
using System;
using System.Collections.Generic;
using Dapper;


namespace Lib
{
    public class CariSatislariModel
    {
        public DateTime Baslangic { get; set; }
        public DateTime Bitis { get; set; }
        public  List<CariSatislari> Hareketler { get; set; }
        public List<CariSatislari> Alislar { get; set; }
    }
    public class PaketSipModel
    {
        public int FisNo { get; set; }
        public decimal Odeme { get; set; }
    }
    public class CariSatislari
    {
        public DateTime Tarih { get; set; }
        public string CariAdi { get; set; }
        public int CariId { get; set; }
        public decimal Miktar { get; set; }
        public string Birim { get; set; }
        public int UrunId { get; set; }
        public string UrunAdi { get; set; }
        public decimal Tutar { get; set; }
        /// <summary>
        /// MiktarString and TutarString sit beside the decimal Miktar and Tutar as separate values;
        /// nothing here keeps each pair in step.
        /// </summary>
        public string MiktarString { get; set; }
        public string Tip { get; set; }
        public string TutarString { get; set; }
    }
}
