/*
 * Static date helpers that cut a DateTime back to the start of its day, week, month or year, build
 * end-of-day and current-time values, format a date with its Turkish day name, and parse text into
 * dates, falling back to a fixed value rather than throwing.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Lib
{
    public class Tarih
    {
        public static DateTime GunBasi(DateTime trh)
        {
            DateTime sonuc;
            sonuc = new DateTime(trh.Year, trh.Month, trh.Day, 0, 0, 0);
            return sonuc;
        }

        public static DateTime AyBasi(DateTime trh)
        {
            DateTime sonuc;
            sonuc = new DateTime(trh.Year, trh.Month, 1, 0, 0, 0);
            return sonuc;
        }

        public static string Gunlu(DateTime trh)
        {
            CultureInfo tr = CultureInfo.GetCultureInfo("tr-TR");
            string gun = tr.DateTimeFormat.DayNames[(int)trh.DayOfWeek];
            return trh.ToString("dd.MM.yyyy") + " " + gun;
        }

        /// <summary>
        /// Monday starts the week and the time of day is kept. Sunday (0) goes back 6 days; any
        /// other day adds Monday (1) minus its own number, so a Wednesday (3) moves 1 - 3 = -2
        /// days.
        /// </summary>
        public static DateTime HaftaBasi(DateTime trh)
        {
            if (trh.DayOfWeek == DayOfWeek.Sunday)
            {
                return trh.AddDays(-6);
            }
            else
            {
                return trh.AddDays((int)DayOfWeek.Monday - (int)trh.DayOfWeek);
            }
        }

        /// <summary>
        /// Dotted text is read as day.month.year and dashed text as year-month-day, each part
        /// converted to int; text with neither separator, or any conversion or range failure,
        /// returns today.
        /// </summary>
        public static DateTime Toparla(string trh)
        {
            try
            {
                if (trh.Contains("."))
                {
                    string[] tKoz = trh.Split('.');
                    int yil = Convert.ToInt32(tKoz[2]);
                    int ay = Convert.ToInt32(tKoz[1]);
                    int gun = Convert.ToInt32(tKoz[0]);
                    DateTime tarih = new DateTime(yil, ay, gun);
                    return tarih;
                }
                else if (trh.Contains("-"))
                {
                    string[] tKoz = trh.Split('-');
                    int yil = Convert.ToInt32(tKoz[0]);
                    int ay = Convert.ToInt32(tKoz[1]);
                    int gun = Convert.ToInt32(tKoz[2]);
                    DateTime tarih = new DateTime(yil, ay, gun);
                    return tarih;
                }
                else
                {
                    return DateTime.Today;
                }
            }
            catch (Exception)
            {
                return DateTime.Today;
            }
        }

        /// <summary>
        /// Parsing follows the current culture; on failure the message is logged and a fixed
        /// fallback date is returned.
        /// </summary>
        public static DateTime StringToTarih(string trh)
        {
            try
            {
                DateTime dt = Convert.ToDateTime(trh);
                return dt;
            }
            catch (Exception ex)
            {
                Log.YazTxt("Tarih StringToTarih - " + ex.Message.ToString());
                return new DateTime(1992, 8, 7);
            }
            
        }

        public static DateTime YilBasi()
        {
            return new DateTime(DateTime.Today.Year, 1, 1);
        }

        /// <summary>
        /// Start of the day plus one day minus one minute gives 23:59:00, so the seconds of the
        /// last minute fall after this bound.
        /// </summary>
        public static DateTime GunSonu(DateTime trh)
        {
            trh = GunBasi(trh);
            trh = trh.AddDays(1);
            trh = trh.AddMinutes(-1);
            return trh;
        }

        public static DateTime Simdi(DateTime trh)
        {
            DateTime s;
            s = new DateTime(trh.Year, trh.Month, trh.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
            return s;
        }

        public static DateTime Ezel()
        {
            return new DateTime(1992, 1, 1, 0, 0, 0);
        }
    }
}
