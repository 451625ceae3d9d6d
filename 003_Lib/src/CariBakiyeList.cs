/*
 * Report and document payload classes with no behaviour of their own. rprZModel gathers decimal
 * totals alongside lists of row types such as rprCiroOdemeTipleri, KategSatisToplam and
 * rprVeresiyeDetaylar. CariEkstreModel, UretimEmriRaporModel and TahsilatTediyeModel each pair a
 * date range or a date with lists of row classes defined below. No total is computed from its rows
 * here, so whoever fills a model must keep sums and detail lists consistent, and every list stays
 * null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Lib
{
    public class HaftaSatisChart
    {
        public int Sira { get; set; }
        public string GunAdi { get; set; }
        /// <summary>
        /// Tutar is a string here, unlike the decimal amounts in the other row types, so callers
        /// must format it before storing and parse it before any arithmetic.
        /// </summary>
        public string Tutar { get; set; }
    }
    public class rprBesinOgeTablosuModel
    {
        public List<frBesinOgeTablosu> BesinOgeTablosu { get; set; }
    }
    public class rprZModel
    {
        public string pieRenkler { get; set; }
        public List<HaftaSatisChart> HaftaSatisChart { get; set; }
        public List<rprCiroOdemeTipleri> OdemeTipleriCirolar { get; set; }
        public rprIstatistik Istatistikler { get; set; }
        /// <summary>
        /// CariTransferler, VeresiyeDetaylar and TransferDetaylar share the rprVeresiyeDetaylar row
        /// type, so a row itself does not say which list it came from.
        /// </summary>
        public List<rprVeresiyeDetaylar> CariTransferler { get; set; }
        public decimal TezgahTutar { get; set; }
        public decimal MasaTutar { get; set; }
        public decimal PaketTutar { get; set; }
        public decimal CariGelir { get; set; }
        public decimal CariGider { get; set; }
        public decimal NakitSatis { get; set; }
        public decimal KKSatis { get; set; }
        /// <summary>
        /// ToplamTutar and the other decimals default to zero and are set independently; nothing
        /// here sums TezgahTutar, MasaTutar and PaketTutar into it.
        /// </summary>
        public decimal ToplamTutar { get; set; }
        public decimal MasrafToplam { get; set; }
        public decimal KasaGelir { get; set; }
        public decimal KasaGider { get; set; }
        public decimal IlaveToplam { get; set; }
        public List<rprMasrafDetaylar> MasrafDetaylar { get; set; }
        public List<KategSatisToplam> KategoriCirolar { get; set; }
        public List<rprIkramDetaylar> IkramDetaylar { get; set; }
        public List<rprIptalDetaylar> IptalDetaylar { get; set; }
        public List<rprGarsonDetaylar> GarsonDetaylar { get; set; }
        public List<rprUrunSatisDetaylar> UrunSatisDetaylar { get; set; }
        public List<rprVeresiyeDetaylar> VeresiyeDetaylar { get; set; }
        public List<rprVeresiyeDetaylar> TransferDetaylar { get; set; }
        public List<PosIslemDetayModel> PosIslemDetaylari { get; set; }
        /// <summary>
        /// PosTransferler uses the same PosIslemDetayModel row type as PosIslemDetaylari.
        /// </summary>
        public List<PosIslemDetayModel> PosTransferler { get; set; }
        public List<ZCariGelirler> CariGelirler { get; set; }
        public List<ZCariGiderler> CariGiderler { get; set; }
        public decimal SatisTutari { get; set; }
        public decimal TahsilatTutari { get; set; }

    }

    public class CariBakiyeList
    {
        public List<frCari> Cariler { get; set; }
        public DateTime Tarih { get; set; }
    }

    public class CariEkstreModel
    {
        public DateTime Baslangic { get; set; }
        public DateTime Bitis { get; set; }
        public string CariAdi { get; set; }
        /// <summary>
        /// Bakiye is text here, while each CariHareket row carries a decimal Bakiye with a separate
        /// string form.
        /// </summary>
        public string Bakiye { get; set; }
        public List<CariHareket> Hareketler { get; set; }
        public List<EkstreUrunGrupList> Toplamlar { get; set; }
        /// <summary>
        /// Toplamlar and OdemeTahsilatToplamlar share the EkstreUrunGrupList row type.
        /// </summary>
        public List<EkstreUrunGrupList> OdemeTahsilatToplamlar { get; set; }
    }

    public class UretimEmriRaporModel
    {
        public DateTime Tarih { get; set; }
        public List<Tarifler> Tarifler { get; set; }
        public List<UretimEmriList> HammaddeDetaylar { get; set; }
        /// <summary>
        /// HammaddeDetaylar and UretilecekDetaylar use the same UretimEmriList row; its SonrakiStok
        /// is stored, not computed from OncekiStok and Miktar.
        /// </summary>
        public List<UretimEmriList> UretilecekDetaylar { get; set; }
    }

    public class Tarifler
    {
        public string UrunAdi { get; set; }
        public string Tarif { get; set; }
    }

    public class UretimEmriList
    {
        public int UrunId { get; set; }
        public string Hammadde { get; set; }
        public decimal Miktar { get; set; }
        public string Birim { get; set; }
        public decimal OncekiStok { get; set; }
        public decimal SonrakiStok { get; set; }
    }

    public class TahsilatTediyeSatirModel
    {
        public DateTime Tarih { get; set; }
        public string Cari { get; set; }
        public string Hedef { get; set; }
        public string Aciklama { get; set; }
        public decimal Tutar { get; set; }
    }
    public class TahsilatTediyeModel
    {
        /// <summary>
        /// The five lists all use TahsilatTediyeSatirModel rows, so a row's meaning comes from the
        /// list that holds it.
        /// </summary>
        public List<TahsilatTediyeSatirModel> NakitTahsilatlar { get; set; }
        public List<TahsilatTediyeSatirModel> NakitTediyeler { get; set; }
        public List<TahsilatTediyeSatirModel> BankaTahsilatlar { get; set; }
        public List<TahsilatTediyeSatirModel> BankaTediyeler { get; set; }
        public List<TahsilatTediyeSatirModel> NakitSatislar { get; set; }
        public DateTime Baslangic { get; set; }
        public DateTime Bitis { get; set; }
        public decimal NakitDevir { get; set; }
        public decimal NakitGelir { get; set; }
        public decimal NakitGider { get; set; }
        public decimal NakitBakiye { get; set; }
        public decimal BankaDevir { get; set; }
        public decimal BankaGelir { get; set; }
        public decimal BankaGider { get; set; }
        /// <summary>
        /// Each Bakiye is stored independently of its Devir, Gelir and Gider values; the class does
        /// not compute one from the others.
        /// </summary>
        public decimal BankaBakiye { get; set; }
    }

    public class EkstreUrunGrupList
    {
        public string UrunAdi { get; set; }
        public decimal Miktar { get; set; }
        public decimal Iade { get; set; }
        public decimal Tutar { get; set; }
    }
    public class CariFaturaModel
    {
        public int CariId { get; set; }

        public int UrunId { get; set; }

        public decimal SatisFiyat { get; set; }

        public decimal Tutar { get; set; }

        public decimal Miktar { get; set; }

        public int FisNo { get; set; }

        public string UrunAdi { get; set; }

        public string Birim { get; set; }

        public string CariAd { get; set; }

        public string CariUnvan { get; set; }

        public string VD { get; set; }

        public string VN { get; set; }

        public string FaturaAdresi { get; set; }

        public string Il { get; set; }

        public string Ilce { get; set; }

        public decimal SatisTutari { get; set; }

        /// <summary>
        /// Each Kdv field has a matching Toplam field; all are plain decimals that start at zero,
        /// and none is derived from SatisTutari, KdvsizFiyat or the others here.
        /// </summary>
        public decimal Kdv1 { get; set; }

        public decimal Kdv8 { get; set; }

        public decimal Kdv18 { get; set; }

        public decimal Kdv1Toplam { get; set; }

        public decimal Kdv8Toplam { get; set; }

        public decimal Kdv18Toplam { get; set; }

        public decimal KdvsizFiyat { get; set; }

        public decimal SatisTutariKdvHaric { get; set; }

        public decimal KdvTutari { get; set; }

        public decimal KdvEklenmisFiyat { get; set; }

        /// <summary>
        /// busayfanin is a plain flag that defaults to false.
        /// </summary>
        public bool busayfanin { get; set; }
    }

    public class CariHareket
    {
        public int FaturaDetayId { get; set; }
        public int KasaHareketId { get; set; }
        public DateTime Tarih { get; set; }
        /// <summary>
        /// TarihString, BorcString, AlacakString and BakiyeString are separate text forms of the
        /// date and decimal fields; changing a value does not update its string.
        /// </summary>
        public string TarihString { get; set; }
        public decimal Borc { get; set; }
        public string BorcString { get; set; }
        public decimal Alacak { get; set; }
        public string AlacakString { get; set; }
        public decimal Bakiye { get; set; }
        public string BakiyeString { get; set; }
        public string Aciklama { get; set; }
        public string UrunAdi { get; set; }
        public string Birim { get; set; }
        public string AltCari { get; set; }
        public decimal Miktar { get; set; }
        public decimal Fiyat { get; set; }
        public decimal Tutar { get; set; }
        public decimal KdvTutari { get; set; }
        /// <summary>
        /// KdvOrani is an int while KdvTutari and KdvliTutar are decimals, and KdvDahil is only a
        /// flag; no field here is recalculated from the others.
        /// </summary>
        public int KdvOrani { get; set; }
        public bool KdvDahil { get; set; }
        public string SeriNo { get; set; }
        public string SiraNo { get; set; }
        public int Sira { get; set; }
        public int Parca { get; set; }
        public int BirimId { get; set; }
        public int UrunId { get; set; }
        public int FaturaId { get; set; }
        public int CariId { get; set; }
        public int Tip { get; set; }
        public int KasaHareketTipi { get; set; }
        public bool Iade { get; set; }
        public int CekTipId { get; set; }
        public bool IsGiris { get; set; }
        public int FisNo { get; set; }
        public decimal KdvliTutar { get; set; }
    }
}
