using System.Drawing;
using System.Windows.Forms;

namespace Lib
{
    public partial class Devex
    {
        public static int Yetki
        {
            get;
            set;
        }

        public static int HesapAlDovizGridYukseklik
        {
            get;
            set;
        }

        /// <summary>
        /// Font files are loaded by relative path, so they are looked up in the process's working
        /// directory. An unknown tip leaves yol empty, and AddFontFile then throws.
        /// </summary>
        public static System.Drawing.Font fontla(Lib.FontTipi tip, int buyukluk)
        {
            System.Drawing.Text.PrivateFontCollection fonts = new System.Drawing.Text.PrivateFontCollection();
            string yol = "";
            System.Drawing.FontStyle fontStyle = System.Drawing.FontStyle.Regular;

            switch (tip)
            {
                case Lib.FontTipi.Digital:
                    yol = "digital-7 (italic).ttf";
                    fontStyle = System.Drawing.FontStyle.Italic;
                    break;
                case Lib.FontTipi.HollanSerif:
                    yol = "Roboto-Regular.ttf";
                    fontStyle = System.Drawing.FontStyle.Regular;
                    break;
            }

            fonts.AddFontFile(yol);

            // Families[0] is the family that came from the one file just added.
            Font font = new Font(fonts.Families[0], buyukluk, fontStyle);

            return font;
        }

        /// <summary>
        /// Passes only digits, control keys such as Backspace, and '-'. The minus sign is allowed
        /// anywhere and any number of times, so the text can still fail to parse as an int.
        /// </summary>
        public static void Int_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '-')
            {
                e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
            }
        }

        public static System.Drawing.Font font()
        {
            return new Font("Calibri", 11f);
        }

        public static System.Drawing.Font font(int buyukluk)
        {
            return new Font("Calibri", buyukluk);
        }

        public static System.Drawing.Font font(int buyukluk, bool kalin)
        {
            if (kalin)
                return new Font("Calibri", buyukluk, System.Drawing.FontStyle.Bold);
            else
                return new Font("Calibri", buyukluk);
        }

        /// <summary>
        /// Shrinks the size as the text grows: up to 15 characters gives 11, 16 to 21 gives 10, and
        /// 22 or more gives 9. For example, "Kasa Raporu Listesi" has 19 characters and gets size
        /// 10.
        /// </summary>
        public static System.Drawing.Font font(string metin)
        {
            int boyut = 11;
            int uzunluk = metin.Length;

            if (uzunluk > 15 && uzunluk < 22)
                boyut = 10;
            else if (uzunluk > 21)
                boyut = 9;

            return new Font("Calibri", boyut);
        }

        /// <summary>
        /// Bold menu text: up to 7 characters gives 17, 8 to 17 gives 13, and 18 or more gives 11.
        /// For example, "Masalar" has 7 characters and gets size 17.
        /// </summary>
        public static System.Drawing.Font MenuFont(string metin)
        {
            int boyut = 17;
            int uzunluk = metin.Length;

            if (uzunluk > 7 && uzunluk < 18)
                boyut = 13;
            else if (uzunluk > 17)
                boyut = 11;

            return new Font("Calibri", boyut, System.Drawing.FontStyle.Bold);
        }

        public static string ProgramAdi = "LorbeVik";
        public static string ParaBirim = "TL";
        public static string ParaSimge = "TL";
        public static string DataAdi
        {
            get;
            set;
        }
    }
}
