/*
 * Declares two Entity rows keyed by UrunId and SubeId: one with text Tip, TipDetay, Kod and Ad
 * columns, and one with three decimal prices plus category and name text.
 */
using Dapper;

namespace Lib
{
    public class frSubeKodsuzList : Entity
    {
        public int UrunId { get; set; }
        public string Tip { get; set; }
        public string TipDetay { get; set; }
        public string Kod { get; set; }
        public string Ad { get; set; }
        public int SubeId { get; set; }
        public string SubeAdi { get; set; }
    }
    public class frSubeFiyat : Entity
    {
        public int UrunId { get; set; }
        public decimal TezgahFiyat { get; set; }
        public decimal MasaFiyat { get; set; }
        public decimal PaketFiyat { get; set; }
        /// <summary>
        /// SubeId and SubeAdi are both present and set independently; nothing here keeps them
        /// matching.
        /// </summary>
        public int SubeId { get; set; }
        public string Kategori { get; set; }
        public string AltKategori { get; set; }
        public string UrunAdi { get; set; }
        public string UrunKodu { get; set; }

        public string SubeAdi { get; set; }
    }
}
