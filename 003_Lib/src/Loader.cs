/*
 * Opens and closes DevExpress wait and splash forms through the static SplashScreenManager, and
 * returns false on any failure instead of throwing. SetLoading uses the given form's Invoke to run
 * Ac or Kapat on that form's UI thread. The Ac overloads show WaitForm1 only when no splash form
 * is visible yet, then set its caption and description. SplashAc shows SplashScreen1 without that
 * check. All of them share SplashScreenManager.Default, so Kapat closes whichever form Ac or
 * SplashAc left open.
 */
using DevExpress.Utils;
using DevExpress.XtraSplashScreen;
using System;
using System.Windows.Forms;

namespace Lib
{
    public class Loader
    {
        public static bool SetLoading(bool displayLoader, Form frm)
        {
            try
            {
                if (displayLoader)
                {
                    // Invoke blocks until the lambda has run on the thread that owns frm, so true
                    // is only returned after the open or close attempt has finished.
                    frm.Invoke((MethodInvoker)(() =>
                    {
                        // Ac's result is ignored here, so SetLoading still returns true when a
                        // wait form was already visible.
                        Ac(Dil.Aciliyor, Dil.LutfenBekleyiniz);
                    }));
                }
                else
                {
                    frm.Invoke((MethodInvoker)(() =>
                    {
                        Kapat();
                    }));
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                // If the marshalled call threw, closing is still tried directly on this thread
                // before false is reported.
                Kapat();
                return false;
            }
            
        }
        public static bool Ac()
        {
            try
            {
                // Default is null until a form has been shown. If a form is already visible, a
                // second call leaves it as it is and reports false.
                if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                {
                    //Loading Açıksa Yeniden Açmaz
                    return false;
                }
                else
                {
                    SplashScreenManager.ShowForm(typeof(WaitForm1));
                    SplashScreenManager.Default.SetWaitFormCaption(Dil.Aciliyor);
                    SplashScreenManager.Default.SetWaitFormDescription(Dil.LutfenBekleyiniz + "...");
                    return true;
                }
               
               
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());   
                return false;
            }

        }
        /// <summary>
        /// Works like Ac() but takes the texts from the caller; aciklama "Saving" is shown as
        /// "Saving...".
        /// </summary>
        public static bool Ac(string baslik, string aciklama)
        {
            try
            {
                if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                {
                    //Loading Açıksa Yeniden Açmaz
                    return false;
                }
                else
                {
                    SplashScreenManager.ShowForm(typeof(WaitForm1));
                    SplashScreenManager.Default.SetWaitFormCaption(baslik);
                    SplashScreenManager.Default.SetWaitFormDescription(aciklama + "...");
                    return true;
                }

               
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
                // Returns true whether or not a form was open, so repeated calls also report true.
                if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.CloseForm();
                }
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
