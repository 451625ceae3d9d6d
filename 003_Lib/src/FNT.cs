/*
 * Builds System.Drawing fonts for display. fontla loads a bundled TrueType file into a
 * PrivateFontCollection and returns an 11-point fallback if loading fails. The other methods
 * return one fixed system family at a given size, optionally bold, or at a size picked from the
 * length of the text to be shown. The static db helper is used only to supply the connection
 * argument when a load failure is logged.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Text;
using System.Reflection;
namespace Lib
{
    public class FNT
    {
        /// <summary>
        /// Created when the class is first used; only the catch block in fontla uses it, to get the
        /// connection passed to the logger.
        /// </summary>
        static dbHelper db = new dbHelper();
        public static Font fontla(FontTipi tip, int buyukluk)
        {
            try
            {
                // A new collection is built on every call, so each font from fontla comes from its
                // own collection and its own file load.
                PrivateFontCollection pfc = new PrivateFontCollection();

                String path = "";
                FontStyle fontStyle = FontStyle.Regular;

                // The type picks both the file and the style; a type outside the two handled cases
                // leaves the path empty.
                switch (tip)
                {
                    case FontTipi.Digital:
                        path = "digital-7 (italic).ttf";
                        fontStyle = FontStyle.Italic;

                        break;
                    case FontTipi.Roboto:
                        path = "Roboto-Regular.ttf";
                        fontStyle = FontStyle.Regular;
                        break;
                    default:
                        break;
                }

                // The file name is relative, so it is looked up from the process's current
                // directory; Families[0] is taken from the collection that was just filled from
                // that one file.
                pfc.AddFontFile(path);
                Font makinaFont = new Font(pfc.Families[0], buyukluk, fontStyle);

                return makinaFont;
            }
            catch (Exception ex)
            {
                // A load failure, such as a missing font file, is logged with this class and
                // method name, and an 11-point font is returned in its place.
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new Font("Calibri", 11);
            }
        }
        public static Font font()
        {
            return new Font("Calibri", 11);
        }
        public static Font font(int buyukluk)
        {
            return new Font("Calibri", buyukluk);
        }
        public static Font font(int buyukluk, bool kalin)
        {
            if (kalin)
                return new Font("Calibri", buyukluk, FontStyle.Bold);
            else
                return new Font("Calibri", buyukluk);
        }
        public static Font font(string metin)
        {
            // Longer captions get smaller type: up to 15 characters stay at 11 points, 16 to 21
            // get 10 and 22 or more get 9, so an 18-character text yields 10 points. A null text
            // throws here.
            int buyukluk = 11;
            int karakter = metin.Length;

            if (karakter > 15 && karakter < 22)
                buyukluk = 10;
            else if (karakter > 21)
                buyukluk = 9;

            return new Font("Calibri", buyukluk);
        }
        public static Font MenuFont(string metin)
        {
            // Menu captions start larger and bold: up to 7 characters use 17 points, 8 to 17 use
            // 13 and 18 or more use 11, so a 12-character label gets 13.
            int buyukluk = 17;
            int karakter = metin.Length;

            if (karakter > 7 && karakter < 18)
                buyukluk = 13;
            else if (karakter > 17)
                buyukluk = 11;

            return new Font("Calibri", buyukluk, FontStyle.Bold);
        }
    }
}
