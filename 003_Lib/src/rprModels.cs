/*
 * Row types for report lists, each a flat set of auto-properties with no behaviour. Most pair a
 * label with a decimal Tutar or Fiyat. rprIstatistik collects counts and amounts in one object,
 * and KategSatisToplam nests a list of AltKategSatisToplam rows with the same label, amount and
 * percentage fields. Ordering is carried by SiraNo fields in rprGarsonDetaylar,
 * rprCiroOdemeTipleri and KategSatisToplam, but nothing here sorts by them.
 */
using System.Collections.Generic;

namespace Lib
{
    public class rprGarsonDetaylar
    {
        public string Garson { get; set; }
        public int Sayi { get; set; }
        public decimal Tutar { get; set; }
        public int SiraNo { get; set; }
    }

    public class rprMasrafDetaylar
    {
        public string Kullanici { get; set; }
        public string Aciklama { get; set; }
        public decimal Tutar { get; set; }
    }

    public class rprUrunSatisDetaylar
    {
        public string UrunAdi { get; set; }
        public decimal Miktar { get; set; }
        public decimal Tutar { get; set; }
        public string Birim { get; set; }
        /// <summary>
        /// NetTutar is stored beside Tutar, not derived from it.
        /// </summary>
        public decimal NetTutar { get; set; }
    }

    public class rprIkramDetaylar
    {
        public string UrunAdi { get; set; }
        public decimal Fiyat { get; set; }
        public string Aciklama { get; set; }
        public string Kullanici { get; set; }
    }
    /// <summary>
    /// Same four members as rprIkramDetaylar; the two types are not related by inheritance, so code
    /// cannot treat one as the other.
    /// </summary>
    public class rprIptalDetaylar
    {
        public string UrunAdi { get; set; }
        public decimal Fiyat { get; set; }
        public string Aciklama { get; set; }
        public string Kullanici { get; set; }
    }

    public class rprIstatistik
    {
        public int MasaSayi { get; set; }
        public int PaketSayi { get; set; }
        public int IkramSayi { get; set; }
        public int IptalSayi { get; set; }
        /// <summary>
        /// YuzdeIsk and TutarIsk, like the other totals, are stored values; the counts are ints and
        /// the amounts decimals, all starting at zero.
        /// </summary>
        public decimal YuzdeIsk { get; set; }
        public decimal TutarIsk { get; set; }
        public decimal IkramTutar { get; set; }
        public decimal IptalTutar { get; set; }
        public int AcikMasaPaket { get; set; }
        public decimal AcikMasaPaketTutar { get; set; }
        public decimal VeresiyeToplam { get; set; }
        public decimal CariTransferToplam { get; set; }
    }

    public class rprVeresiyeDetaylar
    {
        public string CariAdi { get; set; }
        public decimal Tutar { get; set; }
    }

    public class rprCiroOdemeTipleri
    {
        public string OdemeTipi { get; set; }
        public decimal Tutar { get; set; }
        public int CariId { get; set; }
        public int SiraNo { get; set; }
    }

    public class rprMutfakModel
    {
        public string UrunAdi { get; set; }
        public decimal Miktar { get; set; }
        public string Garson { get; set; }
        public string Masa { get; set; }
        public string Salon { get; set; }
        public string Aciklama { get; set; }
        public string Birim { get; set; }
        public int FisNo { get; set; }
    }

    public class KategSatisToplam
    {
        public string Kategori { get; set; }
        public decimal Tutar { get; set; }
        /// <summary>
        /// Yuzde is stored, not computed from Tutar, and AltKategToplamlar is null until assigned.
        /// </summary>
        public decimal Yuzde { get; set; }
        public List<AltKategSatisToplam> AltKategToplamlar { get; set; }
        public int SiraNo { get; set; }
    }

    public class AltKategSatisToplam
    {
        public string Kategori { get; set; }
        public decimal Tutar { get; set; }
        public decimal Yuzde { get; set; }
    }
}
