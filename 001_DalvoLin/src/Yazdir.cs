/*
 * Builds and sends the program's printed documents. Invoices and waybills are rendered as plain
 * text from line-based design templates for a text printer, while statements, reports, labels,
 * bills and kitchen tickets are DevExpress reports. Text output goes through Dot into the shared
 * Lib.Genel.YazTemp buffer; each text document clears that buffer first and hands it to DotYaz at
 * the end, so two text documents must not be built at the same time. The template invoice path
 * runs FaturaModelle, KalemeKadarYaz, KalemHazirla, KalemYaz and AyakYaz in that order over one
 * FaturaDizayn, and each step lowers its remaining-line and capacity counters. Document numbers in
 * Lib.Ayar are advanced around printing and stored through Lib.Genel.EvrakGuncelle, and report
 * methods bind one model and then either preview or print it, depending on settings.
 */
using Dapper;
using Lib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;

namespace DalvoLin
{

    /// <summary>
    /// Because the class is static, the db helper below and the shared text buffer are
    /// process-wide, and every method here works on the same state.
    /// </summary>
    public static class Yazdir
    {
        /// <summary>
        /// One helper serves the whole class. Every query, and every error log in the catch blocks,
        /// takes its connection from db.con(), so logging a failure also needs the database to be
        /// reachable.
        /// </summary>
        static dbHelper db = new dbHelper();

        /// <summary>
        /// Mutable state that one template invoice carries through its steps. Each step returns the
        /// same instance, so counters such as satirSay, kapasite and the running totals carry over
        /// from one step to the next.
        /// </summary>
        public class FaturaDizayn
        {
            /// <summary>
            /// Customer record. Its Ad, Unvan, FaturaAdresi, VD, VN, Il and Ilce values fill the
            /// header and footer placeholders of the same names.
            /// </summary>
            public Lib.frCari c { get; set; }
            public string path { get; set; }
            /// <summary>
            /// Every line of the design file. The header writer walks these lines again for each
            /// page and stops at the kalem line.
            /// </summary>
            public string[] lines { get; set; }
            /// <summary>
            /// Lines after the first '&amp;&amp;' separator. AyakYaz writes them as the footer.
            /// </summary>
            public List<string> ayaklines { get; set; }
            /// <summary>
            /// Item rows per page, read from the template's '?N' line. KalemHazirla uses it to
            /// split the rows into pages, and KalemYaz then lowers it for each printed row, so
            /// KalemHazirla must run before KalemYaz.
            /// </summary>
            public int kapasite { get; set; }
            /// <summary>
            /// Copy of the starting capacity, taken before any row lowers kapasite.
            /// </summary>
            public int orjKapasite { get; set; }
            /// <summary>
            /// Physical lines still free on the current page, read from the '$N' line. Every '*N'
            /// break and every item row takes lines off it, and whatever is left is filled with
            /// blank lines to move to the next form.
            /// </summary>
            public int satirSay { get; set; }
            /// <summary>
            /// Document date. The Tarih placeholder prints it as dd.MM.yyyy.
            /// </summary>
            public DateTime trh { get; set; }
            /// <summary>
            /// Invoice rows after CariFaturaKdvHesapla. KalemHazirla adds each duplicate into the
            /// first matching object of this list, so those entries change in place.
            /// </summary>
            public List<Lib.CariFaturaModel> lst { get; set; }
            /// <summary>
            /// Sum of the rows' tax-inclusive SatisTutari. The GenelToplam placeholder prints it
            /// and the !YALNIZ! marker spells it out in words.
            /// </summary>
            public decimal gt { get; set; }
            /// <summary>
            /// Tax amount per rate (1, 8 and 18), summed from the rows' Kdv1, Kdv8 and Kdv18.
            /// </summary>
            public decimal kdv1 { get; set; }
            public decimal kdv8 { get; set; }
            public decimal kdv18 { get; set; }
            /// <summary>
            /// Tax-inclusive line totals per rate. The footer's KDV lines print each one beside the
            /// tax amount of the same rate.
            /// </summary>
            public decimal kdv1Tpl { get; set; }
            public decimal kdv8Tpl { get; set; }
            public decimal kdv18Tpl { get; set; }
            /// <summary>
            /// Sum of the three per-rate tax amounts. Totals subtract it when KdvDahil is set.
            /// </summary>
            public decimal kdvOranTpl { get; set; }
            /// <summary>
            /// Item-row template: the kalem line with its 'kalem ' prefix removed.
            /// </summary>
            public string kalemSatir { get; set; }
            /// <summary>
            /// Item-row template split at single spaces into tokens such as '-2', '[Urun.0.30]' or
            /// literal text.
            /// </summary>
            public string[] kalemIcerik { get; set; }
            /// <summary>
            /// Running sum of Miktar × SatisFiyat for every real item row printed with a Tutar
            /// token, across all pages. The SatisTutariKdvHaric footer placeholder prints it.
            /// </summary>
            public decimal tempTpl { get; set; }
            /// <summary>
            /// Grows exactly like tempTpl in KalemDetayYaz. The steps in this class never reset it
            /// between pages.
            /// </summary>
            public decimal syfTpl { get; set; }
            /// <summary>
            /// Item rows for up to three pages, built by KalemHazirla. Pages two and three start
            /// with a carry-over row, so only a count above one means the page has items.
            /// </summary>
            public List<Lib.CariFaturaModel> Sayfa1 { get; set; }
            public List<Lib.CariFaturaModel> Sayfa2 { get; set; }
            public List<Lib.CariFaturaModel> Sayfa3 { get; set; }
            /// <summary>
            /// Per-page sums of the merged rows' Tutar. They fill the subtotal and carry-over rows.
            /// </summary>
            public decimal syf1Tpl { get; set; }
            public decimal syf2Tpl { get; set; }
            public decimal syf3Tpl { get; set; }
            /// <summary>
            /// When set, the footer totals and the amount in words use the totals minus the tax
            /// sum.
            /// </summary>
            public bool KdvDahil { get; set; }
        }

        /// <summary>
        /// Sends finished text to the printer named in Lib.Ayar.FaturaYazici and returns whether it
        /// was sent. An empty string sends nothing and still returns true. A printer that cannot be
        /// opened, or any exception, returns false.
        /// </summary>
        public static bool DotYaz(string text)
        {
            try
            {

                if (text != "")
                {
                    // Here Dot names the printer class, not this class's Dot(string) method; a
                    // constructor call resolves to the type.
                    Dot yz = new Dot();
                    // 'Test Page' is passed as the job name. When the printer cannot be opened,
                    // nothing is printed or logged.
                    if (!yz.Open("Test Page", Lib.Ayar.FaturaYazici))
                        return false;
                    // Lib.Genel.TrToEn converts the Turkish letters before printing, and the next
                    // line logs the same converted text.
                    yz.Print(Lib.Genel.TrToEn(text));
                    Lib.Log.Yz(Lib.Genel.TrToEn(text));
                    // Close runs only on the success path; an exception from Print skips it and
                    // goes straight to the catch.
                    yz.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                // The failing text is logged with the class and method names taken by reflection.
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, text);
                return false;
            }
        }

        /// <summary>
        /// Plays a warning sound from a fixed file path. Returns false, after writing to the text
        /// log, only when the player throws.
        /// </summary>
        public static bool SesCal()
        {
            try
            {
                System.Media.SoundPlayer player = new System.Media.SoundPlayer();
                string path = @"C:\uyari.wav";
                player.SoundLocation = path;
                // SoundPlayer.Play plays on another thread, so true means playback started, not
                // that it finished.
                player.Play();
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.YazTxt("Yazdir SesCal - " + ex.Message.ToString());
                return false;
            }
        }
        /// <summary>
        /// Appends text to the shared Lib.Genel.YazTemp buffer that DotYaz later prints. Every
        /// template writer goes through this method, so nothing reaches the printer until the
        /// caller hands the buffer over.
        /// </summary>
        public static bool Dot(string text)
        {
            try
            {
                // Empty strings add nothing. This covers the empty tokens left by double spaces in
                // a kalem line and the blank Miktar, Fiyat and Birim cells of subtotal rows.
                if (text != "")
                {
                    // The buffer is static and shared, so each document method clears it before it
                    // starts building.
                    Lib.Genel.YazTemp += text;
                }
                return true;
            }
            catch(Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, text);
                return false;
            }
        }


        #region CariFatura
        /// <summary>
        /// Fills the tax fields of each row in place and returns the same list, treating SatisFiyat
        /// as the net unit price. Example with SatisFiyat 100, Miktar 2 and rate 18: the divisor is
        /// 1.18, KdvsizFiyat ≈ 84.7458, SatisTutari 236.00, SatisTutariKdvHaric ≈ 169.49, KdvTutari
        /// 36.00, KdvEklenmisFiyat 118, Kdv18 36 and Kdv18Toplam 236.
        /// </summary>
        public static List<Lib.CariFaturaModel> CariFaturaKdvHesapla(List<Lib.CariFaturaModel> sevk)
        {
            try
            {
                foreach (var row in sevk)
                {
                    // One product lookup per row supplies the tax rate. A row whose product is not
                    // found throws when KdvOran is read, and the whole call falls to the catch.
                    var u = Lib.VT.UrunBilgi(db.con(), row.UrunId);
                    decimal kdvOran = (decimal)u.KdvOran;
                    // Rate 18 gives 1.18 and rate 8 gives 1.08. A rate of 0 gives 1, so dividing
                    // or multiplying by it changes nothing.
                    decimal KdvBolen = 1 + (kdvOran / 100); //kdv oranına göre bölüneceği oran
                    decimal brutTutar = row.Miktar * row.SatisFiyat;
                    // Amount with the tax taken out of the gross, e.g. 200 / 1.18 ≈ 169.4915.
                    decimal tutarB = brutTutar / KdvBolen;
                    // Unit price with the tax taken out, e.g. 100 / 1.18 ≈ 84.7458. It becomes
                    // KdvsizFiyat and is the basis of SatisTutariKdvHaric.
                    decimal tutarKar = row.SatisFiyat / KdvBolen; //kdv olmaksızın
                    row.KdvsizFiyat = tutarKar;
                    // Rounding to five places and then adding back the difference leaves tutarB
                    // equal to the original brutTutar. KdvTutari below is therefore brutTutar ×
                    // divisor minus brutTutar.
                    tutarB = Math.Round(tutarB, 5);
                    tutarB += brutTutar - tutarB;
                    // From here on brutTutar holds the amount with tax added: 200 × 1.18 = 236.
                    brutTutar = brutTutar * KdvBolen;
                    var ilkdegerT = Math.Round(brutTutar, 2);
                    // Only rates 1, 8 and 18 fill a per-rate pair. Any other rate still sets the
                    // four totals after this block but adds nothing to the footer's per-rate
                    // lines.
                    if (kdvOran == 1)
                    {
                        // Unit price with tax (100 → 118), tax per unit (18) and tax-inclusive
                        // line total (236 for 2 units). The rate-8 and rate-18 branches repeat the
                        // same arithmetic.
                        decimal kd = row.SatisFiyat * KdvBolen;
                        decimal kk = kd - row.SatisFiyat;
                        decimal tt = kd * row.Miktar;
                        row.Kdv1 = kk * row.Miktar;
                        row.Kdv1Toplam = tt;
                    }
                    else if (kdvOran == 8)
                    {
                        decimal kd = row.SatisFiyat * KdvBolen;
                        decimal kk = kd - row.SatisFiyat;
                        decimal tt = kd * row.Miktar;
                        row.Kdv8 = kk * row.Miktar;
                        row.Kdv8Toplam = tt;
                    }
                    else if (kdvOran == 18)
                    {
                        decimal kd = row.SatisFiyat * KdvBolen;
                        decimal kk = kd - row.SatisFiyat;
                        decimal tt = kd * row.Miktar;
                        row.Kdv18 = kk * row.Miktar;
                        row.Kdv18Toplam = tt;
                    }
                    // Tax-inclusive line total rounded to two places. gt and the KDV footer lines
                    // are built from this field.
                    row.SatisTutari = ilkdegerT;
                    // Net line total from the unrounded tax-free unit price: 84.7458 × 2 ≈ 169.49.
                    row.SatisTutariKdvHaric = tutarKar * row.Miktar;
                    // Rounded tax of the line: 236 − 200 = 36 in the example.
                    row.KdvTutari = Math.Round(brutTutar - tutarB, 2);
                    // Unit price with tax added, 118 in the example.
                    row.KdvEklenmisFiyat = row.SatisFiyat * KdvBolen;
                }
                return sevk;

            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                // Any failure yields an empty list instead of a partial one, so FaturaModelle sees
                // no rows and returns null.
                return new List<Lib.CariFaturaModel>();
            }
        }

        /// <summary>
        /// Writes one page of a customer invoice straight from the template and returns the lines
        /// left on the page. It writes the template lines that are not directives, a 'Nakli Yekün'
        /// line carrying oncekiSyfTpl, then one row per list entry until one capacity slot is left.
        /// At that point it prints the page subtotal, fills the page and calls itself with the same
        /// list from its start.
        /// </summary>
        public static int CariFaturaSayfa(decimal oncekiSyfTpl, Lib.frCari c, string[] lines, int satirSay, string kalemSatir, DateTime trh, List<Lib.CariFaturaModel> lst, int kapasite, int orjKapasite)
        {
            try
            {
                // Per-rate sums over the whole list, computed the same way FaturaModelle computes
                // them.
                var gt = lst.Sum(u => u.SatisTutari);
                var kdv1 = lst.Sum(u => u.Kdv1);
                var kdv8 = lst.Sum(u => u.Kdv8);
                var kdv18 = lst.Sum(u => u.Kdv18);
                var kdv1Tpl = lst.Sum(u => u.Kdv1Toplam);
                var kdv8Tpl = lst.Sum(u => u.Kdv8Toplam);
                var kdv18Tpl = lst.Sum(u => u.Kdv18Toplam);
                var kdvOranTpl = kdv1 + kdv8 + kdv18;

                // Unlike KalemeKadarYaz, this loop does not stop at the kalem line, so every
                // template line that is not a directive is written.
                foreach (var satir in lines)
                {
                    try
                    {
                        // '$N' and '?N' only set the line count and the capacity, which the caller
                        // passes in, so they produce no output here.
                        if (satir.StartsWith("$"))
                        {
                            continue;
                        }
                        else if (satir.StartsWith("?"))
                        {
                            continue;
                        }
                        else if (satir.StartsWith("*"))
                        {
                            // '*N' writes N line breaks: '*3' gives three CRLFs and lowers
                            // satirSay by 3. Replace removes every '*', so what is left must be a
                            // plain integer or the line is logged and skipped.
                            var aa = satir.Replace("*", "");
                            var bb = Convert.ToInt32(aa);
                            for (int i = 1; i <= bb; i++)
                            {
                                Dot("\r\n");
                                satirSay--;
                            }
                        }
                        else if (satir.StartsWith("-"))
                        {
                            // '-N' writes N spaces, e.g. '-4' gives four spaces. Spacers do not
                            // count as lines.
                            var aa = satir.Replace("-", "");
                            var bb = Convert.ToInt32(aa);
                            var ss = "";
                            ss = ss.PadLeft(bb, ' ');
                            Dot(ss);
                        }
                        else if (satir.StartsWith("["))
                        {
                            // A '[Op.x.y]' placeholder. After the brackets are stripped and the
                            // text is split at dots, '[CariAd.0.20]' gives op 'CariAd', x 0 and y
                            // 20. Op names must not contain dots.
                            var tt = satir.Replace("[", "").Replace("]", "");
                            var uu = tt.Split('.');
                            var xx = Convert.ToInt32(uu[1]);
                            var yy = Convert.ToInt32(uu[2]);
                            var op = uu[0].ToString();
                            var py = "";
                            // An op not listed here leaves py empty, so the slot prints as y
                            // spaces.
                            if (op == "CariAd") py = c.Ad;
                            else if (op == "CariUnvan") py = c.Unvan;
                            else if (op == "FaturaAdresi") py = c.FaturaAdresi;
                            else if (op == "Tarih") py = trh.ToString("dd.MM.yyyy");
                            else if (op == "VD") py = c.VD;
                            else if (op == "VN") py = c.VN;
                            else if (op == "Sehir") py = c.Il;
                            else if (op == "Ilce") py = c.Ilce;



                            // With x equal to 0 the value is cut or padded to exactly y
                            // characters: 'ABCDEFGH' with y 5 gives 'ABCDE', and 'ABC' gives 'ABC'
                            // followed by two spaces.
                            if (xx == 0)
                            {
                                if (py.Length > yy)
                                    py = py.Remove(yy);
                                else if (py.Length <= yy)
                                    py = py.PadRight(yy, ' ');
                            }
                            else
                            {
                                // With an offset, a value that is long enough yields y characters
                                // starting at position x: 'ABCDEFGHIJ' with x 2 and y 3 gives
                                // 'CDE'.
                                if (py.Length >= xx + yy)
                                    py = py.Substring(xx, yy);
                                else
                                    py = py.Substring(xx, py.Length - 1 - yy);

                                // Widens a short result to y characters; a longer one stays as it
                                // is.
                                py = py.PadRight(yy, ' ');
                            }

                            Dot(py);

                        }
                        else
                        {
                            Dot(satir);
                        }

                    }
                    catch (Exception ex)
                    {
                        // A malformed line is logged with its message and skipped, and the loop
                        // goes on with the next template line.
                        Lib.Log.YazTxt("FaturaKes: " + ex.Message);
                    }
                }
                // Carry-over line with the previous page's subtotal: the caller's starting amount
                // on the first call, syfTpl on the recursive one.
                Dot("Nakli Yekün : " + oncekiSyfTpl.ToString("n2"));
                Dot("\r\n");

                // Item template tokens. Consecutive spaces in the kalem line become empty tokens,
                // which Dot ignores.
                var kalemSatirlari = kalemSatir.Split(' ');
                // For rows written with a Tutar token, both _tumTutar and syfTpl add Miktar ×
                // SatisFiyat. Only syfTpl is used afterwards, as the subtotal handed to the next
                // page.
                decimal _tumTutar = 0;
                decimal syfTpl = 0;
                foreach (var irs in lst)
                {
                    //kapasite kontrol
                    if (kapasite == 1)
                    {
                        // With one slot left the page closes. The subtotal goes on the current
                        // line, the remaining satirSay lines are filled with breaks, capacity goes
                        // back to its starting value, and a recursive call produces the next page
                        // and returns its own remaining-line count.
                        Dot("Bu sayfanın toplamı : " + syfTpl.ToString("n2"));
                        for (int a = 0; a < satirSay; a++)
                        {
                            Dot("\r\n");
                        }
                        kapasite = orjKapasite;
                        satirSay = CariFaturaSayfa(syfTpl, c, lines, satirSay, kalemSatir, trh, lst, kapasite, orjKapasite);
                        break;
                    }

                    // Tokens are written in order: spacers, '[Op.x.y]' cells, then literal text
                    // for everything else.
                    foreach (var kalem in kalemSatirlari)
                    {
                        if (kalem.StartsWith("-"))
                        {
                            var aa = kalem.Replace("-", "");
                            var bb = Convert.ToInt32(aa);
                            var ss = "";
                            ss = ss.PadLeft(bb, ' ');
                            Dot(ss);
                        }
                        else if (kalem.StartsWith("["))
                        {
                            var tt = kalem.Replace("[", "").Replace("]", "");
                            var uu = tt.Split('.');
                            var xx = Convert.ToInt32(uu[1]);
                            var yy = Convert.ToInt32(uu[2]);
                            var op = uu[0].ToString();
                            var py = "";
                            // Miktar: y is the number of decimals and x the total width, padded on
                            // the left. Under a comma-decimal culture, 2.5 as '[Miktar.8.2]'
                            // prints '2,50' right-aligned in 8 characters.
                            if (op == "Miktar")
                            {
                                py = irs.Miktar.ToString(string.Format("n{0}", yy));
                                py = py.PadLeft(xx, ' ');
                            }
                            else if (op == "Fiyat")
                            {
                                // Fiyat: x is the width of the integer part only and y is the
                                // number of decimals. With y 0 the formatted number has no decimal
                                // separator and is padded whole. Otherwise it is split at the
                                // comma, which needs a culture that writes a comma before the
                                // decimals, and only the integer part is padded.
                                py = irs.SatisFiyat.ToString(string.Format("n{0}", yy));
                                if (yy == 0)
                                {
                                    py = py.PadLeft(xx, ' ');

                                }
                                else
                                {
                                    var arr = py.Split(',');
                                    var bir = arr[0];
                                    var iki = arr[1];
                                    bir = bir.PadLeft(xx, ' ');
                                    py = bir + "," + iki;
                                }
                            }
                            else if (op == "Tutar")
                            {
                                // Tutar is recomputed as Miktar × SatisFiyat, the net line amount,
                                // not read from SatisTutari.
                                decimal tutar = new decimal();
                                tutar = irs.Miktar * irs.SatisFiyat;
                                _tumTutar += tutar;
                                syfTpl += tutar;
                                py = tutar.ToString(string.Format("n{0}", yy));
                                if (yy == 0)
                                {
                                    py = py.PadLeft(xx, ' ');

                                }
                                else
                                {
                                    var arr = py.Split(',');
                                    var bir = arr[0];
                                    var iki = arr[1];
                                    bir = bir.PadLeft(xx, ' ');
                                    py = bir + "," + iki;
                                }

                            }
                            else if (op == "Birim")
                            {
                                // Birim uses only y, as a left-padded width; x is parsed but not
                                // used.
                                py = irs.Birim;
                                py = py.PadLeft(yy, ' ');
                            }
                            else if (op == "Urun")
                            {
                                // Urun is left-aligned: shorter names are padded to y, longer ones
                                // are cut to their first y characters.
                                py = irs.UrunAdi;
                                var fark = yy - py.Length;
                                if (fark >= 0)
                                {
                                    py = py.PadRight(yy, ' ');

                                }
                                else
                                {
                                    if (fark < 0 && py.Length >= yy) py = py.Remove(yy);
                                }

                            }
                            Dot(py);

                        }
                        else
                        {
                            Dot(kalem);
                        }
                    }
                    // Each item row ends with one line break and uses one physical line and one
                    // capacity slot.
                    Dot("\r\n");
                    satirSay--;
                    kapasite--;
                }

                // Remaining physical lines on the last page written, which the caller can fill
                // with blank lines.
                return satirSay;

            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                // Returns 0 after a failure, so a caller that fills the page with this count
                // writes no blank lines.
                return 0;
            }
        }

