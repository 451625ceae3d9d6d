/*
 * Declares a list row with product, unit, barcode, price, category and a Sec flag, and a second
 * row that adds EskiFiyat, its text form EskiFiyatString and Kampanya fields.
 */
using System;
using Dapper;

namespace Lib
{
    public class RafEtiketListModel
    {
        public int UrunId { get; set; }
        public string UrunAdi { get; set; }
        public string Birim { get; set; }
        public int BarkodMiktar { get; set; }
        public string Barkod { get; set; }
        public decimal Fiyat { get; set; }
        public string Kategori { get; set; }
        /// <summary>
        /// Sec defaults to false until set.
        /// </summary>
        public bool Sec { get; set; }
    }
    public class RafEtiketBaski
    {
        public string UrunAdi { get; set; }
        public string Birim { get; set; }
        public string Barkod { get; set; }
        public decimal Fiyat { get; set; }
        public decimal EskiFiyat { get; set; }
        /// <summary>
        /// EskiFiyatString is kept separately from EskiFiyat; nothing here formats one from the
        /// other.
        /// </summary>
        public string EskiFiyatString { get; set; }
        public bool Kampanya { get; set; }
        public DateTime KampanyaBitisTarihi { get; set; }
        /// <summary>
        /// KampanyaBitisTarihiGoster is a separate flag beside KampanyaBitisTarihi, whose default
        /// is DateTime.MinValue.
        /// </summary>
        public bool KampanyaBitisTarihiGoster { get; set; }

    }
}
