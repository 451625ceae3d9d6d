/*
 * Backs up the connected SQL Server database to a zip file. Baslat runs the steps in order: create
 * a folder under C:\ named by ProgramAdi plus "Yedek" with a timestamp subfolder, write the .bak
 * there, zip the folder beside itself and delete the unzipped folder. It returns the zip path, or
 * "" when folder creation, zipping or anything else fails.
 */
using System;
using System.Linq;
using System.IO;
using System.IO.Compression;
using Dapper;
using System.Data.SqlClient;

namespace Lib
{
    public class AutoYedek
    {
        public static string Baslat(SqlConnection con)
        {
            try
            {
                string yol = KlasorOlustur();
                if (yol == "")
                {
                    return "";
                }
                string sonuc = Yedekle(yol,con);
                string zipYol = Ziple(yol);
                if (zipYol == "")
                {
                    return "";
                }
                // The zip path is returned even when this delete fails; EskiSil only logs that
                // case.
                EskiSil(yol);
                return zipYol;
            }
            catch (Exception ex)
            {
                Log.YazTxt("Yedekleme Başlat Hata : " + ex.Message);
                return "";
            }
        }
        /// <summary>
        /// Makes sure the root backup folder exists and returns its path, or "" if it can't be
        /// created.
        /// </summary>
        public static string KlasorKontrol()
        {
            try
            {
                string path = @"C:\" + Ayar.ProgramAdi + "Yedek";
                if (!Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(@"C:\" + Ayar.ProgramAdi + "Yedek");
                }
                return path;
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// The result of KlasorKontrol is ignored; CreateDirectory builds missing parent folders
        /// anyway. The 14-digit timestamp has one-second resolution, so two runs within the same
        /// second share one folder, and the second run's zip then fails because the archive already
        /// exists.
        /// </summary>
        public static string KlasorOlustur()
        {
            try
            {
                KlasorKontrol();
                string zaman = DateTime.Now.ToString("yyyyMMddHHmmss");
                System.IO.Directory.CreateDirectory(@"C:\" + Ayar.ProgramAdi + @"Yedek\" + zaman);
                return @"C:\" + Ayar.ProgramAdi + @"Yedek\" + zaman;
            }
            catch (Exception esx)
            {
                Log.YazTxt("Klasör Oluşturulurken Hata : " + esx.Message);
                return "";
            }
        }
        private static string Ziple(string dosyaYolu)
        {
            try
            {
                // The archive sits next to the folder with ".zip" added; if that file already
                // exists, this throws and the method returns "".
                ZipFile.CreateFromDirectory(dosyaYolu, dosyaYolu + ".zip");
                return dosyaYolu + ".zip";
            }
            catch (Exception es)
            {
                Log.YazTxt("Klasör Ziplenirken Hata : " + es.Message);
                return "";
            }
        }
        private static bool EskiSil(string dosyaYolu)
        {
            try
            {
                // Recursive delete, so the .bak inside is removed and only the zip remains.
                Directory.Delete(dosyaYolu, true);
                return true;
            }
            catch (Exception es)
            {
                Log.YazTxt("Eski Klasör Silinirken Hata : " + es.Message);
                return false;
            }
        }
        /// <summary>
        /// Returns a Turkish status text instead of throwing. The backup file is named after the
        /// connection's database plus a timestamp and is placed inside yol.
        /// </summary>
        public static string Yedekle(string yol, SqlConnection con)
        {
            try
            {
                string veritabaniAdi = con.Database;
                var query = "BACKUP DATABASE @veritabani TO DISK = @dosya";
                var dosya = yol + "\\\\" + veritabaniAdi + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak";
                var dt = con.Execute(query, new { veritabani = veritabaniAdi, dosya = dosya });
                return "Yedek Alındı";
            }
            catch (Exception ex)
            {
                // The failure is recognised only by this substring of the exception message; it is
                // the case where SQL Server cannot write to the chosen path.
                if (ex.Message.Contains("Cannot open backup device"))
                {
                    Log.YazTxt("Hata : " + ex.Message.ToString());
                    return "Lütfen farklı bir lokasyon seçip tekrar deneyiniz!";
                }
                else
                {
                    Log.YazTxt("Hata : " + ex.Message.ToString());
                    return "Bir hata oluştu : " + ex.Message.ToString();
                }
            }
        }

        
    }
}