        /// <summary>
        /// Returns every line after the first '&amp;&amp;' line as the footer;
        /// ['a','&amp;&amp;','b','c'] gives ['b','c']. Without a separator the list is empty, and a
        /// second '&amp;&amp;' is kept as an ordinary footer line.
        /// </summary>
        public static List<string> AyakLinesCek(string[] lines)
        {
            int kk = 0;
            List<string> ayaklines = new List<string>();
            foreach (var satir1 in lines)
            {
                // kk changes to 1 at the separator and never returns to 0, so the separator itself
                // is not collected.
                if (kk == 0)
                {
                    if (satir1 == "&&")
                        kk = 1;

                }
                else
                {
                    ayaklines.Add(satir1);
                }
            }
            return ayaklines;
        }

        /// <summary>
        /// Reads the item capacity per page from the first line starting with '?', e.g. '?15' gives
        /// 15, and returns 0 when there is no such line. Non-numeric text after '?' throws
        /// FormatException to the caller.
        /// </summary>
        public static int KapasiteCek(string[] lines)
        {
            foreach (var satir in lines)
            {
                if (satir.StartsWith("?"))
                {
                    var aa = satir.Replace("?", "");
                    var bb = Convert.ToInt32(aa);
                    return bb;

                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the item-row template from the first line starting with 'kalem', with every
        /// 'kalem ' occurrence removed. Returns an empty string when there is none, which later
        /// splits into a single empty token and prints nothing.
        /// </summary>
        public static string KalemSatirCek(string[] lines)
        {
            foreach (var satir in lines)
            {
                if (satir.StartsWith("kalem"))
                {
                    return satir.Replace("kalem ", "");
                }
            }
            return "";
        }

        /// <summary>
        /// Reads the physical line count per page from the first '$' line, e.g. '$66' gives 66.
        /// Returns 0 when there is none, so no filler lines are written later.
        /// </summary>
        public static int SatirSayCek(string[] lines)
        {
            foreach (var satir in lines)
            {
                if (satir.StartsWith("$"))
                {
                    var aa = satir.Replace("$", "");
                    var bb = Convert.ToInt32(aa);
                    return bb;
                }
            }
            return 0;
        }

        /// <summary>
        /// Handles a '*N' line: writes N line breaks and lowers model.satirSay once per break. '*0'
        /// writes nothing, and a non-numeric value throws to the caller.
        /// </summary>
        public static FaturaDizayn AltSatiraGec(string satir, FaturaDizayn model)
        {
            var aa = satir.Replace("*", "");
            var bb = Convert.ToInt32(aa);
            for (int i = 1; i <= bb; i++)
            {
                Dot("\r\n");
                model.satirSay--;
            }
            return model;
        }

        /// <summary>
        /// Handles a '-N' spacer by writing N spaces. Always returns true; a bad number throws to
        /// the caller.
        /// </summary>
        public static bool AralikBirak(string satir)
        {
            var aa = satir.Replace("-", "");
            var bb = Convert.ToInt32(aa);
            var ss = "";
            ss = ss.PadLeft(bb, ' ');
            Dot(ss);

            return true;
        }
        
        /// <summary>
        /// Resolves one '[Op.x.y]' placeholder against the customer, the date or the invoice totals
        /// and writes it. Returns false after logging when the placeholder cannot be parsed. Money
        /// ops return early with their own number layout, while text ops fall through to the width
        /// rules at the end.
        /// </summary>
        public static bool CariDetayYaz(string satir, FaturaDizayn model)
        {
            try
            {
                var tt = satir.Replace("[", "").Replace("]", "");
                var uu = tt.Split('.');
                var xx = Convert.ToInt32(uu[1]);
                var yy = Convert.ToInt32(uu[2]);
                var op = uu[0].ToString();
                var py = "";
                // Text ops. An unknown op leaves py empty.
                if (op == "CariAd") py = model.c.Ad;
                else if (op == "CariUnvan") py = model.c.Unvan;
                else if (op == "FaturaAdresi") py = model.c.FaturaAdresi;
                else if (op == "Tarih") py = model.trh.ToString("dd.MM.yyyy");
                else if (op == "VD") py = model.c.VD;
                else if (op == "VN") py = model.c.VN;
                else if (op == "Sehir") py = model.c.Il;
                else if (op == "Ilce") py = model.c.Ilce;
                else if (op == "SatisTutariKdvHaric") //kdv hariç toplam
                {
                    // Sum of the printed line amounts (tempTpl). With KdvDahil the tax sum is
                    // subtracted: tempTpl 500 and kdvOranTpl 40 print 460.
                    py = model.tempTpl.ToString(string.Format("n{0}", yy));
                    if(model.KdvDahil)
                    {
                        py = (model.tempTpl - model.kdvOranTpl).ToString(string.Format("n{0}", yy));
                    }
                    // With y 0 the whole number is padded to x. Otherwise only the part before the
                    // comma is padded to x and the decimals follow, so x is the width of the
                    // integer part and the decimal commas of stacked totals line up.
                    if (yy == 0)
                    {
                        py = py.PadLeft(xx, ' ');

                    }
                    else
                    {
                        var arr = py.Split(',');
                        var bir = arr[0];
                        var iki = arr[1];
                        bir = bir.PadLeft(xx, ' ');
                        py = bir + "," + iki;
                    }
                    Dot(py);
                    return true;
                }
                else if (op == "KdvToplami") //kdv olan toplam
                {
                    // Total tax of all rates. KdvDahil does not change it.
                    py = model.kdvOranTpl.ToString(string.Format("n{0}", yy));
                    if (yy == 0)
                    {
                        py = py.PadLeft(xx, ' ');

                    }
                    else
                    {
                        var arr = py.Split(',');
                        var bir = arr[0];
                        var iki = arr[1];
                        bir = bir.PadLeft(xx, ' ');
                        py = bir + "," + iki;
                    }
                    Dot(py);
                    return true;
                }
                else if(op == "GenelToplam")
                {
                    // Grand total from SatisTutari. With KdvDahil it becomes gt minus the tax sum,
                    // e.g. 236 − 36 = 200.
                    py = model.gt.ToString(string.Format("n{0}", yy));
                    if (model.KdvDahil)
                    {
                        py = (model.gt - model.kdvOranTpl).ToString(string.Format("n{0}", yy));
                    }
                    if (yy == 0)
                    {
                        py = py.PadLeft(xx, ' ');

                    }
                    else
                    {
                        var arr = py.Split(',');
                        var bir = arr[0];
                        var iki = arr[1];
                        bir = bir.PadLeft(xx, ' ');
                        py = bir + "," + iki;
                    }
                    Dot(py);
                    return true;
                }


                // Text width rules. With x 0 the value is cut or padded to exactly y characters,
                // e.g. 'İSTANBUL' with y 5 gives 'İSTAN'.
                if (xx == 0)
                {
                    if (py.Length > yy)
                        py = py.Remove(yy);
                    else if (py.Length <= yy)
                        py = py.PadRight(yy, ' ');
                }
                else
                {
                    // With an offset, y characters are taken from position x when the value is
                    // long enough, and a value shorter than x prints nothing. Unlike the inline
                    // header code in Fatura, this path does not pad the result afterwards.
                    if (py.Length >= xx + yy)
                        py = py.Substring(xx, yy);
                    else
                    {
                        if (py.Length >= xx)
                        {
                            py = py.Substring(xx, py.Length - 1 - yy);
                        }
                        else
                        {
                            py = "";
                        }
                    }
                }
                Dot(py);
                return true;

            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                // Returns false after logging. Both callers ignore the result, so the slot is
                // simply missing from the output.
                return false;
            }
        }

        /// <summary>
        /// Writes one '[Op.x.y]' cell of an item row and returns the model with its running totals
        /// updated. Rows flagged busayfanin are the subtotal and carry-over rows from KalemHazirla:
        /// they show their label in the Urun cell and their stored Tutar, while Miktar, Fiyat and
        /// Birim stay empty and stay out of the totals.
        /// </summary>
        public static FaturaDizayn KalemDetayYaz(string kalem, Lib.CariFaturaModel irs, FaturaDizayn model)
        {
            try
            {
                var tt = kalem.Replace("[", "").Replace("]", "");
                var uu = tt.Split('.');
                var xx = Convert.ToInt32(uu[1]);
                var yy = Convert.ToInt32(uu[2]);
                var op = uu[0].ToString();
                var py = "";
                if (op == "Miktar")
                {
                    // Label rows skip the quantity, so the cell adds nothing to the line and the
                    // columns after it shift left by its width.
                    if (!irs.busayfanin)
                    {
                        // Miktar is left-aligned here and padded to x + y: under a comma-decimal
                        // culture, 3 as '[Miktar.5.2]' gives '3,00' plus three spaces, seven
                        // characters in all.
                        py = irs.Miktar.ToString(string.Format("n{0}", yy));
                        py = py.PadRight(xx + yy, ' ');
                    }

                }
                else if (op == "Fiyat")
                {
                    if (!irs.busayfanin)
                    {
                        // Fiyat: x is the integer-part width and y the decimals, the same layout
                        // as the footer totals.
                        py = irs.SatisFiyat.ToString(string.Format("n{0}", yy));
                        if (yy == 0)
                        {
                            py = py.PadLeft(xx, ' ');

                        }
                        else
                        {
                            var arr = py.Split(',');
                            var bir = arr[0];
                            var iki = arr[1];
                            bir = bir.PadLeft(xx, ' ');
                            py = bir + "," + iki;
                        }
                    }
                }
                else if (op == "Tutar")
                {
                    // For item rows the amount is Miktar × SatisFiyat of the merged row; for label
                    // rows it is the stored page total.
                    decimal tutar = new decimal();
                    tutar = irs.Miktar * irs.SatisFiyat;
                    if (irs.busayfanin)
                    {
                        tutar = irs.Tutar;
                    }
                    else
                    {
                        // Only real item rows feed the running totals, so a page total shown on a
                        // subtotal or carry-over row is not counted again.
                        model.tempTpl += tutar;
                        model.syfTpl += tutar;
                    }

                    py = tutar.ToString(string.Format("n{0}", yy));
                    if (yy == 0)
                    {
                        py = py.PadLeft(xx, ' ');

                    }
                    else
                    {
                        var arr = py.Split(',');
                        var bir = arr[0];
                        var iki = arr[1];
                        bir = bir.PadLeft(xx, ' ');
                        py = bir + "," + iki;
                    }

                }
                else if (op == "Birim")
                {
                    if (!irs.busayfanin)
                    {
                        py = irs.Birim;
                        // Birim uses y as its right-aligned width; x is not used.
                        py = py.PadLeft(yy, ' ');
                    }
                }
                else if (op == "Urun")
                {
                    // Also runs for label rows, so their text, such as 'Bu sayfanın toplamı : ',
                    // appears in the product column, cut or padded to y.
                    py = irs.UrunAdi;
                    var fark = yy - py.Length;
                    if (fark >= 0)
                    {
                        py = py.PadRight(yy, ' ');

                    }
                    else
                    {
                        if (fark < 0 && py.Length >= yy) py = py.Remove(yy);
                    }

                }
                Dot(py);
                return model;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                // On failure the model comes back unchanged and the cell is skipped.
                return model;
            }
        }

        /// <summary>
        /// Writes the header part of the template for one page: every line up to the first kalem
        /// line, with spacers, breaks and placeholders handled by the helpers. It runs once for the
        /// first page, and KalemYaz calls it again before pages two and three; it lowers
        /// model.satirSay for each '*N' break.
        /// </summary>
        public static FaturaDizayn KalemeKadarYaz(FaturaDizayn model)
        {
            try
            {
                foreach (var satir in model.lines)
                {
                    // Line-count and capacity directives are read by FaturaModelle and print
                    // nothing.
                    if (satir.StartsWith("$"))
                    {
                        continue;
                    }
                    else if (satir.StartsWith("?"))
                    {
                        continue;
                    }
                    else if (satir.StartsWith("*"))
                    {
                        model = AltSatiraGec(satir, model);
                    }
                    else if (satir.StartsWith("-"))
                    {
                        AralikBirak(satir);
                    }
                    else if (satir.StartsWith("["))
                    {
                        // The return value is ignored; a bad placeholder is logged inside
                        // CariDetayYaz and skipped.
                        CariDetayYaz(satir, model);

                    }
                    else
                    {
                        // The kalem line marks the end of the header, so the item template and the
                        // footer after it are never written as text here.
                        if (satir.StartsWith("kalem"))
                        {
                            break;
                        }
                        // Any other line is written as it stands, with no line break added, so the
                        // template needs its own '*N' lines to move down.
                        Dot(satir);
                    }
                }
                return model;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return model;
            }
        }

        /// <summary>
        /// Merges duplicate rows and splits the result into at most three pages of capacity − 1
        /// item rows each, adding label rows for page subtotals and carry-overs. Merged rows that
        /// do not fit on the third page are not placed on any page.
        /// </summary>
        public static FaturaDizayn KalemHazirla(FaturaDizayn model)
        {
            var sayfa1 = new List<Lib.CariFaturaModel>();
            var sayfa2 = new List<Lib.CariFaturaModel>();
            var sayfa3 = new List<Lib.CariFaturaModel>();

            int ks = 1;
            var kalemler = new List<Lib.CariFaturaModel>();
            
            foreach (var item in model.lst)
            {
                // Rows with the same UrunId and SatisFiyat are merged into the first such row,
                // which is an object of model.lst itself, so the sums also change that list.
                // Example: 2 and 3 units of one product at 10 become one row of 5 units.
                var k = kalemler.Where(u => u.UrunId == item.UrunId && u.SatisFiyat == item.SatisFiyat).FirstOrDefault();
                if (k == null)
                    kalemler.Add(item);
                else
                {
                    k.Miktar += item.Miktar;
                    k.Tutar += item.Tutar;
                    k.SatisTutariKdvHaric += item.SatisTutariKdvHaric;
                    k.SatisTutari += item.SatisTutari;
                    k.KdvTutari += item.KdvTutari;
                }
            }

            // Page one, with capacity 5: the first four merged rows go in while ks runs from 1 to
            // 4. At ks 5 a 'Bu sayfanın toplamı' row with their Tutar sum is added, and the next
            // row ends the loop. With fewer rows the loop ends with no subtotal row.
            foreach (var item in kalemler)
            {
                if (ks < model.kapasite)
                {
                    sayfa1.Add(item);
                    model.syf1Tpl += item.Tutar;
                    ks++;
                }else if(ks == model.kapasite)
                {
                    // The subtotal row is added only when the capacity is below the row count of
                    // model.lst, the unmerged list, not the merged one.
                    if(model.kapasite < model.lst.Count)
                    {
                        var secenek1 = new Lib.CariFaturaModel();
                        secenek1.UrunAdi = @"Bu sayfanın toplamı : ";
                        secenek1.Tutar = model.syf1Tpl;
                        secenek1.busayfanin = true;                       
                        var tmp1 = secenek1;
                        sayfa1.Add(tmp1);
                        ks++;
                    }else{
                        break;
                    }
                }else{
                    break;
                }
            }
            
            // Page two always starts with a carry-over row holding page one's total, so Sayfa2 has
            // at least one entry even when no items follow. This is why KalemYaz checks for a
            // count above one.
            var secenek2 = new Lib.CariFaturaModel();
            secenek2.UrunAdi = @"Önceki sayfanın toplamı : " ;
            secenek2.Tutar = model.syf1Tpl;
            secenek2.busayfanin = true;
            
            var tmp2 = secenek2;
            sayfa2.Add(tmp2);
            
            
            ks = 1;
            foreach (var item in kalemler)
            {
                // bir önceki sayfada varsa atla
                var tmp20 = sayfa1.Where(u => u.UrunId == item.UrunId && u.SatisFiyat == item.SatisFiyat && u.Miktar == item.Miktar).FirstOrDefault();
                // A row already on page one is recognised by its UrunId, SatisFiyat and Miktar, so
                // page two starts with the first merged row not yet placed.
                if(tmp20 == null)
                {
                    // Label rows carry 'sayfanın' in their name and are never taken as items.
                    if (!item.UrunAdi.Contains("sayfanın"))
                    {
                        // Same counting as page one: capacity − 1 items, then a subtotal row when
                        // the unmerged row count exceeds the capacity.
                        if (ks < model.kapasite)
                        {
                            sayfa2.Add(item);
                            model.syf2Tpl += item.Tutar;
                            ks++;
                        }
                        else if (ks == model.kapasite)
                        {
                            if (model.kapasite < model.lst.Count)
                            {
                                var secenek1 = new Lib.CariFaturaModel();
                                secenek1.UrunAdi = @"Bu sayfanın toplamı : ";
                                secenek1.Tutar = model.syf2Tpl;
                                secenek1.busayfanin = true;
                                var tmp1 = secenek1;
                                sayfa2.Add(tmp1);
                                ks++;
                            }
                            else
                            {
                                break;
                            }
                        }else{
                            break;
                        }
                    }
                }
            }
            ks = 1;
            // Page three starts with a carry-over row holding page two's own total, not the sum of
            // pages one and two.
            var secenek3 = new Lib.CariFaturaModel();
            secenek3.UrunAdi = @"Önceki sayfanın toplamı : ";
            secenek3.Tutar = model.syf2Tpl;
            secenek3.busayfanin = true;
            
            var tmp3 = secenek3;
            sayfa3.Add(tmp3);
            foreach (var item in kalemler)
            {
                // bir önceki sayfada varsa atla
                var tmp31 = sayfa1.Where(u => u.UrunId == item.UrunId && u.SatisFiyat == item.SatisFiyat && u.Miktar == item.Miktar).FirstOrDefault();
                // Rows already on page one or page two are skipped, so page three continues after
                // them.
                if(tmp31 == null)
                {
                    var tmp32 = sayfa2.Where(u => u.UrunId == item.UrunId && u.SatisFiyat == item.SatisFiyat && u.Miktar == item.Miktar).FirstOrDefault();
                    if (tmp32 == null)
                    {
                        if (!item.UrunAdi.Contains("sayfanın"))
                        {
                            if (ks < model.kapasite)
                            {
                                sayfa3.Add(item);
                                model.syf3Tpl += item.Tutar;
                                ks++;
                            }
                            else if (ks == model.kapasite)
                            {
                                if (model.kapasite < model.lst.Count)
                                {
                                    var secenek1 = new Lib.CariFaturaModel();
                                    secenek1.UrunAdi = @"Bu sayfanın toplamı : ";
                                    secenek1.Tutar = model.syf3Tpl;
                                    secenek1.busayfanin = true;
                                    var tmp1 = secenek1;
                                    sayfa3.Add(tmp1);
                                    ks++;
                                }
                                else
                                {
                                    break;
                                }
                            }else{
                                break;
                            }
                        }
                    }
                }
            }
            // All three lists are stored even when a page has only its carry-over row; KalemYaz
            // decides from the counts which pages to print.
            model.Sayfa1 = sayfa1;
            model.Sayfa2 = sayfa2;
            model.Sayfa3 = sayfa3;
            return model;
        }

        /// <summary>
        /// Prints the item rows of each page. Before pages two and three it fills the current page
        /// and writes the header again. It advances the invoice number in Lib.Ayar once for each
        /// page printed.
        /// </summary>
        public static FaturaDizayn KalemYaz(FaturaDizayn model)
        {
            //sayfa 1 kalemleri yazar
            foreach (var irs in model.Sayfa1)
            {
                // Tokens are written in order: '-N' spacers, '[Op.x.y]' cells through
                // KalemDetayYaz, and anything else as literal text.
                foreach (var kalem in model.kalemIcerik)
                {
                    if (kalem.StartsWith("-"))
                    {
                        AralikBirak(kalem);
                    }
                    else if (kalem.StartsWith("["))
                    {
                        model = KalemDetayYaz(kalem, irs, model);
                    }
                    else
                    {
                        Dot(kalem);
                    }
                }
                // One line break per row; the free-line count and the capacity each drop by one.
                Dot("\r\n");
                model.satirSay--;
                model.kapasite--;
            }

            // The number is advanced once page one is written, and FaturaSiraIlk takes the number
            // as it stands after that increment.
            Lib.Ayar.FaturaSira++;
            Lib.Ayar.FaturaSiraIlk = Lib.Ayar.FaturaSira;

            //2.sayfa varsa
            if(model.Sayfa2.Count>1)
            {
                // Fills the rest of the current page with blank lines, so the next header starts
                // at the top of the next form: with 26 lines left, 26 breaks are written.
                for (int i = 0; i < model.satirSay; i++)
                {
                    Dot("\r\n");
                }
                // The line count is reset from the '$' line before the header is written again for
                // the new page.
                model.satirSay = SatirSayCek(model.lines);
                model = KalemeKadarYaz(model);
                foreach (var irs in model.Sayfa2)
                {
                    foreach (var kalem in model.kalemIcerik)
                    {
                        if (kalem.StartsWith("-"))
                        {
                            AralikBirak(kalem);
                        }
                        else if (kalem.StartsWith("["))
                        {
                            model = KalemDetayYaz(kalem, irs, model);
                        }
                        else
                        {
                            Dot(kalem);
                        }
                    }
                    Dot("\r\n");
                    model.satirSay--;
                    model.kapasite--;
                }

                // Each further page takes its own number.
                Lib.Ayar.FaturaSira++;
            }

            //3.sayfa varsa
            if(model.Sayfa3.Count>1)
            {
                // Same page change as before page two: fill the page, reset the line count, repeat
                // the header.
                for (int i = 0; i < model.satirSay; i++)
                {
                    Dot("\r\n");
                }
                model.satirSay = SatirSayCek(model.lines);
                model = KalemeKadarYaz(model);
                foreach (var irs in model.Sayfa3)
                {
                    foreach (var kalem in model.kalemIcerik)
                    {
                        if (kalem.StartsWith("-"))
                        {
                            AralikBirak(kalem);
                        }
                        else if (kalem.StartsWith("["))
                        {
                            model = KalemDetayYaz(kalem, irs, model);
                        }
                        else
                        {
                            Dot(kalem);
                        }
                    }

                    Dot("\r\n");
                    model.satirSay--;
                    model.kapasite--;
                }
                Lib.Ayar.FaturaSira++;
            }

            return model;

        }


        /// <summary>
        /// Writes the footer lines that follow '&amp;&amp;': spacers, line breaks, placeholders,
        /// the amount in words and the per-rate tax lines. Lines starting with '#' are skipped
        /// here, and anything else is written as literal text.
        /// </summary>
        public static FaturaDizayn AyakYaz(FaturaDizayn model)
        {
            foreach (var satir in model.ayaklines)
            {
                // Breaks in the footer also lower satirSay, so the filler written after the footer
                // stays within the page.
                if (satir.StartsWith("*"))
                {
                    model = AltSatiraGec(satir, model);
                }
                else if (satir.StartsWith("-"))
                {
                    AralikBirak(satir);
                }
                else if (satir.StartsWith("!YALNIZ!"))
                {
                    // '!YALNIZ!' is replaced by the grand total in words from
                    // Lib.Genel.YaziyaCevir; with KdvDahil the amount is gt minus the tax sum.
                    // Text around the marker is kept.
                    var yazi = satir.Replace("!YALNIZ!", Lib.Genel.YaziyaCevir(model.gt)); ;
                    if(model.KdvDahil)
                    {
                        yazi = satir.Replace("!YALNIZ!", Lib.Genel.YaziyaCevir(model.gt - model.kdvOranTpl));
                    }
                    Dot(yazi);
                }
                else if (satir.StartsWith("+Kdvler1."))
                {
                    //25.0.21
                    var kdv1Bakala = satir.Replace("+", "").Replace("Kdvler1.0.", "");
                    // After '+' and 'Kdvler1.0.' are removed, '+Kdvler1.0.25' leaves '25', the
                    // padded width of the whole tax line.
                    var bakalaKdv1 = Convert.ToInt32(kdv1Bakala);
                    var yz = "";
                    // The line is filled only when both the tax and the gross for this rate are
                    // positive; otherwise only spaces are written. Under a comma-decimal culture,
                    // gross 101 and tax 1 give 'KDV % 1  (101,00/1,00) ' padded to the width.
                    if (model.kdv1 > 0 && model.kdv1Tpl > 0) yz = "KDV % 1  (" + model.kdv1Tpl.ToString("n2") + "/" + model.kdv1.ToString("n2") + ") ";
                    yz = yz.PadRight(bakalaKdv1, ' ');
                    Dot(yz);
                }
                else if (satir.StartsWith("+Kdvler8."))
                {
                    var kdv8Bakala = satir.Replace("+", "").Replace("Kdvler8.0.", "");
                    var bakalaKdv8 = Convert.ToInt32(kdv8Bakala);
                    var yz = "";
                    if (model.kdv8 > 0 && model.kdv8Tpl > 0) yz = yz + "KDV % 8  (" + model.kdv8Tpl.ToString("n2") + "/" + model.kdv8.ToString("n2") + ") ";
                    yz = yz.PadRight(bakalaKdv8, ' ');
                    Dot(yz);
                }
                else if (satir.StartsWith("+Kdvler18."))
                {
                    // A '+Kdvler18.' line never reaches the rate-1 branch, because that prefix
                    // needs a dot right after 'Kdvler1'.
                    var kdv18Bakala = satir.Replace("+", "").Replace("Kdvler18.0.", "");
                    var bakalaKdv18 = Convert.ToInt32(kdv18Bakala);
                    var yz = "";
                    if (model.kdv18 > 0 && model.kdv18Tpl > 0) yz = yz + "KDV % 18 (" + model.kdv18Tpl.ToString("n2") + "/" + model.kdv18.ToString("n2") + ") ";
                    yz = yz.PadRight(bakalaKdv18, ' ');
                    Dot(yz);
                }
                else if (satir.StartsWith("["))
                {
                    CariDetayYaz(satir, model);
                }
                else
                {
                    // '#' lines hold waybill references, which only Fatura fills in, so this
                    // footer writer skips them.
                    if (satir.StartsWith("#"))
                    {
                        continue;
                    }
                    Dot(satir);
                }
            }

            return model;
        }


        /// <summary>
        /// Loads the customer, the template from Lib.Ayar.DizaynCariFatura and the invoice rows for
        /// the period, computes the row taxes, and fills a new FaturaDizayn with the template
        /// settings and totals. Returns null when the customer is not found, when there are no
        /// rows, or when anything throws.
        /// </summary>
        public static FaturaDizayn FaturaModelle(DateTime trh, int cariId, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                var c = Lib.VT.CariBilgi(db.con(), cariId);
                if(c != null)
                {
                    // The template path goes to the text log before the file is read.
                    Lib.Log.YazTxt("path : " + Lib.Ayar.DizaynCariFatura);
                    string path = Lib.Ayar.DizaynCariFatura;
                    // Read as UTF-8 so Turkish letters in literal template text survive. A missing
                    // file throws and ends in the catch below.
                    string[] lines = System.IO.File.ReadAllLines(path, System.Text.Encoding.UTF8);

                    // Rows for this customer and branch between bas and bit; trh is only the date
                    // printed on the invoice.
                    var lst = Lib.VT.ListCariFaturaModel(db.con(), bas, bit, cariId, subeId);
                    lst = CariFaturaKdvHesapla(lst);
                    if (lst != null)
                    {
                        if (lst.Count > 0)
                        {
                            FaturaDizayn model = new FaturaDizayn();
                            model.c = c;
                            model.lines = lines;
                            model.ayaklines = AyakLinesCek(lines);
                            // Template directives are read once here. A non-numeric '?' or '$'
                            // value throws, and no invoice is produced.
                            model.kapasite = KapasiteCek(lines);
                            model.orjKapasite = model.kapasite;
                            model.satirSay = SatirSayCek(lines);
                            model.trh = trh;
                            model.lst = lst;
                            // Totals are taken here, before KalemHazirla adds duplicate rows into
                            // their first match inside the same list, so each row is counted once.
                            model.gt = lst.Sum(u => u.SatisTutari);
                            model.kdv1 = lst.Sum(u => u.Kdv1);
                            model.kdv8 = lst.Sum(u => u.Kdv8);
                            model.kdv18 = lst.Sum(u => u.Kdv18);
                            model.kdv1Tpl = lst.Sum(u => u.Kdv1Toplam);
                            model.kdv8Tpl = lst.Sum(u => u.Kdv8Toplam);
                            model.kdv18Tpl = lst.Sum(u => u.Kdv18Toplam);
                            model.kdvOranTpl = model.kdv1 + model.kdv8 + model.kdv18;
                            model.kalemSatir = KalemSatirCek(lines);
                            model.kalemIcerik = model.kalemSatir.Split(' ');

                            return model;
                        }
                    }

                }

                return null;

            }
            catch (Exception ex)
            {
                // When the message contains one fixed Turkish word, the error is also shown to the
                // user with a pointer to the printer design settings; every error is logged.
                if (ex.Message.ToString().Contains("parçası"))
                {
                    Msj.HataGoster(ex.Message.ToString() + Environment.NewLine + @"Ayarlar/Yazıcı Ayarları/Dizayn kontrol ediniz!");
                }
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }



        #endregion
        /// <summary>
        /// Builds and prints a customer invoice from the template. Returns 1 once the text has been
        /// handed to DotYaz, and 0 when there is nothing to print or an error occurs.
        /// </summary>
        public static int CariFatura(DateTime trh, int cariId, DateTime bas, DateTime bit, int subeId, bool kdvDahil)
        {
            try
            {
                // Clears the shared buffer so earlier output is not printed with this invoice.
                Lib.Genel.YazTemp = "";
                FaturaDizayn model = FaturaModelle(trh, cariId, bas, bit, subeId);
                if (model != null)
                {
                    model.KdvDahil = kdvDahil;
                    // Order matters: the header comes first, KalemHazirla must run while kapasite
                    // still holds its template value, KalemYaz then lowers it, and AyakYaz writes
                    // the footer on the last page.
                    model = KalemeKadarYaz(model);

                    //kalemleri hazırla
                    model = KalemHazirla(model);

                    //kalemleri yazar
                    model = KalemYaz(model);

                    model = AyakYaz(model);
                    // The free lines left on the last page are filled, so the printer stops at the
                    // top of the next form.
                    for (int i = 0; i < model.satirSay; i++)
                    {
                        Dot("\r\n");
                    }

                    // The number advanced by KalemYaz is stored before the text is sent to the
                    // printer.
                    Lib.Genel.EvrakGuncelle(db.con(), Lib.Ayar.FaturaSeri, Lib.Ayar.FaturaSira, false);
                    DotYaz(Lib.Genel.YazTemp);
                    return 1;
                }
                return 0;



            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Prints ready-made invoice text. When no invoice printer is configured or the text is
        /// empty, it shows a warning and returns false.
        /// </summary>
        public static bool FaturaForText(string text)
        {
            try
            {
                // An empty printer name counts as not configured.
                if (Lib.Ayar.FaturaYazici.Length < 1)
                {
                    Msj.UyariGoster("Yazıcı tanımlanmamış!");
                    return false;
                }
                if (text == "")
                {
                    Msj.UyariGoster("Fatura metni bulunamadı!");
                    return false;
                }
                return DotYaz(text);
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }







        /// <summary>
        /// Prints a single-page invoice for the given shipment rows straight from the
        /// Lib.Ayar.DizaynSevkFatura template, writing header, item rows and footer inline. Returns
        /// 1 after printing and advancing the invoice number, and 0 when the customer is missing or
        /// an error occurs.
        /// </summary>
        public static int Fatura(List<Lib.frSevkiyat> sevk, DateTime trh, int cariId, bool irsaliyeli)
        {
            try
            {

                // Clears the shared buffer before this invoice is built.
                Lib.Genel.YazTemp = "";
                var c = Lib.VT.CariBilgi(db.con(), cariId);
                if (c != null)
                {
                    // Totals come from the shipment rows as passed. The merging further down adds
                    // into the first matching row afterwards, so these sums count each row once.
                    decimal gt = sevk.Sum(u => u.SatisTutari);
                    decimal kdv1 = sevk.Sum(u => u.Kdv1);
                    decimal kdv8 = sevk.Sum(u => u.Kdv8);
                    decimal kdv18 = sevk.Sum(u => u.Kdv18);
                    decimal kdv1Tpl = sevk.Sum(u => u.Kdv1Toplam);
                    decimal kdv8Tpl = sevk.Sum(u => u.Kdv8Toplam);
                    decimal kdv18Tpl = sevk.Sum(u => u.Kdv18Toplam);
                    decimal kdvOranTpl = kdv1 + kdv8 + kdv18;


                    string path = Lib.Ayar.DizaynSevkFatura;
                    string[] lines = System.IO.File.ReadAllLines(path, System.Text.Encoding.UTF8);
                    // Same footer split as AyakLinesCek: everything after the first '&&' line.
                    int kk = 0;
                    List<string> ayaklines = new List<string>();
                    foreach (var satir1 in lines)
                    {
                        if (kk == 0)
                        {
                            if (satir1 == "&&")
                                kk = 1;

                        }
                        else
                        {
                            ayaklines.Add(satir1);
                        }
                    }

                    Loader.Ac("Fatura Kesiliyor...", c.Ad);
                    var kalemSatir = "";
                    int satirSay = 0;
                    foreach (var satir in lines)
                    {
                        try
                        {
                            // Here the '$' line sets the local line count, so it must come before
                            // any '*N' line for the count to be right.
                            if (satir.StartsWith("$"))
                            {
                                var aa = satir.Replace("$", "");
                                var bb = Convert.ToInt32(aa);
                                satirSay = bb;

                            }
                            else if (satir.StartsWith("*"))
                            {
                                // '*N' writes N breaks and takes them off the free-line count.
                                var aa = satir.Replace("*", "");
                                var bb = Convert.ToInt32(aa);
                                for (int i = 1; i <= bb; i++)
                                {
                                    Dot("\r\n");
                                    satirSay--;
                                }
                            }
                            else if (satir.StartsWith("-"))
                            {
                                // '-N' writes N spaces without using a line.
                                var aa = satir.Replace("-", "");
                                var bb = Convert.ToInt32(aa);
                                var ss = "";
                                ss = ss.PadLeft(bb, ' ');
                                Dot(ss);
                            }
                            else if (satir.StartsWith("["))
                            {
                                // Header placeholder, parsed as op, offset x and width y; fields
                                // not listed print as blanks.
                                var tt = satir.Replace("[", "").Replace("]", "");
                                var uu = tt.Split('.');
                                var xx = Convert.ToInt32(uu[1]);
                                var yy = Convert.ToInt32(uu[2]);
                                var op = uu[0].ToString();
                                var py = "";
                                if (op == "CariAd") py = c.Ad;
                                else if (op == "CariUnvan") py = c.Unvan;
                                else if (op == "FaturaAdresi") py = c.FaturaAdresi;
                                else if (op == "Tarih") py = trh.ToString("dd.MM.yyyy");
                                else if (op == "VD") py = c.VD;
                                else if (op == "VN") py = c.VN;
                                else if (op == "Sehir") py = c.Il;
                                else if (op == "Ilce") py = c.Ilce;



                                // Same width rules as the other header writers: cut or pad to y
                                // without an offset, take y characters from x with one.
                                if (xx == 0)
                                {
                                    if (py.Length > yy)
                                        py = py.Remove(yy);
                                    else if (py.Length <= yy)
                                        py = py.PadRight(yy, ' ');
                                }
                                else
                                {
                                    if (py.Length >= xx + yy)
                                        py = py.Substring(xx, yy);
                                    else
                                        py = py.Substring(xx, py.Length - 1 - yy);

                                    py = py.PadRight(yy, ' ');
                                }

                                Dot(py);

                            }
                            else
                            {
                                // The kalem line ends the header; its tokens become the item
                                // template and the loop stops.
                                if (satir.StartsWith("kalem"))
                                {
                                    kalemSatir = satir.Replace("kalem ", "");
                                    break;
                                }
                                else
                                {
                                    Dot(satir);
                                }

                            }

                        }
                        catch (Exception ex)
                        {
                            // An error on one header line is logged and the rest of the header
                            // still prints.
                            Lib.Log.YazTxt("FaturaKes: " + ex.Message);
                        }
                    }

                    // Split at single spaces, so double spaces leave empty tokens that print
                    // nothing.
                    var kalemSatirlari = kalemSatir.Split(' ');
                    var list = new List<Lib.frSevkiyat>();
                    foreach (var item in sevk)
                    {
                        // Rows with equal UrunId and Fiyat are merged into the first one, adding
                        // Miktar and SatisTutari into that object from the caller's list.
                        var k = list.Where(u => u.UrunId == item.UrunId && u.Fiyat == item.Fiyat).FirstOrDefault();
                        if (k == null)
                            list.Add(item);
                        else
                        {
                            k.Miktar += item.Miktar;
                            k.SatisTutari += item.SatisTutari;
                        }
                    }
                    // Sum of the amounts written in Tutar cells. The SatisTutariKdvHaric footer
                    // placeholder prints it.
                    decimal _tumTutar = 0;
                    foreach (var irs in list)
                    {
                        foreach (var kalem in kalemSatirlari)
                        {
                            if (kalem.StartsWith("-"))
                            {
                                var aa = kalem.Replace("-", "");
                                var bb = Convert.ToInt32(aa);
                                var ss = "";
                                ss = ss.PadLeft(bb, ' ');
                                Dot(ss);
                            }
                            else if (kalem.StartsWith("["))
                            {
                                var tt = kalem.Replace("[", "").Replace("]", "");
                                var uu = tt.Split('.');
                                var xx = Convert.ToInt32(uu[1]);
                                var yy = Convert.ToInt32(uu[2]);
                                var op = uu[0].ToString();
                                var py = "";
                                if (op == "Miktar")
                                {
                                    // Miktar is right-aligned in x characters with y decimals.
                                    py = irs.Miktar.ToString(string.Format("n{0}", yy));
                                    py = py.PadLeft(xx, ' ');
                                }
                                else if (op == "Fiyat")
                                {
                                    // When the row's KdvDurumu is set the printed price is
                                    // KdvsizFiyat, otherwise Fiyat; the Tutar cell makes the same
                                    // choice.
                                    if (irs.KdvDurumu)
                                    {
                                        py = irs.KdvsizFiyat.ToString(string.Format("n{0}", yy));
                                    }
                                    else
                                    {
                                        py = irs.Fiyat.ToString(string.Format("n{0}", yy));
                                    }
                                    if (yy == 0)
                                    {
                                        py = py.PadLeft(xx, ' ');

                                    }
                                    else
                                    {
                                        var arr = py.Split(',');
                                        var bir = arr[0];
                                        var iki = arr[1];
                                        bir = bir.PadLeft(xx, ' ');
                                        py = bir + "," + iki;
                                    }
                                }
                                else if (op == "Tutar")
                                {
                                    decimal tutar = new decimal();
                                    // Line amount from the same price as the Fiyat cell, e.g. 3
                                    // units at a KdvsizFiyat of 10 gives 30.
                                    if (irs.KdvDurumu)
                                    {
                                        tutar = irs.Miktar * irs.KdvsizFiyat;
                                    }
                                    else
                                    {
                                        tutar = irs.Miktar * irs.Fiyat;
                                    }
                                    // Only rows whose template contains a Tutar token add to this
                                    // sum.
                                    _tumTutar += tutar;
                                    py = tutar.ToString(string.Format("n{0}", yy));
                                    if (yy == 0)
                                    {
                                        py = py.PadLeft(xx, ' ');

                                    }
                                    else
                                    {
                                        var arr = py.Split(',');
                                        var bir = arr[0];
                                        var iki = arr[1];
                                        bir = bir.PadLeft(xx, ' ');
                                        py = bir + "," + iki;
                                    }

                                }
                                else if (op == "Birim")
                                {
                                    // Birim is right-aligned in y characters; x is not used.
                                    py = irs.Birim;
                                    py = py.PadLeft(yy, ' ');
                                }
                                else if (op == "Urun")
                                {
                                    // Product name, left-aligned and cut or padded to y.
                                    py = irs.Urun;
                                    var fark = yy - py.Length;
                                    if (fark >= 0)
                                    {
                                        py = py.PadRight(yy, ' ');

                                    }
                                    else
                                    {
                                        if (fark < 0 && py.Length >= yy) py = py.Remove(yy);
                                    }

                                }
                                Dot(py);

                            }
                            else
                            {
                                Dot(kalem);
                            }
                        }
                        Dot("\r\n");
                        // Only item rows and '*N' breaks lower the count; spacers and literal text
                        // use no line.
                        satirSay--;
                    }
                    foreach (var satir in ayaklines)
                    {
                        if (satir.StartsWith("*"))
                        {
                            // Footer '*N' breaks also use lines from the count.
                            var aa = satir.Replace("*", "");
                            var bb = Convert.ToInt32(aa);
                            for (int i = 1; i <= bb; i++)
                            {
                                Dot("\r\n");
                                satirSay--;
                            }
                        }
                        else if (satir.StartsWith("-"))
                        {
                            var aa = satir.Replace("-", "");
                            var bb = Convert.ToInt32(aa);
                            var ss = "";
                            ss = ss.PadLeft(bb, ' ');
                            Dot(ss);
                        }
                        else if (satir.StartsWith("!YALNIZ!"))
                        {
                            // Amount in words for gt, the tax-inclusive total; this variant has no
                            // KdvDahil switch.
                            var yazi = satir.Replace("!YALNIZ!", Lib.Genel.YaziyaCevir(gt));
                            Dot(yazi);
                        }
                        else if (satir.StartsWith("+Kdvler1."))
                        {
                            //25.0.21
                            var kdv1Bakala = satir.Replace("+", "").Replace("Kdvler1.0.", "");
                            // The width comes from what is left after 'Kdvler1.0.' is removed,
                            // e.g. 25.
                            var bakalaKdv1 = Convert.ToInt32(kdv1Bakala);
                            var yz = "";
                            // Filled only when both tax and gross for rate 1 are positive;
                            // otherwise the slot is all spaces.
                            if (kdv1 > 0 && kdv1Tpl > 0) yz = "KDV % 1  (" + kdv1Tpl.ToString("n2") + "/" + kdv1.ToString("n2") + ") ";
                            yz = yz.PadRight(bakalaKdv1, ' ');
                            Dot(yz);
                        }
                        else if (satir.StartsWith("+Kdvler8."))
                        {
                            var kdv8Bakala = satir.Replace("+", "").Replace("Kdvler8.0.", "");
                            var bakalaKdv8 = Convert.ToInt32(kdv8Bakala);
                            var yz = "";
                            if (kdv8 > 0 && kdv8Tpl > 0) yz = yz + "KDV % 8  (" + kdv8Tpl.ToString("n2") + "/" + kdv8.ToString("n2") + ") ";
                            yz = yz.PadRight(bakalaKdv8, ' ');
                            Dot(yz);
                        }
                        else if (satir.StartsWith("+Kdvler18."))
                        {
                            var kdv18Bakala = satir.Replace("+", "").Replace("Kdvler18.0.", "");
                            var bakalaKdv18 = Convert.ToInt32(kdv18Bakala);
                            var yz = "";
                            if (kdv18 > 0 && kdv18Tpl > 0) yz = yz + "KDV % 18 (" + kdv18Tpl.ToString("n2") + "/" + kdv18.ToString("n2") + ") ";
                            yz = yz.PadRight(bakalaKdv18, ' ');
                            Dot(yz);
                        }
                        else if (satir.StartsWith("["))
                        {
                            // Footer placeholder: customer fields use the width rules at the end,
                            // money fields print and continue.
                            var tt = satir.Replace("[", "").Replace("]", "");
                            var uu = tt.Split('.');
                            var xx = Convert.ToInt32(uu[1]);
                            var yy = Convert.ToInt32(uu[2]);
                            var op = uu[0].ToString();
                            var py = "";
                            if (op == "CariAd") py = c.Ad;
                            else if (op == "CariUnvan") py = c.Unvan;
                            else if (op == "FaturaAdresi") py = c.FaturaAdresi;
                            else if (op == "Tarih") py = trh.ToString("dd.MM.yyyy");
                            else if (op == "VD") py = c.VD;
                            else if (op == "VN") py = c.VN;
                            else if (op == "Sehir") py = c.Il;
                            else if (op == "Ilce") py = c.Ilce;
                            else if (op == "SatisTutariKdvHaric") //kdv hariç toplam
                            {
                                // Prints the sum of the amounts written in Tutar cells, so a
                                // template without a Tutar token shows 0 here.
                                py = _tumTutar.ToString(string.Format("n{0}", yy));
                                if (yy == 0)
                                {
                                    py = py.PadLeft(xx, ' ');

                                }
                                else
                                {
                                    var arr = py.Split(',');
                                    var bir = arr[0];
                                    var iki = arr[1];
                                    bir = bir.PadLeft(xx, ' ');
                                    py = bir + "," + iki;
                                }
                                Dot(py);
                                // continue skips the text width rules below, which apply only to
                                // customer and date fields.
                                continue;
                            }
                            else if (op == "KdvToplami") //kdv olan toplam
                            {
                                py = kdvOranTpl.ToString(string.Format("n{0}", yy));
                                if (yy == 0)
                                {
                                    py = py.PadLeft(xx, ' ');

                                }
                                else
                                {
                                    var arr = py.Split(',');
                                    var bir = arr[0];
                                    var iki = arr[1];
                                    bir = bir.PadLeft(xx, ' ');
                                    py = bir + "," + iki;
                                }
                                Dot(py);
                                continue;
                            }
                            else if (op == "GenelToplam") //kdv dahil toplam
                            {
                                // Tax-inclusive grand total of all shipment rows.
                                py = gt.ToString(string.Format("n{0}", yy));
                                if (yy == 0)
                                {
                                    py = py.PadLeft(xx, ' ');

                                }
                                else
                                {
                                    var arr = py.Split(',');
                                    var bir = arr[0];
                                    var iki = arr[1];
                                    bir = bir.PadLeft(xx, ' ');
                                    py = bir + "," + iki;
                                }
                                Dot(py);
                                continue;
                            }


                            // Text width rules for the customer and date fields.
                            if (xx == 0)
                            {
                                if (py.Length > yy)
                                    py = py.Remove(yy);
                                else if (py.Length <= yy)
                                    py = py.PadRight(yy, ' ');
                            }
                            else
                            {
                                if (py.Length >= xx + yy)
                                    py = py.Substring(xx, yy);
                                else
                                    py = py.Substring(xx, py.Length - 1 - yy);

                                py = py.PadRight(yy, ' ');
                            }
                            Dot(py);
                        }
                        else if (satir.StartsWith("#"))
                        {
                            // When irsaliyeli is true, the '#' line prints nothing at all, not
                            // even its width in spaces.
                            if (irsaliyeli)
                                continue;

                            // '#irsaliye1.0.40' becomes '1.0.40'. Op '1' lists series and number,
                            // op '2' also adds the date, and x and y are the usual offset and
                            // width.
                            var aa = satir.Replace("#", "").Replace("irsaliye", "");
                            var uu = aa.Split('.');
                            var xx = Convert.ToInt32(uu[1]);
                            var yy = Convert.ToInt32(uu[2]);
                            var op = uu[0].ToString();
                            var py = "";
                            if (op == "1") //tekli
                            {
                                // One entry per distinct IrsaliyeSira, ordered by it, taking
                                // series and number from the first row of each group: rows with
                                // series 'A' and numbers 5 and 7 give 'A-5, A-7'.
                                foreach (var grup in sevk.OrderBy(u => u.IrsaliyeSira).GroupBy(u => u.IrsaliyeSira).ToList())
                                {
                                    var tmp = grup.FirstOrDefault();
                                    py += tmp.IrsaliyeSeri + "-" + tmp.IrsaliyeSira + ", ";
                                }
                            }else if (op == "2") //şablonlu
                            {
                                // Same list with each entry's date added as '/dd.MM.yyyy'.
                                foreach (var grup in sevk.OrderBy(u => u.IrsaliyeSira).GroupBy(u => u.IrsaliyeSira).ToList())
                                {
                                    var tmp = grup.FirstOrDefault();
                                    py += tmp.IrsaliyeSeri + "-" + tmp.IrsaliyeSira + "/" + tmp.Tarih.ToString("dd.MM.yyyy") + ", ";
                                }

                            }
                            // Drops the trailing separator left by the loop.
                            if (py.EndsWith(", ")) py = py.Substring(0, py.Length - 2);

                            // Without an offset the reference list is cut or padded to y.
                            if (xx == 0)
                            {
                                if (py.Length > yy)
                                    py = py.Remove(yy);
                                else if (py.Length <= yy)
                                    py = py.PadRight(yy, ' ');
                            }
                            else
                            {
                                if (py.Length >= xx + yy)
                                    py = py.Substring(xx, yy);
                                else
                                {
                                    // When the list is longer than x, it is taken from position x
                                    // and cut to y. A list of x characters or fewer prints as y
                                    // spaces.
                                    if (py.Length > xx)
                                    {
                                        py = py.Substring(xx);
                                        if (py.Length > yy)
                                            py = py.Substring(0, yy);
                                    }
                                    else
                                        py = "";
                                }

                                py = py.PadRight(yy, ' ');
                            }
                            Dot(py);
                        }
                        else
                        {
                            Dot(satir);
                        }
                    }
                    // Fills the remaining free lines so the printer stops at the top of the next
                    // form.
                    for (int i = 0; i < satirSay; i++)
                    {
                        Dot("\r\n");
                    }
                    // The text is sent first; only then is the invoice number advanced and stored.
                    DotYaz(Lib.Genel.YazTemp);
                    Lib.Ayar.FaturaSira++;
                    Lib.Genel.EvrakGuncelle(db.con(), Lib.Ayar.FaturaSeri, Lib.Ayar.FaturaSira, false);
                    return 1;
                };
                return 0;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }
        

        /// <summary>
        /// Prints one waybill per customer found in the shipment rows and returns how many were
        /// printed. For each customer it writes the header of the Lib.Ayar.DizaynSevkIrsaliye
        /// template and one row per shipment, marks each shipment row with the current waybill
        /// series and number, then prints, clears the buffer and advances the waybill number.
        /// </summary>
        public static int Irsaliye(bool miktarli, List<Lib.frSevkiyat> sevk, DateTime trh) 
        {
            try
            {
                Lib.Genel.YazTemp = "";
                Loader.Ac("Bekleyiniz", "İrsaliye kesiliyor...");
                int durum = 0;
                // Grouping by CariId makes each customer's rows a separate document with its own
                // number.
                var grpSevk = sevk.GroupBy(u => u.CariId).ToList();
                string path = Lib.Ayar.DizaynSevkIrsaliye;
                // The template is read once and reused for every customer.
                string[] lines = System.IO.File.ReadAllLines(path, System.Text.Encoding.UTF8);
                foreach (var cevk in grpSevk)
                {
                    // An error for one customer is logged and the next customer is still
                    // processed; durum counts only the completed ones.
                    try
                    {
                        List<Lib.frSevkiyat> sevk2 = new List<Lib.frSevkiyat>();
                        sevk2 = cevk.ToList();
                        // The customer is looked up from the group's first row, since all rows in
                        // a group share its CariId.
                        var c = Lib.VT.CariBilgi(db.con(), sevk2.FirstOrDefault().CariId);
                        if (c != null)
                        {
                            var kalemSatir = "";
                            // The line count starts at 0 for each customer and is set when the '$'
                            // line is reached.
                            int satirSay = 0;
                            foreach (var satir in lines)
                            {
                                try
                                {
                                    // '$N' sets the free-line count for this waybill.
                                    if (satir.StartsWith("$"))
                                    {
                                        var aa = satir.Replace("$", "");
                                        var bb = Convert.ToInt32(aa);
                                        satirSay = bb;
                                    }
                                    else if (satir.StartsWith("*"))
                                    {
                                        // '*N' writes N breaks and lowers the count.
                                        var aa = satir.Replace("*", "");
                                        var bb = Convert.ToInt32(aa);
                                        for (int i = 1; i <= bb; i++)
                                        {
                                            Dot("\r\n");
                                            satirSay--;
                                        }
                                    }
                                    else if (satir.StartsWith("-"))
                                    {
                                        // '-N' writes N spaces.
                                        var aa = satir.Replace("-", "");
                                        var bb = Convert.ToInt32(aa);
                                        var ss = "";
                                        ss = ss.PadLeft(bb, ' ');
                                        Dot(ss);
                                    }
                                    else if (satir.StartsWith("["))
                                    {
                                        // Header placeholder parsed as op, offset x and width y.
                                        var tt = satir.Replace("[", "").Replace("]", "");
                                        var uu = tt.Split('.');
                                        var xx = Convert.ToInt32(uu[1]);
                                        var yy = Convert.ToInt32(uu[2]);
                                        var op = uu[0].ToString();
                                        var py = "";
                                        // Waybill headers know only CariAd, CariUnvan, IrsTarih,
                                        // VD and VN; other ops print as y blanks.
                                        if (op == "CariAd") py = c.Ad;
                                        else if (op == "CariUnvan") py = c.Unvan;
                                        else if (op == "IrsTarih") py = trh.ToString("dd.MM.yyyy");
                                        else if (op == "VD") py = c.VD;
                                        else if (op == "VN") py = c.VN;


                                        // Same width rules as the invoice headers.
                                        if (xx == 0)
                                        {
                                            if (py.Length > yy)
                                                py = py.Remove(yy);
                                            else if (py.Length <= yy)
                                                py = py.PadRight(yy, ' ');
                                        }
                                        else
                                        {
                                            if (py.Length >= xx + yy)
                                                py = py.Substring(xx, yy);
                                            else
                                                py = py.Substring(xx, py.Length - 1 - yy);

                                            py = py.PadRight(yy, ' ');
                                        }

                                        Dot(py);

                                    }
                                    else
                                    {
                                        // The kalem line ends the header and supplies the item
                                        // template.
                                        if (satir.StartsWith("kalem"))
                                        {
                                            kalemSatir = satir.Replace("kalem ", "");
                                            break;
                                        }
                                        else
                                        {
                                            Dot(satir);
                                        }

                                    }

                                }
                                catch (Exception ex)
                                {
                                    // A bad header line is logged and skipped.
                                    Lib.Log.YazTxt("İrsaliyeKes: " + ex.Message);
                                }
                            }

                            // Item tokens split at single spaces.
                            var kalemSatirlari = kalemSatir.Split(' ');

                            // One row per shipment; waybill rows are not merged, unlike invoice
                            // rows.
                            foreach (var irs in sevk2)
                            {
                                foreach (var kalem in kalemSatirlari)
                                {
                                    if (kalem.StartsWith("-"))
                                    {
                                        var aa = kalem.Replace("-", "");
                                        var bb = Convert.ToInt32(aa);
                                        var ss = "";
                                        ss = ss.PadLeft(bb, ' ');
                                        Dot(ss);
                                    }
                                    else if (kalem.StartsWith("["))
                                    {
                                        var tt = kalem.Replace("[", "").Replace("]", "");
                                        var uu = tt.Split('.');
                                        var xx = Convert.ToInt32(uu[1]);
                                        var yy = Convert.ToInt32(uu[2]);
                                        var op = uu[0].ToString();
                                        var py = "";
                                        if (op == "Miktar")
                                        {
                                            // When miktarli is false the quantity is blanked, but
                                            // the cell is still padded to x, so the columns stay
                                            // aligned.
                                            py = irs.Miktar.ToString(string.Format("n{0}", yy));
                                            if (!miktarli) py = "";
                                            py = py.PadLeft(xx, ' ');
                                        }
                                        else if (op == "Birim")
                                        {
                                            // Birim is right-aligned in y characters.
                                            py = irs.Birim;
                                            py = py.PadLeft(yy, ' ');
                                        }
                                        else if (op == "Urun")
                                        {
                                            // Product name left-aligned and cut or padded to y.
                                            py = irs.Urun;
                                            var fark = yy - py.Length;
                                            if (fark >= 0)
                                            {
                                                py = py.PadRight(yy, ' ');

                                            }
                                            else
                                            {
                                                if (fark < 0 && py.Length >= yy) py = py.Remove(yy);
                                            }

                                        }
                                        Dot(py);
                                    }
                                    else
                                    {
                                        Dot(kalem);
                                    }

                                }

                                Dot("\r\n");
                                // After this, Dapper's Execute stamps the shipment record with the
                                // current IrsaliyeSeri and IrsaliyeSira through a parameterised
                                // update, before that number is advanced below.
                                satirSay--;
                                //irsaliyeyi işaretle
                                var isaretlendi = db.con().Execute("update frSevkiyat set IrsaliyeSeri = @Seri, IrsaliyeSira = @Sira where Id = @Id",
                                    new { Seri = Lib.Ayar.IrsaliyeSeri, Sira = Lib.Ayar.IrsaliyeSira.ToString(), Id = irs.Id }) > 0;
                            }


                            // Fills the page with blank lines after the last row.
                            for (int i = 0; i < satirSay; i++)
                            {
                                Dot("\r\n");
                            }
                            // Printed per customer, then the buffer is cleared, so the next
                            // customer's waybill starts empty.
                            DotYaz(Lib.Genel.YazTemp);
                            Lib.Genel.YazTemp = "";
                            // The number is advanced only after all rows were stamped with the
                            // current one, and the new number is stored with the waybill flag set
                            // to true.
                            Lib.Ayar.IrsaliyeSira++;
                            Lib.Genel.EvrakGuncelle(db.con(), Lib.Ayar.IrsaliyeSeri, Lib.Ayar.IrsaliyeSira, true);
                            // Counts one waybill per customer that reached printing.
                            durum++;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged with the method name; the loop moves on to the next customer.
                        Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                    }

                }
                Loader.Kapat();
                return durum;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Builds a production order report: it merges the products to be produced, works out raw
        /// material needs from their recipes with stock before and after, optionally gathers recipe
        /// texts, and shows the report preview. Returns false for a null or empty list or on error.
        /// </summary>
        public static bool UretimEmri(List<Lib.UretimEmriModel> lst, bool tarifli)
        {
            try
            {
                if (lst != null)
                {
                    if (lst.Count > 0)
                    {
                        // The loader stays open while stock and recipes are queried, and closes
                        // just before the preview.
                        Loader.Ac("Reçete Hesaplanıyor..", "Lütfen bekleyiniz...");
                        var liste = new List<Lib.UretimEmriList>();
                        var hepsi = new List<Lib.UretimEmriList>();
                        foreach (var item in lst)
                        {
                            var ur = Lib.VT.UrunBilgi(db.con(), item.UrunId);
                            if (ur != null)
                            {
                                // Today's stock for the current branch. Products with no stock row
                                // are left out of the report entirely.
                                var stok = Lib.VT.ListStokSay(db.con(), DateTime.Today, ur.Tipi, Lib.Ayar.SubeId, ur.Id,0);
                                if (stok != null)
                                {
                                    var u1 = stok.FirstOrDefault();
                                    if (u1 != null)
                                    {
                                        // Repeated products are merged by UrunId. Only Miktar
                                        // grows; OncekiStok and SonrakiStok keep the values set
                                        // for the first occurrence.
                                        var it = liste.Where(u => u.UrunId == item.UrunId).FirstOrDefault();
                                        if (it == null)
                                        {
                                            Lib.UretimEmriList y = new Lib.UretimEmriList();
                                            y.Miktar = item.Miktar;
                                            y.Hammadde = item.UrunAdi;
                                            y.Birim = ur.Birim;
                                            y.OncekiStok = u1.EskiMiktar;
                                            // Stock after production is the previous stock plus
                                            // the quantity produced, e.g. 20 + 5 = 25.
                                            y.SonrakiStok = u1.EskiMiktar + item.Miktar;
                                            y.UrunId = item.UrunId;

                                            var u = y;
                                            liste.Add(u);
                                        }
                                        else
                                        {
                                            it.Miktar += item.Miktar;
                                        }

                                    }
                                }
                            }
                        }
                        foreach (var item in liste)
                        {
                            // Recipe lines valid today for the branch, one list per produced
                            // product.
                            var re = Lib.VT.ListReceteDetay(db.con(), Lib.Ayar.SubeId, item.UrunId, DateTime.Today);
                            if (re != null)
                            {
                                if (re.Count > 0)
                                {
                                    foreach (var rec in re)
                                    {
                                        var us = Lib.VT.UrunBilgi(db.con(), rec.KullanilanUrunId);
                                        if (us != null)
                                        {
                                            // Today's stock of the ingredient in the current
                                            // branch.
                                            var stok2 = Lib.VT.ListStokSay(db.con(), DateTime.Today, us.Tipi, Lib.Ayar.SubeId, us.Id,0);
                                            if (stok2 != null)
                                            {
                                                var u1 = stok2.FirstOrDefault();
                                                if (u1 != null)
                                                {
                                                    var it = hepsi.Where(u => u.UrunId == item.UrunId).FirstOrDefault();
                                                    if (it == null)
                                                    {
                                                        decimal miktar = 0;
                                                        // The recipe amount is scaled to the ordered
                                                        // quantity: producing 10 with a recipe that uses 2
                                                        // per batch of 4 needs 10 × 2 / 4 = 5. An OrjMiktar
                                                        // of zero or less leaves the amount at 0.
                                                        if (rec.OrjMiktar > 0)
                                                        {
                                                            miktar = item.Miktar * rec.KullanilanMiktar / rec.OrjMiktar;
                                                        }
                                                        var y = new Lib.UretimEmriList();
                                                        y.Miktar = miktar;
                                                        y.Hammadde = us.UrunAdi;
                                                        y.Birim = us.Birim;
                                                        y.OncekiStok = u1.EskiMiktar;
                                                        // Stock after use is the previous stock minus the
                                                        // material needed.
                                                        y.SonrakiStok = u1.EskiMiktar - miktar;

                                                        var tmp = y;
                                                        // Only positive amounts are listed, so recipe lines
                                                        // with no usable base are dropped.
                                                        if (miktar > 0)
                                                        {
                                                            hepsi.Add(tmp);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        it.Miktar += item.Miktar;
                                                    }

                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        var TarifList = new List<Lib.Tarifler>();
                        // Recipe texts are collected only when tarifli is set, and only for
                        // products whose Tarif is not empty.
                        if (tarifli)
                        {
                            foreach (var item in liste)
                            {
                                var tar = Lib.VT.UrunBilgi(db.con(), item.UrunId);
                                if (tar != null)
                                {
                                    if (!string.IsNullOrEmpty(tar.Tarif))
                                    {
                                        Lib.Tarifler tarif = new Lib.Tarifler();
                                        tarif.UrunAdi = tar.UrunAdi;
                                        tarif.Tarif = tar.Tarif;
                                        var t = tarif;
                                        TarifList.Add(t);
                                    }
                                }
                            }
                        }
                        Lib.UretimEmriRaporModel model = new Lib.UretimEmriRaporModel();
                        // Lines whose material name is 'İŞÇİLİK' are left out of the material
                        // table.
                        model.HammaddeDetaylar = hepsi.Where(u => u.Hammadde != "İŞÇİLİK").ToList();
                        model.Tarih = DateTime.Today;
                        model.UretilecekDetaylar = liste;
                        model.Tarifler = TarifList;
                        // The report gets tarifli as well, and its single data row is bound
                        // through a BindingList.
                        rprUretimEmriRapor rpr = new rprUretimEmriRapor(tarifli);

                        var bl = new BindingList<Lib.UretimEmriRaporModel>();
                        bl.Add(model);
                        rpr.DataSource = bl;
                        // The loader closes before the modal preview opens.
                        Loader.Kapat();
                        using (DevExpress.XtraReports.UI.ReportPrintTool tt = new DevExpress.XtraReports.UI.ReportPrintTool(rpr))
                        {
                            tt.ShowPreviewDialog();
                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Loader.Kapat();
                Msj.HataGoster(ex.Message.ToString());
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Shows a customer statement for bas through the end of bit. It loads the balance and the
        /// movements, sums product movements per product and payment movements per payment kind,
        /// and previews the report. Returns false for a non-positive id, an unknown customer or an
        /// error.
        /// </summary>
        public static bool CariEkstre(int cariId, DateTime bas, DateTime bit)
        {
            try
            {
                // A zero or negative id returns false without any query.
                if (cariId > 0)
                {
                    // bit goes through Lib.Tarih.GunSonu before both queries use it and before it
                    // is printed as the end of the period.
                    bit = Lib.Tarih.GunSonu(bit);
                    var cr = Lib.VT.CariBilgiBakiyeli(db.con(), cariId, bas, bit);
                    if (cr != null)
                    {
                        Loader.Ac("Ekstre Hazırlanıyor..", "Lütfen bekleyiniz...");
                        var liste = new List<Lib.EkstreUrunGrupList>();
                        var liste2 = new List<Lib.EkstreUrunGrupList>();
                        // Movements for the current branch only; the full list also becomes the
                        // report's detail rows.
                        var hr = Lib.VT.CariHareket(db.con(), cariId, bas, bit, Lib.Ayar.SubeId);

                        foreach (var item in hr)
                        {
                            // The opening-balance row stays in the movement list but is left out
                            // of the totals.
                            if (item.Aciklama != "Açılış Bakiyesi")
                            {
                                if (item.UrunId > 0)
                                {
                                    // Product movements are grouped by product name, adding up
                                    // quantity and tax-inclusive amount.
                                    var gr = liste.Where(u => u.UrunAdi == item.UrunAdi).FirstOrDefault();
                                    if (gr == null)
                                    {
                                        Lib.EkstreUrunGrupList egr = new Lib.EkstreUrunGrupList();
                                        egr.Miktar = item.Miktar;
                                        egr.UrunAdi = item.UrunAdi;
                                        egr.Tutar = item.KdvliTutar;
                                        var tmp = egr;
                                        liste.Add(tmp);
                                    }
                                    else
                                    {
                                        gr.Miktar += item.Miktar;
                                        gr.Tutar += item.KdvliTutar;
                                    }

                                }
                                else
                                {
                                    // Movements without a product are sorted by KasaHareketTipi
                                    // and description. One movement can match more than one rule,
                                    // and it is then counted in each matching group.
                                    if (item.KasaHareketTipi == 11)//çek
                                    {
                                        // Contains is case-sensitive, so only the lowercase words
                                        // 'alınan' and 'verilen' in the description select a
                                        // cheque group.
                                        if (item.Aciklama.Contains("alınan"))
                                        {
                                            var g = liste2.Where(u => u.UrunAdi == "Alınan Çek").FirstOrDefault();
                                            if (g == null)
                                            {
                                                Lib.EkstreUrunGrupList egr = new Lib.EkstreUrunGrupList();
                                                egr.UrunAdi = "Alınan Çek";
                                                egr.Tutar = item.Tutar;
                                                var tmp = egr;
                                                liste2.Add(tmp);
                                            }
                                            else
                                            {
                                                g.Tutar += item.Tutar;
                                            }
                                        }
                                        if (item.Aciklama.Contains("verilen"))
                                        {
                                            var g = liste2.Where(u => u.UrunAdi == "Verilen Çek").FirstOrDefault();
                                            if (g == null)
                                            {
                                                Lib.EkstreUrunGrupList egr = new Lib.EkstreUrunGrupList();
                                                egr.UrunAdi = "Verilen Çek";
                                                egr.Tutar = item.Tutar;
                                                var tmp = egr;
                                                liste2.Add(tmp);
                                            }
                                            else
                                            {
                                                g.Tutar += item.Tutar;
                                            }
                                        }
                                    }
                                    // Type 2 movements all add to one cash-collection group.
                                    if (item.KasaHareketTipi == 2)//nakit
                                    {
                                        var g = liste2.Where(u => u.UrunAdi == "Nakit Tahsilat").FirstOrDefault();
                                        if (g == null)
                                        {
                                            Lib.EkstreUrunGrupList egr = new Lib.EkstreUrunGrupList();
                                            egr.UrunAdi = "Nakit Tahsilat";
                                            egr.Tutar = item.Tutar;
                                            var tmp = egr;
                                            liste2.Add(tmp);
                                        }
                                        else
                                        {
                                            g.Tutar += item.Tutar;
                                        }
                                    }
                                    // Transfers are recognised by the 'Virman -' prefix together
                                    // with KasaHareketId 99.
                                    if (item.Aciklama.StartsWith("Virman -") && item.KasaHareketId == 99)
                                    {
                                        // A credit amount makes the transfer a bank collection and
                                        // a debit amount a bank payment; one with both counts in
                                        // both groups.
                                        if (item.Alacak > 0)
                                        {
                                            var g = liste2.Where(u => u.UrunAdi == "Banka Tahsilat").FirstOrDefault();
                                            if (g == null)
                                            {
                                                Lib.EkstreUrunGrupList egr = new Lib.EkstreUrunGrupList();
                                                egr.UrunAdi = "Banka Tahsilat";
                                                egr.Tutar = item.Tutar;
                                                var tmp = egr;
                                                liste2.Add(tmp);
                                            }
                                            else
                                            {
                                                g.Tutar += item.Tutar;
                                            }
                                        }
                                        if (item.Borc > 0)
                                        {
                                            var g = liste2.Where(u => u.UrunAdi == "Banka Ödeme").FirstOrDefault();
                                            if (g == null)
                                            {
                                                Lib.EkstreUrunGrupList egr = new Lib.EkstreUrunGrupList();
                                                egr.UrunAdi = "Banka Ödeme";
                                                egr.Tutar = item.Tutar;
                                                var tmp = egr;
                                                liste2.Add(tmp);
                                            }
                                            else
                                            {
                                                g.Tutar += item.Tutar;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Balance label: a positive balance shows as debtor, a negative one as
                        // creditor with its minus sign kept (-250.5 gives '(Alacaklı) -250,50 TL'
                        // under a comma-decimal culture), and zero shows the no-balance text.
                        var Bakiye = cr.Bakiye > 0 ? "(Borçlu) " + cr.Bakiye.ToString("n2") + " TL" : "(Alacaklı) " + cr.Bakiye.ToString("n2") + " TL";
                        if (cr.Bakiye == 0)
                        {
                            Bakiye = "Borç/Alacak yoktur";
                        }
                        // Product groups whose total quantity is zero or negative are dropped.
                        liste = liste.Where(u => u.Miktar > 0).ToList();
                        Lib.CariEkstreModel model = new Lib.CariEkstreModel();
                        model.CariAdi = cr.Ad;
                        model.Baslangic = bas;
                        model.Bitis = bit;
                        model.Hareketler = hr;
                        model.Toplamlar = liste;
                        model.Bakiye = Bakiye;
                        model.OdemeTahsilatToplamlar = liste2;

                        // The last two flags tell the report whether the product and payment total
                        // sections have any rows.
                        rprCariEkstre ekstre = new rprCariEkstre(cariId, bas, bit, true, model.Toplamlar.Count > 0, model.OdemeTahsilatToplamlar.Count > 0);

                        // The whole model is bound as the single row of a BindingList.
                        var bl = new BindingList<Lib.CariEkstreModel>();
                        bl.Add(model);
                        ekstre.DataSource = bl;
                        Loader.Kapat();
                        using (DevExpress.XtraReports.UI.ReportPrintTool tt = new DevExpress.XtraReports.UI.ReportPrintTool(ekstre))
                        {
                            tt.ShowPreviewDialog();
                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Loader.Kapat();
                Msj.HataGoster(ex.Message.ToString());
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Same statement as the overload above, but built from movements the caller has already
        /// loaded; hr is used as given, and bas and bit only set the balance query and the printed
        /// period.
        /// </summary>
        public static bool CariEkstre(int cariId, DateTime bas, DateTime bit, List<Lib.CariHareket> hr)
        {
            try
            {
                if (cariId > 0)
                {
                    // Only the balance query and the printed period use the adjusted bit.
                    bit = Lib.Tarih.GunSonu(bit);
                    var cr = Lib.VT.CariBilgiBakiyeli(db.con(), cariId, bas, bit);
                    if (cr != null)
                    {
                        Loader.Ac("Ekstre Hazırlanıyor..", "Lütfen bekleyiniz...");
                        var liste = new List<Lib.EkstreUrunGrupList>();
                        var liste2 = new List<Lib.EkstreUrunGrupList>();
                        // The caller's list is grouped as it is, including rows from any branch it
                        // contains.
                        foreach (var item in hr)
                        {
                            if (item.Aciklama != "Açılış Bakiyesi")
                            {
                                // Product movements are grouped by name, adding up quantity and
                                // tax-inclusive amount.
                                if (item.UrunId > 0)
                                {
                                    var gr = liste.Where(u => u.UrunAdi == item.UrunAdi).FirstOrDefault();
                                    if (gr == null)
                                    {
                                        Lib.EkstreUrunGrupList egr = new Lib.EkstreUrunGrupList();
                                        egr.Miktar = item.Miktar;
                                        egr.UrunAdi = item.UrunAdi;
                                        egr.Tutar = item.KdvliTutar;
                                        var tmp = egr;
                                        liste.Add(tmp);
                                    }
                                    else
                                    {
                                        gr.Miktar += item.Miktar;
                                        gr.Tutar += item.KdvliTutar;
                                    }

                                }
                                else
                                {
                                    // Cheque movements split into received and given by the words
                                    // in their description.
                                    if (item.KasaHareketTipi == 11)//çek
                                    {
                                        if (item.Aciklama.Contains("alınan"))
                                        {
                                            var g = liste2.Where(u => u.UrunAdi == "Alınan Çek").FirstOrDefault();
                                            if (g == null)
                                            {
                                                Lib.EkstreUrunGrupList egr = new Lib.EkstreUrunGrupList();
                                                egr.UrunAdi = "Alınan Çek";
                                                egr.Tutar = item.Tutar;
                                                var tmp = egr;
                                                liste2.Add(tmp);
                                            }
                                            else
                                            {
                                                g.Tutar += item.Tutar;
                                            }
                                        }
                                        if (item.Aciklama.Contains("verilen"))
                                        {
                                            var g = liste2.Where(u => u.UrunAdi == "Verilen Çek").FirstOrDefault();
                                            if (g == null)
                                            {
                                                Lib.EkstreUrunGrupList egr = new Lib.EkstreUrunGrupList();
                                                egr.UrunAdi = "Verilen Çek";
                                                egr.Tutar = item.Tutar;
                                                var tmp = egr;
                                                liste2.Add(tmp);
                                            }
                                            else
                                            {
                                                g.Tutar += item.Tutar;
                                            }
                                        }
                                    }
                                    // Cash movements of type 2 add to one group.
                                    if (item.KasaHareketTipi == 2)//nakit
                                    {
                                        var g = liste2.Where(u => u.UrunAdi == "Nakit Tahsilat").FirstOrDefault();
                                        if (g == null)
                                        {
                                            Lib.EkstreUrunGrupList egr = new Lib.EkstreUrunGrupList();
                                            egr.UrunAdi = "Nakit Tahsilat";
                                            egr.Tutar = item.Tutar;
                                            var tmp = egr;
                                            liste2.Add(tmp);
                                        }
                                        else
                                        {
                                            g.Tutar += item.Tutar;
                                        }
                                    }
                                    // Transfer movements with KasaHareketId 99 split by credit and
                                    // debit.
                                    if (item.Aciklama.StartsWith("Virman -") && item.KasaHareketId == 99)
                                    {
                                        if (item.Alacak > 0)
                                        {
                                            var g = liste2.Where(u => u.UrunAdi == "Banka Tahsilat").FirstOrDefault();
                                            if (g == null)
                                            {
                                                Lib.EkstreUrunGrupList egr = new Lib.EkstreUrunGrupList();
                                                egr.UrunAdi = "Banka Tahsilat";
                                                egr.Tutar = item.Tutar;
                                                var tmp = egr;
                                                liste2.Add(tmp);
                                            }
                                            else
                                            {
                                                g.Tutar += item.Tutar;
                                            }
                                        }
                                        if (item.Borc > 0)
                                        {
                                            var g = liste2.Where(u => u.UrunAdi == "Banka Ödeme").FirstOrDefault();
                                            if (g == null)
                                            {
                                                Lib.EkstreUrunGrupList egr = new Lib.EkstreUrunGrupList();
                                                egr.UrunAdi = "Banka Ödeme";
                                                egr.Tutar = item.Tutar;
                                                var tmp = egr;
                                                liste2.Add(tmp);
                                            }
                                            else
                                            {
                                                g.Tutar += item.Tutar;
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        // Same balance label rules: positive shows as debtor, negative as
                        // creditor, and zero as no balance.
                        var Bakiye = cr.Bakiye > 0 ? "(Borçlu) " + cr.Bakiye.ToString("n2") + " TL" : "(Alacaklı) " + cr.Bakiye.ToString("n2") + " TL";
                        if (cr.Bakiye == 0)
                        {
                            Bakiye = "Borç/Alacak yoktur";
                        }
                        // Groups with no positive quantity are removed before binding.
                        liste = liste.Where(u => u.Miktar > 0).ToList();
                        Lib.CariEkstreModel model = new Lib.CariEkstreModel();
                        model.CariAdi = cr.Ad;
                        model.Baslangic = bas;
                        model.Bitis = bit;
                        // The caller's list becomes the detail rows unchanged.
                        model.Hareketler = hr;
                        model.Toplamlar = liste;
                        model.Bakiye = Bakiye;
                        model.OdemeTahsilatToplamlar = liste2;

                        // Flags show or hide the product and payment total sections.
                        rprCariEkstre ekstre = new rprCariEkstre(cariId, bas, bit, true, model.Toplamlar.Count > 0, model.OdemeTahsilatToplamlar.Count > 0);

                        var bl = new BindingList<Lib.CariEkstreModel>();
                        bl.Add(model);
                        ekstre.DataSource = bl;
                        Loader.Kapat();
                        using (DevExpress.XtraReports.UI.ReportPrintTool tt = new DevExpress.XtraReports.UI.ReportPrintTool(ekstre))
                        {
                            tt.ShowPreviewDialog();
                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Loader.Kapat();
                Msj.HataGoster(ex.Message.ToString());
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Previews daily sales and purchases for the period. The same query runs twice, with true
        /// for sales and false for purchases, and both lists go into one report model.
        /// </summary>
        public static bool CariGunlukSatis(DateTime bas, DateTime bit)
        {
            try
            {
                Loader.Ac("Rapor Hazırlanıyor..", "Lütfen bekleyiniz...");

                var hr = Lib.VT.CariGunlukSatislar(db.con(), bas, bit, true);
                var alis = Lib.VT.CariGunlukSatislar(db.con(), bas, bit, false);

                Lib.CariSatislariModel model = new Lib.CariSatislariModel()
                {
                    Baslangic = bas,
                    Bitis = bit,
                    Hareketler = hr,
                    Alislar = alis
                };

                // The report gets only the start date; the model carries both ends.
                rprCariGunlukSatis ekstre = new rprCariGunlukSatis(bas);
                var bl = new BindingList<Lib.CariSatislariModel>();
                bl.Add(model);
                ekstre.DataSource = bl;
                Loader.Kapat();
                using (DevExpress.XtraReports.UI.ReportPrintTool tt = new DevExpress.XtraReports.UI.ReportPrintTool(ekstre))
                {
                    tt.ShowPreviewDialog();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Loader.Kapat();
                Msj.HataGoster(ex.Message.ToString());
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Previews a balance report from figures the caller has already computed. This method only
        /// moves bit with Lib.Tarih.GunSonu and hands everything to the report.
        /// </summary>
        public static bool Bilanco(DateTime bas, DateTime bit, decimal satisTutari, decimal posNakit, decimal posBanka, decimal alisTutari, decimal masraf,
            decimal DBSD, decimal DSSD, decimal fark, decimal gelir, decimal gider, decimal sonuc)
        {
            try
            {
                Loader.Ac("Bilanço Hazırlanıyor..", "Lütfen bekleyiniz...");
                bit = Lib.Tarih.GunSonu(bit);
                rprBilanco ekstre = new rprBilanco(bas, bit, satisTutari, posNakit, posBanka, alisTutari, masraf, DBSD, DSSD, fark, gelir, gider, sonuc);
                Loader.Kapat();
                using (DevExpress.XtraReports.UI.ReportPrintTool tt = new DevExpress.XtraReports.UI.ReportPrintTool(ekstre))
                {
                    tt.ShowPreviewDialog();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Loader.Kapat();
                Msj.HataGoster(ex.Message.ToString());
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Previews totals per customer for the current branch or, when subeler is set, one summary
        /// row per branch.
        /// </summary>
        public static bool CariBazliToplamlar(DateTime bas, DateTime bit, bool hareketGorenler, bool subeler)
        {
            try
            {
                // bit is moved by Lib.Tarih.GunSonu before any query runs.
                bit = Lib.Tarih.GunSonu(bit);
                Loader.Ac("Rapor Hazırlanıyor..", "Lütfen bekleyiniz...");
                // hareketGorenler filters only the single-branch query; the per-branch sums always
                // pass false.
                if (!subeler)
                {
                    var liste = Lib.VT.CariBazliToplamlarModel(db.con(), bas, bit, hareketGorenler, Lib.Ayar.SubeId);
                    Lib.CariBazliToplamlarRaporModel model = new Lib.CariBazliToplamlarRaporModel()
                    {
                        Baslangic = bas,
                        Bitis = bit,
                        Liste = liste
                    };

                    rprCariBazliToplamlar ekstre = new rprCariBazliToplamlar(bas, bit);
                    var bl = new BindingList<Lib.CariBazliToplamlarRaporModel>();
                    bl.Add(model);
                    ekstre.DataSource = bl;
                    Loader.Kapat();
                    using (DevExpress.XtraReports.UI.ReportPrintTool tt = new DevExpress.XtraReports.UI.ReportPrintTool(ekstre))
                    {
                        tt.ShowPreviewDialog();
                        return true;
                    }
                }
                else
                {
                    var liste = new List<Lib.CariSatisRaporuModel>();

                    // Every branch from the database gets a row, even one with no movements.
                    var lstSubeler = Lib.VT.ListSube(db.con());
                    foreach (var item in lstSubeler)
                    {
                        // Each branch's customer rows are reduced to one row named after the
                        // branch, adding up AlisTutari, SatisTutari, Gelir, Gider, Masraf and
                        // PosNakit.
                        var tmpZ = Lib.VT.CariBazliToplamlarModel(db.con(), bas, bit, false, item.Id);
                        var crr = new Lib.CariSatisRaporuModel();
                        crr.AlisTutari = tmpZ.Sum(u => u.AlisTutari);
                        crr.SatisTutari = tmpZ.Sum(u => u.SatisTutari);
                        crr.Gelir = tmpZ.Sum(u => u.Gelir);
                        crr.Gider = tmpZ.Sum(u => u.Gider);
                        crr.Masraf = tmpZ.Sum(u => u.Masraf);
                        crr.PosNakit = tmpZ.Sum(u => u.PosNakit);
                        crr.CariAdi = item.Ad;
                        var x = crr;
                        liste.Add(x);
                    }

                    Lib.CariBazliToplamlarRaporModel model = new Lib.CariBazliToplamlarRaporModel()
                    {
                        Baslangic = bas,
                        Bitis = bit,
                        Liste = liste
                    };

                    rprCariBazliToplamlar ekstre = new rprCariBazliToplamlar(bas, bit);
                    var bl = new BindingList<Lib.CariBazliToplamlarRaporModel>();
                    bl.Add(model);
                    ekstre.DataSource = bl;
                    Loader.Kapat();
                    using (DevExpress.XtraReports.UI.ReportPrintTool tt = new DevExpress.XtraReports.UI.ReportPrintTool(ekstre))
                    {
                        tt.ShowPreviewDialog();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Loader.Kapat();
                Msj.HataGoster(ex.Message.ToString());
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Previews an invoice-based statement for bas to bit. The balance shown is cumulative from
        /// Lib.Tarih.Ezel() up to the adjusted bit, not limited to the period.
        /// </summary>
        public static bool CariFaturaliEkstre(int cariId, DateTime bas, DateTime bit)
        {
            try
            {
                if (cariId > 0)
                {
                    bit = Lib.Tarih.GunSonu(bit);
                    var cr = Lib.VT.CariBilgiBakiyeli(db.con(), cariId, Lib.Tarih.Ezel(), Lib.Tarih.GunSonu(bit));
                    if (cr != null)
                    {
                        Loader.Ac("Ekstre Hazırlanıyor..", "Lütfen bekleyiniz...");

                        var Bakiye = cr.Bakiye > 0 ? "(Borçlu) " + cr.Bakiye.ToString("n2") + " TL" : "(Alacaklı) " + cr.Bakiye.ToString("n2") + " TL";
                        if (cr.Bakiye == 0)
                        {
                            Bakiye = "Borç/Alacak yoktur";
                        }
                        // Statement rows for the period and the current branch.
                        var lstEkstre = Lib.VT.CariFaturaliEkstre(db.con(), bas, bit, cariId, Lib.Ayar.SubeId);
                        Lib.CariFaturaliEkstreRaporModel model = new Lib.CariFaturaliEkstreRaporModel()
                        {
                            CariAdi = cr.Ad,
                            Baslangic = bas,
                            Bitis = bit,
                            Ekstre = lstEkstre,
                            Bakiye = Bakiye
                        };

                        // The last flag is true here and false in the daily statement, which uses
                        // the same report.
                        rprCariFaturaliEkstre ekstre = new rprCariFaturaliEkstre(cariId, bas, bit, true);
                        var bl = new BindingList<Lib.CariFaturaliEkstreRaporModel>();
                        bl.Add(model);
                        ekstre.DataSource = bl;
                        Loader.Kapat();
                        using (DevExpress.XtraReports.UI.ReportPrintTool tt = new DevExpress.XtraReports.UI.ReportPrintTool(ekstre))
                        {
                            tt.ShowPreviewDialog();
                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Loader.Kapat();
                Msj.HataGoster(ex.Message.ToString());
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Previews a daily statement. Unlike the invoice-based one, its balance covers only bas to
        /// bit.
        /// </summary>
        public static bool CariGunlukEkstre(int cariId, DateTime bas, DateTime bit)
        {
            try
            {
                if (cariId > 0)
                {
                    bit = Lib.Tarih.GunSonu(bit);
                    // Balance limited to the chosen period.
                    var cr = Lib.VT.CariBilgiBakiyeli(db.con(), cariId, bas, bit);
                    if (cr != null)
                    {
                        Loader.Ac("Ekstre Hazırlanıyor..", "Lütfen bekleyiniz...");

                        var Bakiye = cr.Bakiye > 0 ? "(Borçlu) " + cr.Bakiye.ToString("n2") + " TL" : "(Alacaklı) " + cr.Bakiye.ToString("n2") + " TL";
                        if (cr.Bakiye == 0)
                        {
                            Bakiye = "Borç/Alacak yoktur";
                        }
                        // Daily rows come from their own query, with no branch argument.
                        var lstEkstre = Lib.VT.CariGunlukEkstre(db.con(), cariId, bas, bit);
                        Lib.CariFaturaliEkstreRaporModel model = new Lib.CariFaturaliEkstreRaporModel()
                        {
                            CariAdi = cr.Ad,
                            Baslangic = bas,
                            Bitis = bit,
                            Ekstre = lstEkstre,
                            Bakiye = Bakiye
                        };

                        // Same report class as the invoice-based statement, told by the last flag
                        // which kind it shows.
                        rprCariFaturaliEkstre ekstre = new rprCariFaturaliEkstre(cariId, bas, bit, false);
                        var bl = new BindingList<Lib.CariFaturaliEkstreRaporModel>();
                        bl.Add(model);
                        ekstre.DataSource = bl;
                        Loader.Kapat();
                        using (DevExpress.XtraReports.UI.ReportPrintTool tt = new DevExpress.XtraReports.UI.ReportPrintTool(ekstre))
                        {
                            tt.ShowPreviewDialog();
                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Loader.Kapat();
                Msj.HataGoster(ex.Message.ToString());
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Previews a compact statement with the POS printer preselected. The balance runs from
        /// Lib.Tarih.Ezel() to tomorrow whatever period is chosen, while the movements are loaded
        /// for bas to bit.
        /// </summary>
        public static bool CariEkstreMini(int cariId, DateTime bas, DateTime bit, bool urunDetaylari)
        {
            try
            {
                if (cariId > 0)
                {
                    bit = Lib.Tarih.GunSonu(bit);
                    // The balance ignores bas and bit and counts everything up to the end of
                    // today.
                    var cr = Lib.VT.CariBilgiBakiyeli(db.con(), cariId, Lib.Tarih.Ezel(), DateTime.Today.AddDays(1));
                    if (cr != null)
                    {
                        Loader.Ac("Ekstre Hazırlanıyor..", "Lütfen bekleyiniz...");
                        var liste = new List<Lib.EkstreUrunGrupList>();
                        // Movements for the current branch in the chosen period.
                        var hr = Lib.VT.CariHareket(db.con(), cariId, bas, bit, Lib.Ayar.SubeId);

                        // Every movement, including the opening balance and payments, is grouped
                        // by UrunAdi, adding up only the quantity.
                        foreach (var item in hr)
                        {
                            var gr = liste.Where(u => u.UrunAdi == item.UrunAdi).FirstOrDefault();
                            if (gr == null)
                            {
                                var egr = new Lib.EkstreUrunGrupList();
                                egr.Miktar = item.Miktar;
                                egr.UrunAdi = item.UrunAdi;
                                var tmp = egr;
                                liste.Add(tmp);
                            }
                            else
                            {
                                gr.Miktar += item.Miktar;
                            }
                        }
                        var Bakiye = cr.Bakiye > 0 ? "(Borçlu) " + cr.Bakiye.ToString("n2") + " TL" : "(Alacaklı) " + cr.Bakiye.ToString("n2") + " TL";
                        if (cr.Bakiye == 0)
                        {
                            Bakiye = "Borç/Alacak yoktur";
                        }
                        // Groups with no positive quantity are removed, which drops payment rows
                        // whose quantity is zero.
                        liste = liste.Where(u => u.Miktar > 0).ToList();
                        var model = new Lib.CariEkstreModel()
                        {
                            CariAdi = cr.Ad,
                            Baslangic = bas,
                            Bitis = bit,
                            Hareketler = hr,
                            Toplamlar = liste,
                            Bakiye = Bakiye
                        };

                        // urunDetaylari is passed to the report unchanged.
                        rprCariEkstreMini ekstre = new rprCariEkstreMini(cariId, bas, bit, urunDetaylari);

                        var bl = new BindingList<Lib.CariEkstreModel>();
                        bl.Add(model);
                        ekstre.DataSource = bl;
                        Loader.Kapat();
                        using (DevExpress.XtraReports.UI.ReportPrintTool tt = new DevExpress.XtraReports.UI.ReportPrintTool(ekstre))
                        {
                            // The preview opens with the POS printer preselected.
                            tt.PrinterSettings.PrinterName = Lib.Ayar.PosYazici;
                            tt.ShowPreviewDialog();
                            return true;
                        }

                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Loader.Kapat();
                Msj.HataGoster(ex.Message.ToString());
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Previews a balance list of customers of the chosen kinds, filtered by tipi: 'Borçlular'
        /// keeps positive balances, 'Alacaklılar' negative ones, and 'Özel' those at or above
        /// minBakiye. 'Tümü' or any other value keeps them all.
        /// </summary>
        public static bool CariBakiyeList(string tipi, int minBakiye, DateTime trh, bool tedarikci, bool musteri, bool bayi)
        {
            try
            {
                Loader.Ac("Ekstre Hazırlanıyor..", "Lütfen bekleyiniz...");

                // The three kind flags come from the caller; the remaining arguments are fixed
                // values.
                var cari = Lib.VT.ListCariForTip(db.con(), tedarikci, musteri, bayi, false, false, false, true, true);
                if (tipi != "Tümü")
                {
                    if (tipi == "Borçlular")
                    {
                        cari = cari.Where(u => u.Bakiye > 0).ToList();
                    }
                    if (tipi == "Alacaklılar")
                    {
                        cari = cari.Where(u => u.Bakiye < 0).ToList();
                    }
                    // minBakiye is an integer compared with the decimal balance, so 100 keeps a
                    // balance of exactly 100.00.
                    if (tipi == "Özel")
                    {
                        cari = cari.Where(u => u.Bakiye >= minBakiye).ToList();
                    }
                }

                var model = new Lib.CariBakiyeList()
                {
                    Cariler = cari,
                    Tarih = trh
                };

                rprCariBakiyeListMini ekstre = new rprCariBakiyeListMini();

                var bl = new BindingList<Lib.CariBakiyeList>();
                bl.Add(model);
                ekstre.DataSource = bl;
                Loader.Kapat();
                using (DevExpress.XtraReports.UI.ReportPrintTool tt = new DevExpress.XtraReports.UI.ReportPrintTool(ekstre))
                {
                    tt.PrinterSettings.PrinterName = Lib.Ayar.PosYazici;
                    tt.ShowPreviewDialog();
                    return true;
                }

            }
            catch (Exception ex)
            {
                Loader.Kapat();
                Msj.HataGoster(ex.Message.ToString());
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Appends one report row per cash movement to lst and returns that same list, with the
        /// description built as 'Hedef - Aciklama'. On error, the rows added so far stay in the
        /// list.
        /// </summary>
        public static List<Lib.TahsilatTediyeSatirModel> TTSatirEkle(List<Lib.KasaModel> km, List<Lib.TahsilatTediyeSatirModel> lst)
        {
            try
            {
                foreach (var item in km)
                {
                    // Cari, Hedef, Tarih and Tutar are copied unchanged.
                    Lib.TahsilatTediyeSatirModel model = new Lib.TahsilatTediyeSatirModel()
                    {
                        Aciklama = item.Hedef + " - " + item.Aciklama,
                        Cari = item.Cari,
                        Hedef = item.Hedef,
                        Tarih = item.Tarih,
                        Tutar = item.Tutar
                    };
                    // The caller's list is changed in place.
                    lst.Add(model);
                }
                return lst;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return lst;
            }
        }

        /// <summary>
        /// Previews the cash and bank collections and payments. The cash summary is loaded for bas
        /// only; bit only sets the printed end of the period and goes to the report.
        /// </summary>
        public static bool TahsilatTediye(DateTime bas, DateTime bit)
        {
            try
            {
                Loader.Ac("Kasayı Sayıyorum", "Lütfen Bekleyiniz...");
                // One summary object supplies every movement list and balance for the day of bas
                // in the current branch.
                var liste = Lib.VT.KasaDetayCek(db.con(), bas, Lib.Ayar.SubeId);
                var TT = new List<Lib.TahsilatTediyeSatirModel>();
                var TT2 = new List<Lib.TahsilatTediyeSatirModel>();
                var BT = new List<Lib.TahsilatTediyeSatirModel>();
                var BT2 = new List<Lib.TahsilatTediyeSatirModel>();

                var TT3 = new List<Lib.TahsilatTediyeSatirModel>();//satışlar
                // Cash income is split by customer: rows whose Cari is 'PEŞİN' become cash sales,
                // and all others are collections.
                TT = TTSatirEkle(liste.gunGelirHareketler.Where(u => u.Cari != "PEŞİN").ToList(), TT);
                // Cash expenses and bank entries and exits each get their own list.
                TT2 = TTSatirEkle(liste.gunGiderHareketler, TT2);
                BT = TTSatirEkle(liste.bankaGirisHareketler, BT);
                BT2 = TTSatirEkle(liste.bankaCikisHareketler, BT2);
                TT3 = TTSatirEkle(liste.gunGelirHareketler.Where(u => u.Cari == "PEŞİN").ToList(), TT3);

                // The printed period runs from Lib.Tarih.GunBasi of bas to Lib.Tarih.GunSonu of
                // bit.
                var model = new Lib.TahsilatTediyeModel()
                {
                    Baslangic = Lib.Tarih.GunBasi(bas),
                    Bitis = Lib.Tarih.GunSonu(bit),
                    NakitTahsilatlar = TT,
                    NakitTediyeler = TT2,
                    BankaTahsilatlar = BT,
                    BankaTediyeler = BT2,
                    BankaBakiye = liste.bankaBakiye,
                    BankaDevir = liste.bankaDevir,
                    BankaGelir = liste.bankaGiris,
                    BankaGider = liste.bankaCikis,
                    NakitBakiye = liste.gunBakiye,
                    NakitDevir = liste.devir,
                    NakitGelir = liste.gunGelir,
                    NakitGider = liste.gunGider,
                    NakitSatislar = TT3
                };
                // The model is passed to the report constructor and also bound as its data source.
                rprTahsilatTediye ekstre = new rprTahsilatTediye(false, bas, bit, model);

                var bl = new BindingList<Lib.TahsilatTediyeModel>();
                bl.Add(model);
                ekstre.DataSource = bl;
                Loader.Kapat();
                using (DevExpress.XtraReports.UI.ReportPrintTool tt = new DevExpress.XtraReports.UI.ReportPrintTool(ekstre))
                {
                    tt.ShowPreviewDialog();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Loader.Kapat();
                Msj.HataGoster(ex.Message.ToString());
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Opens a preview of the Z report with the POS printer preselected. The report is created
        /// outside the try, so an exception from its constructor reaches the caller.
        /// </summary>
        public static bool ZReportPreview(DateTime bas, DateTime bit, bool tarihArasi)
        {
            rprZ rpr = new rprZ(bas, bit, tarihArasi);
            try
            {
                using (DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(rpr))
                {
                    printTool.PrinterSettings.PrinterName = Lib.Ayar.PosYazici;
                    printTool.ShowPreviewDialog();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }

        }

        /// <summary>
        /// Prints the Z report to the POS printer, or previews it when Lib.Ayar.AdisyonOnizleme is
        /// set.
        /// </summary>
        public static bool ZReportBas(DateTime bas, DateTime bit, bool tarihArasi)
        {
            rprZ rpr = new rprZ(bas, bit, tarihArasi);
            try
            {
                using (DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(rpr))
                {
                    printTool.PrinterSettings.PrinterName = Lib.Ayar.PosYazici;
                    // The loader is closed before previewing so it does not cover the dialog.
                    if (Lib.Ayar.AdisyonOnizleme)
                    {
                        Loader.Kapat();
                        printTool.ShowPreviewDialog();
                    }
                    else
                    {
                        printTool.Print();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }

        }

        /// <summary>
        /// Delivery report for the period on the POS printer: previewed when onizle is set, printed
        /// otherwise. The global preview setting is not consulted.
        /// </summary>
        public static bool PaketGonderimRaporu(DateTime bas, DateTime bit, bool onizle)
        {
            rprPaketGonderimRaporu rpr = new rprPaketGonderimRaporu(bas, bit);
            try
            {
                using (DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(rpr))
                {
                    printTool.PrinterSettings.PrinterName = Lib.Ayar.PosYazici;
                    if (onizle)
                    {
                        Loader.Kapat();
                        printTool.ShowPreviewDialog();
                    }
                    else
                    {
                        printTool.Print();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }

        }

        /// <summary>
        /// The global preview setting wins: with AdisyonOnizleme set the report is always
        /// previewed, and otherwise onizle chooses between preview and printing. sahte is passed to
        /// the report unchanged.
        /// </summary>
        public static bool ZYeni(DateTime bas, DateTime bit, bool tarihArasi, bool onizle, bool sahte)
        {
            rprYeniZ rpr = new rprYeniZ(bas, bit, tarihArasi, sahte);
            try
            {
                using (DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(rpr))
                {
                    printTool.PrinterSettings.PrinterName = Lib.Ayar.PosYazici;
                    if (Lib.Ayar.AdisyonOnizleme)
                    {
                        Loader.Kapat();
                        printTool.ShowPreviewDialog();
                    }
                    else
                    {
                        if (onizle)
                        {
                            Loader.Kapat();
                            printTool.ShowPreviewDialog();
                        }
                        else
                        {
                            printTool.Print();
                        }
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Prints a tray label on the barcode printer, picking the layout from the logged-in user's
        /// Parola value. One value selects a layout bound to the nutrient table and also prints
        /// that table when it has rows, a second value selects another bound layout, and any other
        /// value prints the default label with no data source.
        /// </summary>
        public static bool TepsiBarkod(Lib.TepsiBarkodModel md)
        {
            try
            {
                if (Lib.Login.Kullanicim.Parola == "15")
                {
                    rprTepsiBarkodEng rpr = new rprTepsiBarkodEng(md);
                    // The nutrient table is wrapped in a one-item model and bound through a
                    // BindingList; the same model also feeds the table report below.
                    var rdt = new Lib.rprBesinOgeTablosuModel() { BesinOgeTablosu = md.BesinOgeTablosu };
                    var bls = new BindingList<Lib.rprBesinOgeTablosuModel>();
                    bls.Add(rdt);
                    rpr.DataSource = bls;
                    using (DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(rpr))
                    {
                        printTool.PrinterSettings.PrinterName = Lib.Ayar.BarkodYazici;
                        printTool.Print();
                    }

                    if (md.BesinOgeTablosu != null)
                    {
                        if (md.BesinOgeTablosu.Count > 0)
                        {
                            // The second report prints only when the table is not null and has
                            // rows.
                            rprBesinOgeTablosu rper = new rprBesinOgeTablosu(md.Per, md.GDAPer, md.BesinOgeBaslik);

                            var bl = new BindingList<Lib.rprBesinOgeTablosuModel>();
                            bl.Add(rdt);
                            rper.DataSource = bl;
                            using (DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(rper))
                            {
                                printTool.PrinterSettings.PrinterName = Lib.Ayar.BarkodYazici;
                                printTool.Print();
                            }
                        }
                    }
                }
                else if (Lib.Login.Kullanicim.Parola == "16")
                {
                    // This layout prints only the label, with the same one-item binding.
                    rprTepsiBarkodLondra rpr = new rprTepsiBarkodLondra(md);
                    var rdt = new Lib.rprBesinOgeTablosuModel() { BesinOgeTablosu = md.BesinOgeTablosu };
                    var bls = new BindingList<Lib.rprBesinOgeTablosuModel>();
                    bls.Add(rdt);
                    rpr.DataSource = bls;
                    using (DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(rpr))
                    {
                        printTool.PrinterSettings.PrinterName = Lib.Ayar.BarkodYazici;
                        printTool.Print();
                    }
                }
                else
                {
                    // Default label: built from md alone, with no data source set.
                    rprTepsiBarkod rpr = new rprTepsiBarkod(md);
                    using (DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(rpr))
                    {
                        printTool.PrinterSettings.PrinterName = Lib.Ayar.BarkodYazici;
                        printTool.Print();
                    }
                }
                


                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Prints a table QR code on the POS printer, or previews it when AdisyonOnizleme is set.
        /// </summary>
        public static bool QRMasa(Lib.QRMasaModel model)
        {
            try
            {
                rprQR rpr = new rprQR();
                // The model is bound as a one-item list.
                var listem = new List<Lib.QRMasaModel> { model };
                rpr.DataSource = listem;
                using (DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(rpr))
                {
                    printTool.PrinterSettings.PrinterName = Lib.Ayar.PosYazici;
                    if (Lib.Ayar.AdisyonOnizleme)
                    {
                        Loader.Kapat();
                        printTool.ShowPreviewDialog();
                    }
                    else
                    {
                        printTool.Print();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Prints a shelf label on the barcode printer, using the campaign layout when md.Kampanya
        /// is set.
        /// </summary>
        public static bool RafEtiketi(Lib.RafEtiketBaski md)
        {
            try
            {
                if (md.Kampanya)
                {
                    rprRafEtiketKampanya rpr = new rprRafEtiketKampanya(md);
                    using (DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(rpr))
                    {
                        printTool.PrinterSettings.PrinterName = Lib.Ayar.BarkodYazici;
                        printTool.Print();
                    }
                }
                else
                {
                    rprRafEtiket rpr = new rprRafEtiket(md);
                    using (DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(rpr))
                    {
                        printTool.PrinterSettings.PrinterName = Lib.Ayar.BarkodYazici;
                        printTool.Print();
                    }
                }
                
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Prints the small shelf-label layout on the barcode printer. The report is created
        /// outside the try, so its constructor errors reach the caller.
        /// </summary>
        public static bool RafEtiketiMini(Lib.RafEtiketBaski md)
        {
            rprRafEtiketMini rpr = new rprRafEtiketMini(md);
            try
            {
                using (DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(rpr))
                {
                    printTool.PrinterSettings.PrinterName = Lib.Ayar.BarkodYazici;
                    printTool.Print();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Prints the shelf-label layout named for its size on the barcode printer, with the same
        /// error handling as the small label.
        /// </summary>
        public static bool RafEtiketiSekizxBes(Lib.RafEtiketBaski md)
        {
            rprRafEtiketSekizxBes rpr = new rprRafEtiketSekizxBes(md);
            try
            {
                using (DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(rpr))
                {
                    printTool.PrinterSettings.PrinterName = Lib.Ayar.BarkodYazici;
                    printTool.Print();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Stores a barcode print record, reads it back by its new Id and prints it sayi times with
        /// a layout loaded from a design file. Returns how many copies were sent; returns 0 when no
        /// record was stored or an error occurred.
        /// </summary>
        public static int OzelBarkod(Lib.RafEtiketBaski md, int sayi, bool rafEtiketi)
        {
            try
            {
                int basilan = 0;
                // The price is stored as text with two decimals and ' TL'.
                Lib.frBarkodBas b = new Lib.frBarkodBas()
                {
                    UrunAdi = md.UrunAdi,
                    Fiyat = md.Fiyat.ToString("n2") + " TL",
                    Barkod = md.Barkod
                };
                var tb = Lib.Ekle.BarkodBas(db.con(), b);
                // A non-positive Id means nothing was stored and nothing is printed.
                if (tb > 0)
                {
                    // The stored row is loaded into a DataSet so the loaded layout can bind to it.
                    System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(string.Format("select * from frBarkodBas where Id = {0}", tb), db.con());
                    System.Data.DataSet ds = new System.Data.DataSet();
                    da.Fill(ds);
                    DevExpress.XtraReports.UI.XtraReport report = new DevExpress.XtraReports.UI.XtraReport();
                    // rafEtiketi picks between the shelf-label and the custom-barcode design files
                    // from Lib.Ayar.
                    if (rafEtiketi)
                    {
                        report.LoadLayout(Lib.Ayar.RafEtiketiDizayn);
                    }
                    else
                    {
                        report.LoadLayout(Lib.Ayar.OzelBarkodDizayn);
                    }
                    report.DataSource = ds;
                    // Margin warnings are turned off so printing goes ahead without a prompt.
                    report.ShowPrintMarginsWarning = false;
                    report.PrinterName = Lib.Ayar.BarkodYazici;
                    // Each copy is a separate print job. An exception part-way ends the loop, and
                    // the catch returns 0 even if some copies were printed.
                    for (int i = 0; i < sayi; i++)
                    {
                        DevExpress.XtraReports.UI.XtraReportExtensions.Print(report);
                        basilan++;
                    }
                }
                return basilan;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }







        /// <summary>
        /// Prints the bill for slip fisNo on the POS printer and returns the result of marking it
        /// printed. It groups the lines, works out what is left to pay after discounts,
        /// complimentary items and payments, and prints either a plain bill or a full one with tax
        /// category totals.
        /// </summary>
        public static bool Adisyon(int fisNo, bool paket, bool tezgah, int masaId)
        {
            try
            {
                // On databases whose name does not start with one fixed prefix, complimentary
                // (Ikram) lines of this slip in the current branch get their sale price set to
                // zero before the bill is built.
                if (!db.con().Database.StartsWith("MUSTERIA"))
                {
                    var ix = Lib.VT.Exec(db.con(), string.Format("update frFis set SatisFiyat = 0 where SubeId = {0} and FisNo = {1} and Ikram = 1", Lib.Ayar.SubeId, fisNo));
                }

                // With no POS printer configured, nothing is printed and false is returned.
                if (Lib.Ayar.PosYazici != "")
                {
                    // tezgah is passed on to the query that loads the slip lines.
                    var adisyon = Lib.VT.AdisyonModelle(db.con(), fisNo, tezgah, Lib.Ayar.SubeId);

                    // For delivery orders, the package slip is marked printed and its delivery
                    // date and time go into the shared Lib.Genel.GonderimTarihSaat, which is
                    // cleared again after printing or on error.
                    if (paket)
                    {
                        if (fisNo > 0)
                        {
                            Lib.frPaketFis paketFis = Lib.Bilgi.PaketFis(db.con(), Lib.Ayar.SubeId, fisNo);
                            if (paketFis != null)
                            {
                                var b = Lib.VT.Exec(db.con(), string.Format("update frPaketFis set Yazdirildi = 1 where FisNo = {0}", fisNo));
                                // The delivery time text is set only when the slip has a delivery
                                // slot.
                                if (paketFis.GonderimSaat != null)
                                {
                                    Lib.Genel.GonderimTarihSaat = paketFis.GonderimTarihi.ToString("dd.MM.yyyy") + " / " + paketFis.GonderimSaat.GonderimSaat;
                                }
                            }
                        }
                    }

                    // topla collects the gross value of every line and is then reduced step by
                    // step to the net amount.
                    decimal topla = 0;
                    if (adisyon.Count > 0)
                    {
                        var ListModel = new List<Lib.AdisyonModelYeni>();
                        var liste = new List<Lib.AdisyonModel>();
                        // With AdisyondaMiktarGrupla, lines of the same product, price and
                        // complimentary flag merge. Without it, the quantity is part of the key
                        // too, so only identical lines merge.
                        if (Lib.Ayar.AdisyondaMiktarGrupla)
                        {
                            var groupsx = adisyon.GroupBy(u => new { u.UrunAdi, u.Fiyat, u.Ikram }).ToList();
                            decimal toplambir = 0;
                            foreach (var item in groupsx)
                            {
                                toplambir = 0;
                                var say = 0;
                                foreach (var item2 in item)
                                {
                                    // topla adds every line's value, complimentary lines included;
                                    // they are taken off further down.
                                    topla += (item2.Miktar * item2.Fiyat);
                                    say++;
                                    toplambir += item2.Miktar;
                                    // The last line of a group stands for the whole group and gets
                                    // the summed quantity and amount. It is the same object as in
                                    // adisyon, so later reads of adisyon see these changed values.
                                    if (say == item.Count())
                                    {
                                        var tmp = item2;
                                        tmp.Miktar = toplambir;
                                        tmp.Tutar = toplambir * item2.Fiyat;
                                        if (item2.Ikram)
                                        {
                                            // Complimentary groups show an amount of 0, with the
                                            // localised complimentary label in front of the name.
                                            tmp.Tutar = 0;
                                            tmp.UrunAdi = "(" + Lib.Dil.Ikram + ") " + tmp.UrunAdi;
                                        }
                                        // Lines with OdemeTipiId 0 show the localised cash label
                                        // in capitals.
                                        if (item2.OdemeTipiId == 0)
                                            tmp.OdemeSekli = Lib.Dil.Nakit.ToUpper();

                                        liste.Add(tmp);
                                    }



                                }
                            }

                        }
                        else
                        {
                            //üstte belli ediyorum hangi tipte grupluyorum
                            var groups = adisyon.GroupBy(u => new { u.UrunAdi, u.Fiyat, u.Miktar, u.Ikram }).ToList();
                            // Same merging as above, with quantity in the key.
                            decimal toplambir = 0;
                            foreach (var item in groups)
                            {
                                toplambir = 0;
                                var say = 0;
                                foreach (var item2 in item)
                                {
                                    topla += (item2.Miktar * item2.Fiyat);
                                    say++;
                                    toplambir += item2.Miktar;
                                    if (say == item.Count())
                                    {
                                        var tmp = item2;
                                        tmp.Miktar = toplambir;
                                        tmp.Tutar = toplambir * item2.Fiyat;
                                        if (item2.Ikram)
                                        {
                                            tmp.Tutar = 0;
                                            tmp.UrunAdi = "(" + Lib.Dil.Ikram + ") " + tmp.UrunAdi;
                                        }

                                        if (item2.OdemeTipiId == 0)
                                            tmp.OdemeSekli = Lib.Dil.Nakit.ToUpper();
                                        liste.Add(tmp);
                                    }


                                }
                            }
                        }

                        // Earliest time on the slip, passed to the report.
                        var ts = Lib.VT.FisMinTarih(db.con(), fisNo, Lib.Ayar.SubeId);

                        // Both discount kinds are read, and only positive amounts reduce the
                        // total.
                        var isk1 = Lib.VT.FisIskontoBilgi(db.con(), fisNo, false, Lib.Ayar.SubeId);
                        var isk2 = Lib.VT.FisIskontoBilgi(db.con(), fisNo, true, Lib.Ayar.SubeId);

                        decimal iskontoToplam = 0;
                        if (isk1 != null)
                        {
                            if (isk1.Tutar > 0)
                            {
                                topla -= isk1.Tutar;
                                iskontoToplam += isk1.Tutar;
                            }
                        }

                        if (isk2 != null)
                        {
                            if (isk2.Tutar > 0)
                            {
                                topla -= isk2.Tutar;
                                iskontoToplam += isk2.Tutar;
                            }
                        }



                        // The complimentary value is taken off topla. Example: 2 × 50 plus a
                        // complimentary 1 × 30 gives topla 130; a discount of 10 leaves 120 and
                        // removing the complimentary 30 leaves 90, so with 50 already paid kalan
                        // is 40.
                        decimal ico = 0;
                        List<Lib.AdisyonModel> md2 = adisyon.Where(u => u.Ikram).ToList();
                        foreach (var item in md2)
                        {
                            ico += (item.Miktar * item.Fiyat);
                        }
                        topla -= ico;


                        var odm = Lib.VT.OdenenBilgi(db.con(), fisNo, Lib.Ayar.SubeId);

                        // kalan becomes negative when more has been paid than the net total.
                        decimal kalan = topla - odm.Sum(u => u.Tutar);

                        foreach (var item in liste)
                        {
                            // Quantities are shown with two decimals and ',00' removed, so under a
                            // comma-decimal culture 2 prints as '2' and 1.5 as '1,50'.
                            item.MiktarStr = item.Miktar.ToString("n2").Replace(",00", "");
                        }

                        // The full bill gets the paid sum, the amount left, the discounts and the
                        // earliest time, plus flags for delivery, counter and whether a table is
                        // set.
                        var rpr = new rprAdisyon(paket, tezgah, masaId > 0, odm.Sum(u => u.Tutar), kalan, iskontoToplam, ts);

                        // The plain bill also gets the payment rows themselves.
                        rprAdisyonSade sadeRapor = new rprAdisyonSade(odm.Sum(u => u.Tutar), kalan, iskontoToplam, odm);

                        try
                        {
                            // The plain bill is used only for non-delivery orders with SadeAdisyon
                            // set; delivery orders always get the full bill.
                            if (Lib.Ayar.SadeAdisyon && !paket)
                            {
                                sadeRapor.DataSource = liste.ToList();
                                using (DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(sadeRapor))
                                {
                                    printTool.PrinterSettings.PrinterName = Lib.Ayar.PosYazici;
                                    if (Lib.Ayar.AdisyonOnizleme)
                                    {
                                        Loader.Kapat();
                                        printTool.ShowPreviewDialog();
                                    }
                                    else
                                    {
                                        printTool.Print();
                                    }
                                }
                            }
                            else
                            {
                                //kdv var mı
                                var vTipleri = adisyon.GroupBy(u => u.VergiKateg).ToList();
                                // Tax categories are grouped first, rows with a blank or null
                                // category are then renamed 'DİĞER', and each group's name is used
                                // to add up Tutar across the whole slip.
                                var listeVergiTip = new List<Lib.VergiTipiModel>();
                                foreach (var item in vTipleri)
                                {
                                    // Renaming happens in place, so adisyon carries the new name
                                    // into the sums below.
                                    if (string.IsNullOrEmpty(item.FirstOrDefault().VergiKateg))
                                    {
                                        foreach (var item2 in item)
                                        {
                                            item2.VergiKateg = "DİĞER";
                                        }
                                    }
                                }

                                foreach (var item in vTipleri)
                                {
                                    // Adds up the Tutar of every slip line in this category, using
                                    // the values left after the grouping above.
                                    var vrglist = adisyon.Where(u => u.VergiKateg == item.FirstOrDefault().VergiKateg).Sum(u => u.Tutar);

                                    var t = new Lib.VergiTipiModel()
                                    {
                                        Tutar = vrglist,
                                        VergiAdi = item.FirstOrDefault().VergiKateg

                                    };
                                    // Each category line reads like 'DİĞER (45,00 TL)'.
                                    t.strSatir = t.VergiAdi + " (" + t.Tutar.ToString("n2") + " TL)";
                                    listeVergiTip.Add(t);
                                }

                                // The full bill gets a single model holding the grouped lines and
                                // the tax category totals.
                                ListModel.Add(new Lib.AdisyonModelYeni() { Model = liste.ToList(), VergiTipleri = listeVergiTip });
                                sadeRapor.DataSource = ListModel.ToList();
                                rpr.DataSource = ListModel.ToList();
                                using (DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(rpr))
                                {
                                    printTool.PrinterSettings.PrinterName = Lib.Ayar.PosYazici;

                                    if (Lib.Ayar.AdisyonOnizleme)
                                    {
                                        Loader.Kapat();
                                        printTool.ShowPreviewDialog();
                                    }
                                    else
                                    {
                                        printTool.Print();
                                    }
                                }


                            }
                            // The shared delivery time is cleared and the slip is marked printed;
                            // that database result is the return value.
                            Lib.Genel.GonderimTarihSaat = "";
                            var i = Lib.VT.AdisyonYazdirildi(db.con(), fisNo);
                            return i;
                        }
                        catch (Exception ex)
                        {
                            // Cleared on error as well, so the next bill does not show this
                            // delivery time.
                            Lib.Genel.GonderimTarihSaat = "";
                            Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }

                return false;
            }
            catch (Exception ex)
            {
                Lib.Genel.GonderimTarihSaat = "";
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }

        }

        /// <summary>
        /// Prints a transfer slip for fisNo addressed to a customer, showing its balance, the
        /// amount already paid and the amount to be posted to the customer. A second copy follows
        /// when TransferFisiCiftYazdir is set.
        /// </summary>
        public static bool TransferFisi(int fisNo, int cariId)
        {
            try
            {
                if (Lib.Ayar.PosYazici != "")
                {
                    // Balance from Lib.Tarih.Ezel() to the end of the current day.
                    var cr = Lib.VT.CariBilgiBakiyeli(db.con(), cariId, Lib.Tarih.Ezel(), Lib.Tarih.GunSonu(DateTime.Now));
                    if (cr != null)
                    {
                        // Slip lines without the counter flag.
                        var adisyon = Lib.VT.AdisyonModelle(db.con(), fisNo, false, Lib.Ayar.SubeId);
                        decimal topla = 0;
                        if (adisyon.Count > 0)
                        {

                            var adisyonList = new List<Lib.AdisyonModel>();
                            foreach (var item in adisyon)
                            {
                                // Lines with the same UrunId and Fiyat merge into the first one.
                                // The first line keeps its own Tutar, and each later line adds
                                // Miktar × Fiyat.
                                var el = adisyonList.Where(u => u.UrunId == item.UrunId && u.Fiyat == item.Fiyat).FirstOrDefault();
                                if (el == null)
                                {
                                    adisyonList.Add(item);
                                }
                                else
                                {
                                    el.Miktar += item.Miktar;
                                    el.Tutar += item.Miktar * item.Fiyat;
                                }
                            }


                            // Gross total from the merged lines' Tutar.
                            topla += adisyonList.Sum(u => u.Tutar);

                            var isk1 = Lib.VT.FisIskontoBilgi(db.con(), fisNo, false, Lib.Ayar.SubeId);
                            var isk2 = Lib.VT.FisIskontoBilgi(db.con(), fisNo, true, Lib.Ayar.SubeId);

                            decimal iskontoToplam = 0;
                            if (isk1 != null)
                            {
                                if (isk1.Tutar > 0)
                                {
                                    topla -= isk1.Tutar;
                                    iskontoToplam += isk1.Tutar;
                                }
                            }

                            if (isk2 != null)
                            {
                                if (isk2.Tutar > 0)
                                {
                                    topla -= isk2.Tutar;
                                    iskontoToplam += isk2.Tutar;
                                }
                            }


                            // The complimentary amount comes from the lines' own Tutar values.
                            decimal ico = adisyon.Where(u => u.Ikram).Sum(u => u.Tutar);
                            topla -= ico;

                            var odm = Lib.VT.OdenenBilgi(db.con(), fisNo, Lib.Ayar.SubeId);

                            // Only payments without a customer (CariId 0) count as paid, and the
                            // rest of the net total is what goes to the customer: a net of 120
                            // with 50 paid leaves 70.
                            decimal odenen = odm.Where(u => u.CariId == 0).Sum(u => u.Tutar);
                            decimal musteriyeYazilacakTutar = topla - odenen;

                            // The balance is printed as text with two decimals and ' TL'.
                            var rpr = new rprTransferFisi(cr.Ad, fisNo, cr.Bakiye.ToString("n2") + " TL", odenen, musteriyeYazilacakTutar, iskontoToplam);

                            try
                            {
                                rpr.DataSource = adisyonList.ToList();
                                using (DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(rpr))
                                {
                                    printTool.PrinterSettings.PrinterName = Lib.Ayar.PosYazici;
                                    // Bas previews or prints depending on AdisyonOnizleme, and the
                                    // same tool is used for the second copy.
                                    Bas(printTool);
                                    if(Lib.Ayar.TransferFisiCiftYazdir)
                                    {
                                        Bas(printTool);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                                return false;
                            }
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }


        /// <summary>
        /// Prints a slip for invoice faturaId on the POS printer, listing its detail lines together
        /// with the customer's balance up to the day before the invoice date and the balance up to
        /// now.
        /// </summary>
        public static bool KantarFisi(int faturaId)
        {
            try
            {
                if (Lib.Ayar.PosYazici != "")
                {
                    // Loads the invoice with its detail lines; a missing invoice prints nothing.
                    var faturaBilgi = Lib.VT.FaturaDuzenle(db.con(), faturaId);
                    if (faturaBilgi != null)
                    {
                        // The earlier balance ends with Lib.Tarih.GunSonu of the day before the
                        // invoice date, while cr2 runs to the present moment.
                        var cr = Lib.VT.CariBilgiBakiyeli(db.con(), faturaBilgi.Fatura.CariId, Lib.Tarih.Ezel(), Lib.Tarih.GunSonu(faturaBilgi.Fatura.Tarih.AddDays(-1)));
                        var cr2 = Lib.VT.CariBilgiBakiyeli(db.con(), faturaBilgi.Fatura.CariId, Lib.Tarih.Ezel(), DateTime.Now);
                        if (cr2 != null)
                        {
                            var kantarList = new List<Lib.KantarFisiModel>();

                            // Each detail line is copied into a report row with Birim, Miktar,
                            // Parca, UrunAdi, Fiyat and Tutar.
                            foreach (var item in faturaBilgi.FaturaDetayList)
                            {
                                var kargoSatiri = new Lib.KantarFisiModel
                                {
                                    Birim = item.Birim,
                                    Miktar = item.Miktar,
                                    Parca = item.Parca,
                                    UrunAdi = item.UrunAdi,
                                    Fiyat = item.Fiyat,
                                    Tutar = item.Tutar
                                };
                                kantarList.Add(kargoSatiri);
                            }

                            // The earlier and current balances are printed with two decimals and
                            // 'TL'.
                            var rpr = new rprKantarFisi(cr2.Ad, cr.Bakiye.ToString("n2") + "TL", cr2.Bakiye.ToString("n2") + "TL");

                            try
                            {
                                rpr.DataSource = kantarList.ToList();
                                using (DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(rpr))
                                {
                                    printTool.PrinterSettings.PrinterName = Lib.Ayar.PosYazici;
                                    Bas(printTool);
                                }
                            }
                            catch (Exception ex)
                            {
                                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                                return false;
                            }
                        }

                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// When AdisyonOnizleme is set, closes the loader and shows a non-modal preview; otherwise
        /// sends the report straight to its printer.
        /// </summary>
        static void Bas(DevExpress.XtraReports.UI.ReportPrintTool printTool)
        {
            if (Lib.Ayar.AdisyonOnizleme)
            {
                Loader.Kapat();
                printTool.ShowPreview();
            }
            else
            {
                printTool.Print();
            }
        }

        /// <summary>
        /// Checks whether a printer with exactly this name is installed; the comparison is
        /// case-sensitive.
        /// </summary>
        private static bool YaziciYukluMu(string yaziciAdi)
        {

            bool bul = false;
            foreach (string yazici in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                if (yaziciAdi == yazici)
                {
                    bul = true;
                    break;
                }
            }
            return bul;
        }

        /// <summary>
        /// Prints kitchen tickets for the given rows, either the cancelled ones or the rest
        /// depending on iptal, grouped by printer. Names are extended with extras and notes, rows
        /// may be merged by name and note, and each printer group is printed on its resolved
        /// printer as one ticket or one ticket per product. Each ticket marks every row of fisDetay
        /// as printed through its EndPrint handler.
        /// </summary>
        private static bool MutfakYaz(List<Lib.MutfakFisModel> fisDetay, bool iptal)
        {
            try
            {
                // An empty list prints nothing.
                if (fisDetay.Count > 0)
                {
                    var det = new List<Lib.MutfakFisModel>();
                    if (iptal)
                    {
                        // Cancelled rows get the localised cancel label in front of the name.
                        var iptaller = fisDetay.Where(u => u.Iptal).ToList();
                        if (iptaller.Count > 0)
                        {
                            foreach (var id in iptaller)
                            {
                                id.UrunAdi = Lib.Dil.Iptal + " - " + id.UrunAdi;
                                // For every extra record of the slip line, the line's product
                                // record and its extras are read, and each extra name is appended
                                // to Aciklama on a new line and to the name in parentheses.
                                var kits = Lib.VT.FisIlaveBilgi(db.con(), id.FisId).ToList();
                                foreach (var item in kits)
                                {
                                    var ufis = Lib.VT.FisUrunBilgi(db.con(), id.FisId);
                                    var ilv = Lib.VT.FisIlaveleri(db.con(), ufis.Id);
                                    foreach (var il in ilv)
                                    {
                                        id.Aciklama += "\n" + il.IlaveAdi;
                                        id.UrunAdi = id.UrunAdi + " (" + il.IlaveAdi + ")";
                                    }
                                }

                            }
                            // When MutfakFisindeUrunGruplama is false, rows with the same name and
                            // note merge into the last one of their group with the summed
                            // quantity; when it is true, the rows are printed one by one.
                            if (!Lib.Ayar.MutfakFisindeUrunGruplama)
                            {
                                var groups = iptaller.GroupBy(u => new { u.UrunAdi, u.Aciklama }).ToList();
                                decimal toplambir = 0;
                                foreach (var item in groups)
                                {
                                    toplambir = 0;
                                    var say = 0;
                                    foreach (var item2 in item)
                                    {
                                        say++;
                                        toplambir += item2.Miktar;
                                        if (say == item.Count())
                                        {
                                            var tmp = item2;
                                            tmp.Miktar = toplambir;
                                            det.Add(tmp);
                                        }



                                    }
                                }
                            }
                            else
                            {
                                det = iptaller;
                            }
                        }
                    }
                    else
                    {
                        // Non-cancelled rows. Rows marked FarkliYazici keep their name and note as
                        // they are.
                        var basilacaklaryyy = fisDetay.Where(u => !u.Iptal).ToList();
                        if (basilacaklaryyy.Count > 0)
                        {
                            foreach (var id in basilacaklaryyy)
                            {
                                if (!id.FarkliYazici)
                                {

                                    var aciklamaStr = id.Aciklama;
                                    var kits = Lib.VT.FisIlaveBilgi(db.con(), id.FisId).ToList();
                                    foreach (var item in kits)
                                    {
                                        var ilv = Lib.VT.IlaveBilgi(db.con(), item.IlaveId);
                                        if (ilv != null)
                                        {
                                            // Only extras meant for any printer (YaziciId 0) or
                                            // for this row's printer are added.
                                            if (ilv.YaziciId == 0 || ilv.YaziciId == id.YaziciId)
                                            {
                                                // Added, removed and other extras all use the same
                                                // format: a new line with the name in parentheses.
                                                if (ilv.Arti)
                                                    id.UrunAdi += "\r\n (" + ilv.IlaveAdi + ")";
                                                else if (ilv.Eksi)
                                                    id.UrunAdi += "\r\n (" + ilv.IlaveAdi + ")";
                                                else
                                                    id.UrunAdi += "\r\n (" + ilv.IlaveAdi + ")";
                                            }
                                        }
                                    }

                                    // A non-empty note is appended to the name on a new line.
                                    if (aciklamaStr != "")
                                        id.UrunAdi += "\r\n" + aciklamaStr;
                                }
                            }

                            if (!Lib.Ayar.MutfakFisindeUrunGruplama)
                            {
                                var groups = basilacaklaryyy.GroupBy(u => new { u.UrunAdi, u.Aciklama }).ToList();
                                decimal toplambir = 0;
                                foreach (var item in groups)
                                {
                                    toplambir = 0;
                                    var say = 0;
                                    foreach (var item2 in item)
                                    {
                                        say++;
                                        toplambir += item2.Miktar;
                                        if (say == item.Count())
                                        {
                                            var tmp = item2;
                                            tmp.Miktar = toplambir;
                                            det.Add(tmp);
                                        }



                                    }
                                }
                            }
                            else
                            {
                                det = basilacaklaryyy;
                            }
                        }
                    }
                    // With nothing left after filtering, no ticket is printed.
                    if (det.Count > 0)
                    {
                        // One batch per printer name. Groups whose first row has no printer id are
                        // not printed.
                        var groups2 = det.GroupBy(u => new { u.Yazici }).ToList();
                        if (groups2.Count > 0)
                        {
                            int sayy = 0;
                            foreach (var gru in groups2)
                            {
                                if (gru.Count() > 0)
                                {
                                    var ilk = gru.FirstOrDefault();
                                    if (ilk != null)
                                    {
                                        if (ilk.YaziciId > 0)
                                        {
                                            // The printer name stored on the row is mapped to a
                                            // printer name through Reg.OkuYazici. An empty result
                                            // skips the group silently, while a printer that is
                                            // not installed shows a warning.
                                            var yazici = Reg.OkuYazici(ilk.Yazici);
                                            if (yazici != "")
                                            {
                                                bool bul = YaziciYukluMu(yazici);
                                                if (bul)
                                                {
                                                    #region fiş oluşturuluyor
                                                    foreach (var itm in gru)
                                                    {
                                                        // Quantities print without ',00', e.g. 3 shows as
                                                        // '3'.
                                                        itm.MiktarStr = itm.Miktar.ToString("n2").Replace(",00", "");
                                                    }
                                                    if (Lib.Ayar.UrunBazliMutfakFisi)
                                                    {
                                                        // With UrunBazliMutfakFisi set, each product name
                                                        // gets its own ticket, except on the printer named
                                                        // 'BAR', which gets one ticket for the whole group.
                                                        if (ilk.Yazici != "BAR")
                                                        {
                                                            var ug = gru.GroupBy(u => new { u.UrunAdi }).ToList();
                                                            foreach (var g in ug)
                                                            {
                                                                // SadeMutfakFisi picks the plain kitchen layout over
                                                                // the regular one; both get the iptal flag and the
                                                                // group's first row for their header.
                                                                if (Lib.Ayar.SadeMutfakFisi)
                                                                {
                                                                    var rprSade = new rprMutfakSade(iptal, gru.FirstOrDefault());
                                                                    // When printing ends, every row in fisDetay is
                                                                    // marked printed through IptalCek, not only this
                                                                    // ticket's rows.
                                                                    rprSade.PrintingSystem.EndPrint += new EventHandler((sender2, e2) => MutfakIptal_EndPrint(sender2, e2, fisDetay));
                                                                    rprSade.DataSource = g;
                                                                    try
                                                                    {
                                                                        using (DevExpress.XtraReports.UI.ReportPrintTool rpMutfak = new DevExpress.XtraReports.UI.ReportPrintTool(rprSade))
                                                                        {
                                                                            rpMutfak.PrinterSettings.PrinterName = yazici;
                                                                            if (Lib.Ayar.AdisyonOnizleme)
                                                                            {
                                                                                Loader.Kapat();
                                                                                rpMutfak.ShowPreviewDialog();
                                                                            }
                                                                            else
                                                                            {
                                                                                rpMutfak.Print();

                                                                                // CiftMutfakFisi prints a second copy, except on a
                                                                                // database whose name starts with one fixed prefix
                                                                                // when the printer name contains 'BAR'. In preview
                                                                                // mode no second copy is made.
                                                                                if (Lib.Ayar.CiftMutfakFisi)
                                                                                {
                                                                                    bool dd = false;
                                                                                    if (db.con().Database.StartsWith("TELLENEX"))
                                                                                    {
                                                                                        if (ilk.Yazici.Contains("BAR"))
                                                                                        {
                                                                                            dd = true;
                                                                                        }
                                                                                    }
                                                                                    if (!dd)
                                                                                    {
                                                                                        rpMutfak.Print();
                                                                                    }
                                                                                }
                                                                            }
                                                                            sayy++;
                                                                        }
                                                                    }
                                                                    catch (Exception ex)
                                                                    {
                                                                        // A printing error is shown to the user, and the
                                                                        // loop continues with the next ticket.
                                                                        Msj.HataGoster(ex.Message.ToString());
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // Regular kitchen layout, with the same handler,
                                                                    // preview rule and second-copy rule.
                                                                    var rprSade = new rprMutfak(iptal, gru.FirstOrDefault());
                                                                    rprSade.PrintingSystem.EndPrint += new EventHandler((sender2, e2) => MutfakIptal_EndPrint(sender2, e2, fisDetay));
                                                                    rprSade.DataSource = g;
                                                                    try
                                                                    {
                                                                        using (DevExpress.XtraReports.UI.ReportPrintTool rpMutfak = new DevExpress.XtraReports.UI.ReportPrintTool(rprSade))
                                                                        {
                                                                            rpMutfak.PrinterSettings.PrinterName = yazici;
                                                                            if (Lib.Ayar.AdisyonOnizleme)
                                                                            {
                                                                                Loader.Kapat();
                                                                                rpMutfak.ShowPreviewDialog();
                                                                            }
                                                                            else
                                                                            {
                                                                                rpMutfak.Print();

                                                                                if (Lib.Ayar.CiftMutfakFisi)
                                                                                {
                                                                                    bool dd = false;
                                                                                    if (db.con().Database.StartsWith("TELLENEX"))
                                                                                    {
                                                                                        if (ilk.Yazici.Contains("BAR"))
                                                                                        {
                                                                                            dd = true;
                                                                                        }
                                                                                    }
                                                                                    if (!dd)
                                                                                    {
                                                                                        rpMutfak.Print();
                                                                                    }
                                                                                }
                                                                            }
                                                                            sayy++;
                                                                        }
                                                                    }
                                                                    catch (Exception ex)
                                                                    {
                                                                        Msj.HataGoster(ex.Message.ToString());
                                                                    }
                                                                }

                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Here the whole printer group is one ticket, in the
                                                            // plain or the regular layout.
                                                            if (Lib.Ayar.SadeMutfakFisi)
                                                            {
                                                                var rprSade = new rprMutfakSade(iptal, gru.FirstOrDefault());
                                                                rprSade.PrintingSystem.EndPrint += new EventHandler((sender2, e2) => MutfakIptal_EndPrint(sender2, e2, fisDetay));
                                                                // The group's rows are the data source as they are.
                                                                rprSade.DataSource = gru;
                                                                try
                                                                {
                                                                    using (DevExpress.XtraReports.UI.ReportPrintTool rpMutfak = new DevExpress.XtraReports.UI.ReportPrintTool(rprSade))
                                                                    {
                                                                        rpMutfak.PrinterSettings.PrinterName = yazici;
                                                                        if (Lib.Ayar.AdisyonOnizleme)
                                                                        {
                                                                            Loader.Kapat();
                                                                            rpMutfak.ShowPreviewDialog();
                                                                        }
                                                                        else
                                                                        {
                                                                            rpMutfak.Print();

                                                                            if (Lib.Ayar.CiftMutfakFisi)
                                                                            {
                                                                                bool dd = false;
                                                                                if (db.con().Database.StartsWith("TELLENEX"))
                                                                                {
                                                                                    if (ilk.Yazici.Contains("BAR"))
                                                                                    {
                                                                                        dd = true;
                                                                                    }
                                                                                }
                                                                                if (!dd)
                                                                                {
                                                                                    rpMutfak.Print();
                                                                                }
                                                                            }
                                                                        }
                                                                        sayy++;
                                                                    }
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                    Msj.HataGoster(ex.Message.ToString());
                                                                }
                                                            }
                                                            else
                                                            {
                                                                var rprSade = new rprMutfak(iptal, gru.FirstOrDefault());
                                                                rprSade.PrintingSystem.EndPrint += new EventHandler((sender2, e2) => MutfakIptal_EndPrint(sender2, e2, fisDetay));
                                                                rprSade.DataSource = gru;
                                                                try
                                                                {
                                                                    using (DevExpress.XtraReports.UI.ReportPrintTool rpMutfak = new DevExpress.XtraReports.UI.ReportPrintTool(rprSade))
                                                                    {
                                                                        rpMutfak.PrinterSettings.PrinterName = yazici;
                                                                        if (Lib.Ayar.AdisyonOnizleme)
                                                                        {
                                                                            Loader.Kapat();
                                                                            rpMutfak.ShowPreviewDialog();
                                                                        }
                                                                        else
                                                                        {
                                                                            rpMutfak.Print();

                                                                            if (Lib.Ayar.CiftMutfakFisi)
                                                                            {
                                                                                bool dd = false;
                                                                                if (db.con().Database.StartsWith("TELLENEX"))
                                                                                {
                                                                                    if (ilk.Yazici.Contains("BAR"))
                                                                                    {
                                                                                        dd = true;
                                                                                    }
                                                                                }
                                                                                if (!dd)
                                                                                {
                                                                                    rpMutfak.Print();
                                                                                }
                                                                            }
                                                                        }
                                                                        sayy++;
                                                                    }
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                    Msj.HataGoster(ex.Message.ToString());
                                                                }
                                                            }

                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Without UrunBazliMutfakFisi, every printer gets
                                                        // one ticket for its whole group.
                                                        if (Lib.Ayar.SadeMutfakFisi)
                                                        {
                                                            var rprSade = new rprMutfakSade(iptal, gru.FirstOrDefault());
                                                            rprSade.PrintingSystem.EndPrint += new EventHandler((sender2, e2) => MutfakIptal_EndPrint(sender2, e2, fisDetay));
                                                            rprSade.DataSource = gru;
                                                            try
                                                            {
                                                                using (DevExpress.XtraReports.UI.ReportPrintTool rpMutfak = new DevExpress.XtraReports.UI.ReportPrintTool(rprSade))
                                                                {
                                                                    rpMutfak.PrinterSettings.PrinterName = yazici;
                                                                    if (Lib.Ayar.AdisyonOnizleme)
                                                                    {
                                                                        Loader.Kapat();
                                                                        rpMutfak.ShowPreviewDialog();
                                                                    }
                                                                    else
                                                                    {
                                                                        rpMutfak.Print();

                                                                        if (Lib.Ayar.CiftMutfakFisi)
                                                                        {
                                                                            bool dd = false;
                                                                            if (db.con().Database.StartsWith("TELLENEX"))
                                                                            {
                                                                                if (ilk.Yazici.Contains("BAR"))
                                                                                {
                                                                                    dd = true;
                                                                                }
                                                                            }
                                                                            if (!dd)
                                                                            {
                                                                                rpMutfak.Print();
                                                                            }
                                                                        }
                                                                    }
                                                                    sayy++;
                                                                }
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                Msj.HataGoster(ex.Message.ToString());
                                                            }
                                                        }
                                                        else
                                                        {
                                                            var rprSade = new rprMutfak(iptal, gru.FirstOrDefault());
                                                            rprSade.PrintingSystem.EndPrint += new EventHandler((sender2, e2) => MutfakIptal_EndPrint(sender2, e2, fisDetay));
                                                            rprSade.DataSource = gru;
                                                            try
                                                            {
                                                                using (DevExpress.XtraReports.UI.ReportPrintTool rpMutfak = new DevExpress.XtraReports.UI.ReportPrintTool(rprSade))
                                                                {
                                                                    rpMutfak.PrinterSettings.PrinterName = yazici;
                                                                    if (Lib.Ayar.AdisyonOnizleme)
                                                                    {
                                                                        Loader.Kapat();
                                                                        rpMutfak.ShowPreviewDialog();
                                                                    }
                                                                    else
                                                                    {
                                                                        rpMutfak.Print();

                                                                        if (Lib.Ayar.CiftMutfakFisi)
                                                                        {
                                                                            bool dd = false;
                                                                            if (db.con().Database.StartsWith("TELLENEX"))
                                                                            {
                                                                                if (ilk.Yazici.Contains("BAR"))
                                                                                {
                                                                                    dd = true;
                                                                                }
                                                                            }
                                                                            if (!dd)
                                                                            {
                                                                                rpMutfak.Print();
                                                                            }
                                                                        }
                                                                    }
                                                                    sayy++;
                                                                }
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                Msj.HataGoster(ex.Message.ToString());
                                                            }
                                                        }

                                                    }

                                                    #endregion
                                                }
                                                else
                                                {
                                                    // Shown when the resolved printer name is not
                                                    // installed.
                                                    Msj.UyariGoster(Lib.Dil.YaziciBulunamadi);
                                                }

                                            }

                                        }
                                    }


                                }
                            }
                        }
                    }
                }
                return false;

            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Entry point for kitchen tickets: non-cancelled rows are printed unless MutfakFisiBasma
        /// is set, and are then marked printed. Cancelled rows are printed in any case.
        /// </summary>
        public static bool Mutfak(List<Lib.MutfakFisModel> mutfakFisler)
        {
            try
            {
                if (mutfakFisler.Count > 0)
                {
                    // Only non-cancelled rows are considered for the normal tickets.
                    var fisDetay = mutfakFisler.Where(u => !u.Iptal).ToList();
                    if (fisDetay.Count > 0)
                    {
                        if (!Lib.Ayar.MutfakFisiBasma)
                        {
                            MutfakYaz(fisDetay, false);

                            // The bool goes into the SQL as the text True or False, so a row is
                            // marked only while its Yazdirildi value matches its own Iptal flag;
                            // for these rows that flag is False.
                            fisDetay.ForEach(m => Lib.VT.Exec(db.con(), string.Format("update frFis set Yazdirildi = 1 where Id = {0} and Yazdirildi = '{1}'",
                                m.FisId, m.Iptal)));
                        }
                    }
                    // Cancelled rows get their own tickets even when normal kitchen tickets are
                    // switched off.
                    var fisDetay2 = mutfakFisler.Where(u => u.Iptal).ToList();
                    if (fisDetay2.Count > 0)
                    {
                        MutfakYaz(fisDetay2, true);
                    }
                }
                return false;

            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Marks each row's slip line as printed with the same update Mutfak uses. It is called
        /// from the ticket EndPrint handler with the full row list.
        /// </summary>
        private static bool IptalCek(List<Lib.MutfakFisModel> detaylar)
        {

            try
            {
                // One update per row, each with its own connection from db.con().
                detaylar.ForEach(m => Lib.VT.Exec(db.con(), string.Format("update frFis set Yazdirildi = 1 where Id = {0} and Yazdirildi = '{1}'",
                                m.FisId, m.Iptal)));
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Adapts the report's EndPrint event to IptalCek, carrying the row list captured when the
        /// handler was attached.
        /// </summary>
        private static void MutfakIptal_EndPrint(object sender2, EventArgs e2, List<Lib.MutfakFisModel> detaylar)
        {
            Yazdir.IptalCek(detaylar);
        }
    }
}
