/*
 * Declares six independent data shapes: a per-category amount and quantity row with ratios, two
 * Entity rows for received and sent documents, an Entity search row with stock and price, a
 * document line, and a party with registry, tax and contact fields. None holds logic; values stay
 * at type defaults until set.
 */
using System;
using Dapper;

namespace Lib
{
    public class KategorizeOranlar
    {
        public string Kategori { get; set; }
        public decimal Tutar { get; set; }
        public decimal Miktar { get; set; }
        /// <summary>
        /// TutarOran and MiktarOran are stored beside Tutar and Miktar, not computed from them, so
        /// this class does not keep them consistent.
        /// </summary>
        public decimal TutarOran { get; set; }
        public decimal MiktarOran { get; set; }
        public int UrunId { get; set; }
        public decimal Maliyet { get; set; }
        public decimal OzelFiyat1 { get; set; }
    }
    public class frGelenEfat : Entity
    {
        public string GuidNo { get; set; }
        public string FatNo { get; set; }
        public string DurumAciklama { get; set; }
        public string DurumKodu { get; set; }
        public DateTime Tarih { get; set; }
        public string Cari { get; set; }
        public decimal Tutar { get; set; }
        public string Pk { get; set; }
        public string KaynakVN { get; set; }
        public string HedefVN { get; set; }
    }

    public class frGidenEfat : Entity
    {
        public string Cari { get; set; }
        public string FatNo { get; set; }
        public decimal Tutar { get; set; }
        public DateTime Tarih { get; set; }
    }

    public class BarkodListeModel : Entity
    {
        public string UrunAdi { get; set; }
        public string Birim { get; set; }
        public string Kategori { get; set; }
        public decimal Stok { get; set; }
        public string Barkod { get; set; }
        public decimal TezgahFiyat { get; set; }
        /// <summary>
        /// AramaMetni is an ordinary settable string, separate from UrunAdi and Barkod; nothing
        /// here builds it from them.
        /// </summary>
        public string AramaMetni { get; set; }
    }
    public class EFatSatir
    {
        public int Id { get; set; }
        public decimal Miktar { get; set; }
        /// <summary>
        /// Kdv is an int while Fiyat and Miktar are decimal, so it holds whole numbers only.
        /// </summary>
        public int Kdv { get; set; }
        public string HizmetAdi { get; set; }
        public decimal Fiyat { get; set; }
    }
    public class EFatTaraf
    {
        public string TicaretSicilNo { get; set; }
        public string MersisNo { get; set; }
        public string VN { get; set; }
        public string VD { get; set; }
        public string Unvan { get; set; }
        public string Sehir { get; set; }
        public string Ilce { get; set; }
        public string Adres { get; set; }
        public string Telefon { get; set; }
        public string Mail { get; set; }
    }

}
