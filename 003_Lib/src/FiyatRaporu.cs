/*
 * Holds one row on top of Entity with a product name and category plus fifteen decimal price and
 * cost columns, all stored independently.
 */
using Dapper;
namespace Lib
{
    public class FiyatRaporu : Entity
    {
        public string UrunAdi { get; set; }
        public string Kategori { get; set; }
        public decimal TezgahFiyat { get; set; }
        public decimal MasaFiyat { get; set; }
        public decimal PaketFiyat { get; set; }
        public decimal AlisFiyati { get; set; }
        public decimal OzelFiyat2 { get; set; }
        public decimal OzelFiyat3 { get; set; }
        public decimal EkFiyat1 { get; set; }
        public decimal EkFiyat2 { get; set; }
        public decimal EkFiyat3 { get; set; }
        public decimal EkFiyat4 { get; set; }
        public decimal EkFiyat5 { get; set; }
        public decimal EkFiyat6 { get; set; }
        /// <summary>
        /// SonAlis, Maliyet and NetMaliyet are plain stored values that default to zero until set;
        /// nothing here derives them from the prices.
        /// </summary>
        public decimal SonAlis { get; set; }
        public decimal Maliyet { get; set; }
        public decimal NetMaliyet { get; set; }
    }
}
