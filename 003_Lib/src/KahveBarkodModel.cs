/*
 * Flat record for one item; Miktar and Ilaveler are strings here, unlike the decimal and list
 * forms used in other models, so they must be formatted before being stored.
 */
namespace Lib
{
    public class KahveBarkodModel
    {
        public string UrunAdi { get; set; }
        public string Musteri { get; set; }
        public decimal Fiyat { get; set; }
        public int FisNo { get; set; }
        public int FisId { get; set; }
        public string Miktar { get; set; }
        public string Ilaveler { get; set; }
        public string Kasiyer { get; set; }
        public string TumSatir { get; set; }
        public string Aciklama { get; set; }
        public string SalonMasa { get; set; }
    }
}
