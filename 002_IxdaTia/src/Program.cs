/*
 * Runs one instance of a Windows Forms app and picks its first window from a registry flag and a
 * database test. A first run, or a failed connection test, opens frmBaglanti. Only a passing test
 * leads to reading settings with AY.TopluOku and then opening frmAyar.
 */
using System;
using Lib;
using System.Threading;
using System.Windows.Forms;

namespace IxdaTia {
    static class Program {
        /// <summary>
        /// Ana programın giriş noktası.
        /// </summary>
        [STAThread]
        static void Main() {
            bool tekProgram;
            // tekProgram is false when the named mutex "Program" already exists, so a second copy
            // returns here before showing any window.
            Mutex tekProgramCalistir = new Mutex(true, "Program", out tekProgram);
            if (!tekProgram)
                return;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            dbHelper con = new dbHelper();

            bool bevDeneme = false;
            // OkuAyar gives false when the key or value is missing, so a first run goes to the
            // else branch and opens frmBaglanti.
            if (Reg.OkuAyar("AyarlarYapildi")) {
                bool vt = Lib.VT.Test(con.con());
                if (vt)
                    bevDeneme = true;
                else {
                    Msj.HataGoster(Lib.Dil.VeritabaniBaglantisiKurulamadi);

                    // Main returns after the connection form closes, so frmAyar is not opened in
                    // this run even if the connection was set up.
                    Application.Run(new frmBaglanti());
                    return;
                }
            }
            else
                Application.Run(new frmBaglanti());

            if (bevDeneme) {
                try {
                    // An exception thrown while reading settings or while frmAyar runs is caught
                    // below and shown as an error message.
                    if (AY.TopluOku())
                        Application.Run(new frmAyar());
                    else
                        Msj.UyariGoster("Ayarlar okunamadı!");
                }
                catch (Exception exc) {
                    Msj.HataGoster(exc.Message.ToString());
                }

            }

        }
    }
}
