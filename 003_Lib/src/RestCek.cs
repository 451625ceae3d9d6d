using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Newtonsoft.Json;
using RestSharp;

namespace Lib
{
    /// <summary>
    /// Plain HTTP calls to the web services. A failed call gives "" or a "Hata:" text, never an
    /// exception.
    /// </summary>
    public class RestCek
    {
        public static string Veri(string url)
        {
            try
            {
                IRestResponse response = new RestClient(url).Execute(new RestRequest(Method.GET));
                if (response.ErrorMessage != null) return "";
                if (!response.IsSuccessful) return "Hata:" + (int)response.StatusCode + " " + response.StatusDescription;
                return response.Content;
            }
            catch (Exception ex)
            {
                Log.YazTxt("RestCek Veri - " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// The open tasks the service holds for this database, one description a line; "" when
        /// there are none or the service can't be reached.
        /// </summary>
        public static string GorevSor(SqlConnection con)
        {
            try
            {
                string cevap = Veri("https://api.posservis.example/api/Gorev?dbAdi=" + con.Database);
                if (cevap == "" || cevap.StartsWith("Hata:")) return "";
                ApiResult sonuc = JsonConvert.DeserializeObject<ApiResult>(cevap);
                if (sonuc == null || !sonuc.Status || string.IsNullOrEmpty(sonuc.Message)) return "";
                List<frGorev> gorevler = JsonConvert.DeserializeObject<List<frGorev>>(sonuc.Message) ?? new List<frGorev>();
                return string.Join(Environment.NewLine, gorevler.Where(u => !u.Yapildi).Select(u => u.Aciklama));
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, "RestCek", "GorevSor");
                return "";
            }
        }

        /// <summary>
        /// Sends the menu (categories, products, tables) to the QR menu service and gives back its
        /// reply text; "" when it can't be reached.
        /// </summary>
        public static string QrMenuGuncelle(MenuGuncelleModel model)
        {
            try
            {
                var request = new RestRequest("MenuGuncelle", Method.POST);
                request.RequestFormat = DataFormat.Json;
                request.AddJsonBody(model);
                IRestResponse response = new RestClient("https://api.siparis.example/Bey/").Execute(request);
                return response.ErrorMessage != null ? "" : response.Content;
            }
            catch (Exception ex)
            {
                Log.YazTxt("RestCek QrMenuGuncelle - " + ex.Message);
                return "";
            }
        }
    }
}
