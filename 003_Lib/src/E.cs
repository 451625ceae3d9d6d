/*
 * Plain data classes that hold values and define no methods, used as records, request and response
 * shapes and report rows. Classes deriving from Entity inherit their Id from it, while the others
 * declare their own. Some classes nest others through properties, for example MenuGuncelleModel to
 * mnKategori to mnUrun to mnOpsiyon, and RootTicari1EAdisyonSonuc wrapping InvoiceResult and
 * Result. No constructors exist, so any member that is not assigned keeps its CLR default: null
 * for strings, lists and nested objects, 0 for numbers, false for bools and DateTime.MinValue for
 * dates.
 */
using System;
using System.Collections.Generic;

namespace Lib
{
    // Entity
    public class Entity
    {
        /// <summary>
        /// This is the key inherited by every class here that derives from Entity; classes such as
        /// frTriaKasa, frLic and frAzposDil declare their own Id instead, so they cannot be passed
        /// where an Entity is expected.
        /// </summary>
        public int Id { get; set; }
    }

    // FirmaTriaKasa.cs
    public class frTriaKasa
    {
        public int Id { get; set; }
        public string CDS { get; set; }
        public string InposSeriNo { get; set; }
        public string HuginSeriNo { get; set; }
        public string AcilisUyarisi { get; set; }
        public bool Aktif { get; set; }
        public string LocalIp { get; set; }
        public string HuginIp { get; set; }
        /// <summary>
        /// SKT is a non-nullable DateTime, so a record whose SKT was never set holds
        /// DateTime.MinValue rather than null, and any comparison with the current date treats it
        /// as long past.
        /// </summary>
        public DateTime SKT { get; set; }
    }

    // FirmaYKS.cs
    public class YKS
    {
        public string Marka { get; set; }
        public string Md5 { get; set; }
        /// <summary>
        /// Nakit, Kart, Iskonto and AlinanNakit are decimal, so base-10 amounts such as 0.10 are
        /// held exactly, unlike the double amounts in ProductLines or the int amounts in
        /// MaxijettResponse.
        /// </summary>
        public decimal Nakit { get; set; }
        public decimal Kart { get; set; }
        public decimal Iskonto { get; set; }
        public decimal AlinanNakit { get; set; }
        public string OmniToken { get; set; }
        /// <summary>
        /// Satirlar starts as null, not as an empty list, because nothing assigns it here; check it
        /// for null before iterating.
        /// </summary>
        public List<SunmiSatir> Satirlar { get; set; }
        public string ProgramAdi { get; set; }
        public int FirmaId { get; set; }
        public string DataAdi { get; set; }
    }

    // frFYKSLog.cs
    public class frYKSLog
    {
        public int Id { get; set; }
        public DateTime Tarih { get; set; }
        /// <summary>
        /// frYKSLog matches YKS field by field with these differences: it has Model where YKS has
        /// Marka, it adds Tarih and Istek, it has no OmniToken, and it keeps Satirlar as one string
        /// instead of a list, so the rows must be turned into text before they can be stored here.
        /// </summary>
        public string Model { get; set; }
        public decimal Nakit { get; set; }
        public decimal Kart { get; set; }
        public decimal Iskonto { get; set; }
        public decimal AlinanNakit { get; set; }
        public string Istek { get; set; }
        public string Md5 { get; set; }
        public string Satirlar { get; set; }
        public string ProgramAdi { get; set; }
        public int FirmaId { get; set; }
        public string DataAdi { get; set; }
    }

    // frLIC.cs
    public class frLic
    {
        public int Id { get; set; }
        public string GelenLic { get; set; }
        public string VerilenLic { get; set; }
        public string Aciklama { get; set; }
        public string Telefon { get; set; }
        public string ProgramAdi { get; set; }
        /// <summary>
        /// As with frTriaKasa.SKT, an unset SKT reads as DateTime.MinValue.
        /// </summary>
        public DateTime SKT { get; set; }
        public string HddNo { get; set; }
        public string CpuNo { get; set; }
        public string AnakartNo { get; set; }
        public string CDiskNo { get; set; }
        public bool Aktif { get; set; }
        public int NoNet { get; set; }
        public string Md5 { get; set; }
    }

