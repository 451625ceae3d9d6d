/*
 * Decides whether an automatic update is due for a firm. It fetches and unwraps the firm record
 * from the service, as the Apim firm calls do, and publishes any non-empty SatisUyari text to
 * Ayar.Duyuru. It then returns the firm only when Aktif, VeriAl and OtoGuncelle are all true and
 * the server version is newer than the caller's localVersiyon. Every other case, including
 * exceptions, returns null.
 */
using System;

namespace Lib
{
    public class AutoGuncelle
    {
        public static frApiFirma Firma(string dataAdi,int localVersiyon)
        {
            try
            {
                string cevirSrc =RestCek.Veri("https://api.posservis.example/api/Firma?dbAdi=" + dataAdi+"&p="+ Ayar.ProgramAdiGuncelleme);
                if (cevirSrc != "") {
                    if (!cevirSrc.StartsWith("Hata:"))
                    {
                        ApiResult sonuc = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResult>(cevirSrc);
                        if (sonuc != null)
                        {
                            if (sonuc.Status)
                            {
                                var firma = Newtonsoft.Json.JsonConvert.DeserializeObject<frApiFirma>(sonuc.Message);
                                if (firma != null)
                                {
                                    // The announcement is stored before the activity checks, so
                                    // even an inactive firm updates Ayar.Duyuru; a null or empty
                                    // text leaves the previous value untouched.
                                    if (firma.SatisUyari != null)
                                    {
                                        if (firma.SatisUyari!="")
                                        Ayar.Duyuru = firma.SatisUyari;
                                    }
                                    if (firma.Aktif)
                                    {
                                        if (firma.VeriAl)
                                        {
                                            if (firma.OtoGuncelle)
                                            {
                                                int locVer = localVersiyon;
                                                // Strictly greater: with server version 12 and local
                                                // version 12 the method returns null, and with 13 it
                                                // returns the firm.
                                                if (sonuc.SunucuVersiyon > locVer)
                                                {
                                                    // SunucuVersiyon lives on the envelope, not the
                                                    // firm, so it is copied onto the returned firm for
                                                    // the caller.
                                                    firma.SunucuVersiyonTemp = sonuc.SunucuVersiyon;
                                                    return firma;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                Log.YazTxt("AutoGuncelle firma exc : " + ex.Message.ToString());
                return null;
            }
        }
    }
}
