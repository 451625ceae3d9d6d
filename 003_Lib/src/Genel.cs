/*
 * Application-wide helpers plus process-wide state held in static properties: lists of frFis
 * lines, display text, a ZModel and an frLic value, and a few flags. Values from Ayar drive the
 * document series and sequence text, the report time window and the table-occupancy check. Other
 * methods detect the Windows version for Ftp's web calls and turn elapsed time into phrases in
 * several languages. Further helpers cascade discounts and VAT over an invoice line, spell amounts
 * in Turkish words, transliterate Turkish letters, read network and image data, and wrap captions
 * onto a few lines.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Lib
{
    public static class Genel
    {
        /// <summary>
        /// Auto-properties without initial values: the lists and strings start null, the DateTime
        /// starts at MinValue and the bool at false until a caller assigns them, and every caller
        /// in the process sees the same values.
        /// </summary>
        public static String GonderimTarihSaat { get; set; }
        public static String KioskUrun { get; set; }
        public static DateTime PaketOzelTarih { get; set; }
        public static bool GelAl { get; set; }
        public static List<frFis> MusteriEkraniList { get; set; }
        public static String MusteriEkraniToplam { get; set; }
        public static String MusteriEkraniIsk { get; set; }
        public static String MusteriEkraniTutar { get; set; }
        public static List<frFis> SatisList { get; set; }
        public static ZModel Z { get; set; }
        public static frLic Lic { get; set; }
        public static string getOS()
        {
            // Win9x versions are told apart by the minor number and NT versions by the major then
            // the minor number, so 6.1 gives "7" and 6.3 or higher minors give "8.1"; anything
            // unmatched returns an empty string. Ftp compares the result with "7".
            OperatingSystem OS = Environment.OSVersion;
            Version VS = OS.Version;

            String operatingSystem = "";

            if (OS.Platform == PlatformID.Win32Windows)
            {
                switch (VS.Minor)
                {
                    case 0:
                        operatingSystem = "95";
                        break;
                    case 10:
                        if (VS.Revision.ToString() == "2222A")
                            operatingSystem = "98SE";
                        else
                            operatingSystem = "98";
                        break;
                    case 90:
                        operatingSystem = "Me";
                        break;

                    default:
                        break;
                }
            }
            else if (OS.Platform == PlatformID.Win32NT)
            {
                switch (VS.Major)
                {
                    case 3:
                        operatingSystem = "NT 3.51";
                        break;
                    case 4:
                        operatingSystem = "NT 4.0";
                        break;
                    case 5:
                        if (VS.Minor == 0) operatingSystem = "2000";
                        else operatingSystem = "XP";
                        break;
                    case 6:
                        if (VS.Minor == 0)
                            operatingSystem = "Vista";
                        else if (VS.Minor == 1)
                            operatingSystem = "7";
                        else if (VS.Minor == 2)
                            operatingSystem = "8";
                        else
                            operatingSystem = "8.1";
                        break;
                    case 10:
                        operatingSystem = "10";
                        break;
                    default:
                        break;
                }
            }
            return operatingSystem;

        }
        public static string SonGuncelleme(SqlConnection con,DateTime trh,string dil,List<frDalvoLinDil> diller)
        {
            // The span is sorted into thresholds, and each bucket shows only that TimeSpan
            // component: exactly 60 seconds prints 0 seconds, 90 minutes falls in the hour bucket
            // with Hours 1 and gives the about-an-hour text, and 45 days gives 45 / 30 = 1 month.
            // A future trh gives a negative span that lands in the first bucket.
            TimeSpan ZamanFarki = DateTime.Now - trh;
            // Each phrase goes to D.CTr with the same con, diller and dil, and the count is put in
            // front through String.Format, so whatever D.CTr returns must not contain format
            // braces.
            if (ZamanFarki <= TimeSpan.FromSeconds(60))
                return string.Format("{0} "+D.CTr(con,diller, dil, "saniye önce"), ZamanFarki.Seconds);
            else if (ZamanFarki <= TimeSpan.FromMinutes(60))
                return ZamanFarki.Minutes > 1 ? String.Format("{0} "+D.CTr(con,diller, dil, "dakika önce"), ZamanFarki.Minutes) : D.CTr(con,diller, dil, "yaklaşık bir dakika önce");
            else if (ZamanFarki <= TimeSpan.FromHours(24))
                return ZamanFarki.Hours > 1 ? String.Format("{0} "+D.CTr(con,diller, dil, "saat önce"), ZamanFarki.Hours) : D.CTr(con,diller, dil, "yaklaşık bir saat önce");
            else if (ZamanFarki <= TimeSpan.FromDays(30))
                return ZamanFarki.Days > 1 ? String.Format("{0} "+D.CTr(con,diller, dil, "gün önce"), ZamanFarki.Days) : D.CTr(con,diller, dil, "dün");
            else if (ZamanFarki <= TimeSpan.FromDays(365))
                return ZamanFarki.Days > 30 ? String.Format("{0} "+D.CTr(con,diller, dil, "ay önce"), ZamanFarki.Days / 30) : D.CTr(con,diller, dil, "yaklaşık bir ay önce");
            else
                return ZamanFarki.Days > 365 ? String.Format("{0} "+D.CTr(con,diller, dil, "yıl önce"), ZamanFarki.Days / 365) : D.CTr(con,diller, dil, "yaklaşık bir yıl önce");
        }
        public static string SonGuncelleme(DateTime trh)
        {
            // Same thresholds and component logic as the overload above, with fixed Turkish
            // phrases and no connection argument.
            TimeSpan ZamanFarki = DateTime.Now - trh;
            if (ZamanFarki <= TimeSpan.FromSeconds(60))
                return string.Format("{0} saniye önce", ZamanFarki.Seconds);
            else if (ZamanFarki <= TimeSpan.FromMinutes(60))
                return ZamanFarki.Minutes > 1 ? String.Format("{0} dakika önce", ZamanFarki.Minutes) : "yaklaşık bir dakika önce";
            else if (ZamanFarki <= TimeSpan.FromHours(24))
                return ZamanFarki.Hours > 1 ? String.Format("{0} saat önce", ZamanFarki.Hours) : "yaklaşık bir saat önce";
            else if (ZamanFarki <= TimeSpan.FromDays(30))
                return ZamanFarki.Days > 1 ? String.Format("{0} gün önce", ZamanFarki.Days) : "dün";
            else if (ZamanFarki <= TimeSpan.FromDays(365))
                return ZamanFarki.Days > 30 ? String.Format("{0} ay önce", ZamanFarki.Days / 30) : "yaklaşık bir ay önce";
            else
                return ZamanFarki.Days > 365 ? String.Format("{0} yıl önce", ZamanFarki.Days / 365) : "yaklaşık bir yıl önce";
        }
        public static string azposSonGuncelleme(DateTime trh)
        {
            // Same thresholds again, with fixed Azerbaijani phrases.
            TimeSpan ZamanFarki = DateTime.Now - trh;
            if (ZamanFarki <= TimeSpan.FromSeconds(60))
                return string.Format("{0} saniyə əvvəl", ZamanFarki.Seconds);
            else if (ZamanFarki <= TimeSpan.FromMinutes(60))
                return ZamanFarki.Minutes > 1 ? String.Format("{0} dəqiqə əvvəl", ZamanFarki.Minutes) : "təxminən bir dəqiqə əvvəl";
            else if (ZamanFarki <= TimeSpan.FromHours(24))
                return ZamanFarki.Hours > 1 ? String.Format("{0} saat əvvəl", ZamanFarki.Hours) : "təxminən bir saat əvvəl";
            else if (ZamanFarki <= TimeSpan.FromDays(30))
                return ZamanFarki.Days > 1 ? String.Format("{0} gün əvvəl", ZamanFarki.Days) : "dünən";
            else if (ZamanFarki <= TimeSpan.FromDays(365))
                return ZamanFarki.Days > 30 ? String.Format("{0} ay əvvəl", ZamanFarki.Days / 30) : "təxminən bir ay əvvəl";
            else
                return ZamanFarki.Days > 365 ? String.Format("{0} il bundan əvvəl", ZamanFarki.Days / 365) : "təxminən bir il əvvəl";
        }
        public static string azposSonGuncelleme(DateTime trh, string saniyeEvvel, string dakikaEvvel, string tahminenbirdakika, string tahminenbirsaat, string saatevvel, string gunEvvel, string dunen, string tahminenBirAy, string ayEvvel, string ilEvvel, string tahminenBirYilEvvel)
        {
            // Callers supply every phrase, so the same logic serves any language. The count
            // phrases are joined into the format string and must not contain { or }, while the
            // fixed phrases such as dunen are returned as given.
            TimeSpan ZamanFarki = DateTime.Now - trh;
            if (ZamanFarki <= TimeSpan.FromSeconds(60))
                return string.Format("{0} " + saniyeEvvel, ZamanFarki.Seconds);
            else if (ZamanFarki <= TimeSpan.FromMinutes(60))
                return ZamanFarki.Minutes > 1 ? String.Format("{0} " + dakikaEvvel, ZamanFarki.Minutes) : tahminenbirdakika;
            else if (ZamanFarki <= TimeSpan.FromHours(24))
                return ZamanFarki.Hours > 1 ? String.Format("{0} " + saatevvel, ZamanFarki.Hours) : tahminenbirsaat;
            else if (ZamanFarki <= TimeSpan.FromDays(30))
                return ZamanFarki.Days > 1 ? String.Format("{0} " + gunEvvel, ZamanFarki.Days) : dunen;
            else if (ZamanFarki <= TimeSpan.FromDays(365))
                return ZamanFarki.Days > 30 ? String.Format("{0} " + ayEvvel, ZamanFarki.Days / 30) : tahminenBirAy;
            else
                return ZamanFarki.Days > 365 ? String.Format("{0} " + ilEvvel, ZamanFarki.Days / 365) : tahminenBirYilEvvel;
        }

        public static string EFSeri()
        {
            // Pads the configured series to three characters: empty becomes "EF1", one character X
            // becomes X01, two characters XY become XY1, and three or more are returned unchanged.
            string sonuc = Ayar.EFSeri;

            if (sonuc == "")
            {
                sonuc = "EF1";
            }
            else
            {
                if (sonuc.Length == 1)
                {
                    sonuc = sonuc + "01";
                }
                else
                {
                    if (sonuc.Length == 2)
                    {
                        sonuc = sonuc + "1";
                    }
                }
            }
            return sonuc;
        }
        public static string EMSeri()
        {
            // Same padding rule as EFSeri, with "EM1" as the empty default.
            string sonuc = Ayar.EMSeri;

            if (sonuc == "")
            {
                sonuc = "EM1";
            }
            else
            {
                if (sonuc.Length == 1)
                {
                    sonuc = sonuc + "01";
                }
                else
                {
                    if (sonuc.Length == 2)
                    {
                        sonuc = sonuc + "1";
                    }
                }
            }
            return sonuc;
        }
        public static string EFSira()
        {
            string sonuc;
            int sira = Ayar.EFSira;
            // Builds the current year followed by the sequence left-padded with zeros to nine
            // digits, so sequence 42 gives the year then 000000042.
            sonuc = sira.ToString();
            if (sonuc == "")
            {
                sonuc = DateTime.Today.ToString("yyyy") + "000000001";
            }
            else
            {
                string sirano = sonuc;
                sonuc = DateTime.Today.ToString("yyyy");
                int sayi = 9 - sirano.Length;
                if (sayi > 0)
                {
                    for (int i = 0; i < sayi; i++)
                    {
                        sonuc = sonuc + "0";
                    }
                    sonuc = sonuc + sirano;
                }
            }

            return sonuc;

        }
        public static string EMSira()
        {
            string sonuc;
            int sira = Ayar.EMSira;
            // Same year-plus-nine-digit numbering as EFSira, read from Ayar.EMSira.
            sonuc = sira.ToString();
            if (sonuc == "")
            {
                sonuc = DateTime.Today.ToString("yyyy") + "000000001";
            }
            else
            {
                string sirano = sonuc;
                sonuc = DateTime.Today.ToString("yyyy");
                int sayi = 9 - sirano.Length;
                if (sayi > 0)
                {
                    for (int i = 0; i < sayi; i++)
                    {
                        sonuc = sonuc + "0";
                    }
                    sonuc = sonuc + sirano;
                }
            }

            return sonuc;

        }
        public static bool teraziBak()
        {
            try
            {
                // Dinle runs first and okuyalim is read only when it returns true; any exception
                // is written with Log.YazTeraziTxt and reported as false.
                if (Tem.Dinle() && Tem.okuyalim)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.YazTeraziTxt("Genel teraziBak - " + ex.Message.ToString());
                return false;
            }
        }
        public static decimal IskDusur(decimal tutar, decimal oran)
        {
            // oran is a percentage: 200 with 10 gives hesap 1.1, a marked-up 220, 20 to subtract
            // and 180 as the result, which equals tutar * (1 - oran / 100). A negative oran raises
            // the amount.
            decimal isk = oran;
            decimal hesap = 1 + isk / 100;
            decimal iskas_lifyat = tutar * hesap;
            decimal eksilecek = iskas_lifyat - tutar;
            decimal sonuc = tutar - eksilecek;

            return sonuc;
        }
        public static decimal IskTutari(decimal tutar, decimal oran)
        {
            // Returns only the discount amount, 20 for 200 at 10 percent, computed the same way as
            // IskDusur, so the two results always add back up to tutar.
            decimal isk = oran;
            decimal hesap = 1 + isk / 100;
            decimal iskas_lifyat = tutar * hesap;
            decimal eksilecek = iskas_lifyat - tutar;
            return eksilecek;
        }
        public static frFaturaDetay IskHesapla(frFaturaDetay fd)
        {
            // The three discounts cascade, each taken from what the previous one left: Toplam 100
            // with 10 and 5 percent gives 90 and 10, then 85.5 and 4.5, and a zero third discount
            // keeps 85.5 with 0.
            fd.Isk1liTutar = Genel.IskDusur(fd.Toplam, fd.Isk1);
            fd.Isk1Tutari = Genel.IskTutari(fd.Toplam, fd.Isk1);

            fd.Isk2liTutar = Genel.IskDusur(fd.Isk1liTutar, fd.Isk2);
            fd.Isk2Tutari = Genel.IskTutari(fd.Isk1liTutar, fd.Isk2);

            fd.Isk3liTutar = Genel.IskDusur(fd.Isk2liTutar, fd.Isk3);
            fd.Isk3Tutari = Genel.IskTutari(fd.Isk2liTutar, fd.Isk3);

            fd.Toplam = fd.Miktar * fd.Fiyat;

            // KdvOran becomes a decimal rate; tutar1 is the net amount backed out of the
            // discounted total and rounded to five places.
            Decimal Oran = Convert.ToDecimal(fd.KdvOran);
            Decimal Hesap = 1 + Oran / 100;
            Decimal tutar = fd.Isk3liTutar;
            Decimal tutar1 = tutar / Hesap;

            tutar1 = Math.Round(tutar1, 5);
            // When the price excludes VAT, tutar1 is raised back to the discounted amount and
            // tutar gains the VAT: 100 at 18 percent gives net 84.74576, then 100 and 118, so
            // KdvTutari is 18. When it includes VAT, 118 stays and the net of 100 leaves the same
            // 18.
            if (!fd.KdvDahil)
            {
                tutar1 += tutar - tutar1;
                tutar *= Hesap;
            }
            fd.KdvTutari = Math.Round(tutar - tutar1, 5);
            if (!fd.KdvDahil)
            {
                fd.KdvliTutar = tutar;
            }
            else
            {
                fd.KdvliTutar = tutar;
            }
            // Tutar keeps the discounted amount, which is the pre-VAT amount when prices exclude
            // VAT and the VAT-inclusive one when they include it; the same fd instance is changed
            // and returned.
            fd.Tutar = fd.Isk3liTutar;


            return fd;
        }
        public static DateTime RaporZamanHesapla(DateTime trh, bool bitis)
        {
            try
            {
                if (Ayar.OzelAcilisSaatiKullan)
                {
                    string ozelAcilisSaati = Ayar.AcilisSaati;
                    // The text "00:00" skips the custom logic and reaches the final return, so
                    // both the start and the end stay at trh.
                    if (ozelAcilisSaati != "00:00")
                    {
                        // AcilisSaati must be in HH:mm form, because hours and minutes are cut
                        // from fixed positions; a shorter or non-numeric value throws into the
                        // catch, which returns trh.
                        int ozelAcilisSaatiSaat = Convert.ToInt16(Ayar.AcilisSaati.Substring(0, 2));
                        int ozelAcilisSaatiDakika = Convert.ToInt16(Ayar.AcilisSaati.Substring(3, 2));
                        int saat = Convert.ToInt16(DateTime.Now.ToString("HH"));

                        // Only the current clock hour is compared, not trh's time or the minutes.
                        // With opening 06:00 and the time now 03:00, a start call on today's trh
                        // gives yesterday 06:00 and an end call gives today 06:00; at 10:00 the
                        // start is today 06:00 and the end tomorrow 06:00. With opening 06:30 at
                        // 06:10 the hour is not less, so the later branch applies.
                        if (saat < ozelAcilisSaatiSaat)
                        {
                            DateTime dt11 = new DateTime(trh.Year, trh.Month, trh.Day, ozelAcilisSaatiSaat, ozelAcilisSaatiDakika, 0).AddDays(-1);
                            if (bitis)
                            {
                                // For the end of the window, a trh whose day of month differs from
                                // today's moves two days forward instead of one, which gives 06:00
                                // (the opening time) on the day after trh.
                                if (trh.Day == DateTime.Today.Day)
                                    dt11 = dt11.AddDays(1);
                                else
                                    dt11 = dt11.AddDays(2);
                            }
                            return dt11;
                        }
                        else
                        {
                            DateTime dt22 = new DateTime(trh.Year, trh.Month, trh.Day, ozelAcilisSaatiSaat, ozelAcilisSaatiDakika, 0);
                            if (bitis)
                                dt22 = dt22.AddDays(1); ;
                            return dt22;
                        }
                    }
                }
                else
                {
                    // Without a custom opening time the start is trh as given and the end comes
                    // from Tarih.GunSonu.
                    if (bitis)
                    {
                        return Tarih.GunSonu(trh);
                    }

                    else
                    {
                        return trh;
                    }
                }

            }
            catch (Exception ex)
            {
                Log.YazTeraziTxt("Genel RaporZamanHesapla - " + ex.Message.ToString());
                return trh;
            }
            return trh;
        }
        public static bool EvrakGuncelle(SqlConnection con, string seri, int sira, bool irs)
        {
            try
            {
                // irs picks the Irsaliye keys, otherwise the Fatura keys. The results of both
                // VT.ParamYaz calls are discarded, so true means only that no exception was
                // thrown.
                if (irs)
                {
                    bool durpar = VT.ParamYaz(con, "IrsaliyeSeri", seri);
                    bool parsira = VT.ParamYaz(con, "IrsaliyeSira", sira.ToString());
                }
                else
                {
                    bool durpar = VT.ParamYaz(con, "FaturaSeri", seri);
                    bool parsira = VT.ParamYaz(con, "FaturaSira", sira.ToString());
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.YazTeraziTxt("Genel EvrakGuncelle - " + ex.Message.ToString());
                return false;
            }
        }
        public static String YaziyaCevir(decimal tutar)
        {
            // F2 rounds to two decimals with the current culture's separator and adds no grouping,
            // and turning dots into commas makes the split below work with either separator.
            string s = tutar.ToString("F2").Replace('.', ',');

            string lira = s.Substring(0, s.IndexOf(','));
            string kurus = s.Substring(s.IndexOf(',') + 1, 2);

            string sonuc = "";

            String[] birler = { "", "BİR", "İKİ", "Üç", "DÖRT", "BEŞ", "ALTI", "YEDİ", "SEKİZ", "DOKUZ" };
            String[] onlar = { "", "ON", "YİRMİ", "OTUZ", "KIRK", "ELLİ", "ALTMIŞ", "YETMİŞ", "SEKSEN", "DOKSAN" };
            String[] sinif = { "KATRİLYON", "TRİLYON", "MİLYAR", "MİLYON", "BİN", "" };

            int ctr = 6;

            // The lira part is padded to 18 digits and read as six groups of three, each followed
            // by the scale word at index i / 3 of sinif.
            lira = lira.PadLeft(ctr * 3, '0');

            for (int i = 0; i < ctr * 3; i += 3)
            {
                string grup = "";

                if (lira.Substring(i, 1) != "0") grup += birler[Convert.ToInt32(lira.Substring(i, 1))] + "YÜZ";
                // Turkish says YÜZ and BİN without a leading BİR, so the one-hundred and
                // one-thousand groups are corrected: 1250.75 becomes BİN plus İKİYÜZELLİ, then '
                // TL ', YETMİŞBEŞ and ' Kr.'.
                if (grup == "BİRYÜZ") grup = "YÜZ";
                grup += onlar[Convert.ToInt32(lira.Substring(i + 1, 1))];
                grup += birler[Convert.ToInt32(lira.Substring(i + 2, 1))];
                if (grup != "") grup += sinif[i / 3];
                if (grup == "BİRBİN") grup = "BİN";

                sonuc += grup;
            }

            // With no lira words the ' TL ' part is left out entirely.
            if (sonuc != "") sonuc += " TL ";

            int a = sonuc.Length;

            if (kurus.Substring(0, 1) != "0") sonuc += onlar[Convert.ToInt32(kurus.Substring(0, 1))];
            if (kurus.Substring(1, 1) != "0") sonuc += birler[Convert.ToInt32(kurus.Substring(1, 1))];

            // a holds the length before the kuruş words, so an unchanged length means zero kuruş
            // and SIFIR Kr. is written; 0.00 therefore gives only SIFIR Kr.
            if (sonuc.Length > a)
                sonuc += " Kr.";
            else
                sonuc += "SIFIR Kr.";

            return sonuc;
        }
        public static String Bit(bool durum)
        {
            return durum ? "1" : "0";
        }
        public static string TrToEn(string metin)
        {
            metin = metin.Replace("Ç", "C");
            metin = metin.Replace("İ", "I");
            metin = metin.Replace("Ş", "S");
            metin = metin.Replace("Ö", "O");
            metin = metin.Replace("Ü", "U");
            metin = metin.Replace("Ğ", "G");
            metin = metin.Replace("ç", "c");
            metin = metin.Replace("ı", "i");
            metin = metin.Replace("ş", "s");
            metin = metin.Replace("ö", "o");
            metin = metin.Replace("ü", "u");
            metin = metin.Replace("ğ", "g");

            return metin;
        }
        public static bool MasaMesgulEdiliyor(string sure)
        {
            // Returns true only when a positive MasaMesgulDakika enables the check, sure is five
            // characters with a colon splitting it into two parts, and the elapsed minutes exceed
            // that setting; a parse failure gives false.
            if (Ayar.MasaMesgulDakika > 0)
            {
                if (sure != "")
                {
                    if (sure.Length == 5)
                    {
                        if (sure.Contains(":"))
                        {
                            string[] parsSure = sure.Split(':');
                            if (parsSure.Length == 2)
                            {
                                try
                                {
                                    int saat = Convert.ToInt32(parsSure[0]);
                                    int dakika = Convert.ToInt32(parsSure[1]);

                                    // When sure's hour equals the current hour neither loop runs,
                                    // so the result is a plain minute difference: sure 14:20
                                    // checked at 14:50 gives 50 - 20 = 30, which exceeds a setting
                                    // of 20.
                                    if (saat > 0)
                                        for (int i = DateTime.Now.Hour; i < saat; i++)
                                        {
                                            dakika = dakika * 60;
                                        }

                                    int st = DateTime.Now.Hour;
                                    int dk = DateTime.Now.Minute;
                                    if (st > 0)
                                        for (int i = DateTime.Now.Hour; i < st; i++)
                                        {
                                            dk = dk * 60;
                                        }
                                    int toplamst = dk - dakika;
                                    if (toplamst > Ayar.MasaMesgulDakika)
                                    {
                                        return true;
                                    }

                                }
                                catch (Exception)
                                {
                                    return false;
                                }

                            }
                        }
                    }
                }
            }
            return false;
        }

        public static bool beklettenGeldim { get; set; }
        public static string MutfakFisiBaslik { get; set; }
        
        /// <summary>
        /// Same output as Format.Fyt: at most three decimals and a dot separator.
        /// </summary>
        public static string Fyt(decimal fiyat)
        {
            return fiyat.ToString("0.###").Replace(",", ".");
        }
        public static string BilgisayarAdiOgren()
        {
            try
            {
                String sonuc = "";
                // Failures are written to the console rather than the log and are reported as "-".
                sonuc = Dns.GetHostName();

                return sonuc;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return "-";
            }
        }
        public static string LocalIpOgren()
        {
            // Returns the first IPv4 address that the host name resolves to. If there is none, it
            // throws with the Dil.AgBaglantisiYok text, and DNS errors are not caught here.
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            throw new Exception(Dil.AgBaglantisiYok);
        }
        public static string ExternalOgren()
        {
            try
            {
                // Asks a public service for the machine's public address and returns its reply
                // text as is; any failure returns the Dil.InternetBaglantisiYok text instead, so
                // callers must compare strings to detect it.
                string externalip = new WebClient().DownloadString("http://icanhazip.com");

                return externalip;
            }
            catch (Exception)
            {
                return Dil.InternetBaglantisiYok;
            }
        }
        public static byte[] ImageToByte(Image imageIn)
        {
            try
            {
                using (var ms = new MemoryStream())
                {
                    // Saves in the image's own RawFormat, so the bytes keep the original encoding;
                    // any failure is logged and returns null.
                    imageIn.Save(ms, imageIn.RawFormat);
                    return ms.ToArray();
                }
            }
            catch (Exception ex)
            {
                Log.YazTxt("Genel ImageToByte - " + ex.Message.ToString());
                return null;
            }
        }
        public static Image ByteToImage(byte[] resim)
        {
            try
            {
                // The stream is not disposed because Image.FromStream needs its stream to stay
                // open for the image's lifetime; a null or undecodable array is logged and gives
                // null.
                MemoryStream ms = new MemoryStream(resim);
                return Image.FromStream(ms);
            }
            catch (Exception ex)
            {
                Log.YazTxt("Genel ByteToImage - " + ex.Message.ToString());
                return null;
            }
        }
        public static Int32 KacKateg(int flpYukseklik ,int butonYukseklik)
        {
            // Button heights under 20 are replaced by 70. The division is integer and one is
            // subtracted, so 500 and 70 give 7 - 1 = 6, while a panel shorter than a button gives
            // -1.
            if (butonYukseklik < 20)
            {
                butonYukseklik = 70;
            }
            float bosluk1 = flpYukseklik / butonYukseklik;
            int tam1 = (int)Math.Floor(bosluk1);
            int tam2 = tam1;
            tam1 = tam2 - 1;
            if (tam1 > 1)
                return (tam1);
            else
                return (tam1);
        }

        public static string Satirla(string metin, int uzunluk)
        {
            // Text no longer than uzunluk, or text without spaces, is returned unchanged.
            if (metin.Length > uzunluk)
            {
                string yaziSonuc = "";
                string tempkelime = "";
                string[] parsparsla = metin.Split(' ');
                if (parsparsla.Count() > 1)
                {
                    int satirsay = 0;
                    foreach (string pars in parsparsla)
                    {
                        // After the third inserted line break the loop stops, so at most four
                        // lines come back and the remaining words are dropped.
                        if (satirsay > 2)
                        {
                            break;
                        }
                        if (yaziSonuc == "")
                            tempkelime = pars + " ";
                        else
                            tempkelime = yaziSonuc + " " + pars + " ";

                        // The length test measures the whole accumulated text, earlier lines and
                        // the trailing space included, so once it reaches uzunluk each later word
                        // goes on its own line.
                        if (tempkelime.Length < uzunluk)
                        {
                            yaziSonuc = tempkelime;
                        }
                        else
                        {
                            satirsay++;
                            yaziSonuc = yaziSonuc + "\n" + pars;
                        }
                    }
                    return yaziSonuc;
                }
                return metin;
            }
            return metin;
        }

        /// <summary>
        /// Public mutable statics shared across the process; they start as an empty string and
        /// zero.
        /// </summary>
        public static string YazTemp = "";
        public static int seciliSalonId = 0;
    }
}
