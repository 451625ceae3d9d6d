/*
 * Holds one dated row with a decimal Tutar and two text fields, Aciklama and Tip.
 */
using System;
using Dapper;
namespace Lib
{
    public class MasrafEkstre
    {
        public DateTime Tarih { get; set; }
        public decimal Tutar { get; set; }
        public string Aciklama { get; set; }
        public string Tip { get; set; }
    }
}
