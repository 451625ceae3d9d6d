/*
 * Loads the program's working settings into the static holders Ayar, Modul and Devex in one call.
 * Some values come from Reg: flags through OkuAyar and text through Oku. Others come from VT calls
 * that receive a connection from dbHelper. Some numbers fall back when the text is empty and
 * others do not. Printer and report-design entries are read in small try blocks that create an
 * empty entry and read again when the first read throws. Any exception that escapes is logged and
 * the method reports false, and whatever was assigned before the failure stays in place.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Lib;
using System.IO.Compression;
using Dapper;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraPrinting;

namespace DalvoLin
{
    /// <summary>
    /// Holds only the static loader below; every value it reads is written into shared static
    /// fields of Ayar, Modul and Devex, so TopluOku has to run before those fields are read for the
    /// loaded values to be present.
    /// </summary>
    public class AY
    {

        #region Topluca Oku
        /// <summary>
        /// Returns true when every step below finishes and false as soon as any of them throws; the
        /// result does not say which setting failed, only the logged exception does, and
        /// assignments made before the failure are not undone.
        /// </summary>
        public static bool TopluOku()
        {
            // One helper instance serves every VT call and the logging call in this method; con()
            // is called again at each use and its result passed straight in.
            dbHelper vDbHelper = new dbHelper();
            try
            {
                // Progress marker written before the first step, so a log that stops here points
                // at the grid setup or what follows it; a second marker, "Yazici", is written
                // before the printer reads.
                Msj.BilgiLog("DevexGridHesapla");
                Devex.HesapAlDovizGridHesapla();
                // IlkFis is the first VT read; if it throws, control goes to the outer catch and
                // nothing after this line is loaded.
                Ayar.IlkFis = VT.IlkFisCek(vDbHelper.con());
                // The data name comes from Reg.OkuSQL, a different reader from Oku, used only for
                // this key; the currency text also goes to Devex rather than Ayar.
                Devex.DataAdi = Reg.OkuSQL("SQLData");
                Devex.ParaBirim = Reg.Oku("ParaBirim");
                Devex.ParaSimge = Reg.Oku("ParaSimge");
                Ayar.OdemeTipiResimli = Reg.OkuAyar("OdemeTipiResimli") ? true : false;
                Ayar.UrunResimli = Reg.OkuAyar("UrunResimli") ? true : false;
                Ayar.GirisArkaplan = Reg.Oku("GirisArkaplan");
                Ayar.MusteriEkraniResim = Reg.Oku("MusteriEkraniResim");
                Ayar.MusteriEkraniSlayt = Reg.OkuAyar("MusteriEkraniSlayt");
                Ayar.MusteriEkraniAktif = Reg.OkuAyar("MusteriEkraniAktif");
                Ayar.RaporLogo = Reg.Oku("RaporLogo");
                Ayar.LoginLogo = Reg.Oku("LoginLogo");
                Ayar.TeraziPort = Reg.Oku("TeraziPort");
                Ayar.TeraziModel = Reg.Oku("TeraziModel");
                // The key text "8SatirLedPort" begins with a digit while the field is
                // SatirLedPort, so a search by field name will not find the key.
                Ayar.SatirLedPort = Reg.Oku("8SatirLedPort");
                Ayar.CekmecePort = Reg.Oku("CekmecePort");
                Ayar.GirisEkraniRaporu = Reg.Oku("GirisEkraniRaporu");
                Ayar.BarkodTipi = Reg.Oku("BarkodTipi");
                Ayar.TabletMutfakFisServis = Reg.OkuAyar("TabletMutfakFisServis");
                Ayar.CallerId = Reg.OkuAyar("CallerId");
                Ayar.CallerIdServis = Reg.OkuAyar("CallerIdServis");
                // The call count is fetched only when the caller-ID service flag is set; otherwise
                // CagriSayisi keeps whatever value it held before this method ran.
                if (Ayar.CallerIdServis)
                {
                    Ayar.CagriSayisi = VT.CagriSorServis(vDbHelper.con());
                }
                Ayar.FaturadaVarsayilanKdvDahil = Reg.OkuAyar("FaturadaVarsayilanKdvDahil");
                Ayar.TartimTutarPenceresi = Reg.OkuAyar("TartimTutarPenceresi");
                Ayar.GarsonSor = Reg.OkuAyar("GarsonSor");
                Ayar.MaliyetHesapla = Reg.OkuAyar("MaliyetHesapla");
                // An empty SubeId gives 1; any other text must be a whole number, because
                // Convert.ToInt32 throws on text like "A1" and that sends control to the outer
                // catch. Example: "" gives 1, "4" gives 4. MerkezSubeId on the next line follows
                // the same rule.
                Ayar.SubeId = Reg.Oku("SubeId") == "" ? 1 : Convert.ToInt32(Reg.Oku("SubeId"));
                Ayar.MerkezSubeId = Reg.Oku("MerkezSubeId") == "" ? 1 : Convert.ToInt32(Reg.Oku("MerkezSubeId"));
                Ayar.MerkezSqlKullanici = Reg.Oku("MerkezSqlKullanici");
                Ayar.MerkezSqlParola = Reg.Oku("MerkezSqlParola");
                Ayar.MerkezSqlSunucu = Reg.Oku("MerkezSqlSunucu");
                Ayar.ESTest = Reg.OkuAyar("ESTest");
                // Must stay after the SubeId assignment, because the lookup is made with
                // Ayar.SubeId; moved above it, the lookup would use the previous value.
                Ayar.Subem = VT.CariBilgi(vDbHelper.con(), Ayar.SubeId);
                Ayar.SatistaMusteriSec = Reg.OkuAyar("SatistaMusteriSec");
                Ayar.CokluFirma = Reg.OkuAyar("CokluFirma");
                Ayar.Ozet = Reg.OkuAyar("Ozet");
                Ayar.BekletOtomatikYazdir = Reg.OkuAyar("BekletOtomatikYazdir");
                Ayar.MutfakFisindeUrunGruplama = Reg.OkuAyar("MutfakFisindeUrunGruplama");


                Ayar.SatisOtomatikYazdir = Reg.OkuAyar("SatisOtomatikYazdir");
                Ayar.Dokunmatik = Reg.OkuAyar("Dokunmatik");
                Ayar.Klavyesiz = Reg.OkuAyar("Klavyesiz");
                Ayar.OtomatikYedek = Reg.OkuAyar("OtomatikYedek");
                Ayar.Hugin = Reg.OkuAyar("Hugin");
                Ayar.Pavo = Reg.OkuAyar("Pavo");
                Ayar.PavoKapaliBasla = Reg.OkuAyar("PavoKapaliBasla");
                Ayar.Maxijett = Reg.OkuAyar("Maxijett");
                Ayar.MaxijettTest = Reg.OkuAyar("MaxijettTest");
                Ayar.OtoCekmece = Reg.OkuAyar("OtoCekmece");
                Ayar.ParaUstu = Reg.OkuAyar("ParaUstu");
                Ayar.ZRaporundaTarihSor = Reg.OkuAyar("ZRaporundaTarihSor");
                Ayar.IptaldeAciklamaSor = Reg.OkuAyar("IptaldeAciklamaSor");
                Ayar.MutfakFisiBasma = Reg.OkuAyar("MutfakFisiBasma");
                Ayar.BekletButonuGorunur = Reg.OkuAyar("BekletButonuGorunur");
                Ayar.TepsiKoliGoster = Reg.OkuAyar("TepsiKoliGoster");
                Ayar.SubeyeAitCariler = Reg.OkuAyar("SubeyeAitCariler");
                Ayar.SatistaUretimEkrani = Reg.OkuAyar("SatistaUretimEkrani");
                Ayar.AdisyonOnizleme = Reg.OkuAyar("AdisyonOnizleme");
                Ayar.PerakendeSatisaIzinVerme = Reg.OkuAyar("PerakendeSatisaIzinVerme");
                Ayar.SiparisOnaydaMusteriyeSms = Reg.OkuAyar("SiparisOnaydaMusteriyeSms");
                Ayar.SatisEkranindaSaat = Reg.OkuAyar("SatisEkranindaSaat");
                Ayar.RaporSifreSor = Reg.OkuAyar("RaporSifreSor");
                Ayar.RaporV2 = Reg.OkuAyar("RaporV2");
                Ayar.CariTriggerKullanma = Reg.OkuAyar("CariTriggerKullanma");
                Ayar.AlisFiyatiKdvli = Reg.OkuAyar("AlisFiyatiKdvli");
                Ayar.UrunKoduZorunlu = Reg.OkuAyar("UrunKoduZorunlu");
                Ayar.HuginIpNumarasi = Reg.Oku("HuginIpNumarasi");
                Ayar.HuginSeriNo = Reg.Oku("HuginSeriNo");
                Ayar.HuginTcpPort = Reg.Oku("HuginTcpPort");
                Ayar.PavoIpNumarasi = Reg.Oku("PavoIpNumarasi");
                Ayar.PavoSeriNo = Reg.Oku("PavoSeriNo");
                Ayar.MaxijettKullaniciAdi = Reg.Oku("MaxijettKullaniciAdi");
                Ayar.MaxijettParola = Reg.Oku("MaxijettParola");
                Ayar.MaxijettStoreId = Reg.Oku("MaxijettStoreId");
                // The Modul flags are read the same way as the Ayar flags but are stored in the
                // separate Modul holder.
                Modul.Paket = Reg.OkuAyar("Paket");
                Modul.Sevkiyat = Reg.OkuAyar("Sevkiyat");
                Modul.Uretim = Reg.OkuAyar("Uretim");
                Modul.Rezervasyon = Reg.OkuAyar("Rezervasyon");
                Modul.CokluDepo = Reg.OkuAyar("CokluDepo");
                Modul.EDonusum = Reg.OkuAyar("EDonusum");
                Modul.Ihracat = Reg.OkuAyar("Ihracat");
                Modul.Sms = Reg.OkuAyar("Sms");
                Modul.CekSenet = Reg.OkuAyar("CekSenet");
                Modul.Sube = Reg.OkuAyar("Sube");
                Ayar.YonTuslariYerineIskontoVeKK = Reg.OkuAyar("YonTuslariYerineIskontoVeKK");

                Ayar.KategoriOtomatikSecilmesin = Reg.OkuAyar("KategoriOtomatikSecilmesin");
                Ayar.BeklettePlasiyerSec = Reg.OkuAyar("BeklettePlasiyerSec");
                Ayar.MasadaUstuneEkleme = Reg.OkuAyar("MasadaUstuneEkleme");
                Ayar.OdemeTipindeOnayAl = Reg.OkuAyar("OdemeTipindeOnayAl");
                Ayar.AlmanModu = Reg.OkuAyar("AlmanModu");
                Ayar.PaketlerListeSeklinde = Reg.OkuAyar("PaketlerListeSeklinde");
                Ayar.YazdirmaServisi = Reg.OkuAyar("YazdirmaServisi");
                Ayar.MasaNot = Reg.OkuAyar("MasaNot");
                Ayar.StokDegeriSatisFiyatindan = Reg.OkuAyar("StokDegeriSatisFiyatindan");
                Ayar.SatistaMustahsilSor = Reg.OkuAyar("SatistaMustahsilSor");
                Ayar.BktsAktif = Reg.OkuAyar("BktsAktif");
                // The BKTS service's address (ending in "/") and the account it is reached with.
                Ayar.BktsUrl = Reg.Oku("BktsUrl");
                Ayar.BktsKullaniciAdi = Reg.Oku("BktsKullaniciAdi");
                Ayar.BktsParola = Reg.Oku("BktsParola");
                Ayar.BktsGln = Reg.Oku("BktsGln");
                Ayar.BktsKey = Reg.Oku("BktsKey");
                Ayar.CZSTSFSSLMS = Reg.OkuAyar("CZSTSFSSLMS");
                Ayar.BarkodBulunamadigindaKayit = Reg.OkuAyar("BarkodBulunamadigindaKayit");
                Ayar.OzelBarkodBaslangic = Reg.Oku("OzelBarkodBaslangic");
                // For these four keys an empty text is replaced by a fixed fallback, e.g. an empty
                // OzelBarkodBaslangic becomes "88" and an empty LoginSeffaflik becomes "100"; text
                // that is present is kept as read, even if it is not usable.
                if (Ayar.OzelBarkodBaslangic == "") Ayar.OzelBarkodBaslangic = "88";
                Ayar.UrunButtonRenk = Reg.Oku("UrunButtonRenk");
                if (Ayar.UrunButtonRenk == "") Ayar.UrunButtonRenk = "Yeşil";
                Ayar.LoginKonum = Reg.Oku("LoginKonum");
                if (Ayar.LoginKonum == "") Ayar.LoginKonum = "SOL";
                Ayar.LoginSeffaflik = Reg.Oku("LoginSeffaflik");
                if (Ayar.LoginSeffaflik == "") Ayar.LoginSeffaflik = "100";
                Ayar.SmsFaturaSablon = Reg.Oku("SmsFaturaSablon");
                Ayar.SmsFaturaSablonIskontolu = Reg.Oku("SmsFaturaSablonIskontolu");
                Ayar.TransferFisiCiftYazdir = Reg.OkuAyar("TransferFisiCiftYazdir");
                Ayar.TransferFisiOtomatik = Reg.OkuAyar("TransferFisiOtomatik");
                Ayar.KritikSeviyeUyarisi = Reg.OkuAyar("KritikSeviyeUyarisi");
                Ayar.SertifikaMetni = Reg.Oku("SertifikaMetni");
                Ayar.Adres1 = Reg.Oku("Adres1");
                Ayar.Adres2 = Reg.Oku("Adres2");
                Ayar.Telefon = Reg.Oku("Telefon");

                Ayar.CekSenetTipi = Reg.Oku("CekSenetTipi");
                Ayar.TepsiKoli = Reg.OkuAyar("TepsiKoli");
                Ayar.BarkodSes = Reg.OkuAyar("BarkodSes");
                Ayar.StokSayimdaDevir = Reg.OkuAyar("StokSayimdaDevir");

                Ayar.AlsGramUyari = Reg.OkuAyar("AlsGramUyari");

                // The key is spelled "KgTeraziSatislariGrupla" while the field uses "KG"; the
                // lookup uses the key text as written here.
                Ayar.KGTeraziSatislariGrupla = Reg.OkuAyar("KgTeraziSatislariGrupla");
                Ayar.OzelBarkodKullanimi = Reg.OkuAyar("OzelBarkodKullanimi");

                Ayar.OtomatikDara = Reg.OkuAyar("OtomatikDara");
                Ayar.TeraziEksiyeDusmesin = Reg.OkuAyar("TeraziEksiyeDusmesin");
                Ayar.MasaKapanistaTezgah = Reg.OkuAyar("MasaKapanistaTezgah");
                Ayar.DebugTest = Reg.OkuAyar("DebugTest");
                Ayar.Tema = Reg.Oku("Tema");
                // Unlike the other fallbacks, the theme fallback is also written back through
                // Reg.Kaydet, so later runs read the stored name instead of an empty value.
                if (Ayar.Tema == "")
                {
                    Reg.Kaydet("Tema", "Visual Studio 2013 Blue");
                    Ayar.Tema = "Visual Studio 2013 Blue";
                }


                // Each number in this part is parsed with int.TryParse into a local and then
                // copied to Ayar. TryParse sets its out value to 0 when the text is empty or not a
                // whole number, and that 0 is what gets stored.
                int vPaketFisGenislik = 130;
                int vPaketFisYukseklik = 80;
                int vQrUyariMilisaniye = 500;
                int vQrUyariSayisi = 1;
                int vQrUyariAralikSaniye = 2;
                int vMenuFirmaId = 0;

                bool vPaketFisGenislik_parse = int.TryParse(Reg.Oku("PaketFisGenislik"), out vPaketFisGenislik);
                bool vPaketFisYukseklik_parse = int.TryParse(Reg.Oku("PaketFisYukseklik"), out vPaketFisYukseklik);
                bool vQrUyariMilisaniye_parse = int.TryParse(Reg.Oku("QrUyariMilisaniye"), out vQrUyariMilisaniye);
                bool vQrUyariSayisi_parse = int.TryParse(Reg.Oku("QrUyariSayisi"), out vQrUyariSayisi);
                bool vQrUyariAralikSaniye_parse = int.TryParse(Reg.Oku("QrUyariAralikSaniye"), out vQrUyariAralikSaniye);
                bool vMenuFirmaId_parse = int.TryParse(Reg.Oku("MenuFirmaId"), out vMenuFirmaId);

                // All six parses finish before any of these assignments, so reordering the
                // assignments among themselves changes nothing.
                Ayar.PaketFisGenislik = vPaketFisGenislik;
                Ayar.PaketFisYukseklik = vPaketFisYukseklik;
                Ayar.QrUyariMilisaniye = vQrUyariMilisaniye;
                Ayar.QrUyariSayisi = vQrUyariSayisi;
                Ayar.QrUyariAralikSaniye = vQrUyariAralikSaniye;
                Ayar.MenuFirmaId = vMenuFirmaId;

                int vPaketSalonFisYukseklik = 40;

                bool vPaketSalonFisYukseklik_parse = int.TryParse(Reg.Oku("PaketSalonFisYukseklik"), out vPaketSalonFisYukseklik);
                Ayar.PaketSalonFisYukseklik = vPaketSalonFisYukseklik;

                int vUrunButonGenislik = 100;
                int vUrunButonYukseklik = 100;

                bool vUrunButonGenislik_parse = int.TryParse(Reg.Oku("UrunButonGenislik"), out vUrunButonGenislik);
                bool vUrunButonYukseklik_parse = int.TryParse(Reg.Oku("UrunButonYukseklik"), out vUrunButonYukseklik);

                Ayar.UrunButonGenislik = vUrunButonGenislik;
                Ayar.UrunButonYukseklik = vUrunButonYukseklik;

                int vOdemeTipiYukseklik = 70;

                bool vOdemeTipiYukseklik_parse = int.TryParse(Reg.Oku("OdemeTipiYukseklik"), out vOdemeTipiYukseklik);

                Ayar.OdemeTipiYukseklik = vOdemeTipiYukseklik;



                int vKategoriYukseklik = 70;

                bool vKategoriYukseklik_parse = int.TryParse(Reg.Oku("KategoriYukseklik"), out vKategoriYukseklik);
                // The only range check in this block: a result under 20, including the 0 left by a
                // failed parse, becomes 70. Examples: "15" gives 70, "" gives 0 and then 70, "45"
                // stays 45.
                if (vKategoriYukseklik < 20) vKategoriYukseklik = 70;
                Ayar.KategoriYukseklik = vKategoriYukseklik;
                
                
                int vPavoFaturaLimit = 0;

                // PavoFaturaLimit, VadeHatirlatGunSayisi, RaporYuzde, SlaytSn and IskontoLimiti
                // use the same TryParse pattern with no range check, so a negative number such as
                // "-5" is stored as -5.
                bool vPavoFaturaLimit_parse = int.TryParse(Reg.Oku("PavoFaturaLimit"), out vPavoFaturaLimit);
                Ayar.PavoFaturaLimit = vPavoFaturaLimit;

                int vVadeHatirlatGunSayisi = 10;

                bool vVadeHatirlatGunSayisi_parse = int.TryParse(Reg.Oku("VadeHatirlatGunSayisi"), out vVadeHatirlatGunSayisi);
                Ayar.VadeHatirlatGunSayisi = vVadeHatirlatGunSayisi;

                int vRaporYuzde = 30;

                bool vRaporYuzde_parse = int.TryParse(Reg.Oku("RaporYuzde"), out vRaporYuzde);
                Ayar.RaporYuzde = vRaporYuzde;

                int vSlaytSn = 6;

                bool vSlaytSn_parse = int.TryParse(Reg.Oku("SlaytSn"), out vSlaytSn);
                Ayar.SlaytSn = vSlaytSn;

                int vIskontoLimiti = 0;

                bool vIskontoLimiti_parse = int.TryParse(Reg.Oku("IskontoLimiti"), out vIskontoLimiti);
                Ayar.IskontoLimiti = vIskontoLimiti;

                int vPavoIslemNo = 1;
                // PavoIslemNo is read through VT.ParamCek rather than Reg, unlike the numbers
                // above, and goes through TryParse, so missing text gives 0 here instead of
                // throwing.
                bool vPavoIslemNo_parse = int.TryParse(VT.ParamCek(vDbHelper.con(), "PavoIslemNo"), out vPavoIslemNo);
                Ayar.PavoIslemNo = vPavoIslemNo;


                // From here on the values come from VT.ParamCek by name. A flag is true only for
                // the exact text "1"; "0", "true", an empty string or any other text gives false.
                Ayar.Firma = VT.ParamCek(vDbHelper.con(), "Firma");
                Ayar.IkramAciklamaSor = VT.ParamCek(vDbHelper.con(), "IkramAciklamaSor") == "1" ? true : false;
                Ayar.OzelAcilisSaatiKullan = VT.ParamCek(vDbHelper.con(), "OzelAcilisSaatiKullan") == "1" ? true : false;

                Ayar.AcilisSaati = VT.ParamCek(vDbHelper.con(), "AcilisSaati");

                Ayar.UrundeFiyatGoster = VT.ParamCek(vDbHelper.con(), "UrundeFiyatGoster") == "1" ? true : false;
                Ayar.MasadaGarsonGoster = VT.ParamCek(vDbHelper.con(), "MasadaGarsonGoster") == "1" ? true : false;
                Ayar.MasadaTutarGoster = VT.ParamCek(vDbHelper.con(), "MasadaTutarGoster") == "1" ? true : false;
                Ayar.MasadaGecenSureGoster = VT.ParamCek(vDbHelper.con(), "MasadaGecenSureGoster") == "1" ? true : false;

                // These int.Parse calls have no fallback. Empty or non-numeric text for Doviz,
                // SonFisNo, MasaMesgulUyarisi, IrsaliyeSira or FaturaSira throws, and the outer
                // catch logs it. The method then returns false, and every later setting, including
                // the printers and designs, is not loaded.
                Ayar.Doviz = int.Parse(VT.ParamCek(vDbHelper.con(), "Doviz"));
                Ayar.SonFisNo = int.Parse(VT.ParamCek(vDbHelper.con(), "SonFisNo"));
                Ayar.Yazicilar = VT.YazicilarCek(vDbHelper.con());
                // The key read here is "MasaMesgulUyarisi" while the field is MasaMesgulDakika; a
                // search by field name will not find the key.
                Ayar.MasaMesgulDakika = int.Parse(VT.ParamCek(vDbHelper.con(), "MasaMesgulUyarisi"));
                Ayar.GarsonIptalEdebilsin = VT.ParamCek(vDbHelper.con(), "GarsonIptalEdebilsin") == "1" ? true : false;
                Ayar.SadeMutfakFisi = VT.ParamCek(vDbHelper.con(), "SadeMutfakFisi") == "1" ? true : false;
                Ayar.SadeAdisyon = VT.ParamCek(vDbHelper.con(), "SadeAdisyon") == "1" ? true : false;
                Ayar.CiftMutfakFisi = VT.ParamCek(vDbHelper.con(), "CiftMutfakFisi") == "1" ? true : false;
                Ayar.MutfakFisindeLokasyon = VT.ParamCek(vDbHelper.con(), "MutfakFisindeLokasyon") == "1" ? true : false;
                Ayar.UrunBazliMutfakFisi = VT.ParamCek(vDbHelper.con(), "UrunBazliMutfakFisi") == "1" ? true : false;
                Ayar.KisiSayisiSor = VT.ParamCek(vDbHelper.con(), "KisiSayisiSor") == "1" ? true : false;
                Ayar.IrsaliyeSeri = VT.ParamCek(vDbHelper.con(), "IrsaliyeSeri");
                Ayar.IrsaliyeSira = int.Parse(VT.ParamCek(vDbHelper.con(), "IrsaliyeSira"));
                Ayar.FaturaSeri = VT.ParamCek(vDbHelper.con(), "FaturaSeri");
                Ayar.FaturaSira = int.Parse(VT.ParamCek(vDbHelper.con(), "FaturaSira"));
                Ayar.TezgahFiyatKullan = VT.ParamCek(vDbHelper.con(), "TezgahFiyatKullan") == "1" ? true : false;
                Ayar.AdisyondaMiktarGrupla = VT.ParamCek(vDbHelper.con(), "AdisyondaMiktarGrupla") == "1" ? true : false;
                Ayar.AdisyondaKdvGrubu = VT.ParamCek(vDbHelper.con(), "AdisyondaKdvGrubu") == "1" ? true : false;
                Ayar.MutfakServisFisi = VT.ParamCek(vDbHelper.con(), "MutfakServisFisi") == "1" ? true : false;
                Ayar.eFaturaTicari1 = VT.ParamCek(vDbHelper.con(), "eFaturaTicari1") == "1" ? true : false;
                Ayar.Ticari1ApiKey = VT.ParamCek(vDbHelper.con(), "Ticari1ApiKey");
                Ayar.Ticari1SecretKey = VT.ParamCek(vDbHelper.con(), "Ticari1SecretKey");
                Ayar.Ticari1MusteriId = VT.ParamCek(vDbHelper.con(), "Ticari1MusteriId");
                Ayar.Ticari1OkcNo = VT.ParamCek(vDbHelper.con(), "Ticari1OkcNo");
                Ayar.eFatura = VT.ParamCek(vDbHelper.con(), "eFatura") == "1" ? true : false;
                Ayar.eMustahsil = VT.ParamCek(vDbHelper.con(), "eMustahsil") == "1" ? true : false;
                Ayar.EFTest = VT.ParamCek(vDbHelper.con(), "EFTest") == "1" ? true : false;
                Ayar.EMTest = VT.ParamCek(vDbHelper.con(), "EMTest") == "1" ? true : false;
                Ayar.EFSeri = VT.ParamCek(vDbHelper.con(), "EFSeri");
                Ayar.EMSeri = VT.ParamCek(vDbHelper.con(), "EMSeri");
                Ayar.EFPK = VT.ParamCek(vDbHelper.con(), "EFPK");
                Ayar.EMPK = VT.ParamCek(vDbHelper.con(), "EMPK");
                // EFSira and EMSira are fetched as text first and then parsed with TryParse, so
                // unlike FaturaSira a missing value gives 0 rather than ending the load.
                int vEFSira = 0;
                int vEMSira = 0;
                string _EFSira = VT.ParamCek(vDbHelper.con(), "EFSira");
                string _EMSira = VT.ParamCek(vDbHelper.con(), "EMSira");
                bool vEFSira_parse = int.TryParse(_EFSira, out vEFSira);
                bool vEMSira_parse = int.TryParse(_EMSira, out vEMSira);
                Ayar.EFSira = vEFSira;
                Ayar.EMSira = vEMSira;
                Ayar.eFaturaFirmaKodu = VT.ParamCek(vDbHelper.con(), "eFaturaFirmaKodu");
                Ayar.eFaturaKullaniciAdi = VT.ParamCek(vDbHelper.con(), "eFaturaKullaniciAdi");
                Ayar.eFaturaParola = VT.ParamCek(vDbHelper.con(), "eFaturaParola");
                Ayar.AcDelay = VT.ParamCek(vDbHelper.con(), "AcDelay");
                // An empty AcDelay is stored as the text "0"; the field stays a string, and any
                // other text is kept as read.
                if (Ayar.AcDelay == "")
                {
                    Ayar.AcDelay = "0";
                }
                //SMS
                Ayar.SmsVatan = VT.ParamCek(vDbHelper.con(), "SmsVatan") == "1" ? true : false;
                Ayar.SmsVatanKullaniciAdi = VT.ParamCek(vDbHelper.con(), "SmsVatanKullaniciAdi");
                Ayar.SmsVatanMusteriNo = VT.ParamCek(vDbHelper.con(), "SmsVatanMusteriNo");
                Ayar.SmsVatanOrjinator = VT.ParamCek(vDbHelper.con(), "SmsVatanOrjinator");
                Ayar.SmsVatanSifre = VT.ParamCek(vDbHelper.con(), "SmsVatanSifre");
                Ayar.smsKasaSablon = VT.ParamCek(vDbHelper.con(), "smsKasaSablon");
                Ayar.smsBilgilendirmeSablon = VT.ParamCek(vDbHelper.con(), "smsBilgilendirmeSablon");
                Ayar.smsYasalUyari = VT.ParamCek(vDbHelper.con(), "smsYasalUyari");
                // VatanSmsAyarCek is the one VT call in this method that is not given a
                // connection.
                Ayar.VatanSmsAyarim = VT.VatanSmsAyarCek();
                Ayar.smsNetGsmFisSilSonrasi = VT.ParamCek(vDbHelper.con(), "smsNetGsmFisSilSonrasi") == "1" ? true : false;
                Ayar.smsNetGsmSatisSonrasi = VT.ParamCek(vDbHelper.con(), "smsNetGsmSatisSonrasi") == "1" ? true : false;
                Ayar.smsNetGsm = VT.ParamCek(vDbHelper.con(), "smsNetGsm") == "1" ? true : false;
                Ayar.SmsNetGsmBaslik = VT.ParamCek(vDbHelper.con(), "SmsNetGsmBaslik");
                Ayar.SmsNetGsmKullanici = VT.ParamCek(vDbHelper.con(), "SmsNetGsmKullanici");
                Ayar.SmsNetGsmParola = VT.ParamCek(vDbHelper.con(), "SmsNetGsmParola");
                Ayar.SmsNetGsmTelefonlar = VT.ParamCek(vDbHelper.con(), "SmsNetGsmTelefonlar");

                // MusteriEkrani is set from Devex.MusteriEkraniVarmi, separately from the
                // MusteriEkraniAktif flag read earlier from Reg.
                Ayar.MusteriEkrani = Devex.MusteriEkraniVarmi();

                Msj.BilgiLog("Yazici");
                try
                {
                    // Each printer and design entry follows the same pattern: read it, and if the
                    // read throws, print the message to the console, create an empty entry with
                    // Reg.KlasorKaydet and read again. The second read is outside any inner try,
                    // so if it also throws, the outer catch ends the load.
                    Ayar.PosYazici = Reg.OkuYazici(Yazici.PosFisi.ToString());
                }
                catch (Exception _err)
                {
                    Console.WriteLine(_err.Message.ToString());
                    // The printer entries are created under the group "Yazici" with the names
                    // "Pos", "Fatura" and "Barkod", while the reads pass the names of Yazici
                    // members.
                    bool vSonuc = Reg.KlasorKaydet("Yazici", "Pos", "");
                    Ayar.PosYazici = Reg.OkuYazici(Yazici.PosFisi.ToString());
                }
                try
                {
                    Ayar.FaturaYazici = Reg.OkuYazici(Yazici.AFFatura.ToString());
                }
                catch (Exception _err)
                {
                    Console.WriteLine(_err.Message.ToString());
                    bool vSonuc = Reg.KlasorKaydet("Yazici", "Fatura", "");
                    Ayar.FaturaYazici = Reg.OkuYazici(Yazici.AFFatura.ToString());
                }
                try
                {
                    Ayar.BarkodYazici = Reg.OkuYazici(Yazici.Barkod.ToString());
                }
                catch (Exception _err)
                {
                    Console.WriteLine(_err.Message.ToString());
                    bool vSonuc = Reg.KlasorKaydet("Yazici", "Barkod", "");
                    Ayar.BarkodYazici = Reg.OkuYazici(Yazici.Barkod.ToString());
                }

                try
                {
                    // The design entries are created under the group "Dizayn", using the same name
                    // that is read, e.g. "CariFatura" for DizaynCariFatura.
                    Ayar.OzelBarkodDizayn = Reg.OkuDizayn("OzelBarkodDizayn");
                }
                catch (Exception _err)
                {
                    Console.WriteLine(_err.Message.ToString());
                    bool vSonuc = Reg.KlasorKaydet("Dizayn", "OzelBarkodDizayn", "");
                    Ayar.OzelBarkodDizayn = Reg.OkuDizayn("OzelBarkodDizayn");
                }

                try
                {
                    Ayar.RafEtiketiDizayn = Reg.OkuDizayn("RafEtiketiDizayn");
                }
                catch (Exception _err)
                {
                    Console.WriteLine(_err.Message.ToString());
                    bool vSonuc = Reg.KlasorKaydet("Dizayn", "RafEtiketiDizayn", "");
                    Ayar.RafEtiketiDizayn = Reg.OkuDizayn("RafEtiketiDizayn");
                }

                try
                {
                    Ayar.DizaynCariFatura = Reg.OkuDizayn("CariFatura");
                }
                catch (Exception _err)
                {
                    Console.WriteLine(_err.Message.ToString());
                    bool vSonuc = Reg.KlasorKaydet("Dizayn", "CariFatura", "");
                    Ayar.DizaynCariFatura = Reg.OkuDizayn("CariFatura");
                }

                try
                {
                    Ayar.DizaynSevkFatura = Reg.OkuDizayn("SevkFatura");
                }
                catch (Exception _err)
                {
                    Console.WriteLine(_err.Message.ToString());
                    bool vSonuc = Reg.KlasorKaydet("Dizayn", "SevkFatura", "");
                    Ayar.DizaynSevkFatura = Reg.OkuDizayn("SevkFatura");
                }

                try
                {
                    Ayar.DizaynSevkIrsaliye = Reg.OkuDizayn("SevkIrsaliye");
                }
                catch (Exception _err)
                {
                    Console.WriteLine(_err.Message.ToString());
                    bool vSonuc = Reg.KlasorKaydet("Dizayn", "SevkIrsaliye", "");
                    Ayar.DizaynSevkIrsaliye = Reg.OkuDizayn("SevkIrsaliye");
                }

                try
                {
                    Ayar.DizaynEF = Reg.OkuDizayn("eFatura");
                }
                catch (Exception _err)
                {
                    Console.WriteLine(_err.Message.ToString());
                    bool vSonuc = Reg.KlasorKaydet("Dizayn", "eFatura", "");
                    Ayar.DizaynEF = Reg.OkuDizayn("eFatura");
                }

                try
                {
                    Ayar.DizaynEA = Reg.OkuDizayn("eArsiv");
                }
                catch (Exception _err)
                {
                    Console.WriteLine(_err.Message.ToString());
                    bool vSonuc = Reg.KlasorKaydet("Dizayn", "eArsiv", "");
                    Ayar.DizaynEA = Reg.OkuDizayn("eArsiv");
                }

                try
                {
                    Ayar.DizaynEM = Reg.OkuDizayn("eMustahsil");
                }
                catch (Exception _err)
                {
                    Console.WriteLine(_err.Message.ToString());
                    bool vSonuc = Reg.KlasorKaydet("Dizayn", "eMustahsil", "");
                    Ayar.DizaynEM = Reg.OkuDizayn("eMustahsil");
                }

                // Reached only when every read above, including each retry, has completed without
                // an exception escaping.
                return true;
            }
            catch (Exception _err)
            {
                // Logs the exception through Lib.Log.Yzdb with this class's and method's names,
                // using another con() call. An exception thrown inside this catch is not caught
                // here, so it reaches the caller instead of producing false.
                Lib.Log.Yzdb(vDbHelper.con(), _err, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }

        }
        #endregion

    }
}
