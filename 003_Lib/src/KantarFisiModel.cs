/*
 * Flat line-item record; Tutar is stored, not computed from Miktar and Fiyat, and Parca is a
 * separate int.
 */
namespace Lib
{
    public class KantarFisiModel
    {
        public string UrunAdi { get; set; }
        public string Birim { get; set; }
        public decimal Miktar { get; set; }
        public int Parca { get; set; }
        public decimal Fiyat { get; set; }
        public decimal Tutar { get; set; }
    }
}
