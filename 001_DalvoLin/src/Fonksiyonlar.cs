/*
 * Helpers that read the decimal separator and turn a value into a rounded, thousand-grouped
 * string. Every Yuvarla overload ends in the three-argument one, which rounds half away from zero
 * and then formats; any failure there yields an empty string. The overloads without a digit count
 * use hns.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace DalvoLin
{
    public class Fonksiyonlar
    {
        /// <summary>
        /// Static and mutable, so changing it affects every later call of the overloads that take
        /// no digit count.
        /// </summary>
        public static int hns = 2; //Hanelerdeki sayıyı gösterir.

        [System.Diagnostics.DebuggerNonUserCode]
        public static char DecimalSeparator()
        {
            char ret;
            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentUICulture;
            System.Globalization.NumberFormatInfo nfi = (System.Globalization.NumberFormatInfo)ci.NumberFormat.Clone();
            ret = (nfi.NumberDecimalSeparator.ToCharArray())[0];
            return ret;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public static string Yuvarla(string format, object o, int n)
        {
            string sonuc = "";

            try
            {
                // Rounding goes away from zero, so 2.345 with n 2 gives 2.35; round-half-to-even
                // would give 2.34. A string input is parsed by Convert.ToDecimal.
                Decimal d = Math.Round(Convert.ToDecimal(o), n, MidpointRounding.AwayFromZero);
                sonuc = string.Format(format, d);
            }
            catch (Exception)
            {
            }
            return sonuc;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public static string Yuvarla(string format, object o)
        {
            return Yuvarla(format, o, hns);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public static string Yuvarla(object o, int n)
        {
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < n; i++) s.Append('0');
            // Builds one zero per digit: n 3 gives "{0:###,##0.000}" and n 0 gives "{0:###,##0}"
            // without a point, so 1234.5 with n 2 gives "1,234.50" in an English culture.
            return Yuvarla("{0:###,##0" + (n > 0 ? "." : "") + s.ToString() + "}", o, n);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public static string Yuvarla(object o)
        {
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < hns; i++) s.Append('0');
            return Yuvarla("{0:###,##0." + s.ToString() + "}", o, hns);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public static string Yuvarla(string o, int n)
        {
            // Casting to object sends the call to the object overload instead of back to this one.
            return Yuvarla(o as object, n);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public static string Yuvarla(string o)
        {
            return Yuvarla(o as object);
        }

    }
}
