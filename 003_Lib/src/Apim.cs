/*
 * Wraps calls to a remote POS service API as static methods. RaporGonder posts a report model as
 * JSON through RestSharp and returns the response body or an "Error : " text. The four firm
 * methods fetch a GET reply through RestCek.Veri, deserialize an ApiResult envelope whose Message
 * is itself a JSON string, and deserialize that string again into frApiFirma. They return the firm
 * only when the envelope's Status and the firm's Aktif are both true. No method lets an exception
 * escape: the report call turns failures into an error string and the firm calls return null.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net;
using RestSharp;

namespace Lib
{
    public class Apim
    {
        /// <summary>
        /// Returns the raw response body on success and "Error : " plus a message on a transport
        /// error or exception, so callers tell the two apart by that prefix.
        /// </summary>
        public static string RaporGonder(MobilRaporJsonModel model)
        {
            var rapor = "";
            try
            {
                Log.YazTxt("Apim RaporGonder girdi");
                // Both branches force TLS 1.2, and "7" also turns on Expect100Continue; these
                // ServicePointManager settings are process-wide and also apply to other
                // connections made later.
                var os = Genel.getOS();
                if (os == "7")
                {
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                }
                else
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                }

                var client = new RestClient("https://api.posservis.example/api/rapor/");
                var request = new RestRequest("gonder", Method.POST);
                request.RequestFormat = DataFormat.Json;
                request.AddBody(model);
                // With int.MaxValue the call has no practical time limit, so the calling thread
                // can block for as long as the server keeps the request open.
                request.Timeout = int.MaxValue;
                IRestResponse response = client.Execute(request);
                // Only a set ErrorMessage counts as failure; the HTTP status code is not checked,
                // so an error status with a body is returned like a success.
                if (response.ErrorMessage != null)
                {
                    Log.YazTxt("Apim Raporgonder response.ErrorMessage : " + response.ErrorMessage.ToString());
                    rapor = "Error : " + response.ErrorMessage;
                }
                else
                {
                    Log.YazTxt("RaporGonder content : " + response.Content);
                    rapor = response.Content;
                }
            }
            catch (Exception esx)
            {
                Log.YazTxt("Apim Raporgonder exc : " + esx.Message.ToString());
                rapor = "Error : " + esx.Message.ToString();
            }
            return rapor;
        }
        /// <summary>
        /// Returns null for an empty reply, a reply starting with "Hata:", an envelope that
        /// deserializes to null or has Status false, a null firm or an inactive firm. Callers
        /// therefore can't tell an inactive firm from a failed call.
        /// </summary>
        public static frApiFirma Firma(string dataAdi)
        {
            try
            {
                string cevirSrc = RestCek.Veri("https://api.posservis.example/api/Firma?dbAdi=" + dataAdi + "&p=" + Ayar.ProgramAdiGuncelleme);
                if (cevirSrc != "")
                {
                    // A reply starting with "Hata:" is taken as error text and never parsed as
                    // JSON.
                    if (!cevirSrc.StartsWith("Hata:"))
                    {
                        ApiResult sonuc = JsonConvert.DeserializeObject<ApiResult>(cevirSrc);
                        if (sonuc != null)
                        {
                            if (sonuc.Status)
                            {
                                // The firm is embedded as a JSON string inside ApiResult.Message,
                                // which needs this second deserialization.
                                var firma = JsonConvert.DeserializeObject<frApiFirma>(sonuc.Message);
                                if (firma != null)
                                {
                                    if (firma.Aktif)
                                    {
                                        return firma;
                                    }
                                }
                            }
                        }
                    }
                }
                return null;
            }
            catch (Exception)
            {
                // Malformed JSON and every other exception end here as null, with no log entry.
                return null;
            }
        }
        /// <summary>
        /// Same unwrapping as Firma, but it sends the SQL password and opening time, and passes
        /// ProgramAdiFirmaLogo as p. An inactive firm in a successful reply still yields null.
        /// </summary>
        public static frApiFirma FirmaEkle(string dataAdi, string sqlParola, string acilisSaati)
        {
            try
            {
                string cevirSrc = RestCek.Veri("https://api.posservis.example/api/FirmaEkle?dbAdi=" + dataAdi + "&sqlParola=" + sqlParola +"&acilisSaati=" + acilisSaati + "&p=" + Ayar.ProgramAdiFirmaLogo);
                if (cevirSrc != "")
                {
                    if (!cevirSrc.StartsWith("Hata:"))
                    {
                        ApiResult sonuc = JsonConvert.DeserializeObject<ApiResult>(cevirSrc);
                        if (sonuc != null)
                        {
                            if (sonuc.Status)
                            {
                                var firma = JsonConvert.DeserializeObject<frApiFirma>(sonuc.Message);
                                if (firma != null)
                                {
                                    if (firma.Aktif)
                                    {
                                        return firma;
                                    }
                                }
                            }
                        }
                    }
                }
                return null;
            }
            catch (Exception esx)
            {
                Log.YazTxt("Apim FirmaEkle exc : " + esx.Message.ToString());
                return null;
            }
        }
        /// <summary>
        /// Sends the durum value for the data name and returns the updated firm on the same terms
        /// as Firma. Failures are logged under the "Apim.Firma" text.
        /// </summary>
        public static frApiFirma OtomatikGuncellemeDurum(string dataAdi,string durum)
        {
            try
            {
                string cevirSrc = RestCek.Veri("https://api.posservis.example/api/OtomatikGuncelleme?dbAdi=" + dataAdi+"&durum="+ durum);
                if (cevirSrc != "")
                {
                    if (!cevirSrc.StartsWith("Hata:"))
                    {
                        ApiResult sonuc = JsonConvert.DeserializeObject<ApiResult>(cevirSrc);
                        if (sonuc != null)
                        {
                            if (sonuc.Status)
                            {
                                var firma = JsonConvert.DeserializeObject<frApiFirma>(sonuc.Message);
                                if (firma != null)
                                {
                                    if (firma.Aktif)
                                    {
                                        return firma;
                                    }
                                }
                            }
                        }
                    }
                }
                return null;
            }
            catch (Exception esx)
            {
                Log.YazTxt("Apim.Firma exc : " + esx.Message.ToString());
                return null;
            }
        }
        /// <summary>
        /// A non-null result means the server returned an active firm for this data name; null
        /// covers an unknown name, an inactive firm and any failure alike.
        /// </summary>
        public static frApiFirma DataAdiKontrol(string dataAdi)
        {
            try
            {
                string cevirSrc = RestCek.Veri("https://api.posservis.example/api/DataAdiKontrol?dbAdi=" + dataAdi);
                if (cevirSrc != "")
                {
                    if (!cevirSrc.StartsWith("Hata:"))
                    {
                        ApiResult sonuc = JsonConvert.DeserializeObject<ApiResult>(cevirSrc);
                        if (sonuc != null)
                        {
                            if (sonuc.Status)
                            {
                                var firma = JsonConvert.DeserializeObject<frApiFirma>(sonuc.Message);
                                if (firma != null)
                                {
                                    if (firma.Aktif)
                                    {
                                        return firma;
                                    }
                                }
                            }
                        }
                    }
                }
                return null;
            }
            catch (Exception esx)
            {
                Log.YazTxt("Apim.Firma exc : " + esx.Message.ToString());
                return null;
            }
        }
    }
}
