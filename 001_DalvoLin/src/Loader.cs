/*
 * Shows and closes DevExpress wait and splash forms through the shared SplashScreenManager.Default
 * instance. SetLoading uses Invoke to run an open or close on the thread that owns a given form,
 * so code on another thread can toggle the wait form. The Ac overloads refuse to open a second
 * wait form while one is visible, and Kapat closes whichever form is visible. Every method catches
 * exceptions, writes the message to the console and returns false instead of throwing.
 */
using DevExpress.XtraSplashScreen;
using System;
using System.Windows.Forms;
using Lib;

namespace DalvoLin
{
    public class Loader
    {
        public static bool SetLoading(bool displayLoader, Form frm)
        {
            try
            {
                if (displayLoader)
                {
                    // Invoke runs the delegate synchronously on the thread that owns frm, so the
                    // wait form is created there; if frm has no window handle yet, Invoke throws
                    // and the catch below handles it.
                    frm.Invoke(new MethodInvoker(delegate { Loader.Ac(Dil.Aciliyor, Dil.LutfenBekleyiniz); }));
                }
                else
                {
                    frm.Invoke(new MethodInvoker(delegate { Loader.Kapat(); }));
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                // On failure the close is attempted directly from the calling thread, so a
                // half-opened form is not left on screen.
                Loader.Kapat();
                return false;
            }
        }

        public static bool Ac()
        {
            try
            {
                // This guard stops a second ShowForm while a form is already showing, and the
                // caller gets false instead.
                if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                    return false;
                SplashScreenManager.ShowForm(typeof(WaitForm1));
                SplashScreenManager.Default.SetWaitFormCaption(Dil.Aciliyor);
                SplashScreenManager.Default.SetWaitFormDescription(Dil.LutfenBekleyiniz + "...");
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }

        }
        public static bool Ac(string baslik, string aciklama)
        {
            try
            {
                if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                    return false;
                SplashScreenManager.ShowForm(typeof(WaitForm1));
                SplashScreenManager.Default.SetWaitFormCaption(baslik);
                SplashScreenManager.Default.SetWaitFormDescription(aciklama + "...");
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }

        }

        public static bool SplashAc()
        {
            try
            {
                // Unlike Ac, this has no visibility check, so calling it while a form is showing
                // leaves the outcome to ShowForm, and any exception becomes false.
                SplashScreenManager.ShowForm(typeof(SplashScreen1));
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }
        }
        public static bool Kapat()
        {
            try
            {
                // Closing only when a form is visible lets callers call Kapat any number of times;
                // it still returns true when nothing was open.
                if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                    SplashScreenManager.CloseForm();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }

        }

    }
}
