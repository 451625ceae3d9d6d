/*
 * Shows error, warning, info and yes/no message boxes through MesajKutusu.Goster. Every method
 * calls Loader.Kapat first, before showing its box.
 */
using System;
using System.Windows.Forms;

namespace Lib
{
    public class Msj
    {
        public static void HataGoster(string msj, Exception exc)
        {
            Loader.Kapat();
            // exc.ToString() adds the exception type, message and stack trace on a new line below
            // the caller's text.
            MesajKutusu.Goster(msj + Environment.NewLine + exc.ToString(), "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void HataGoster(string msj)
        {
            Loader.Kapat();
            MesajKutusu.Goster(msj, "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void UyariGoster(string msj)
        {
            Loader.Kapat();
            // Warnings and info boxes both use the Asterisk icon and differ only in their caption.
            MesajKutusu.Goster(msj, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void BilgiGoster(string msj)
        {
            Loader.Kapat();
            MesajKutusu.Goster(msj, "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Returns the raw DialogResult, while Soru below reduces the same dialog to a bool.
        /// </summary>
        public static DialogResult Sor(string msj)
        {
            Loader.Kapat();
            DialogResult dlgRes = MesajKutusu.Goster(msj, "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return dlgRes;
        }
        public static bool Soru(string msj)
        {
            Loader.Kapat();
            DialogResult dlgRes = MesajKutusu.Goster(msj, "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // Only Yes gives true. No, or any other result such as closing the box, gives false.
            if (dlgRes == DialogResult.Yes)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
