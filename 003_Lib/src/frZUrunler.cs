/*
 * One Entity row of a product, given by UrunId and UrunAdi with its Kategori, decimal Fiyat and
 * Stok and their text copies, plus Bas, Bit and FirmaId.
 */
using System;
using static Lib.StringE;
namespace Lib
{
    public class frZUrunler : Entity
    {
        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        public int FirmaId { get; set; }
        public int UrunId { get; set; }
        public string UrunAdi { get; set; }
        public decimal Fiyat { get; set; }
        public string Kategori { get; set; }
        public decimal Stok { get; set; }
        public string strFiyat { get; set; }
        public string strStok { get; set; }
    }
}
