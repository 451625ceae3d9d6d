/*
 * Holds one row of TepsiBarkod and TepsiId with FisNo, FisId and two dates; unset dates stay at
 * DateTime.MinValue.
 */
using System;
using Dapper;
namespace Lib
{
    public class Eslesmeyenler
    {
        public DateTime UretimTarihi { get; set; }
        public string TepsiBarkod { get; set; }
        public int FisNo { get; set; }
        public DateTime FisTarih { get; set; }
        public int TepsiId { get; set; }
        public int FisId { get; set; }
    }
}
