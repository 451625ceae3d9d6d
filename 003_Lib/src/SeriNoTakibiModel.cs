/*
 * Declares SeriNoTakibiModel, a flat row of settable properties with no logic. It pairs production
 * and expiry dates with product text, tepsi and koli barcodes and their integer ids. SatisTarihi
 * is a string rather than a DateTime, unlike UretimTarihi and Skt, so it supports no date
 * arithmetic.
 */
using System;

namespace Lib
{
    public class SeriNoTakibiModel
    {
        public DateTime UretimTarihi { get; set; }
        public DateTime Skt { get; set; }
        public string UrunAdi { get; set; }
        public string UrunKodu { get; set; }
        public string TepsiBarkod { get; set; }
        public string KoliBarkod { get; set; }
        public decimal Miktar { get; set; }
        public string Tipi { get; set; }
        public string Durum { get; set; }
        public string Kategori { get; set; }
        public string AltKategori { get; set; }
        public string Birim { get; set; }
        public int FisNo { get; set; }
        public int FisId { get; set; }
        public int TepsiId { get; set; }
        public int KoliId { get; set; }
        public int UrunId { get; set; }
        public string SatisTarihi { get; set; }
        public bool Ihracat { get; set; }
    }
}
