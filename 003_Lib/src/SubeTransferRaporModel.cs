/*
 * Holds one flat row with date, FisNo, product, unit, category, amounts, source, target and user
 * text, the integer ids for those names, and a KdvDahil flag.
 */
using System;
using Dapper;
namespace Lib
{
    public class SubeTransferRaporModel
    {
        public DateTime Tarih { get; set; }
        public int FisNo { get; set; }
        public string Aciklama { get; set; }
        public string UrunAdi { get; set; }
        public string Birim { get; set; }
        public string Kategori { get; set; }
        public decimal Miktar { get; set; }
        public decimal Fiyat { get; set; }
        public decimal Tutar { get; set; }
        public string Kaynak { get; set; }
        public string Hedef { get; set; }
        public string Kullanici { get; set; }
        public string Seri { get; set; }
        public string Sira { get; set; }
        public bool KdvDahil { get; set; }
        /// <summary>
        /// Each name property has a matching id property; nothing here keeps a name and its id
        /// consistent, so both must be set together.
        /// </summary>
        public int KaynakCariId { get; set; }
        public int HedefCariId { get; set; }
        public int UrunId { get; set; }
        public int BirimId { get; set; }
        public int FisId { get; set; }
        public int KullaniciId { get; set; }
        public int KategoriId { get; set; }
    }
}
