/*
 * Entry point that decides which first window to run. It sets the thread culture to Turkish and
 * checks the licence, then runs the licence form, the connection form or the login form. Which one
 * depends on whether the licence passes, whether the registry says setup is done and whether a
 * test query against the database succeeds. After a successful connection it loads settings with
 * AY.TopluOku and may start an external updater instead of logging in. Errors are shown through
 * Msj.HataGoster, which also closes the wait form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Net.NetworkInformation;
using iTuner;
using System.Data.SqlClient;
using Dapper;
using Lib;
namespace DalvoLin
{
    static class Program
    {
        [System.STAThread]
        static void Main()
        {
            try
            {
                Ayar.Versiyon = 241214231;

                // Both cultures are set before any form is created, so number and date formatting
                // and resource lookup follow tr-TR.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("tr-TR");
                bool lisansKontrol = Lisans.Kontrol();
                if (!lisansKontrol)
                {
                    // When the licence check fails, the licence form runs without visual styles or
                    // skins, because those are set up only in the else branch.
                    Application.Run(new frmLisans());
                }
                else
                {
                    Application.EnableVisualStyles();
                    DevExpress.UserSkins.BonusSkins.Register();
                    DevExpress.Skins.SkinManager.EnableFormSkins();

                    DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle("DevExpress Style");


                    // This must be called before the first window is created, which is why it
                    // comes before every Application.Run below.
                    Application.SetCompatibleTextRenderingDefault(false);

                    dbHelper dt = new dbHelper();
                    bool baglaniyorMu = false;

                    if (Reg.OkuAyar("AyarlarYapildi"))
                    {
                        try
                        {
                            using (SqlConnection connection = dt.con())
                            {
                                // A query on frKullanici serves as the connection test; its result
                                // is discarded, and only a successful run sets baglaniyorMu.
                                connection.Execute("select * from frKullanici");
                                baglaniyorMu = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A message containing the TCP provider text chooses between two
                            // messages: a data source starting with "." is treated as a local
                            // server, anything else as a remote host.
                            if (ex.Message.Contains("TCP Provid"))
                            {
                                if (dt.con().DataSource.StartsWith("."))
                                {
                                    Msj.HataGoster("Veritabanı bağlantısı sağlanamadı. Bilgisayarınızı yeniden başlatıp tekrar deneyiniz. Sorun devam ederse müşteri hizmetlerini arayınız. " + Devex.MusteriHizmetleri);
                                }
                                else
                                {
                                    Msj.HataGoster("Ana bilgisayarınız kapalı veya interneti kopmuş olabilir. Yeniden başlatmanız gerekebilir. Sorun devam ederse müşteri hizmetlerini arayınız. " + Devex.MusteriHizmetleri);
                                }
                            }
                            else
                            {
                                Msj.HataGoster(Dil.VeritabaniBaglantisiKurulamadi + "\r\n" +
                                    ex.Message.ToString());
                            }
                            // After the error, the connection form runs and Main returns, so no
                            // login follows in this run.
                            Application.Run(new frmBaglanti());
                            return;
                        }
                    }
                    else
                    {
                        // Setup is not done yet, so the connection form runs and baglaniyorMu
                        // stays false; when that form closes, the block below is skipped.
                        Application.Run(new frmBaglanti());
                    }
                    if (baglaniyorMu)
                    {
                        try
                        {
                            Loader.Ac("Açılıyor...", "Lütfen Bekleyiniz...");


                            

                            AY.TopluOku();
                            // An AcDelay of "0" continues startup. Any other non-empty value is
                            // shown as a warning and startup ends without a login form. Null or
                            // empty does neither.
                            if (Ayar.AcDelay!="0")
                            {
                                if (!string.IsNullOrEmpty(Ayar.AcDelay))
                                {
                                    DalvoLin.Msj.UyariGoster(Ayar.AcDelay);
                                }
                            }
                            else
                            {
                                bool guncelleHazir = false;

                                if (NetworkStatus.IsAvailable)
                                {
                                }

                                // A non-null result counts as an available update: the firm id and
                                // server version are saved to the registry, the wait form is
                                // closed and EPUpdater.exe in the startup folder is launched.
                                Lib.frApiFirma firmaGuncelleme = Lib.AutoGuncelle.Firma(dt.con().Database, Reg.OkuVersion());
                                
                                
                                if (firmaGuncelleme != null)
                                {
                                    Lib.Log.YazTxt("guncelleme geldi : " + firmaGuncelleme.SunucuVersiyonTemp.ToString());

                                    Reg.Kaydet("FirmaId", firmaGuncelleme.Id.ToString());
                                    Reg.Kaydet("SV", firmaGuncelleme.SunucuVersiyonTemp.ToString());
                                    guncelleHazir = true;
                                    Loader.Kapat();
                                    Lib.Log.YazTxt(firmaGuncelleme.Id+" - "+ firmaGuncelleme.SqlData+" : update starting");
                                    System.Diagnostics.Process.Start(Application.StartupPath + @"\EPUpdater.exe");
                                }
                                if (!guncelleHazir)
                                {
                                    // On the first day of the month, from hour 6 to hour 14, the
                                    // login form opens only if Lisans.TarihOnayla returns true. At
                                    // 05:30 the hour is 5, which fails Hour > 5, so the login
                                    // opens directly.
                                    if (DateTime.Today.Day == 1 && DateTime.Now.Hour > 5 && DateTime.Now.Hour < 15)
                                    {
                                        bool islemTamam = Lisans.TarihOnayla();
                                        if (islemTamam)
                                        {
                                            Application.Run(new frmLogin());
                                        }
                                    }
                                    else
                                    {
                                        Application.Run(new frmLogin());
                                    }
                                }
                                else
                                {
                                    // When the updater was started, no message loop is running
                                    // here, so Main then ends.
                                    Application.Exit();
                                }
                                
                            }
                            
                        }
                        catch (Exception ex)
                        {
                            Msj.HataGoster(ex.Message.ToString());
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Msj.HataGoster(ex.Message.ToString());
            }

        }
    }
}