    // mnPaket.cs
    public class mnPaket : Entity
    {
        public DateTime Tarih { get; set; }
        public string Adres { get; set; }
        public string Tel { get; set; }
        public string AdSoyad { get; set; }
        public string Aciklama { get; set; }
        /// <summary>
        /// EndeposDurumId and DalvolinFisId are plain ints with no related object attached, so 0 is
        /// both the default and a storable value, and this class alone cannot tell an unset link
        /// from a zero one.
        /// </summary>
        public int EndeposDurumId { get; set; }
        public int DalvolinFisId { get; set; }
        public string Detay { get; set; }
    }

    // frLisansDonanim.cs
    public class frLisansDonanim
    {
        public int Id { get; set; }
        /// <summary>
        /// Every hardware field is a string, including counts and sizes such as CPUCekirdek,
        /// RAMMiktar and HDDBoyut, so these must be parsed before any numeric comparison or sort;
        /// compared as text, "16" sorts before "8".
        /// </summary>
        public String CPUAdi { get; set; }
        public String CPUCekirdek { get; set; }
        public String CPUId { get; set; }
        public String RAMMiktar { get; set; }
        public String RAMUretici { get; set; }
        public String HDDModel { get; set; }
        public String HDDBoyut { get; set; }
        public String HDDTuru { get; set; }
        public String HDDSeri { get; set; }
        public String GPUAdi { get; set; }
        public String GPUMiktar { get; set; }
        public String MAINUretici { get; set; }
        public String MAINModel { get; set; }
        public String MAINSeri { get; set; }
        public String OSModel { get; set; }
        public String OSSurum { get; set; }
        public String BIOSSeri { get; set; }
        public String MACAdres { get; set; }
        public String WINUUID { get; set; }
        public int ApiFirmaId { get; set; }
        public DateTime Tarih { get; set; }
        public string SqlData { get; set; }
        public string PcAdi { get; set; }
        public string PcKullanici { get; set; }
        public string SqlYol { get; set; }
        /// <summary>
        /// LisansNo is a free string kept beside the int LisansId, and nothing here keeps the two
        /// consistent.
        /// </summary>
        public string LisansNo { get; set; }
        public int LisansId { get; set; }
        public string WelnezaKod { get; set; }
        public string Bayi { get; set; }
        public string CSerial { get; set; }
    }

    // AzPOSApi.cs
    public class MaxijettResponse
    {
        public int id { get; set; }
        public string orderNumber { get; set; }
        /// <summary>
        /// price and the paymentCash, paymentPos, paymentOnline and paymentTicket fields are int,
        /// so they hold only whole numbers, unlike the decimal amounts in YKS.
        /// </summary>
        public int price { get; set; }
        public string customerFirstName { get; set; }
        public string customerLastName { get; set; }
        public string customerPhone { get; set; }
        public string customerEmail { get; set; }
        public int cookingTime { get; set; }
        public int storeId { get; set; }
        public string storeName { get; set; }
        public string storeAddress { get; set; }
        public string storePhone { get; set; }
        public double storeLatitude { get; set; }
        public double storeLongitude { get; set; }
        public string currencyCode { get; set; }
        public string currencySymbol { get; set; }
        /// <summary>
        /// originalCreateOn, statusChangeOn and paymentDate are non-nullable, so a date that was
        /// never assigned stays DateTime.MinValue instead of null.
        /// </summary>
        public DateTime originalCreateOn { get; set; }
        public DateTime statusChangeOn { get; set; }
        public string status { get; set; }
        public int clientId { get; set; }
        public string deliveryType { get; set; }
        public string warmthType { get; set; }
        public string vehicleType { get; set; }
        /// <summary>
        /// paymentTypes lists payment kinds as plain strings, while the amounts per kind sit in
        /// separate int fields; the class does not keep the list and the amounts in agreement.
        /// </summary>
        public List<string> paymentTypes { get; set; }
        public bool paid { get; set; }
        public int paymentCash { get; set; }
        public int paymentPos { get; set; }
        public int paymentOnline { get; set; }
        public int paymentTicket { get; set; }
        public DateTime paymentDate { get; set; }
        public bool paymentNoSlip { get; set; }
        public bool hadReady { get; set; }
        public string integrationOrderId { get; set; }
        /// <summary>
        /// Two delivery address strings are kept side by side, and nothing here chooses between
        /// them when both are set.
        /// </summary>
        public string deliveryAddressFromUser { get; set; }
        public string deliveryAddressFromExternal { get; set; }
        public string deliveryCity { get; set; }
        public string deliveryCountry { get; set; }
        public string deliveryPostCode { get; set; }
        public string orderOrigin { get; set; }
        public int storeChainId { get; set; }
        public bool isManual { get; set; }
        public string orderHandlingType { get; set; }
    }

