/*
 * Declares data shapes of the Lib namespace as plain classes whose only members are
 * auto-properties, with no methods, validation or initializers. Classes that derive from Entity
 * carry whatever Entity defines on top of their own properties. FaturaListeModel extends frFatura
 * the same way, so it is itself an frFatura. Some types nest others: TepsiBarkodModel holds a list
 * of frBesinOgeTablosu, StokHareketModel two lists of CariSatislari, and FaturaDetayDuzen frFatura
 * and frFaturaDetay values. Until a caller sets them, strings and lists are null, numbers zero,
 * flags false and dates DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace Lib
{
    /// <summary>
    /// Pairs text with numeric keys: UrunAdi and Hedef are strings beside UrunId and HedefCariId.
    /// Nothing here keeps a name matched to its id, so whoever fills a row must set both.
    /// </summary>
    public class PosIslemDetayModel
    {
        public DateTime Tarih { get; set; }
        public string Islem { get; set; }
        public string UrunAdi { get; set; }
        /// <summary>
        /// Miktar and Fiyat are stored, but no product of the two is kept in this class.
        /// </summary>
        public decimal Miktar { get; set; }
        public decimal Fiyat { get; set; }
        public string Hedef { get; set; }
        public int UrunId { get; set; }
        public int HedefCariId { get; set; }
        public int IslemId { get; set; }
        public int FisNo { get; set; }
    }

    /// <summary>
    /// Kaynak and Hedef are free strings rather than ids, so a row from this type alone carries
    /// names only and no key to join on.
    /// </summary>
    public class PosKasaListModel
    {
        public DateTime Tarih { get; set; }
        public string Kaynak { get; set; }
        public string Hedef { get; set; }
        public decimal Tutar { get; set; }
        public string Aciklama { get; set; }
    }

    /// <summary>
    /// Tutar is a single decimal next to the Yuzde flag. The class neither checks nor combines
    /// them, so how Yuzde changes the reading of Tutar is left to the code that consumes a row.
    /// </summary>
    public class frFisIskonto : Entity
    {
        public int FisNo { get; set; }
        public decimal Tutar { get; set; }
        public bool Yuzde { get; set; }
        public int SubeId { get; set; }

        /// <summary>
        /// Gon is a plain bool that starts false on a new instance. frFisIskonto, frSevkiyat,
        /// frUretim, frSayim and frFatura each declare a Gon flag of this same shape.
        /// </summary>
        public bool Gon { get; set; }
    }

    /// <summary>
    /// Fiyat, Miktar and Tutar are three independent decimals, and Tutar is not computed from the
    /// other two. A row with Fiyat 2.5 and Miktar 4 holds Tutar 0 until someone sets it to 10.
    /// </summary>
    public class PosSatisListModel
    {
        public int UrunId { get; set; }
        public string UrunAdi { get; set; }
        public string UrunKodu { get; set; }
        public int BirimId { get; set; }
        public string Birim { get; set; }
        public string Kategori { get; set; }
        public string AltKategori { get; set; }
        public decimal Fiyat { get; set; }
        public decimal Miktar { get; set; }
        public decimal Tutar { get; set; }
    }

    public class TepsiBarkodModel
    {
        public string UrunAdi { get; set; }
        public string UrunAdiEng { get; set; }
        public string Gs1 { get; set; }
        /// <summary>
        /// Miktar is a decimal while MiktarBirimli and Birim are separate strings. Nothing derives
        /// the string from the number, so changing Miktar alone leaves MiktarBirimli as it was.
        /// </summary>
        public decimal Miktar { get; set; }
        public string MiktarBirimli { get; set; }
        public string Birim { get; set; }
        /// <summary>
        /// UretimTarihi and SonKullanimTarihi are unrelated DateTime values with no order check.
        /// Either one is DateTime.MinValue until assigned.
        /// </summary>
        public DateTime UretimTarihi { get; set; }
        public DateTime SonKullanimTarihi { get; set; }
        public int BarkodNo { get; set; }
        public string Barkod { get; set; }
        public int SaklamaKosulu { get; set; }
        public bool UretimSakla { get; set; }
        public string Icindekiler { get; set; }
        public string AlerjiUyarisi { get; set; }
        public string DepolamaKosullari { get; set; }
        public string TuketimOnerisi { get; set; }
        public string Per { get; set; }
        public string GDAPer { get; set; }
        public string BesinOgeBaslik { get; set; }
        /// <summary>
        /// BesinOgeTablosu has no initializer, so it is null on a new instance and must be assigned
        /// before items can be added.
        /// </summary>
        public List<frBesinOgeTablosu> BesinOgeTablosu { get; set; }
    }
    public class GonderilenSms
    {
        public DateTime Tarih { get; set; }
        public string Cari { get; set; }
        public string Telefon { get; set; }
        public string Mesaj { get; set; }
    }

    /// <summary>
    /// Aktif starts false on a new instance, so a row that is to be flagged active must set it
    /// explicitly.
    /// </summary>
    public class frDara : Entity
    {
        public string Dara { get; set; }
        public decimal Miktar { get; set; }
        public bool Aktif { get; set; }
    }

    /// <summary>
    /// Holds both ids (UrunId, DepoId, FisId) and text (UrunAdi, DepoAdi) for the same row. The
    /// names are not looked up from the ids here, so both sides must be filled together.
    /// </summary>
    public class frTepsi : Entity
    {
        public int UrunId { get; set; }
        public int BirimId { get; set; }
        public decimal Miktar { get; set; }
        public string Barkod { get; set; }
        public DateTime SKT { get; set; }
        public int DepoId { get; set; }
        public int SubeId { get; set; }
        public DateTime Tarih { get; set; }
        public int FisId { get; set; }
        public int FisNo { get; set; }
        public bool Ihracat { get; set; }
        public string UrunAdi { get; set; }
        public string DepoAdi { get; set; }
        /// <summary>
        /// Koli is a string here, unlike the integer KoliId held by frKoliDetay.
        /// </summary>
        public string Koli { get; set; }
        public decimal TezgahFiyat { get; set; }
    }

    public class frKoli : Entity
    {
        public string Barkod { get; set; }
        public int DepoId { get; set; }
        public int SubeId { get; set; }
        public DateTime Tarih { get; set; }
        public int FisNo { get; set; }
    }

    /// <summary>
    /// Has only two integer columns, so each instance links one KoliId value to one TepsiId value.
    /// Linking one KoliId to several TepsiId values takes several instances.
    /// </summary>
    public class frKoliDetay : Entity
    {
        public int KoliId { get; set; }
        public int TepsiId { get; set; }
    }

    /// <summary>
    /// Carries the same two name properties as TepsiBarkodModel, UrunAdi and UrunAdiEng, and
    /// nothing else.
    /// </summary>
    public class TepsiBarkodHammadde
    {
        public string UrunAdi { get; set; }
        public string UrunAdiEng { get; set; }
    }

    /// <summary>
    /// Each instance pairs an Orj product, unit and quantity with a Kullanilan product, unit and
    /// quantity. Neither quantity is scaled by the other here, so a ratio such as KullanilanMiktar
    /// 2 over OrjMiktar 10 = 0.2 must be computed by the code that reads it.
    /// </summary>
    public class frReceteDetay : Entity
    {
        public int OrjUrunId { get; set; }
        public int OrjBirimId { get; set; }
        public decimal OrjMiktar { get; set; }
        public int KullanilanUrunId { get; set; }
        public int KullanilanBirimId { get; set; }
        public decimal KullanilanMiktar { get; set; }
        public string Malzeme { get; set; }
        public string Birim { get; set; }
        public string OrjUrun { get; set; }
        public string OrjBirim { get; set; }
        /// <summary>
        /// BirimMaliyet, SonAlis and OzelFiyat1 are independent decimals, and none is derived from
        /// another or from the quantities above.
        /// </summary>
        public decimal BirimMaliyet { get; set; }
        public decimal SonAlis { get; set; }
        public decimal OzelFiyat1 { get; set; }
    }

    /// <summary>
    /// Okuma and Yazma are separate flags with no link between them, so an instance can have Yazma
    /// true while Okuma is false. Both start false.
    /// </summary>
    public class frKullaniciYetki : Entity
    {
        public string YetkiAdi { get; set; }
        public int KullaniciId { get; set; }
        public bool Okuma { get; set; }
        public bool Yazma { get; set; }
    }

    public class frCallerLog : Entity
    {
        public string Telefon { get; set; }
        public DateTime Tarih { get; set; }
        public bool Aktif { get; set; }
    }

    public class frHizliMenu : Entity
    {
        /// <summary>
        /// SiraNo has no uniqueness rule, so two instances may share a value and any ordering by it
        /// must settle ties itself.
        /// </summary>
        public string HizliMenu { get; set; }
        public int SiraNo { get; set; }
        public bool Aktif { get; set; }
    }

    public class frHesapBagla : Entity
    {
        /// <summary>
        /// Teslimat and Acik are independent decimals, and no balance between them is computed
        /// here.
        /// </summary>
        public DateTime Tarih { get; set; }
        public decimal Teslimat { get; set; }
        public decimal Acik { get; set; }
    }

    /// <summary>
    /// Shares Telefon and Tarih with frCallerLog and adds MusteriAdi and CariId. CariId stays 0
    /// when no value is set.
    /// </summary>
    public class CallerIdListModel : Entity
    {
        public string Telefon { get; set; }
        public string MusteriAdi { get; set; }
        public DateTime Tarih { get; set; }
        public int CariId { get; set; }
    }

    /// <summary>
    /// Secili is a mutable flag beside the data and starts false. Ids such as CariId and PlasiyerId
    /// sit next to their display strings, and Tutar and KdvTutari are stored apart with no total
    /// computed.
    /// </summary>
    public class ListSevkFaturaModel
    {
        public int CariId { get; set; }
        public string CariAd { get; set; }
        public string CariUnvan { get; set; }
        public decimal Tutar { get; set; }
        public int PlasiyerId { get; set; }
        public string PlasiyerAdi { get; set; }
        public decimal KdvTutari { get; set; }
        public string CariAdres { get; set; }
        public string CariVD { get; set; }
        public string CariVN { get; set; }
        public string CariIl { get; set; }
        public string CariIlce { get; set; }
        public bool Secili { get; set; }
    }

    /// <summary>
    /// Mixes ids and raw values with many amount properties: SatisTutari, KdvTutari, the Kdv1, Kdv8
    /// and Kdv18 pairs, and KdvEklenmisFiyat. The class never computes these, so each stays 0 until
    /// set, and a reader cannot assume they agree with Fiyat, Miktar and KdvOran.
    /// </summary>
    public class frSevkiyat : Entity
    {
        public DateTime Tarih { get; set; }
        public int CariId { get; set; }
        public int PlasiyerId { get; set; }
        public int ServisId { get; set; }
        public int UrunId { get; set; }
        public bool KdvDurumu { get; set; }
        public decimal Fiyat { get; set; }
        public decimal Miktar { get; set; }
        public decimal Iade { get; set; }
        /// <summary>
        /// Tahsilat, CekTahsilat and BankaTahsilat are three separate decimals, and no total across
        /// them is kept.
        /// </summary>
        public decimal Tahsilat { get; set; }
        /// <summary>
        /// The Seri and Sira values are strings, so they compare and sort as text, not numbers; in
        /// an ordinal string sort "10" comes before "9".
        /// </summary>
        public string IrsaliyeSeri { get; set; }
        public string IrsaliyeSira { get; set; }
        public string FaturaSeri { get; set; }
        public string FaturaSira { get; set; }
        public decimal CekTahsilat { get; set; }
        public decimal BankaTahsilat { get; set; }
        public int UrunSiraNo { get; set; }
        public int SubeId { get; set; }
        public bool Gon { get; set; }
        public int SiraNo { get; set; }
        public string Cari { get; set; }
        public string Urun { get; set; }
        public string Birim { get; set; }
        /// <summary>
        /// KdvOran is an int while Kdv1, Kdv8 and Kdv18 are decimals, and nothing here selects
        /// among those properties by KdvOran.
        /// </summary>
        public int KdvOran { get; set; }
        public decimal KdvTutari { get; set; }
        /// <summary>
        /// Servis is a string beside the integer ServisId and is not looked up from it here.
        /// </summary>
        public string Servis { get; set; }
        public decimal Bakiye { get; set; }
        public decimal TezgahFiyat { get; set; }
        public string PlasiyerAdi { get; set; }
        public int BirimId { get; set; }
        public decimal SatisTutari { get; set; }
        public decimal SatisTutariKdvHaric { get; set; }
        public decimal KdvsizFiyat { get; set; }
        public decimal IadeTutari { get; set; }
        public decimal Kdv1 { get; set; }
        public decimal Kdv1Toplam { get; set; }
        public decimal Kdv8 { get; set; }
        public decimal Kdv8Toplam { get; set; }
        public decimal Kdv18 { get; set; }
        public decimal Kdv18Toplam { get; set; }
        public decimal KdvEklenmisFiyat { get; set; }
    }

    public class frFirma : Entity
    {
        /// <summary>
        /// Adds only the string DataAdi to what Entity provides.
        /// </summary>
        public string DataAdi { get; set; }
    }

    public class frPlasiyerServis : Entity
    {
        public string Servis { get; set; }
        /// <summary>
        /// Aktif starts false, as in the other Entity-derived classes of this file that have it.
        /// </summary>
        public bool Aktif { get; set; }
    }

    /// <summary>
    /// Bas and Bit are separate dates with no order check. The quantity properties, their Tutari
    /// amounts, SatisTutari, IadeTutari and Kar are independent decimals, so Kar is whatever the
    /// filler sets and is not calculated here.
    /// </summary>
    public class rprKarZararModel
    {
        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        public int UrunId { get; set; }
        public string UrunAdi { get; set; }
        public string Birim { get; set; }
        public string Kategori { get; set; }
        public string AltKategori { get; set; }
        public decimal AlisFiyati { get; set; }
        public decimal AlisMiktari { get; set; }
        public decimal AlisTutari { get; set; }
        public decimal PosSatis { get; set; }
        public decimal PosIade { get; set; }
        public decimal FaturaSatis { get; set; }
        public decimal FaturaIade { get; set; }
        public decimal PosSatisTutari { get; set; }
        public decimal PosIadeTutari { get; set; }
        public decimal FaturaSatisTutari { get; set; }
        public decimal FaturaIadeTutari { get; set; }
        public decimal SatisTutari { get; set; }
        public decimal IadeTutari { get; set; }
        public decimal Kar { get; set; }
    }
    public class MasaButtonModel : Entity
    {
        /// <summary>
        /// masaTutar and _masaSure are held as text, and nothing here parses them into numbers or
        /// time spans. masaId and masaFisId are ints that default to 0.
        /// </summary>
        public string masaNo { get; set; }
        public string garsonAdi { get; set; }
        public string masaTutar { get; set; }
        public int masaId { get; set; }
        public int masaFisId { get; set; }
        public string _masaSure { get; set; }
        public int FisNo { get; set; }
        /// <summary>
        /// Rezervasyon, AdisyonBasildiMi and Kilitli are independent flags, so any combination of
        /// them can be set at once. DurumId is a separate int.
        /// </summary>
        public bool Rezervasyon { get; set; }
        public bool AdisyonBasildiMi { get; set; }
        public bool Kilitli { get; set; }
        public int DurumId { get; set; }
    }
    public class KasaIslemTipi : Entity
    {
        /// <summary>
        /// Adds one string, IslemTipi, to what Entity provides.
        /// </summary>
        public string IslemTipi { get; set; }
    }

    /// <summary>
    /// Miktar, Fire, Personel and Kalan are separate decimals. Kalan is not derived from the other
    /// three by this class and is 0 until set.
    /// </summary>
    public class frUretim : Entity
    {
        public DateTime Tarih { get; set; }
        public int UrunId { get; set; }
        public decimal Miktar { get; set; }
        public decimal Fire { get; set; }
        public int OlusturanId { get; set; }
        public decimal Personel { get; set; }
        public decimal Kalan { get; set; }
        public int SubeId { get; set; }
        public bool Gon { get; set; }
    }

    public class frCariFiyat : Entity
    {
        public int CariId { get; set; }
        public int UrunId { get; set; }
        public string UrunAdi { get; set; }
        public decimal Fiyat { get; set; }
        /// <summary>
        /// KdvDahil is a single flag for the whole row, not one per price, even though five price
        /// decimals follow.
        /// </summary>
        public bool KdvDahil { get; set; }
        public string Ad { get; set; }
        public string Unvan { get; set; }
        public string Kategori { get; set; }
        public string Birim { get; set; }
        public decimal TezgahFiyat { get; set; }
        public decimal MasaFiyat { get; set; }
        public decimal PaketFiyat { get; set; }
        public decimal AlisFiyati { get; set; }
        /// <summary>
        /// Miktar is an int here, while every other class in this file with a Miktar declares it
        /// decimal, so this one holds whole numbers only.
        /// </summary>
        public int Miktar { get; set; }
        public bool Sevkiyat { get; set; }
    }
    /// <summary>
    /// Tip, GelirGider, IslemTuru and HedefTipi are strings, while HedefCariTip and KaynakCariTip
    /// are ints, so the same kind of classification appears in both forms.
    /// </summary>
    public class KasaModel : Entity
    {
        public int KasaHareketId { get; set; }
        public string Tip { get; set; }
        public string Cari { get; set; }
        public string Hedef { get; set; }
        public string GelirGider { get; set; }
        /// <summary>
        /// Tutar and TutarString are independent, so setting one does not update the other.
        /// </summary>
        public decimal Tutar { get; set; }
        public string Aciklama { get; set; }
        public DateTime Tarih { get; set; }
        public int OdemeTipiId { get; set; }
        public bool IsGiris { get; set; }
        public int FisTipiId { get; set; }
        public int KaynakId { get; set; }
        public decimal SafDeger { get; set; }
        public int HedefCariTip { get; set; }
        public int KaynakCariTip { get; set; }
        public int HedefBankaSubeId { get; set; }
        public int KaynakBankaSubeId { get; set; }
        public string IslemTuru { get; set; }
        public int SubeId { get; set; }
        public string KaynakBankaKodu { get; set; }
        public string HedefBankaKodu { get; set; }
        public string HedefTipi { get; set; }
        public string TutarString { get; set; }
        public string icon { get; set; }
    }
    /// <summary>
    /// Because it derives from frFatura, an instance can be passed wherever an frFatura is
    /// expected. Its own Kdv, KdvliTutar and GecikmeTutari sit beside the inherited ToplamTutar and
    /// KdvEklenmisTutar without being computed from them.
    /// </summary>
    public class FaturaListeModel : frFatura
    {
        public string CariAdi { get; set; }
        public decimal Kdv { get; set; }
        public decimal KdvliTutar { get; set; }
        public int GunSayisi { get; set; }
        public decimal GecikmeTutari { get; set; }
        public string GirisCikisTipi { get; set; }
        public string EvrakTipiAciklama { get; set; }
    }
    /// <summary>
    /// EskiMiktar and YeniMiktar are both stored and no difference is kept. For EskiMiktar 12 and
    /// YeniMiktar 9, a reader must work out the -3 itself.
    /// </summary>
    public class frSayim : Entity
    {
        public int UrunId { get; set; }
        public decimal EskiMiktar { get; set; }
        public decimal YeniMiktar { get; set; }
        public DateTime Tarih { get; set; }
        public int SayimNo { get; set; }
        public int SubeId { get; set; }
        public int DepoId { get; set; }
        public bool Gon { get; set; }
    }
    /// <summary>
    /// Tarih and VadeTarihi are held with no check that one precedes the other. SeriNo and SiraNo
    /// are strings and compare as text.
    /// </summary>
    public class frFatura : Entity
    {
        public int CariId { get; set; }
        public int Tip { get; set; }
        public decimal ToplamTutar { get; set; }
        public DateTime Tarih { get; set; }
        public string SeriNo { get; set; }
        public string SiraNo { get; set; }
        public DateTime VadeTarihi { get; set; }
        public bool KdvDahil { get; set; }
        public bool GecikmeIslet { get; set; }
        public int OlusturanId { get; set; }
        public bool Iade { get; set; }
        public int EvrakTipi { get; set; }
        public bool Sevk { get; set; }
        public int DipIsk { get; set; }
        public int SubeId { get; set; }
        public bool Gon { get; set; }
        public string FaturaText { get; set; }
        public string Aciklama { get; set; }
        /// <summary>
        /// Elektronik is a flag beside GuidNo, Zarf, XmlYol and PdfYol. Those strings are null
        /// until set, and nothing here requires them to be filled when Elektronik is true.
        /// </summary>
        public bool Elektronik { get; set; }
        public string GuidNo { get; set; }
        public string Zarf { get; set; }
        public string XmlYol { get; set; }
        public string PdfYol { get; set; }
        public decimal KdvEklenmisTutar { get; set; }
    }

    /// <summary>
    /// FaturaId is only an int value, with no object reference to an frFatura. FaturaDetayDuzen is
    /// the type in this file that holds a header and detail lines together.
    /// </summary>
    public class frFaturaDetay : Entity
    {
        public int FaturaId { get; set; }
        public int UrunId { get; set; }
        public decimal Fiyat { get; set; }
        public int BirimId { get; set; }
        public decimal Miktar { get; set; }
        public string Aciklama { get; set; }
        public int DepoId { get; set; }
        public int RafId { get; set; }
        /// <summary>
        /// Each of the three Isk steps has a rate, an amount and a resulting total, and none of
        /// them is computed from another in this class.
        /// </summary>
        public decimal Isk1 { get; set; }
        public decimal Isk1Tutari { get; set; }
        public decimal Isk1liTutar { get; set; }
        public decimal Isk2 { get; set; }
        public decimal Isk2Tutari { get; set; }
        public decimal Isk2liTutar { get; set; }
        public decimal Isk3 { get; set; }
        public decimal Isk3Tutari { get; set; }
        public decimal Isk3liTutar { get; set; }
        public string TepsiBarkod { get; set; }
        public string KoliBarkod { get; set; }
        public int Parca { get; set; }
        public int AlisFatId { get; set; }
        /// <summary>
        /// KdvOran and Kdv are both ints but separate properties, and the class does not keep them
        /// equal.
        /// </summary>
        public int KdvOran { get; set; }
        public string UrunAdi { get; set; }
        public string Birim { get; set; }
        public decimal Toplam { get; set; }
        public int Kdv { get; set; }
        public decimal Tutar { get; set; }
        public bool KdvDahil { get; set; }
        public decimal KdvTutari { get; set; }
        public decimal KdvliTutar { get; set; }
        public decimal SatisTutari { get; set; }
        /// <summary>
        /// Unlike frSevkiyat, this class also has a Kdv0 and Kdv0Toplam pair. Every Kdv bucket and
        /// its Toplam is an independent decimal that stays 0 until set.
        /// </summary>
        public decimal Kdv0 { get; set; }
        public decimal Kdv1 { get; set; }
        public decimal Kdv8 { get; set; }
        public decimal Kdv18 { get; set; }
        public decimal Kdv0Toplam { get; set; }
        public decimal Kdv1Toplam { get; set; }
        public decimal Kdv8Toplam { get; set; }
        public decimal Kdv18Toplam { get; set; }
        public decimal KdvsizFiyat { get; set; }
        public decimal SatisTutariKdvHaric { get; set; }
        public decimal KdvEklenmisFiyat { get; set; }
        public decimal OzelFiyat1 { get; set; }
    }

    /// <summary>
    /// Holds an frFatura, a single frFaturaDetay and a list of them. All three start null, and the
    /// class relates the single detail neither to the list nor to the header.
    /// </summary>
    public class FaturaDetayDuzen
    {
        public frFatura Fatura { get; set; }
        public frFaturaDetay FaturaDetay { get; set; }
        public List<frFaturaDetay> FaturaDetayList { get; set; }
    }

    /// <summary>
    /// Each movement, such as Dunden, Uretim, SatinAlma, FaturaSatis and Fire, is its own decimal,
    /// and Kalan is not derived from them. PosTutar and TezgahTutar are amounts kept beside the
    /// quantities PosSatis and Tezgah.
    /// </summary>
    public class UretimModel
    {
        public int UrunId { get; set; }
        public string UrunAdi { get; set; }
        public string Birim { get; set; }
        public decimal TezgahFiyat { get; set; }
        public string Kategori { get; set; }
        public string AltKategori { get; set; }
        public decimal Dunden { get; set; }
        public decimal Uretim { get; set; }
        public decimal SatinAlma { get; set; }
        public decimal SatinAlmaIade { get; set; }
        public decimal PlasiyerIade { get; set; }
        public decimal FaturaSatis { get; set; }
        public decimal PosSatis { get; set; }
        public decimal PosTutar { get; set; }
        public decimal Plasiyer { get; set; }
        public decimal Fire { get; set; }
        public decimal Personel { get; set; }
        public decimal Kalan { get; set; }
        public decimal Tezgah { get; set; }
        public decimal TezgahTutar { get; set; }
    }
    /// <summary>
    /// The three decimals are independent, and no total across them is stored.
    /// </summary>
    public class MobilTezgahMasaPaketModel
    {
        public decimal Tezgah { get; set; }
        public decimal Masa { get; set; }
        public decimal Paket { get; set; }
    }
    /// <summary>
    /// Amounts are strings while counts are ints. Arithmetic on an amount needs parsing first, and
    /// an unset amount is null rather than zero.
    /// </summary>
    public class MobilZModel
    {
        public string ToplamSatis { get; set; }
        public string TezgahSatis { get; set; }
        public string MasaSatis { get; set; }
        public string PaketSatis { get; set; }
        public string NakitSatis { get; set; }
        public string KartSatis { get; set; }
        public int KapananMasaSayisi { get; set; }
        public int PaketSayisi { get; set; }
        public int IkramSayisi { get; set; }
        public string IkramTutari { get; set; }
        public int AcikMasaSayisi { get; set; }
        public string AcikMasaPaketTutari { get; set; }
        public int IptalSayisi { get; set; }
        public string IptalTutari { get; set; }
        public string YuzdeIskontoTutari { get; set; }
        public string TutarIskontoTutari { get; set; }
        public string IskontoTutari { get; set; }
        public string VeresiyeTutari { get; set; }
        public string SatisTutari { get; set; }
        public string TahsilatTutari { get; set; }
        public string IlaveTutari { get; set; }
    }
    /// <summary>
    /// GirisToplam, CikisToplam, GirisTutar and CikisTutar each have a String twin that is a
    /// separate property, and nothing keeps a pair in sync. GCFark is not computed from the totals
    /// here.
    /// </summary>
    public class StokHareketModel
    {
        public string UrunAdi { get; set; }
        public string UrunKodu { get; set; }
        public string Birim { get; set; }
        public string Kategori { get; set; }
        public string AltKategori { get; set; }
        public int SiraNo { get; set; }
        public decimal Satinalma { get; set; }
        public decimal IadeFatura { get; set; }
        public decimal PosIade { get; set; }
        public decimal PlasiyerIade { get; set; }
        public decimal Uretim { get; set; }
        public decimal Subeden { get; set; }
        public decimal TepsiUretim { get; set; }
        public decimal KoliUretim { get; set; }
        public decimal SatisFatura { get; set; }
        public decimal PerakendeSatis { get; set; }
        public decimal PlasiyerSatis { get; set; }
        public decimal Subeye { get; set; }
        public decimal Kullanilan { get; set; }
        public decimal Personel { get; set; }
        public decimal Fire { get; set; }
        public decimal PisirmeFiresi { get; set; }
        public decimal TepsiSatis { get; set; }
        public decimal KoliSatis { get; set; }
        public decimal GirisToplam { get; set; }
        public decimal CikisToplam { get; set; }
        public string GirisToplamString { get; set; }
        public string CikisToplamString { get; set; }
        public decimal GCFark { get; set; }
        public decimal GirisTutar { get; set; }
        public decimal CikisTutar { get; set; }
        public string GirisTutarString { get; set; }
        public string CikisTutarString { get; set; }

        /// <summary>
        /// Both lists start null, so a reader must check for null before enumerating them.
        /// </summary>
        public List<CariSatislari> CariSatislari { get; set; }
        public List<CariSatislari> CariAlislari { get; set; }
    }
    /// <summary>
    /// Many quantities come in a plain and a Tpl form, such as Uretim and UretimTpl or Satis and
    /// SatisTpl, and each is an independent decimal. SayimMiktari, EskiMiktar and Fark are also
    /// independent, so Fark is not computed here.
    /// </summary>
    public class StokModel
    {
        public int UrunId { get; set; }
        public decimal SayimMiktari { get; set; }
        public decimal Fark { get; set; }
        public string UrunAdi { get; set; }
        public string UrunKodu { get; set; }
        public string Birim { get; set; }
        public decimal TezgahFiyat { get; set; }
        public decimal StokDegeri { get; set; }
        public string Kategori { get; set; }
        public string AltKategori { get; set; }
        public decimal EskiMiktar { get; set; }
        public string strStok { get; set; }
        public decimal Giris { get; set; }
        public decimal Cikis { get; set; }
        public decimal UretimTpl { get; set; }
        public decimal TepsiUretimTpl { get; set; }
        public decimal FireTpl { get; set; }
        public decimal PlasiyerTpl { get; set; }
        public decimal PlasiyerIadeTpl { get; set; }
        public decimal Uretim { get; set; }
        public decimal TepsiUretim { get; set; }
        /// <summary>
        /// Tepsi and Koli are int counts here, unrelated by code to the frTepsi and frKoli classes.
        /// </summary>
        public int Tepsi { get; set; }
        public int Koli { get; set; }
        public decimal SatinAlma { get; set; }
        public decimal SatinAlmaTpl { get; set; }
        public decimal SatinAlmaIade { get; set; }
        public decimal PosIade { get; set; }
        public decimal PlasiyerIade { get; set; }
        public decimal Depodan { get; set; }
        public decimal Subeden { get; set; }
        public decimal SubedenTpl { get; set; }
        public decimal Subeye { get; set; }
        public decimal SubeyeTpl { get; set; }
        public decimal Satis { get; set; }
        public decimal SatisTpl { get; set; }
        public decimal PosSatis { get; set; }
        public decimal PosSatisTutar { get; set; }
        public decimal PosSatisTpl { get; set; }
        public decimal Plasiyer { get; set; }
        public decimal Fire { get; set; }
        public decimal PisirmeFiresi { get; set; }
        public decimal PisirmeFiresiTpl { get; set; }
        public decimal Personel { get; set; }
        public decimal PersonelTpl { get; set; }
        public decimal Kullanilan { get; set; }
        public decimal KullanilanTpl { get; set; }
        public decimal Depoya { get; set; }
        /// <summary>
        /// SonSayimTarihi defaults to DateTime.MinValue, so code reading it cannot tell an unset
        /// value from one deliberately set to that value.
        /// </summary>
        public DateTime SonSayimTarihi { get; set; }
        public decimal SonSayim { get; set; }
        /// <summary>
        /// MinSeviye and MaxSeviye are plain ints with no check that the minimum does not exceed
        /// the maximum.
        /// </summary>
        public int MinSeviye { get; set; }
        public int MaxSeviye { get; set; }
        public decimal OzelFiyat1 { get; set; }
        public int SiraNo { get; set; }
        public string Barkod { get; set; }
        public decimal FarkTutari { get; set; }
        public decimal Devir { get; set; }
        public int Tipi { get; set; }
        public decimal FKT { get; set; }
    }
}
