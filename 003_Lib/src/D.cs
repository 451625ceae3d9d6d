/*
 * Looks up a word in an in-memory list of multilingual rows. If the word is absent, it builds a
 * new row by machine-translating the word through Google's public translate endpoint and passes
 * the row to Ekle with the same connection. Three row families are handled: frAzposDil is keyed by
 * Azerbaijani, while frEpDil and frDalvoLinDil are keyed by Turkish. Each family has an overload
 * that returns the text for a requested language code and one that returns an empty string. Cevir
 * normalises casing and falls back to its input when Translate reports "Error", so a failed
 * request does not surface as an exception to these callers.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace Lib
{
    public class D
    {
        #region Sorular Diller
        /// <summary>
        /// Returns the word in language dil, taken either from an existing row or from a freshly
        /// translated new row. Only "tr", "en", "az" and "ru" select a column; any other code
        /// yields the Azerbaijani text.
        /// </summary>
        public static string C(SqlConnection con, List<frAzposDil> list, string dil, string kelime)
        {
            // Matching ignores case, so "ALMA" finds a row stored as "alma"; a null kelime throws
            // here before any translation happens.
            var obj = list.Where(u => u.az.ToLower() == kelime.ToLower()).FirstOrDefault();

            if (obj == null)
            {
                frAzposDil entity = new frAzposDil();
                entity.az = kelime;
                // Turkish and English are translated straight from Azerbaijani, while Russian and
                // Arabic are translated from the English result, so they inherit whatever Cevir
                // returned for English.
                entity.tr = Cevir(kelime, "az", "tr");
                entity.en = Cevir(kelime, "az", "en");
                entity.ru = Cevir(entity.en, "en", "ru");
                entity.ar = Cevir(entity.en, "en", "ar");

                // The list argument is not updated with the new row, so a later call using the
                // same list finds no match and translates the word again.
                Ekle.AzposDil(con, entity);

                // When the chosen column is empty, the word is returned as the caller passed it,
                // without Cevir's title casing.
                if (dil == "tr" && !String.IsNullOrEmpty(entity.tr)) kelime = entity.tr;
                if (dil == "en" && !String.IsNullOrEmpty(entity.en)) kelime = entity.en;
                if (dil == "az" && !String.IsNullOrEmpty(entity.az)) kelime = entity.az;
                if (dil == "ru" && !String.IsNullOrEmpty(entity.ru)) kelime = entity.ru;
            }
            else
            {
                // Starting from the stored Azerbaijani spelling means an empty column or an
                // unlisted code returns the row's own form rather than the caller's casing.
                kelime = obj.az;
                if (dil == "tr" && !String.IsNullOrEmpty(obj.tr)) kelime = obj.tr;
                if (dil == "en" && !String.IsNullOrEmpty(obj.en)) kelime = obj.en;
                if (dil == "az" && !String.IsNullOrEmpty(obj.az)) kelime = obj.az;
                if (dil == "ru" && !String.IsNullOrEmpty(obj.ru)) kelime = obj.ru;

            }

            return kelime;
        }

        #endregion

        #region Ep dil

        /// <summary>
        /// Turkish-keyed variant covering eleven languages. On a miss, every language except
        /// English is translated from the English result, which makes eleven web requests for each
        /// new word.
        /// </summary>
        public static string EpDilEkle(SqlConnection con, List<frEpDil> list, string dil, string kelime)
        {
            var obj = list.Where(u => u.tr.ToLower() == kelime.ToLower()).FirstOrDefault();

            if (obj == null)
            {
                frEpDil entity = new frEpDil();
                entity.tr = kelime;
                entity.en = Cevir(kelime, "tr", "en");
                entity.ru = Cevir(entity.en, "en", "ru");
                entity.ar = Cevir(entity.en, "en", "ar");
                entity.az = Cevir(entity.en, "en", "az");
                entity.de = Cevir(entity.en, "en", "de");
                entity.es = Cevir(entity.en, "en", "es");
                entity.fr = Cevir(entity.en, "en", "fr");
                entity.it = Cevir(entity.en, "en", "it");
                entity.nl = Cevir(entity.en, "en", "nl");
                entity.pl = Cevir(entity.en, "en", "pl");

                Ekle.EpDil(con, entity);

                // Any dil not listed here, including "tr", leaves kelime exactly as the caller
                // passed it.
                if (dil == "en" && !String.IsNullOrEmpty(entity.en)) kelime = entity.en;
                if (dil == "ru" && !String.IsNullOrEmpty(entity.ru)) kelime = entity.ru;
                if (dil == "ar" && !String.IsNullOrEmpty(entity.ar)) kelime = entity.ar;
                if (dil == "az" && !String.IsNullOrEmpty(entity.az)) kelime = entity.az;
                if (dil == "de" && !String.IsNullOrEmpty(entity.de)) kelime = entity.de;
                if (dil == "es" && !String.IsNullOrEmpty(entity.es)) kelime = entity.es;
                if (dil == "fr" && !String.IsNullOrEmpty(entity.fr)) kelime = entity.fr;
                if (dil == "it" && !String.IsNullOrEmpty(entity.it)) kelime = entity.it;
                if (dil == "nl" && !String.IsNullOrEmpty(entity.nl)) kelime = entity.nl;
                if (dil == "pl" && !String.IsNullOrEmpty(entity.pl)) kelime = entity.pl;
            }
            else
            {
                // For an existing row the default is its stored Turkish text, which both "tr" and
                // unknown codes return.
                kelime = obj.tr;
                if (dil == "en" && !String.IsNullOrEmpty(obj.en)) kelime = obj.en;
                if (dil == "ru" && !String.IsNullOrEmpty(obj.ru)) kelime = obj.ru;
                if (dil == "ar" && !String.IsNullOrEmpty(obj.ar)) kelime = obj.ar;
                if (dil == "az" && !String.IsNullOrEmpty(obj.az)) kelime = obj.az;
                if (dil == "de" && !String.IsNullOrEmpty(obj.de)) kelime = obj.de;
                if (dil == "es" && !String.IsNullOrEmpty(obj.es)) kelime = obj.es;
                if (dil == "fr" && !String.IsNullOrEmpty(obj.fr)) kelime = obj.fr;
                if (dil == "it" && !String.IsNullOrEmpty(obj.it)) kelime = obj.it;
                if (dil == "nl" && !String.IsNullOrEmpty(obj.nl)) kelime = obj.nl;
                if (dil == "pl" && !String.IsNullOrEmpty(obj.pl)) kelime = obj.pl;

            }

            return kelime;
        }


        /// <summary>
        /// Creates a row for the Turkish word when no match exists and always returns an empty
        /// string; an existing match causes no work.
        /// </summary>
        public static string EpDilEkle(SqlConnection con, List<frEpDil> list, string kelime)
        {
            var obj = list.Where(u => u.tr.ToLower() == kelime.ToLower()).FirstOrDefault();

            if (obj == null)
            {
                frEpDil entity = new frEpDil();
                entity.tr = kelime;
                entity.en = Cevir(kelime, "tr", "en");
                entity.ru = Cevir(entity.en, "en", "ru");
                entity.ar = Cevir(entity.en, "en", "ar");
                entity.az = Cevir(entity.en, "en", "az");
                entity.de = Cevir(entity.en, "en", "de");
                entity.es = Cevir(entity.en, "en", "es");
                entity.fr = Cevir(entity.en, "en", "fr");
                entity.it = Cevir(entity.en, "en", "it");
                entity.nl = Cevir(entity.en, "en", "nl");
                entity.pl = Cevir(entity.en, "en", "pl");

                Ekle.EpDil(con, entity);


              
            }

         

            return "";
        }


        #endregion

        #region DalvoLin Diller

        /// <summary>
        /// Turkish-keyed variant in which Azerbaijani and English are both translated directly from
        /// Turkish, and only Russian and Arabic go through English. The codes "ar" and "tr" return
        /// the Turkish word.
        /// </summary>
        public static string CTr(SqlConnection con, List<frDalvoLinDil> list, string dil, string kelime)
        {
            var obj = list.Where(u => u.tr.ToLower() == kelime.ToLower()).FirstOrDefault();

            if (obj == null)
            {
                frDalvoLinDil entity = new frDalvoLinDil();
                entity.tr = kelime;
                entity.az = Cevir(kelime, "tr", "az");
                entity.en = Cevir(kelime, "tr", "en");
                entity.ru = Cevir(entity.en, "en", "ru");
                entity.ar = Cevir(entity.en, "en", "ar");

                Ekle.DalvoLinDil(con, entity);

                if (dil == "az" && !String.IsNullOrEmpty(entity.az)) kelime = entity.az;
                if (dil == "en" && !String.IsNullOrEmpty(entity.en)) kelime = entity.en;
                if (dil == "az" && !String.IsNullOrEmpty(entity.az)) kelime = entity.az;
                if (dil == "ru" && !String.IsNullOrEmpty(entity.ru)) kelime = entity.ru;
            }
            else
            {
                kelime = obj.tr;
                if (dil == "az" && !String.IsNullOrEmpty(obj.az)) kelime = obj.az;
                if (dil == "en" && !String.IsNullOrEmpty(obj.en)) kelime = obj.en;
                if (dil == "az" && !String.IsNullOrEmpty(obj.az)) kelime = obj.az;
                if (dil == "ru" && !String.IsNullOrEmpty(obj.ru)) kelime = obj.ru;

            }

            return kelime;
        }

        /// <summary>
        /// Performs the same lookup and row creation as the four-argument C, but returns an empty
        /// string whether or not a row was added.
        /// </summary>
        public static string C(SqlConnection con, List<frAzposDil> list, string kelime)
        {
            var obj = list.Where(u => u.az.ToLower() == kelime.ToLower()).FirstOrDefault();

            if (obj == null)
            {
                frAzposDil entity = new frAzposDil();
                entity.az = kelime;
                entity.tr = Cevir(kelime, "az", "tr");
                entity.en = Cevir(kelime, "az", "en");
                entity.ru = Cevir(entity.en, "en", "ru");
                entity.ar = Cevir(entity.en, "en", "ar");
              

                Ekle.AzposDil(con, entity);


            }
        

            return "";
        }

        /// <summary>
        /// Same as the four-argument CTr without the language choice; the result is always an empty
        /// string.
        /// </summary>
        public static string CTr(SqlConnection con, List<frDalvoLinDil> list, string kelime)
        {
            var obj = list.Where(u => u.tr.ToLower() == kelime.ToLower()).FirstOrDefault();

            if (obj == null)
            {
                frDalvoLinDil entity = new frDalvoLinDil();
                entity.tr = kelime;
                entity.az = Cevir(kelime, "tr", "az");
                entity.en = Cevir(kelime, "tr", "en");
                entity.ru = Cevir(entity.en, "en", "ru");
                entity.ar = Cevir(entity.en, "en", "ar");

                Ekle.DalvoLinDil(con, entity);

               
            }

           
            return "";
        }
        #endregion

        #region Ceviri

        /// <summary>
        /// Returns "" for empty or null input. Otherwise it returns the translation, or the
        /// title-cased input when the source and target codes match or Translate fails.
        /// </summary>
        public static string Cevir(string kelime, string kaynakDil, string hedefDil)
        {
            try
            {
                if (kelime == "")
                {
                    return "";
                }

                if (string.IsNullOrEmpty(kelime))
                {
                    return "";
                }

                // Lowercasing first lets title casing apply evenly under the current culture, for
                // example "HELLO WORLD" becomes "Hello World". This cased form is what gets sent
                // for translation.
                kelime = kelime.ToLower();
                kelime = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(kelime);

                if (kaynakDil != hedefDil)
                {

                    string sonuc = Translate(kelime, kaynakDil, hedefDil);

                    // Translate reports every failure as the literal "Error", which this branch
                    // turns into a fallback to the title-cased word.
                    if (sonuc == "Error")
                    {
                        return kelime;
                    }

                    return sonuc;
                }

                return kelime;

            }
            catch (Exception)
            {
                // By this point kelime may already be lowercased and title-cased, so that form is
                // returned.
                return kelime;
            }
        }

        /// <summary>
        /// Makes one GET request per call and extracts the first translated segment. It returns
        /// "Error" for empty input, any network or HTTP failure thrown by DownloadString, or an
        /// unexpected response shape.
        /// </summary>
        private static string Translate(string kelime, string kaynakDil, string hedefDil)
        {
            try
            {
                if (kelime == "")
                {
                    return "Error";
                }

                string toLanguage = hedefDil;
                string fromLanguage = kaynakDil;
                // URL-encoding keeps spaces and non-ASCII letters such as "ğ" intact in the query
                // string; the source and target codes are inserted as given.
                string url = String.Format("https://translate.googleapis.com/translate_a/single?client=gtx&sl={0}&tl={1}&dt=t&q={2}", fromLanguage, toLanguage, HttpUtility.UrlEncode(kelime));
                // A new WebClient with UTF-8 decoding is created on each call, so Cyrillic and
                // Arabic results are read correctly.
                var webClient = new WebClient
                {
                    Encoding = Encoding.UTF8
                };
                var result = webClient.DownloadString(url);

                try
                {
                    // Skips the first four characters and takes everything up to the next double
                    // quote. For a response starting [[["Merhaba", the quote is at index 11,
                    // giving length 7 and "Merhaba". Translated text is cut at the first quote
                    // character it contains.
                    result = result.Substring(4, result.IndexOf("\"", 4, StringComparison.Ordinal) - 4);
                    return result;
                }
                catch (Exception)
                {
                    // If no quote follows index 4, IndexOf returns -1, the negative length makes
                    // Substring throw, and the caller gets "Error".
                    return "Error";
                }
                
            }
            catch (Exception)
            {
                return "Error";
            }


        }


        #endregion
    }
}