    // FirmaYeniIskonto.cs
    public class frYeniIskonto : Entity
    {
        public int FisNo { get; set; }
        public int KullaniciId { get; set; }
        public DateTime Tarih { get; set; }
        /// <summary>
        /// Tutar is decimal and Oran is int, so Oran holds only whole values, and the class does
        /// not derive either one from the other.
        /// </summary>
        public decimal Tutar { get; set; }
        public int Oran { get; set; }
        public int SubeId { get; set; }
    }

    // frPavo.cs
    public class frPavo : Entity
    {
        public string IpNo { get; set; }
        public string SeriNo { get; set; }
        public string TakmaAd { get; set; }
        public bool Aktif { get; set; }
    }

    // SayimModel.cs
    public class SayimRaporuModel
    {
        public DateTime Tarih { get; set; }
        public decimal SayimMiktar { get; set; }
        public string UrunAdi { get; set; }
        public string Birim { get; set; }
        public string Kategori { get; set; }
        public string AltKategori { get; set; }
        public int Tipi { get; set; }
        public int UrunId { get; set; }
        public decimal Stok { get; set; }
        /// <summary>
        /// Fark is stored, not computed: it equals SayimMiktar minus Stok, or any other
        /// combination, only if the code that fills the row sets it that way.
        /// </summary>
        public decimal Fark { get; set; }
    }

    //RaporModelleri
    public class KullaniciSatisTahsilatRaporu
    {
        public decimal SatisTutar { get; set; }
        public string Satici { get; set; }
        public string Kasiyer { get; set; }
        public string UrunAdi { get; set; }
        public string Birim { get; set; }
        public string Kategori { get; set; }
        public string AltKategori { get; set; }
    }
    /// <summary>
    /// This holds one total amount per user name, in contrast to the per-product rows of
    /// KullaniciSatisTahsilatRaporu above.
    /// </summary>
    public class KullaniciSatisTahsilatToplamlar
    {
        public decimal Tutar { get; set; }
        public string Kullanici { get; set; }
    }

    // MyModel.cs
    public class AllowanceCharge
    {
        /// <summary>
        /// ChargeIndicator is an int but Amount is a string, so the amount travels as text and its
        /// formatting, such as the decimal separator, depends on whoever fills it.
        /// </summary>
        public int ChargeIndicator { get; set; }
        public string Amount { get; set; }
    }

    public class ProductLines
    {
        public string Name { get; set; }
        /// <summary>
        /// Amount, UnitPrice and DiscountAmount are double, so values like 0.1 are not exact in
        /// binary, and sums built from them can differ from decimal sums by small rounding amounts.
        /// </summary>
        public double Amount { get; set; }
        public string UnitCode { get; set; }
        public double UnitPrice { get; set; }
        public string PriceCurrency { get; set; }
        /// <summary>
        /// TaxRate is an int, so only whole rates fit.
        /// </summary>
        public int TaxRate { get; set; }
        public double DiscountAmount { get; set; }
        public string TaxExemptionCode { get; set; }
        public string TaxExemptionReason { get; set; }
    }

