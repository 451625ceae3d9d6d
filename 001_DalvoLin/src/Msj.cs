/*
 * Wraps MesajKutusu.Goster with fixed titles and icons for error, warning, information and yes/no
 * dialogs. Every method that always shows a dialog first calls Loader.Kapat, so an open wait form
 * does not cover the message box; BilgiLog does not.
 */
using System;
using System.Windows.Forms;
using Lib;

namespace DalvoLin
{
    public class Msj
    {
        public static void HataGoster(string msj, Exception exc)
        {
            Loader.Kapat();
            // exc.ToString includes the exception type, message and stack trace, so the dialog
            // shows full detail; a null exc makes this line throw.
            MesajKutusu.Goster(msj + Environment.NewLine + exc.ToString(), Dil.Hata, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        public static void HataGoster(string msj)
        {
            Loader.Kapat();
            MesajKutusu.Goster(msj, Dil.Hata, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        public static void UyariGoster(string msj)
        {
            Loader.Kapat();
            MesajKutusu.Goster(msj, Dil.Uyarı, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        public static void BilgiGoster(string msj)
        {
            Loader.Kapat();
            MesajKutusu.Goster(msj, Dil.Bilgi, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void BilgiLog(string msj)
        {

            // When DebugTest is off, nothing is shown or logged.
            if (Lib.Ayar.DebugTest)
            {
                MesajKutusu.Goster(msj, Dil.Bilgi, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Lib.Log.YazTxt(msj);
            }
        }


        public static DialogResult Sor(string msj)
        {
            Loader.Kapat();
            DialogResult drMesaj = MesajKutusu.Goster(msj, Dil.Onay, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            return drMesaj;

        }
        public static bool Soru(string msj)
        {
            Loader.Kapat();
            DialogResult drMesaj = MesajKutusu.Goster(msj, Dil.Onay, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // Any result other than Yes gives false.
            if (drMesaj == DialogResult.Yes)
            {
                return true;

            }
            return false;
        }
    }
}
