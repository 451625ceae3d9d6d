/*
 * Declares a plain row with Tarih and Saat as separate DateTime values, a sender name, FisNo and
 * amount, and an Entity row with UrunId, date, integer Miktar, price and FisNo.
 */
using System;
using Dapper;

namespace Lib
{
    public class GelenTransferListModel
    {
        public DateTime Tarih { get; set; }
        public DateTime Saat { get; set; }
        public string Gonderen { get; set; }
        public int FisNo { get; set; }
        public decimal Tutar { get; set; }
    }
    public class frAracSatis:Entity
    {
        public int UrunId { get; set; }
        public DateTime Tarih { get; set; }
        /// <summary>
        /// Miktar is int here, so fractional quantities cannot be stored.
        /// </summary>
        public int Miktar { get; set; }
        public decimal Fiyat { get; set; }
        public int FisNo { get; set; }
    }

}