    public class InvoiceResult
    {
        public string INVOICENUMBER { get; set; }
        public string RESPONSEID { get; set; }
        public string ERRORMSG { get; set; }
        public int STATUSCODE { get; set; }
        public string ERRORTYPE { get; set; }
        public string ETTN { get; set; }
        /// <summary>
        /// ISSUCCESS defaults to false, so an InvoiceResult that was never filled reads as a
        /// failure.
        /// </summary>
        public bool ISSUCCESS { get; set; }
    }

    /// <summary>
    /// Result repeats the status fields of InvoiceResult (RESPONSEID, ERRORMSG, STATUSCODE,
    /// ERRORTYPE, ETTN, ISSUCCESS), has ADISYONNUMBER in place of INVOICENUMBER and adds
    /// INVOICEETTN.
    /// </summary>
    public class Result
    {
        public string ADISYONNUMBER { get; set; }
        public string RESPONSEID { get; set; }
        public string ERRORMSG { get; set; }
        public int STATUSCODE { get; set; }
        public string ERRORTYPE { get; set; }
        public string ETTN { get; set; }
        public bool ISSUCCESS { get; set; }
        public string INVOICEETTN { get; set; }
    }

    /// <summary>
    /// The wrapper carries both result shapes; either reference stays null unless assigned, so
    /// check the one you read before touching its fields.
    /// </summary>
    public class RootTicari1EAdisyonSonuc
    {
        public InvoiceResult invoiceResult { get; set; }
        public Result result { get; set; }
    }

    public class Notes
    {
        public string Note { get; set; }
    }

    /// <summary>
    /// The lower-case class name and the property named AllowanceCharge, which shares its name with
    /// its element type, are legal in C#; all three lists start null and must be created before
    /// anything is added to them.
    /// </summary>
    public class creditNote
    {
        public CreditNoteInfo CreditNoteInfo { get; set; }
        public SupplierInfo SupplierInfo { get; set; }
        public CustomerInfo CustomerInfo { get; set; }
        public List<AllowanceCharge> AllowanceCharge { get; set; }
        public List<ProductLines> ProductLines { get; set; }
        public List<Notes> Notes { get; set; }

    }

    // MyModel.cs
    public class ResultTicari1EAdisyonSonuc
    {
        /// <summary>
        /// The PDF content is carried as a string rather than a byte array.
        /// </summary>
        public string CREDITNOTEPDF { get; set; }
        public int STATUSCODE { get; set; }
        public bool ISSUCCESS { get; set; }
    }

    /// <summary>
    /// This has the same shape as RootTicari1EAdisyonSonuc, but its result is the smaller
    /// ResultTicari1EAdisyonSonuc, which has no error text.
    /// </summary>
    public class RootTicari1EAdisyonPdfSonuc
    {
        public ResultTicari1EAdisyonSonuc result { get; set; }
    }

    /// <summary>
    /// This only wraps a creditNote under a property of the same name, adding one level of nesting
    /// above it.
    /// </summary>
    public class ticari1Adisyon
    {
        public creditNote creditNote { get; set; }
    }

    // EfaturaModel.cs
    public class IRSALIYEACIKLAMASI
    {
        public string IRSALIYE_NOTU { get; set; }
    }

    /// <summary>
    /// Every quantity and amount in IRSALIYESATIRLARI is an int, whereas FATURASATIRLARI at the end
    /// of this file uses double, so a quantity such as 1.5 fits only an invoice line.
    /// </summary>
    public class IRSALIYESATIRLARI
    {
        public string URUN_ADI { get; set; }
        public int URUN_MIKTARI { get; set; }
        public string URUN_BIRIMI { get; set; }
        public int URUN_BIRIM_FIYATI { get; set; }
        public int URUN_KDV_ORANI { get; set; }
        public int KDV_TUTARI { get; set; }
        public int MAL_HIZMET_TUTARI { get; set; }
        public string URUN_FIYAT_PB { get; set; }
    }

