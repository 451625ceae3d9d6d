/*
 * Loads the program's start-up settings into the static Lib.Ayar and Devex fields from two
 * sources: per-machine values read through Reg, and shared parameters read from the database
 * through Lib.VT. The database is reached with a connection that dbHelper builds from those same
 * Reg values. TopluOku runs every read in one sequence and reports only success or failure, so
 * callers must check its result before relying on Ayar. Some missing Reg values fall back to
 * defaults, and the default theme is also written back.
 */
using System;
using Lib;

namespace IxdaTia
{
    public class AY
    {
        /// <summary>
        /// Returns true once every setting is read. Any exception on the way returns false: fields
        /// assigned before the failing step keep their new values, while later ones keep whatever
        /// they held before. A missing or non-numeric numeric parameter (Doviz, SonFisNo,
        /// MasaMesgulUyarisi, IrsaliyeSira, FaturaSira) makes int.Parse throw, which ends the whole
        /// load with false.
        /// </summary>
        public static bool TopluOku()
        {
            try
            {
                // One helper serves every database read below, and each con() call builds a new
                // connection from the Reg values, so every ParamCek call gets its own connection.
                dbHelper dbconn = new dbHelper();
                Lib.Ayar.IlkFis = Lib.VT.IlkFisCek(dbconn.con());
                // DataAdi holds the same SQLData value that dbHelper uses as the connection's
                // catalog.
                Devex.DataAdi = Reg.OkuSQL("SQLData");

                Devex.ParaBirim = Reg.Oku("ParaBirim");
                Devex.ParaSimge = Reg.Oku("ParaSimge");

                Lib.Ayar.OdemeTipiResimli = Reg.OkuAyar("OdemeTipiResimli") == true;
                Lib.Ayar.UrunResimli = Reg.OkuAyar("UrunResimli") == true;

                Lib.Ayar.GirisArkaplan = Reg.Oku("GirisArkaplan");
                // An empty value falls back to arkaplan.jpg in the folder that holds the running
                // assembly.
                if (Lib.Ayar.GirisArkaplan == "")
                {
                    string dosyaKlasoru = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    Lib.Ayar.GirisArkaplan = System.IO.Path.Combine(dosyaKlasoru, "arkaplan.jpg");
                }

                Lib.Ayar.MutfakFisindeUrunGruplama = Reg.OkuAyar("MutfakFisindeUrunGruplama");
                Lib.Ayar.CariTriggerKullanma = Reg.OkuAyar("CariTriggerKullanma");
                Lib.Ayar.MusteriEkraniResim = Reg.Oku("MusteriEkraniResim");
                Lib.Ayar.MusteriEkraniSlayt = Reg.OkuAyar("MusteriEkraniSlayt");
                Lib.Ayar.MusteriEkraniAktif = Reg.OkuAyar("MusteriEkraniAktif");
                Lib.Ayar.RaporLogo = Reg.Oku("RaporLogo");
                Lib.Ayar.TeraziPort = Reg.Oku("TeraziPort");
                Lib.Ayar.CallerId = Reg.OkuAyar("CallerId");
                Lib.Ayar.TartimTutarPenceresi = Reg.OkuAyar("TartimTutarPenceresi");
                Lib.Ayar.GarsonSor = Reg.OkuAyar("GarsonSor");
                // An empty branch id means branch 1. Any other text goes through Convert.ToInt32,
                // so a non-numeric value throws and the method returns false. MerkezSubeId on the
                // next line follows the same rule.
                Lib.Ayar.SubeId = Reg.Oku("SubeId") == "" ? 1 : Convert.ToInt32(Reg.Oku("SubeId"));
                Lib.Ayar.MerkezSubeId = Reg.Oku("MerkezSubeId") == "" ? 1 : Convert.ToInt32(Reg.Oku("MerkezSubeId"));
                Lib.Ayar.MerkezSqlKullanici = Reg.Oku("MerkezSqlKullanici");
                Lib.Ayar.MerkezSqlParola = Reg.Oku("MerkezSqlParola");
                Lib.Ayar.MerkezSqlSunucu = Reg.Oku("MerkezSqlSunucu");

                // This must come after the SubeId line above, since the branch's account is looked
                // up by that id.
                Lib.Ayar.Subem = Lib.VT.CariBilgi(dbconn.con(), Lib.Ayar.SubeId);
                Lib.Ayar.SatistaMusteriSec = Reg.OkuAyar("SatistaMusteriSec");
                Lib.Ayar.CokluFirma = Reg.OkuAyar("CokluFirma");
                Lib.Ayar.BekletOtomatikYazdir = Reg.OkuAyar("BekletOtomatikYazdir");
                Lib.Ayar.SatisOtomatikYazdir = Reg.OkuAyar("SatisOtomatikYazdir");
                Lib.Ayar.TepsiKoliGoster = Reg.OkuAyar("TepsiKoliGoster");
                Lib.Ayar.SatistaUretimEkrani = Reg.OkuAyar("SatistaUretimEkrani");
                Lib.Ayar.AdisyonOnizleme = Reg.OkuAyar("AdisyonOnizleme");
                Lib.Ayar.PerakendeSatisaIzinVerme = Reg.OkuAyar("PerakendeSatisaIzinVerme");
                Lib.Ayar.AlmanModu = Reg.OkuAyar("AlmanModu"); 
                Lib.Ayar.SmsFaturaSablon = Reg.Oku("SmsFaturaSablon"); 
                Lib.Ayar.TransferFisiCiftYazdir = Reg.OkuAyar("TransferFisiCiftYazdir");
                Lib.Ayar.TransferFisiOtomatik = Reg.OkuAyar("TransferFisiOtomatik");
                Lib.Ayar.KritikSeviyeUyarisi = Reg.OkuAyar("KritikSeviyeUyarisi");

                Lib.Ayar.SertifikaMetni = Reg.Oku("SertifikaMetni");

                Lib.Ayar.MasaKapanistaTezgah = Reg.OkuAyar("MasaKapanistaTezgah");
                Lib.Ayar.DebugTest = Reg.OkuAyar("DebugTest");

                Lib.Ayar.Tema = Reg.Oku("Tema");
                // A missing theme is saved to Reg as well as used, so the next start reads it
                // instead of falling back again.
                if (Lib.Ayar.Tema == "")
                {
                    Reg.Kaydet("Tema", "Visual Studio 2013 Blue");
                    Lib.Ayar.Tema = "Visual Studio 2013 Blue";
                }

                Lib.Ayar.Firma = Lib.VT.ParamCek(dbconn.con(), "Firma");
                // Database flags are true only for the exact text "1"; "0", an empty string or any
                // other text gives false, as in every flag read below.
                Lib.Ayar.IkramAciklamaSor = Lib.VT.ParamCek(dbconn.con(), "IkramAciklamaSor") == "1" ? true : false;
                Lib.Ayar.OzelAcilisSaatiKullan = Lib.VT.ParamCek(dbconn.con(), "OzelAcilisSaatiKullan") == "1" ? true : false;
                Lib.Ayar.AcilisSaati = Lib.VT.ParamCek(dbconn.con(), "AcilisSaati");
                Lib.Ayar.UrundeFiyatGoster = Lib.VT.ParamCek(dbconn.con(), "UrundeFiyatGoster") == "1" ? true : false;
                Lib.Ayar.MasadaGarsonGoster = Lib.VT.ParamCek(dbconn.con(), "MasadaGarsonGoster") == "1" ? true : false;
                Lib.Ayar.MasadaTutarGoster = Lib.VT.ParamCek(dbconn.con(), "MasadaTutarGoster") == "1" ? true : false;
                Lib.Ayar.MasadaGecenSureGoster = Lib.VT.ParamCek(dbconn.con(), "MasadaGecenSureGoster") == "1" ? true : false;
                Lib.Ayar.Doviz = int.Parse(Lib.VT.ParamCek(dbconn.con(), "Doviz"));
                Lib.Ayar.SonFisNo = int.Parse(Lib.VT.ParamCek(dbconn.con(), "SonFisNo"));
                Lib.Ayar.Yazicilar = Lib.VT.YazicilarCek(dbconn.con());
                Lib.Ayar.MasaMesgulDakika = int.Parse(Lib.VT.ParamCek(dbconn.con(), "MasaMesgulUyarisi"));
                Lib.Ayar.GarsonIptalEdebilsin = Lib.VT.ParamCek(dbconn.con(), "GarsonIptalEdebilsin") == "1" ? true : false;
                Lib.Ayar.SadeMutfakFisi = Lib.VT.ParamCek(dbconn.con(), "SadeMutfakFisi") == "1" ? true : false;
                Lib.Ayar.MutfakFisindeLokasyon = Lib.VT.ParamCek(dbconn.con(), "MutfakFisindeLokasyon") == "1" ? true : false;
                Lib.Ayar.SadeAdisyon = Lib.VT.ParamCek(dbconn.con(), "SadeAdisyon") == "1" ? true : false;
                Lib.Ayar.UrunBazliMutfakFisi = Lib.VT.ParamCek(dbconn.con(), "UrunBazliMutfakFisi") == "1" ? true : false;
                Lib.Ayar.IrsaliyeSeri = Lib.VT.ParamCek(dbconn.con(), "IrsaliyeSeri");
                Lib.Ayar.IrsaliyeSira = int.Parse(Lib.VT.ParamCek(dbconn.con(), "IrsaliyeSira"));
                Lib.Ayar.FaturaSeri = Lib.VT.ParamCek(dbconn.con(), "FaturaSeri");
                Lib.Ayar.FaturaSira = int.Parse(Lib.VT.ParamCek(dbconn.con(), "FaturaSira"));
                Lib.Ayar.eFatura = Lib.VT.ParamCek(dbconn.con(), "eFatura") == "1" ? true : false;
                Lib.Ayar.eMustahsil = Lib.VT.ParamCek(dbconn.con(), "eMustahsil") == "1" ? true : false;
                Lib.Ayar.eFaturaFirmaKodu = Lib.VT.ParamCek(dbconn.con(), "eFaturaFirmaKodu");
                Lib.Ayar.eFaturaKullaniciAdi = Lib.VT.ParamCek(dbconn.con(), "eFaturaKullaniciAdi");
                Lib.Ayar.eFaturaParola = Lib.VT.ParamCek(dbconn.con(), "eFaturaParola");
                Lib.Ayar.SmsVatan = Lib.VT.ParamCek(dbconn.con(), "SmsVatan") == "1" ? true : false;
                Lib.Ayar.SmsVatanKullaniciAdi = Lib.VT.ParamCek(dbconn.con(), "SmsVatanKullaniciAdi");
                Lib.Ayar.SmsVatanMusteriNo = Lib.VT.ParamCek(dbconn.con(), "SmsVatanMusteriNo");
                Lib.Ayar.SmsVatanOrjinator = Lib.VT.ParamCek(dbconn.con(), "SmsVatanOrjinator");
                Lib.Ayar.SmsVatanSifre = Lib.VT.ParamCek(dbconn.con(), "SmsVatanSifre");
                Lib.Ayar.smsKasaSablon = Lib.VT.ParamCek(dbconn.con(), "smsKasaSablon");
                Lib.Ayar.VatanSmsAyarim = Lib.VT.VatanSmsAyarCek();
                // When a printer read throws, an empty entry is written under the Yazici key and
                // the read is tried once more. If that second read also throws, the outer catch
                // returns false. The Fatura and Barkod printers below follow the same pattern.
                try
                {
                    Lib.Ayar.PosYazici = Reg.OkuYazici(Lib.Yazici.Pos.ToString());
                }
                catch (Exception)
                {
                    bool sonuc = Reg.KlasorKaydet("Yazici", "Pos", "");
                    Lib.Ayar.PosYazici = Reg.OkuYazici(Lib.Yazici.Pos.ToString());
                }
                try
                {
                    Lib.Ayar.FaturaYazici = Reg.OkuYazici(Lib.Yazici.Fatura.ToString());      
                }
                catch (Exception)
                {
                    bool sonuc = Reg.KlasorKaydet("Yazici", "Fatura", "");
                    Lib.Ayar.FaturaYazici = Reg.OkuYazici(Lib.Yazici.Fatura.ToString());
                }
                try
                {
                    Lib.Ayar.BarkodYazici = Reg.OkuYazici(Lib.Yazici.Barkod.ToString());
                }
                catch (Exception)
                {
                    bool sonuc = Reg.KlasorKaydet("Yazici", "Barkod", "");
                    Lib.Ayar.BarkodYazici = Reg.OkuYazici(Lib.Yazici.Barkod.ToString());
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
