/*
 * Calls a remote HTTP API through RestSharp. TarihOnline fetches a JSON answer and TarihOnayla
 * unwraps it through ApiResult; Bas uploads a local file together with a company id as a multipart
 * POST. Before each request the process-wide ServicePointManager is switched to TLS 1.2, and
 * Genel.getOS decides whether Expect100Continue is also set. Every outcome, errors included, comes
 * back as a string: the server body, an API message, a fixed message or empty text.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace Lib
{
    public class Ftp
    {
        /// <summary>
        /// Private; TarihOnayla is its caller here. Any exception becomes an empty string, which
        /// TarihOnayla treats as no answer.
        /// </summary>
        private static string TarihOnline()
        {
            try
            {
                String x = Genel.getOS();

                // The assignment replaces the whole SecurityProtocol value for every later request
                // in the process, not just this one; only a getOS result of "7" also turns on
                // Expect100Continue.
                if (x == "7")
                { 
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                }
                else
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                }

                string URL = "https://api.backoffice.example/api/TarihOnlineCek";
                RestClient client = new RestClient(URL);
                RestRequest request = new RestRequest(Method.GET);

                request.AddHeader("Accept", "application/json");
                request.Parameters.Clear();

                // Only the body text is returned; the HTTP status code is not examined.
                IRestResponse response = client.Execute(request);
                return response.Content;
            }
            catch (Exception)
            {
                return "";
            }
        }
        public static string TarihOnayla()
        {
            try
            {
                String sonuc = Ftp.TarihOnline();

                // The API's Message is returned only when the body parses to an ApiResult whose
                // Status is true. A false Status or a null result returns the raw JSON, and JSON
                // that fails to parse reaches the catch as empty text, so callers get the message,
                // the raw body or an empty string.
                if (sonuc != "")
                {
                    ApiResult api = JsonConvert.DeserializeObject<ApiResult>(sonuc);
                    if (api != null)
                    {
                        if (api.Status)
                        {
                            return api.Message;
                        }
                    }
                }
                return sonuc;
            }
            catch (Exception)
            {
                return "";
            }
        }
        public static string Bas(string yol, int firmaId)
        {
            try
            {
                Log.YazTxt("Ftp Bas İşlemleri Başladı");
                // An empty path and a non-positive firmaId are reported as fixed message strings
                // rather than exceptions, so callers can tell outcomes apart only by the returned
                // text.
                if (yol == "")
                {
                    return "Yol Boştu";
                }
                if (firmaId > 0)
                {
                    String x = Genel.getOS();

                    if (x == "7")
                    {
                        ServicePointManager.Expect100Continue = true;
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    }
                    else
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    }

                    string URL = "https://api.backoffice.example/Api/";
                    RestClient client = new RestClient(URL);
                    RestRequest request = new RestRequest("YedekBas", Method.POST);

                    // The multipart field is named after the file name without its extension, and
                    // the company id travels beside it as a form parameter.
                    request.AddFile(Path.GetFileNameWithoutExtension(yol), yol);
                    request.AddParameter("FirmaId", firmaId.ToString());

                    IRestResponse response = client.Execute(request);
                    return response.Content;
                }
                else
                {
                    return "Firma İzinlerinde Hata Vardı";
                }
            }
            catch (Exception ex)
            {
                // Exceptions become text prefixed with 'Hata : ' instead of being rethrown.
                return "Hata : " + ex.Message.ToString();
            }
        }


    }
}
