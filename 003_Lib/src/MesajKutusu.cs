/*
 * Thin wrappers over MessageBox.Show that pass their arguments through unchanged and return the
 * button the user pressed.
 */
using System.Windows.Forms;

namespace Lib
{
    /// <summary>
    /// The program's message box.
    /// </summary>
    public class MesajKutusu
    {
        public static DialogResult Goster(string mesaj)
        {
            return MessageBox.Show(mesaj);
        }

        public static DialogResult Goster(string mesaj, string baslik, MessageBoxButtons butonlar, MessageBoxIcon ikon)
        {
            return MessageBox.Show(mesaj, baslik, butonlar, ikon);
        }
    }
}
