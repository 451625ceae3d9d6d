/*
 * Holds settings shared across the whole process as static members. A group of getters picks a
 * display name, a logo key, a website, colors and a receipt footer from the PRG registry value. A
 * long run of auto-properties carries feature switches, device ports, credentials, layout sizes
 * and counters. DilAyarla sets the calling thread's culture from a language row. Nothing in this
 * class caches, so each branding read calls Reg.Oku or reopens the registry. The auto-properties
 * hold their type defaults (false, 0, null, DateTime.MinValue) until something assigns them, and
 * this class never does.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Lib
{
    /// <summary>
    /// Every member is static, so an instance of Ayar carries no state of its own; all readers and
    /// writers share one copy per process.
    /// </summary>
    public class Ayar
    {
        /// <summary>
        /// Unassigned, this reads as DateTime.MinValue, so comparisons against it before it is set
        /// treat every date as later.
        /// </summary>
        public static DateTime IlkFis { get; set; }
        /// <summary>
        /// Maps the PRG code to a display name by ordinal, case-sensitive string comparison. For
        /// example, "VP" yields its own name, while "vp" or any unknown code falls to the last
        /// branch.
        /// </summary>
        public static string ProgramAdi
        {
            get
            {
                // A blank value is rewritten to "EP". "EP" is not one of the tested codes, so
                // blank, "EP" and any unlisted code all yield the final default name.
                string p = Reg.Oku("PRG");
                if (p == "")
                {
                    p = "EP";
                }
                // The order of tests does not matter because the codes are distinct. A new code
                // must be added here and in ProgramAdiFirmaLogo, Web and FisAltMarka to stay
                // consistent.
                if (p == "VP") return "EvveRel";
                else if (p == "TP") return "MileVan";
                else if (p == "EM") return "LorbeVik";
                else if (p == "NT") return "CymeRa";
                else if (p == "AP") return "AlriTra";
                else return "DalvoLin";
            }
        }
        /// <summary>
        /// Returns a fixed lowercase name no matter what PRG holds, so every code, VP and TP
        /// included, gets the same value here.
        /// </summary>
        public static string ProgramAdiGuncelleme
        {
            get
            {
                return "dalvolin";
            }
        }
        /// <summary>
        /// Uses the same codes, the same blank-to-"EP" rewrite and the same default as ProgramAdi,
        /// but returns lowercase keys. The two getters give matching pairs only as long as both
        /// lists are edited together.
        /// </summary>
        public static string ProgramAdiFirmaLogo
        {
            get
            {
                // This read goes through Reg.Oku, unlike the registry access in Web and the color
                // getters, so the two paths can behave differently when the key is absent.
                string p = Reg.Oku("PRG");
                if (p == "")
                {
                    p = "EP";
                }
                if (p == "VP") return "evverel";
                else if (p == "TP") return "milevan";
                else if (p == "EM") return "lorbevik";
                else if (p == "NT") return "cymera";
                else if (p == "AP") return "alritra";
                else return "dalvolin";
            }
        }
        public static string Web
        {
            get
            {
                // This reads the same PRG value straight from HKCU\Software\DalvoLin, not through
                // Reg.Oku. OpenSubKey returns null when a key is absent, so the chained calls
                // throw if either key is missing. A missing value becomes "" through
                // Convert.ToString and takes the default branch.
                string p = Convert.ToString(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software").OpenSubKey("DalvoLin").GetValue("PRG"));
                // Covers the same five codes as ProgramAdi. There is no blank-to-"EP" step here,
                // but a blank value still reaches the default site, so the result agrees with
                // ProgramAdi for blank input.
                if (p == "VP") return "www.evverel.example";
                else if (p == "TP") return "www.milevan.example";
                else if (p == "EM") return "www.lorbevik.example";
                else if (p == "NT") return "www.cymera.example";
                else if (p == "AP") return "www.alritra.example";
                else return "www.dalvolin.example";
            }
        }
        /// <summary>
        /// Distinguishes only VP and TP. EM, NT, AP and any other code share the default color.
        /// Each call parses the hex string again into a new Color value.
        /// </summary>
        public static Color Renk1
        {
            get
            {
                // Has the same direct registry read as Web, with the same throw when Software or
                // DalvoLin is absent.
                string p = Convert.ToString(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software").OpenSubKey("DalvoLin").GetValue("PRG"));
                if (p == "VP") return ColorTranslator.FromHtml("#029939");
                else if (p == "TP") return ColorTranslator.FromHtml("#B31313");
                else return ColorTranslator.FromHtml("#FF3414");
            }
        }

        /// <summary>
        /// Tests TP, NP and AP. VP takes the default here, unlike in Renk1 and Renk2, so a VP
        /// installation gets different results from Renk2 and RenkTuruncu.
        /// </summary>
        public static Color RenkTuruncu
        {
            get
            {
                string p = Convert.ToString(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software").OpenSubKey("DalvoLin").GetValue("PRG"));
                // The TP color is the same hex string used for TP in Renk1 and Renk2, so all three
                // getters agree for TP.
                if (p == "TP")
                {
                    return ColorTranslator.FromHtml("#B31313");
                }
                else if (p == "NP")
                {
                    return ColorTranslator.FromHtml("#52ACE0");
                }
                else if (p == "AP")
                {
                    return ColorTranslator.FromHtml("#0F0F0F");

                }
                else return ColorTranslator.FromHtml("#FF3414");
            }
        }
        /// <summary>
        /// The results for TP, NP and AP equal RenkTuruncu's, so Renk2 and RenkTuruncu differ only
        /// for VP. EM, NT and unknown codes get the shared default.
        /// </summary>
        public static Color Renk2
        {
            get
            {
                string p = Convert.ToString(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software").OpenSubKey("DalvoLin").GetValue("PRG"));
                if (p == "VP") return ColorTranslator.FromHtml("#263547");
                else if (p == "TP") return ColorTranslator.FromHtml("#B31313");
                else if (p == "NP") return ColorTranslator.FromHtml("#52ACE0");
                else if (p == "AP") return ColorTranslator.FromHtml("#0F0F0F");
                else return ColorTranslator.FromHtml("#FF3414");
            }
        }
        /// <summary>
        /// Returns the line printed under receipts. VP, EM and AP return an empty string, so
        /// callers print nothing for them, while TP and NT return a site address.
        /// </summary>
        public static string FisAltMarka
        {
            get
            {
                string p = Convert.ToString(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software").OpenSubKey("DalvoLin").GetValue("PRG"));
                // Only codes matched before the last else get a specific value. Any unlisted code,
                // blank included, receives the default footer text with its contact number.
                if (p == "VP") return "";
                else if (p == "TP") return "www.milevan.example";
                else if (p == "EM") return "";
                else if (p == "AP") return "";
                else if (p == "NT") return "www.cymera.example";
                else return "dalvolin.example  -  0850 000 00 00";
            }
        }
        /// <summary>
        /// Unassigned, this is false, so any check on it treats the user as non-admin until it is
        /// set.
        /// </summary>
        public static bool Admin { get; set; }
        /// <summary>
        /// Starts as null, and no list is created here, so callers must assign it before adding to
        /// it or enumerating it.
        /// </summary>
        public static List<frMenu> Menuler { get; set; }
        /// <summary>
        /// This reference is null until assigned. Reading members through it before then throws
        /// NullReferenceException.
        /// </summary>
        public static VatanSmsAyar VatanSmsAyarim { get; set; }
        public static int CagriSayisi { get; set; }
        public static int Versiyon { get; set; }
        public static string VersiyonBilgi { get; set; }
        public static string Duyuru { get; set; }
        public static string RaporTel { get; set; }
        public static bool OdemeTipiResimli { get; set; }
        public static bool UrunResimli { get; set; }
        public static string GirisArkaplan { get; set; }
        public static string MusteriEkraniResim { get; set; }
        public static bool MusteriEkraniSlayt { get; set; }
        public static string RaporLogo { get; set; }
        public static string LoginLogo { get; set; }
        public static string TeraziPort { get; set; }
        public static string CekmecePort { get; set; }
        public static string TeraziModel { get; set; }
        public static string SatirLedPort { get; set; }
        public static string PaygoPort { get; set; }
        public static string GirisEkraniRaporu { get; set; }
        public static string BarkodTipi { get; set; }
        public static bool TabletMutfakFisServis { get; set; }
        public static bool CallerId { get; set; }
        public static bool CallerIdServis { get; set; }
        public static bool FaturadaVarsayilanKdvDahil { get; set; }
        public static bool TartimTutarPenceresi { get; set; }
        public static bool GarsonSor { get; set; }
        public static bool MaliyetHesapla { get; set; }
        public static bool KahveBarkod { get; set; }
        /// <summary>
        /// Starts at 0. Code that uses it as a key before assignment works with 0, not with a real
        /// branch value.
        /// </summary>
        public static int SubeId { get; set; }
        public static bool SatistaMusteriSec { get; set; }
        public static bool CokluFirma { get; set; }
        public static bool Ozet { get; set; }
        public static bool AdisyondaMiktarGrupla { get; set; }
        public static bool IptaldeSifreSor { get; set; }
        public static bool AdisyondaKdvGrubu { get; set; }
        public static bool MutfakServisFisi { get; set; }
        public static bool BekletOtomatikYazdir { get; set; }
        public static bool MutfakFisindeUrunGruplama { get; set; }
        public static bool Dokunmatik { get; set; }
        public static bool MenuPlusDegil { get; set; }
        public static bool Klavyesiz { get; set; }
        public static bool Hugin { get; set; }
        public static bool Paygo { get; set; }
        public static bool Inpos { get; set; }
        public static bool Pavo { get; set; }
        public static bool PavoCloud { get; set; }
        public static bool PavoKapaliBasla { get; set; }
        public static string PavoIpNumarasi { get; set; }
        public static string PavoSeriNo { get; set; }
        public static bool OtomatikYedek { get; set; }
        public static bool Maxijett { get; set; }
        public static bool MaxijettTest { get; set; }
        public static bool OtoCekmece { get; set; }
        public static bool ParaUstu { get; set; }
        public static bool OzelMutfak { get; set; }
        public static bool ZRaporundaTarihSor { get; set; }
        public static bool IptaldeAciklamaSor { get; set; }
        public static bool IkramdaAciklamaSor { get; set; }
        public static bool MutfakFisiBasma { get; set; }
        public static bool BekletButonuGorunur { get; set; }
        public static bool SatisOtomatikYazdir { get; set; }
        public static bool TepsiKoliGoster { get; set; }
        public static bool GuncellemeYap { get; set; }
        public static bool SubeyeAitCariler { get; set; }
        public static bool SatistaUretimEkrani { get; set; }
        public static bool AdisyonOnizleme { get; set; }
        public static bool DebugTest { get; set; }
        public static string Tema { get; set; }
        public static bool PerakendeSatisaIzinVerme { get; set; }
        public static bool TransferFisiOtomatik { get; set; }
        public static bool TransferFisiCiftYazdir { get; set; }
        public static bool KritikSeviyeUyarisi { get; set; }
        public static bool FisIcerikGrupla { get; set; }
        public static bool UrunSatisMiktarlari { get; set; }
        public static bool VeresiyeDetaylari { get; set; }
        public static bool AcikHesapDetaylari { get; set; }
        public static bool MasrafDetaylari { get; set; }
        public static bool CariDetaylari { get; set; }
        public static bool ZStoklar { get; set; }
        public static bool ZStokIslemleri { get; set; }
        public static bool CariBazliToplamlar { get; set; }
        public static bool IkramDetaylari { get; set; }
        public static bool IptalDetaylari { get; set; }
        public static string SertifikaMetni { get; set; }
        public static string GarsonEthernet { get; set; }
        public static string GarsonIP { get; set; }
        public static string GarsonModemIP { get; set; }
        public static string Adres1 { get; set; }
        public static string Adres2 { get; set; }
        public static string Telefon { get; set; }
        public static string CekSenetTipi { get; set; }
        public static bool MasaKapanistaTezgah { get; set; }
        public static bool SiparisOnaydaMusteriyeSms { get; set; }
        public static bool SatisEkranindaSaat { get; set; }
        public static bool YeniSatirlarYesilOlmasin { get; set; }
        public static bool RaporSifreSor { get; set; }
        public static bool RaporV2 { get; set; }
        public static bool CariTriggerKullanma { get; set; }
        public static bool AlisFiyatiKdvli { get; set; }
        public static bool UrunKoduZorunlu { get; set; }
        public static bool YonTuslariYerineIskontoVeKK { get; set; }
        public static bool KategoriOtomatikSecilmesin { get; set; }
        public static bool BeklettePlasiyerSec { get; set; }
        public static bool MasadaUstuneEkleme { get; set; }
        public static bool OdemeTipindeOnayAl { get; set; }
        public static bool AlmanModu { get; set; }
        public static bool PaketlerListeSeklinde { get; set; }
        public static bool YazdirmaServisi { get; set; }
        public static bool MasaNot { get; set; }
        public static bool OtomatikPool { get; set; }
        public static bool KartCekimiSorma { get; set; }
        public static bool StokDegeriSatisFiyatindan { get; set; }
        public static bool BarkodBulunamadigindaKayit { get; set; }
        public static bool SatistaMustahsilSor { get; set; }
        public static bool BktsAktif { get; set; }
        /// <summary>
        /// The name is kept as it stands; like the other flags, it is false until assigned.
        /// </summary>
        public static bool CZSTSFSSLMS { get; set; }
        public static string OzelBarkodBaslangic { get; set; }
        public static string UrunButtonRenk { get; set; }
        public static string LoginKonum { get; set; }
        public static string LoginSeffaflik { get; set; }
        public static bool TepsiKoli { get; set; }
        public static bool BarkodSes { get; set; }
        public static bool StokSayimdaDevir { get; set; }
        public static bool AlsGramUyari { get; set; }
        public static bool KGTeraziSatislariGrupla { get; set; }
        public static bool OzelBarkodKullanimi { get; set; }
        public static bool OtomatikDara { get; set; }
        public static bool TeraziEksiyeDusmesin { get; set; }
        public static string AcDelay { get; set; }
        /// <summary>
        /// Starts at 0 until assigned, like every int property in this class.
        /// </summary>
        public static int ParamNo { get; set; }
        public static bool SmsVatan { get; set; }
        public static bool smsNetGsmFisSilSonrasi { get; set; }
        public static bool smsNetGsmSatisSonrasi { get; set; }
        public static bool smsNetGsm { get; set; }
        public static string SmsVatanMusteriNo { get; set; }
        /// <summary>
        /// The SMS user names, passwords and sender fields are plain strings held in memory for the
        /// life of the process and are null until assigned.
        /// </summary>
        public static string SmsVatanKullaniciAdi { get; set; }                         
        public static string SmsVatanSifre { get; set; }
        public static string SmsVatanOrjinator { get; set; }
        public static string SmsNetGsmBaslik { get; set; }
        public static string SmsNetGsmKullanici { get; set; }
        public static string SmsNetGsmParola { get; set; }
        public static string SmsNetGsmTelefonlar { get; set; }
        public static string SmsFaturaSablon { get; set; }
        public static string SmsFaturaSablonIskontolu { get; set; }
        public static string smsKasaSablon { get; set; }
        public static string smsBilgilendirmeSablon { get; set; }
        public static string smsYasalUyari { get; set; }
        public static bool FaturadaKantarFisi { get; set; }
        public static bool TezgahFiyatKullan { get; set; }
        public static bool YeniIskonto { get; set; }
        public static bool eFaturaTicari1 { get; set; }
        public static bool eIrsaliyeTicari1 { get; set; }
        public static bool eFaturaTicari1Arsivsiz { get; set; }
        public static bool eFaturaTicari1KKsiz { get; set; }
        public static bool eFaturaTicari1YazdirSor { get; set; }
        /// <summary>
        /// The key, secret and id strings for this integration stay null until assigned. An empty
        /// check alone will not catch the unassigned state.
        /// </summary>
        public static string Ticari1ApiKey { get; set; }
        public static string Ticari1SecretKey { get; set; }
        public static string Ticari1MusteriId { get; set; }
        public static string Ticari1Dept { get; set; }
        public static string Ticari1OkcNo { get; set; }
        public static bool eFatura { get; set; }
        public static bool eMustahsil { get; set; }
        public static bool EFTest { get; set; }
        public static bool EMTest { get; set; }
        public static bool ESTest { get; set; }
        public static string EFSeri { get; set; }
        public static string EMSeri { get; set; }
        public static int EFSira { get; set; }
        public static int EMSira { get; set; }
        /// <summary>
        /// An int percentage-style value that starts at 0. Any arithmetic on it before assignment
        /// uses 0.
        /// </summary>
        public static int KuverYuzde { get; set; }
        public static string EFPK { get; set; }
        public static string EMPK { get; set; }
        public static string eFaturaFirmaKodu { get; set; }
        public static string eFaturaKullaniciAdi { get; set; }
        public static string eFaturaParola { get; set; }
        public static string HuginIpNumarasi { get; set; }
        public static string HuginSeriNo { get; set; }
        public static string HuginTcpPort { get; set; }
        public static string InposSeriNo { get; set; }
        public static string MaxijettKullaniciAdi { get; set; }
        public static string MaxijettParola { get; set; }
        public static string MaxijettStoreId { get; set; }
        public static string BktsKullaniciAdi { get; set; }
        public static string BktsParola { get; set; }
        public static string BktsUrl { get; set; }
        public static string BktsToken { get; set; }
        public static string BktsFirmaAdi { get; set; }
        public static string BktsKey { get; set; }
        public static string BktsGln { get; set; }
        public static int MenuFirmaId { get; set; }
        public static int PaketFisYukseklik { get; set; }
        public static int PaketFisGenislik { get; set; }
        public static int QrUyariMilisaniye { get; set; }
        public static int QrUyariSayisi { get; set; }
        public static int QrUyariAralikSaniye { get; set; }
        public static int PaketSalonFisYukseklik { get; set; }
        public static int UrunButonYukseklik { get; set; }
        public static int UrunButonGenislik { get; set; }
        public static int OdemeTipiYukseklik { get; set; }
        public static int KategoriYukseklik { get; set; }
        public static int PavoFaturaLimit { get; set; }
        public static int VadeHatirlatGunSayisi { get; set; }
        public static int RaporYuzde { get; set; }
        public static int SlaytSn { get; set; }
        public static int IskontoLimiti { get; set; }
        public static int MerkezSubeId { get; set; }
        public static string MerkezSqlSunucu { get; set; }
        public static string MerkezSqlKullanici { get; set; }
        public static string MerkezSqlParola { get; set; }
        public static string Firma { get; set; }
        public static string Dilim { get; set; }
        public static bool GarsonIptalEdebilsin { get; set; }
        public static bool IkramAciklamaSor { get; set; }
        public static bool OzelAcilisSaatiKullan { get; set; }
        public static string AcilisSaati { get; set; }
        public static bool UrundeFiyatGoster { get; set; }
        public static bool MasadaGarsonGoster { get; set; }
        public static bool MasadaTutarGoster { get; set; }
        public static bool MasadaGecenSureGoster { get; set; }
        /// <summary>
        /// Holds a number, not a name, and starts at 0 until assigned.
        /// </summary>
        public static int Doviz { get; set; }
        /// <summary>
        /// A process-wide int. Reads and writes happen without locking in this class, so each
        /// caller sees whatever value was last stored.
        /// </summary>
        public static int SonFisNo { get; set; }
        public static int PavoIslemNo { get; set; }
        /// <summary>
        /// Starts as null, with no list created here, so enumerating it before assignment throws.
        /// </summary>
        public static List<frYazici> Yazicilar { get; set; }
        public static int MasaMesgulDakika { get; set; }
        /// <summary>
        /// Reference-typed properties such as this and Subem stay null until assigned, and their
        /// contents are whatever object the assigner passed in.
        /// </summary>
        public static frDepo AnaDepo { get; set; }
        public static string IrsaliyeSeri { get; set; }
        public static int IrsaliyeSira { get; set; }
        public static string FaturaSeri { get; set; }
        public static int FaturaSira { get; set; }
        /// <summary>
        /// Starts as null. Members read through it before assignment throw.
        /// </summary>
        public static frCari Subem { get; set; }
        /// <summary>
        /// Kept separately from FaturaSira. Both are plain ints at 0 until assigned, and this class
        /// never copies one into the other.
        /// </summary>
        public static int FaturaSiraIlk { get; set; }
        public static bool SadeMutfakFisi { get; set; }
        public static bool SadeAdisyon { get; set; }
        public static bool CiftMutfakFisi { get; set; }
        public static bool MutfakFisindeLokasyon { get; set; }
        public static bool UrunBazliMutfakFisi { get; set; }
        public static bool KisiSayisiSor { get; set; }
        public static bool MusteriEkrani { get; set; }
        public static bool MusteriEkraniAktif { get; set; }
        public static string MutfakYazici { get; set; }
        public static string PosYazici { get; set; }
        public static string FaturaYazici { get; set; }
        public static string BarkodYazici { get; set; }
        public static string DizaynSevkFatura { get; set; }
        public static string DizaynSevkIrsaliye { get; set; }
        public static string DizaynCariFatura { get; set; }
        public static string OzelBarkodDizayn { get; set; }
        public static string RafEtiketiDizayn { get; set; }
        public static string DizaynEF { get; set; }
        public static string DizaynEA { get; set; }
        public static string DizaynEM { get; set; }
        /// <summary>
        /// Together with SonAltKategId, this stores the last used category ids. Both start at 0,
        /// which callers see before any category has been picked.
        /// </summary>
        public static int SonKategId { get; set; }
        public static int SonAltKategId { get; set; }

        /// <summary>
        /// Sets the culture of the current thread only. Other threads keep their own culture. The
        /// connection is passed straight to VT.DilSec and is neither opened nor closed here.
        /// Returns true when a culture was applied, including the fallback, and false when anything
        /// in the try block throws.
        /// </summary>
        public static bool DilAyarla(System.Data.SqlClient.SqlConnection con, int dilId)
        {
            try
            {
                // If DilSec throws, control jumps to the catch block, the culture is left
                // unchanged, and the method returns false.
                frDil d = VT.DilSec(con, dilId);
                // A null row is not treated as an error. It leads to the fixed tr-TR fallback
                // below, so a missing dilId still returns true.
                if (d != null)
                {
                    // The CultureInfo constructor throws for an unrecognized culture name. That
                    // throw happens before CurrentCulture is assigned, so a bad code leaves both
                    // cultures as they were and the method returns false.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(d.CultureCode);
                    // Both CurrentCulture and CurrentUICulture are set from the same code, so
                    // number and date formatting agree with resource lookup on this thread.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(d.CultureCode);
                }
                else
                {
                    // The fallback sets both cultures to the same fixed name, so the thread ends
                    // in a known state when no row is found.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("tr-TR");
                }
                // True means a culture was set. It does not say whether dilId matched a row or
                // whether the fallback was used.
                return true;
            }
            catch (Exception)
            {
                // Every exception type ends up here, so callers learn only that setting the
                // culture failed, not why.
                return false;
            }
        }
    }
}