    public class IRSALIYESURUCUBILGILERI
    {
        public string SURUCU_ADI { get; set; }
        public string SURUCU_SOYADI { get; set; }
        public string SURUCU_TCKN { get; set; }
    }

    public class RootEIrs
    {
        public Despatch despatch { get; set; }
    }

    // MobilModel.cs
    public class MobilRaporJsonModel
    {
        /// <summary>
        /// Each list here is null until assigned, and Tarih defaults to DateTime.MinValue, so
        /// consumers should not assume every section is present.
        /// </summary>
        public List<frLog> Loglar { get; set; }
        public List<frListCariMobil> Cariler { get; set; }
        public List<frZUrunler> Urunler { get; set; }
        public List<frListVarliklar> Varliklar { get; set; }
        public List<frListKasaMobil> Kasa { get; set; }
        public List<ZModel> Z { get; set; }
        public string p { get; set; }
        public DateTime Tarih { get; set; }
        public frApiFirma Firma { get; set; }
    }

    // FirmaiStek.cs
    public class frIstek : Entity
    {
        public DateTime Tarih { get; set; }
        public string Gelen { get; set; }
    }

    // MobilStokEsitleme.cs
    public class StokDetay
    {
        public int UretimId { get; set; }
        public int SayimId { get; set; }
        public decimal UretimMiktar { get; set; }
        public decimal SayimMiktar { get; set; }
        public decimal FireMiktar { get; set; }
        public DateTime Tarih { get; set; }
        public string UrunAdi { get; set; }
    }

    // MyModel.cs
    public class PaketciRaporu
    {
        /// <summary>
        /// Nothing here requires Nakit plus Kart to equal Tutar, and Sayi is a separate
        /// whole-number count.
        /// </summary>
        public decimal Tutar { get; set; }
        public decimal Nakit { get; set; }
        public decimal Kart { get; set; }
        public string Paketci { get; set; }
        public int Sayi { get; set; }
    }

    // frAzposDil.cs
    public class frAzposDil
    {
        public int Id { get; set; }
        public string az { get; set; }
        public string tr { get; set; }
        public string ru { get; set; }
        public string en { get; set; }
        public string ar { get; set; }
        /// <summary>
        /// One translation per language column. Adding a language means adding a property to this
        /// class and to frDalvoLinDil.
        /// </summary>
        public string snc { get; set; }
    }

    /// <summary>
    /// frDalvoLinDil has exactly the same properties as frAzposDil, but the two share no base class
    /// or interface, so moving data between them means copying field by field.
    /// </summary>
    public class frDalvoLinDil
    {
        public int Id { get; set; }
        public string az { get; set; }
        public string tr { get; set; }
        public string ru { get; set; }
        public string en { get; set; }
        public string ar { get; set; }
        public string snc { get; set; }
    }

    // essekDalvinia.cs
    public class essekDalvinia
    {
        /// <summary>
        /// veriler is null until assigned.
        /// </summary>
        public List<frZMobil> veriler { get; set; }
    }

    // FirmaBayi.cs
    public class lcBayi : Entity
    {
        public string Ad { get; set; }
        public bool Aktif { get; set; }
        public string Parola { get; set; }
    }

    // LisansTerminal.cs
    public class lcTerminal : Entity
    {
        public bool Aktif { get; set; }
        public int MusteriId { get; set; }
        public string Ad { get; set; }
        public string IslemciNo { get; set; }
        public string AnakartNo { get; set; }
        public string HddNo { get; set; }
        public string Anydesk { get; set; }
        public string LocalIp { get; set; }
        public string Aciklama { get; set; }
    }

    // LisansHaraket.cs
    public class lcLisans : Entity
    {
        public bool Aktif { get; set; }
        public DateTime VerilenTarih { get; set; }
        /// <summary>
        /// The lc classes refer to each other only through plain int ids (lcTerminal.MusteriId,
        /// lcLisans.TerminalId, lcLisansHareket.LisansId, lcLog.MusteriId and TerminalId), with no
        /// navigation properties, so related rows must be loaded separately.
        /// </summary>
        public int TerminalId { get; set; }
        /// <summary>
        /// BitisTarihi is non-nullable, so a license with no end date set reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime BitisTarihi { get; set; }
        public int Tipi { get; set; }
        public string IlkNumara { get; set; }
    }

