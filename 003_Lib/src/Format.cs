/*
 * Turns values into text fragments for SQL statements and turns loosely formatted input back into
 * values. The writers produce numbers with a dot decimal separator, N'...' strings with single
 * quotes removed, bit text, and quoted dates or the NULL keyword. The readers trim and convert
 * text, and instead of throwing they log the problem and return zero, or return today's date.
 * TarihToparla accepts day.month.year and year-month-day forms.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;

namespace Lib
{
    public static class Format
    {
        public static string Fyt(decimal fiyat)
        {
            // The 0.### pattern keeps at most three decimals, drops trailing zeros and emits no
            // group separator, so the only possible comma is a culture's decimal separator: 12.50
            // prints as 12.5, and in a comma culture 12,5 becomes 12.5.
            return fiyat.ToString("0.###").Replace(",", ".");
        }

        public static String TelefonTirasla(string tel)
        {
            string sonuc = "";
            // Only the digits 0 to 9 survive; spaces are skipped first and every other character
            // fails both tests, so '(555) 123-45 67' becomes '5551234567'. A null tel throws.
            foreach (char c in tel.ToCharArray())
            {
                if (c == ' ')
                {
                    continue;
                }
                if (c >= '0' && c <= '9')
                {
                    sonuc += c.ToString();
                }
            }
            return sonuc;
        }
        public static string Bit(bool durum)
        {
            return durum ? "1" : "0";
        }
        public static string Dec(decimal val)
        {
            // Same as Fyt but keeps up to five decimals, rounding the rest, so 0.123456 becomes
            // 0.12346.
            return val.ToString("0.#####").Replace(",", ".");
        }
        public static string Yazi(string val)
        {
            // Single quotes are removed entirely rather than doubled; a null val throws.
            val = val.Replace("'", "");
            return val;
        }
        public static string Str(string val)
        {
            // Null becomes an empty literal, and quotes are stripped and the value trimmed before
            // wrapping, so ' O'Neil ' becomes N'ONeil'. The N prefix marks a Unicode string
            // literal in T-SQL.
            if (val == null) val = "";
            String eng = val.Replace("'", "").Trim();
            return "N'" + eng + "'";
        }
        public static string StrDil(string val)
        {
            if (val == null) val = "";
            String eng = val.Replace("'", "").Trim();
            if (!string.IsNullOrEmpty(eng))
            {
                // Lower-casing first is needed because ToTitleCase leaves words that are entirely
                // upper case unchanged; both steps follow the current culture's casing rules.
                eng = eng.ToLower();
                eng = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(eng);
            }
            return "N'" + eng + "'";
        }
        public static string Trh(DateTime val, bool saatli = true)
        {
            // Any date more than 50 years before today, DateTime.MinValue included, is written as
            // the bare NULL keyword instead of a quoted value.
            if (val < DateTime.Today.AddYears(-50))
            {
                return "NULL";
            }
            else
            {
                string dizi = String.Format("'{0}'", val.ToString("yyyy-MM-dd"));
                // saatli, true by default, adds the time on a 24-hour clock; otherwise only the
                // date goes between the quotes.
                if (saatli)
                    dizi = String.Format("'{0}'", val.ToString("yyyy-MM-dd HH:mm:ss"));
                return dizi;
            }
        }
        public static string Bugun()
        {
            // Unlike Trh, the result is not wrapped in quotes.
            return DateTime.Today.ToString("yyyy-MM-dd");
        }
        public static decimal StringToDecimal(String rakam)
        {
            try
            {
                // Trim on a null argument also throws, so null ends in the catch and yields 0 like
                // any unparsable text. The conversion follows the current culture's decimal
                // separator, and a caller cannot tell a real 0 from a failure.
                rakam = rakam.Trim();
                Decimal degerDon;
                degerDon = Convert.ToDecimal(rakam);
                return degerDon;
            }
            catch (Exception ex)
            {
                Log.YazTxt("Cevir StringToDecimal  Rakam:" + rakam + " - " + ex.Message.ToString());
                return Decimal.Zero;
            }
        }
        public static decimal StringToTarih(String rakam)
        {
            try
            {
                // Converts the trimmed text to a decimal exactly as StringToDecimal does, with the
                // same log text and the same zero result on failure.
                rakam = rakam.Trim();
                Decimal degerDon;
                degerDon = Convert.ToDecimal(rakam);
                return degerDon;
            }
            catch (Exception ex)
            {
                Log.YazTxt("Cevir StringToDecimal  Rakam:" + rakam + " - " + ex.Message.ToString());
                return Decimal.Zero;
            }
        }
        public static int StringToInt(String rakam)
        {
            try
            {
                rakam = rakam.Trim();
                int degerDon;
                // Fractional text such as '12.5' and values beyond the Int32 range fail and return
                // 0.
                degerDon = Convert.ToInt32(rakam);
                return degerDon;
            }
            catch (Exception ex)
            {
                Log.YazTxt("Cevir StringToInt  Rakam:" + rakam + " - " + ex.Message.ToString());
                return 0;
            }
        }

        public static DateTime TarihToparla(String trh)
        {
            try
            {
                // The dot form is tried first and read as day.month.year, the dash form as
                // year-month-day. Text with neither separator, fewer than three parts, time text
                // after the last part or an impossible day all end as today's date.
                if (trh.Contains("."))
                {
                    string[] ayrikTarih = trh.Split('.');
                    int intTrhYil = Convert.ToInt32(ayrikTarih[2]);
                    int intTrhAy = Convert.ToInt32(ayrikTarih[1]);
                    int intTrhgun = Convert.ToInt32(ayrikTarih[0]);
                    DateTime trhTarih = new DateTime(intTrhYil, intTrhAy, intTrhgun);
                    return trhTarih;
                }
                else if (trh.Contains("-"))
                {
                    string[] ayrikTarih = trh.Split('-');
                    int intTrhYil = Convert.ToInt32(ayrikTarih[0]);
                    int intTrhAy = Convert.ToInt32(ayrikTarih[1]);
                    int intTrhgun = Convert.ToInt32(ayrikTarih[2]);
                    DateTime trhTarih = new DateTime(intTrhYil, intTrhAy, intTrhgun);
                    return trhTarih;
                }
                return DateTime.Today;
            }
            catch (Exception)
            {
                return DateTime.Today;
            }
        }

        /// <summary>
        /// A document that a service sends as Base64 text (the e-receipt PDF), as bytes.
        /// </summary>
        public static byte[] StringToByteArray(string metin)
        {
            // Invalid Base64 throws a FormatException to the caller, since nothing here catches
            // it.
            return Convert.FromBase64String(metin);
        }
    }
}
