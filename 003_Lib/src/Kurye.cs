/*
 * Sends a package order to an external courier API and records the returned order number in
 * frPaketFis. Maxijett first checks module and setting flags. It then logs in to get a bearer
 * token and a cluster address, posts the order to that cluster, and finally updates the local row.
 * The result is empty when the feature is off, starts with "Hata : " on any failure, and otherwise
 * holds a confirmation with the order number. MaxiToken and HataMesaj are the shapes of the login
 * answer and the error answer.
 */
using RestSharp;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Xml.Serialization;
using System.IO.Ports;
using System.Data.SqlClient;

namespace Lib
{
    public class Kurye
    {
        /// <summary>
        /// Login answer: token becomes the bearer credential and clusterUrl the base of the order
        /// address.
        /// </summary>
        public class MaxiToken
        {
            public string token { get; set; }
            public string clusterUrl { get; set; }
        }
        /// <summary>
        /// Error answer, used when the order response text contains errorKey; only message reaches
        /// the caller.
        /// </summary>
        public class HataMesaj
        {
            public string errorKey { get; set; }
            public string message { get; set; }

        }
        public static string Maxijett(SqlConnection con,
                                      int paketFisId,
                                      decimal tutar,
                                      string musteriAdi,
                                      string musteriTelefon,
                                      string adres,
                                      string odemeTipi,
                                      int cookingTime,
                                      string kaynak
                                      )
        {
            try
            {
                // Each guard returns an empty string before any network call, so a disabled or
                // unconfigured feature is silent rather than reported as an error.
                if (!Modul.Paket) return "";
                if (!Ayar.Maxijett) return "";
                if (string.IsNullOrEmpty(Ayar.MaxijettKullaniciAdi)) return "";
                if (string.IsNullOrEmpty(Ayar.MaxijettParola)) return "";
                if (string.IsNullOrEmpty(Ayar.MaxijettStoreId)) return "";

                var url = "https://api.maxijett.com/u/";
                if (Ayar.MaxijettTest)
                {
                    url = "https://api.uat.maxijett.com/u/";
                }
                // The body is written with single quotes and becomes double-quoted JSON through
                // the Replace call before sending.
                var bodyRequestDTO = "{'password':'" + Ayar.MaxijettParola + "','username':'" + Ayar.MaxijettKullaniciAdi + "','storeId':'" + Ayar.MaxijettStoreId + "'}";

                // This assignment is process-wide and replaces whatever protocols were enabled
                // before, for all later connections made through ServicePointManager.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                var clientLogin = new RestClient(url + "login-external");

                var request = new RestRequest(Method.POST);
                request.AddHeader("Accept", "application/json");
                request.Parameters.Clear();
                request.AddParameter("application/json", bodyRequestDTO.Replace("'", "\""), ParameterType.RequestBody);

                IRestResponse response = clientLogin.Execute(request);
                // A login answer that is not JSON throws here and ends in the catch; a JSON answer
                // without a token skips to the error return below.
                MaxiToken token = Newtonsoft.Json.JsonConvert.DeserializeObject<MaxiToken>(response.Content);

                if (token != null)
                {
                    if (!string.IsNullOrEmpty(token.token))
                    {
                        var tarih = DateTime.Now;
                        // Only odemeTipi "PAID" sends a quoted timestamp; any other value sends an
                        // unquoted JSON null. Both timestamps come from the local clock with
                        // seconds fixed at zero, so 14:05:37 becomes T14:05:00.000Z.
                        var odePaid = odemeTipi == "PAID" ? "'" + tarih.ToString("yyyy-MM-dd") + "T" + tarih.ToString("HH:mm") + ":00.000Z'" : "null";
                        var scriptToken = @"{
                                              'storeId': " + Ayar.MaxijettStoreId + @",
                                              'deliveryType': 'DELIVERY_ASAP',
                                              'paymentType': 'CASH',
                                              'price': " + Convert.ToDouble(tutar) + @",
                                              'customerFirstName': '" + musteriAdi + @"',
                                              'customerLastName': '.',
                                              'customerPhone': '" + musteriTelefon + @"',
                                              'customerEmail': 'nocustomer@nocustomer.com',
                                              'deliveryAddress1': '" + adres + @"',
                                              'deliveryAddress2': 'Silifke Mersin',
                                              'deliveryAddressNote': '.',
                                              'deliveryLatitude': 0,
                                              'deliveryLongitude': 0,
                                              'timeslotFrom': null,
                                              'timeslotTo': null,
                                              'originalCreateOn': '" + tarih.ToString("yyyy-MM-dd") + "T" + tarih.ToString("HH:mm") + @":00.000Z',
                                              'paymentDate': " + odePaid + @",
                                              'warmthType': 'HOT',
                                              'integrationOrderId': '" + paketFisId + @"',
                                              'integrationType': '" + Ayar.ProgramAdi.ToUpper() + @"',
                                              'cookingTime': " + cookingTime + @",
                                              'orderOrigin': '" + kaynak + @"'
                                            }
                                            ";


                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        // The order goes to the cluster address from the login answer, not to the
                        // login base address.
                        var client = new RestClient(token.clusterUrl + "/o/orders/external");
                        client.AddDefaultHeader("Authorization", string.Format("Bearer {0}", token.token));
                        var request1 = new RestRequest(Method.POST);
                        request1.AddHeader("Accept", "application/json");
                        request1.Parameters.Clear();
                        request1.AddParameter("application/json", scriptToken.Replace("'", "\""), ParameterType.RequestBody);
                        IRestResponse response1 = client.Execute(request1);
                        // A plain substring test: any response text containing errorKey takes the
                        // error path, and a null Content throws into the catch.
                        if (response1.Content.Contains("errorKey"))
                        {
                            var hata = Newtonsoft.Json.JsonConvert.DeserializeObject<HataMesaj>(response1.Content);
                            return "Hata : " + hata.message;
                        }
                        var mesaj = Newtonsoft.Json.JsonConvert.DeserializeObject<MaxijettResponse>(response1.Content);

                        // Runs only after the order was accepted remotely; if mesaj is null or
                        // this update throws, the catch still reports Hata although the remote
                        // order exists.
                        VT.Exec(con, string.Format("update frPaketFis set MaxijettId = {0} where FisNo = {1}", Format.Str(mesaj.orderNumber), paketFisId));

                        return "Sipariş Maxijett sistemine gönderildi " + mesaj.orderNumber;
                    }
                }
                // Reached when the login answer had no token; the raw login response text follows
                // the prefix.
                return "Hata : " + response.Content;

            }
            catch (Exception ex)
            {
                // The exception is logged with class and method name and its message is returned,
                // so callers see every failure as text rather than as an exception.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                             MethodBase.GetCurrentMethod().Name);
                return "Hata : " + ex.Message.ToString();
            }
        }


    }
}