    // LisansLisansHareket.cs
    public class lcLisansHareket : Entity
    {
        public int LisansId { get; set; }
        public DateTime Tarih { get; set; }
        /// <summary>
        /// Tip is a string here while lcLisans.Tipi is an int, so the two cannot be compared
        /// directly.
        /// </summary>
        public string Tip { get; set; }
    }

    // LisansLog.cs
    public class lcLog : Entity
    {
        public string Detay { get; set; }
        public string Form { get; set; }
        public DateTime Tarih { get; set; }
        public string Islem { get; set; }
        public string Exc { get; set; }
        public int MusteriId { get; set; }
        public int TerminalId { get; set; }
    }

    // frTyz.cs
    public class frTyz : Entity
    {
        /// <summary>
        /// The fields come in nine name and code string pairs, from Mrk through Bar, plus MrkTip;
        /// nothing here checks that a name and its code belong together.
        /// </summary>
        public string MrkAd { get; set; }
        public string MrkKod { get; set; }
        public string MrkTip { get; set; }
        public string AlsAd { get; set; }
        public string AlsKod { get; set; }
        public string HtyAd { get; set; }
        public string HtyKod { get; set; }
        public string BstAd { get; set; }
        public string BstKod { get; set; }
        public string GzeAd { get; set; }
        public string GzeKod { get; set; }
        public string AtaAd { get; set; }
        public string AtaKod { get; set; }
        public string AdlAd { get; set; }
        public string AdlKod { get; set; }
        public string KsyAd { get; set; }
        public string KsyKod { get; set; }
        public string BarAd { get; set; }
        public string BarKod { get; set; }
    }

    // frQRSiparis.cs
    public class frQRSiparis : Entity
    {
        public int MasaId { get; set; }
        public int UrunId { get; set; }
        public string Aciklama { get; set; }
        public int Miktar { get; set; }
        /// <summary>
        /// Onaylandi and Vazgecildi are two separate flags rather than one state value, so the
        /// class allows all four combinations, and OnayTarih stays DateTime.MinValue until it is
        /// set.
        /// </summary>
        public bool Onaylandi { get; set; }
        public bool Vazgecildi { get; set; }
        public DateTime Tarih { get; set; }
        public DateTime OnayTarih { get; set; }
        public decimal Fiyat { get; set; }
        public bool Secili { get; set; }
        public string UrunAdi { get; set; }
        public string Birim { get; set; }
    }

    // MenuGuncelle.cs
    public class MenuGuncelleModel
    {
        /// <summary>
        /// The menu forms a tree: ListeKategori holds mnKategori items, each mnKategori has
        /// ListeUrun, and each mnUrun has ListeOpsiyon, with ListeMasa as a flat list beside it.
        /// Every list is null until assigned, so walking the tree needs a null check at each level.
        /// </summary>
        public int FirmaId { get; set; }
        public string EpDataAdi { get; set; }
        public List<mnKategori> ListeKategori { get; set; }
        public List<mnMasa> ListeMasa { get; set; }
    }

    public class mnKategori : Entity
    {
        public string Ad { get; set; }
        public string AdEng { get; set; }
        public string AdTr { get; set; }
        public string AdRu { get; set; }
        public string AdAz { get; set; }
        public string AdAr { get; set; }
        public int SiraNo { get; set; }
        public string Resim { get; set; }
        /// <summary>
        /// EpId sits beside the inherited Id, so each menu row carries two separate keys; mnOpsiyon
        /// carries two of its own, EpOpsiyonId and EpUrunId.
        /// </summary>
        public int EpId { get; set; }
        public string EpData { get; set; }
        public List<mnUrun> ListeUrun { get; set; }
    }

