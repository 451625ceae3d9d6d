/*
 * Takes a database backup through AutoYedek.Baslat and uploads it with Ftp.Bas, once Apim.Firma
 * returns a company record for the connection's database name. YedekAl runs only when the data
 * source begins with ".", the local server, and YedekSor only in the hours 14, 21, 23 and 02. Both
 * return true once a company is found, even if no upload happened, and log and return false on
 * exceptions.
 */
using System;

namespace Lib
{
    public class Yedek
    {
        public static bool YedekAl(System.Data.SqlClient.SqlConnection con)
        {
            try
            {
                if (con.DataSource.StartsWith("."))
                {
                    frApiFirma firma = Apim.Firma(con.Database);
                    if (firma != null)
                    {
                        string sonuc = AutoYedek.Baslat(con);

                        // An empty result from AutoYedek.Baslat skips the upload; otherwise the
                        // result and company Id go to Ftp.Bas and the upload result is logged.
                        if (sonuc != "")
                        {
                            string sonucFtp = Ftp.Bas(sonuc, firma.Id);
                            Log.YazTxt("Ftp Sonuç : " + sonucFtp);
                        }

                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Log.YazTxt("YedekAl exc : " + ex.Message.ToString());
                return false;
            }
        }




        public static bool YedekSor(System.Data.SqlClient.SqlConnection con)
        {
            try
            {
                // "HH" is the two-digit 24-hour clock, so 2 at night matches "02" and 2 in the
                // afternoon matches "14"; every call within those hours starts a backup, with no
                // check here against repeated runs.
                if ((DateTime.Now.ToString("HH") == "14" || DateTime.Now.ToString("HH") == "21" || DateTime.Now.ToString("HH") == "23" || DateTime.Now.ToString("HH") == "02"))
                {
                        frApiFirma firma = Apim.Firma(con.Database);
                        if (firma != null)
                        {
                            string sonuc = AutoYedek.Baslat(con);

                            if (sonuc != "")
                            {
                                string sonucFtp = Ftp.Bas(sonuc, firma.Id);
                                Log.YazTxt("Ftp Sonuç : " + sonucFtp);
                            }

                            return true;
                        }
                }

                return false;
            }
            catch (Exception ex)
            {
                Log.YazTxt("YedekSor exc : " + ex.Message.ToString());
                return false;
            }
        }

    }    
}