    public class mnUrun : Entity
    {
        /// <summary>
        /// KategoriId repeats, as an int, the parent link that nesting in mnKategori.ListeUrun
        /// already expresses, and this class does not keep the two in step; mnOpsiyon.UrunId
        /// relates to ListeOpsiyon the same way.
        /// </summary>
        public int KategoriId { get; set; }
        public string Ad { get; set; }
        public string AdTr { get; set; }
        public string AdEng { get; set; }
        public string AdRu { get; set; }
        public string AdAz { get; set; }
        public string AdAr { get; set; }
        public string Aciklama { get; set; }
        public string AciklamaTr { get; set; }
        public string AciklamaEng { get; set; }
        public string AciklamaRu { get; set; }
        public string AciklamaAz { get; set; }
        public string AciklamaAr { get; set; }
        public int EpId { get; set; }
        public int SiraNo { get; set; }
        public string Resim { get; set; }
        public decimal Fiyat { get; set; }
        public List<mnOpsiyon> ListeOpsiyon { get; set; }
    }

    public class mnOpsiyon : Entity
    {
        public string Ad { get; set; }
        public string AdTr { get; set; }
        public string AdEng { get; set; }
        public string AdRu { get; set; }
        public string AdAz { get; set; }
        public string AdAr { get; set; }
        public int UrunId { get; set; }
        public int SiraNo { get; set; }
        public int EpOpsiyonId { get; set; }
        public int EpUrunId { get; set; }
        public decimal Fiyat { get; set; }
    }

    public class mnMasa : Entity
    {
        public string Masa { get; set; }
        public string Salon { get; set; }
        public int EpId { get; set; }
        /// <summary>
        /// Bitmap implements IDisposable and this class never disposes it, so whoever assigns QR is
        /// responsible for its lifetime; QRByte is a separate array, and setting one property does
        /// not update the other.
        /// </summary>
        public System.Drawing.Bitmap QR { get; set; }
        public Byte[] QRByte { get; set; }
    }

    // frOpsiyon.cs
    public class frOpsiyon : Entity
    {
        /// <summary>
        /// Unlike mnOpsiyon, this option class has a single OpsiyonAdi and no per-language names.
        /// </summary>
        public int UrunId { get; set; }
        public string OpsiyonAdi { get; set; }
        public decimal Fiyat { get; set; }
        public int SiraNo { get; set; }
    }

    // Ticari1EFKes.cs
    public class Ticari1EfKesSonuc
    {
        public string PdfYol { get; set; }
        public string SeriSira { get; set; }
        public string Durum { get; set; }
        /// <summary>
        /// DurumSonuc defaults to false, so a result that was never filled reads as unsuccessful
        /// whatever Durum says.
        /// </summary>
        public bool DurumSonuc { get; set; }
    }

    // Ticari1Fatura.cs
    public class Ticari1FaturaCevap
    {
        /// <summary>
        /// RESP_INVOICES is null until assigned, and IS_SUCCESS defaults to false, so check
        /// IS_SUCCESS and ERROR_CODE before reading the invoice list.
        /// </summary>
        public List<RESPINVOICE> RESP_INVOICES { get; set; }
        public string USER_MSG { get; set; }
        public string ERROR_DETAIL { get; set; }
        public bool IS_SUCCESS { get; set; }
        public string ERROR_CODE { get; set; }
    }

    public class FATURASATIRLARI
    {
        public string URUN_ADI { get; set; }
        public double URUN_MIKTARI { get; set; }
        public string URUN_BIRIMI { get; set; }
        public double URUN_BIRIM_FIYATI { get; set; }
        public int URUN_KDV_ORANI { get; set; }
        /// <summary>
        /// KDV_TUTARI and MAL_HIZMET_TUTARI are stored values, not computed here from quantity,
        /// unit price and KDV rate, so they match those fields only if the code that fills the line
        /// makes them match.
        /// </summary>
        public double KDV_TUTARI { get; set; }
        public double MAL_HIZMET_TUTARI { get; set; }
        public string URUN_FIYAT_PB { get; set; }
    }
}
