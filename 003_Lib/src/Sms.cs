/*
 * Sends SMS messages through three routes and records some of them. TelefonTirasla turns a raw
 * phone string into a ten-digit number that starts with 5, and Gonder applies it before each POST
 * to the Vatan SMS JSON endpoint; GonderKasa and GonderTek also send through that endpoint. The
 * NetGSM methods build a GET URL from static Ayar settings and a recipient list, and
 * CzSmsGonderMutluCell passes a fixed recipient list to SMSPaketi. Once their checks pass, the
 * NetGSM methods write fallback header, user and password values back into Ayar, so every later
 * caller sees them. Each sending method catches failures, passes them to Log.Yzdb with its class
 * and method names, and returns false, an empty string or the exception text.
 */
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace Lib
{
    /// <summary>
    /// Holds only static sending helpers plus two nested types: VatanSnc, which Gonder and
    /// GonderTek deserialize a Vatan SMS reply into, and the CharKeyPair table.
    /// </summary>
    public class Sms
    {
        #region EskiPostaci
        /// <summary>
        /// Keeps only digits, drops one leading 9 and then one leading 0, and accepts the rest only
        /// if it is ten digits starting with 5; anything else gives "". Example: "+90 555 123 45
        /// 67" gives digits 905551234567, then 05551234567 after the 9, then 5551234567, which is
        /// returned. A null input throws at ToCharArray.
        /// </summary>
        public static string TelefonTirasla(string tel)
        {
            string cevre = "";
            // Spaces are skipped explicitly, but any other non-digit such as +, - or ( also falls
            // through without being added, so only 0 to 9 reach the result.
            foreach (char c in tel.ToCharArray(0, tel.Length))
            {
                if (c == ' ')
                {
                    continue;
                }

                if (c >= '0' && c <= '9')
                {
                    cevre += c;
                }
            }

            cevre = cevre.Trim();
            // The 9 check runs before the 0 check, so a 90 country prefix is removed in two steps;
            // a number given as 0090... keeps a leading 0 and then fails the length test.
            if (cevre.StartsWith("9")) cevre = cevre.Substring(1, cevre.Length - 1);
            if (cevre.StartsWith("0")) cevre = cevre.Substring(1, cevre.Length - 1);

            // An empty or short input reaches this test with fewer than ten digits and returns "",
            // which Gonder still places in its phones array.
            if(cevre.Length==10 && cevre.StartsWith("5"))
            {
                return cevre;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Sends msj to the two fixed numbers below using fixed SMSPaketi credentials and header;
        /// returns false only if something throws.
        /// </summary>
        public static bool CzSmsGonderMutluCell(SqlConnection con,string msj)
        {
            try
            {


                SMSPaketi SmsToplu = new SMSPaketi("SMS_USER", "SMS_PASSWORD", "ORNEKBASLIK");
                string[] Gsm =
                 { "+905550000001",
"+905550000002"};

                string Mesaj = msj;

                SmsToplu.addSMS(Mesaj, Gsm);
                // The string returned by gonder is stored but not inspected, so the method returns
                // true once the call comes back, whatever it reports.
                string SmsErr = SmsToplu.gonder();

                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Sends msj to tel plus one fixed extra number through the NetGSM GET endpoint; returns
        /// true when the HTTP response is read and false when a credential is null or an exception
        /// occurs.
        /// </summary>
        public static bool QrSiparisOnay(SqlConnection con,string msj,string tel)
        {
            try
            {

                // These fallbacks are written into the shared Ayar settings, not local copies, so
                // they stay in place for every later NetGSM call. A null setting fails the == ""
                // test, keeps its null and then fails the IsNullOrEmpty check below.
                if (Ayar.SmsNetGsmBaslik=="")Ayar.SmsNetGsmBaslik = "ORNEKFIRMA";
                if (Ayar.SmsNetGsmKullanici=="")Ayar.SmsNetGsmKullanici = "NETGSM_USERCODE";
                if (Ayar.SmsNetGsmParola == "") Ayar.SmsNetGsmParola = "NETGSM_PASSWORD";
                if (!string.IsNullOrEmpty(Ayar.SmsNetGsmBaslik))
                {
                    if (!string.IsNullOrEmpty(Ayar.SmsNetGsmKullanici))
                    {
                        if (!string.IsNullOrEmpty(Ayar.SmsNetGsmParola))
                        {
                            // gsmno takes a comma-separated list, so the extra number is appended
                            // with a comma. If tel is null, the concatenation yields
                            // ",5550000002", so the ?? below never sees null.
                            tel += ",5550000002";
                            string sonuc = string.Empty;
                            // Every value is escaped with Uri.EscapeDataString, so commas, spaces
                            // and Turkish letters in the list or message reach the query string
                            // encoded.
                            string url = string.Format("https://api.netgsm.com.tr/sms/send/get/?usercode={0}&password={1}&gsmno={2}&message={3}&msgheader={4}", Uri.EscapeDataString(Ayar.SmsNetGsmKullanici), Uri.EscapeDataString(Ayar.SmsNetGsmParola), Uri.EscapeDataString(tel ?? ""), Uri.EscapeDataString(msj ?? ""), Uri.EscapeDataString(Ayar.SmsNetGsmBaslik));
                            HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(url);
                            myRequest.AutomaticDecompression = DecompressionMethods.GZip;
                            // GetResponse throws a WebException for error status codes, which the
                            // catch turns into a logged false.
                            using (HttpWebResponse myResponse = (HttpWebResponse)myRequest.GetResponse())
                            using (Stream myStream = myResponse.GetResponseStream())
                            using (StreamReader sr = new StreamReader(myStream))
                                sonuc = sr.ReadToEnd();

                            // The response text in sonuc is not examined, so true means the
                            // request completed, not that the provider accepted it.
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Sends msj to the configured list Ayar.SmsNetGsmTelefonlar, but only when both smsNetGsm
        /// and smsNetGsmFisSilSonrasi are on; otherwise it returns false without any request.
        /// </summary>
        public static bool NetGsmFisSil(SqlConnection con, string msj)
        {
            try
            {
                if (Ayar.smsNetGsm)
                {
                    if (Ayar.smsNetGsmFisSilSonrasi)
                    {
                        // The header is read before the fallbacks below fill it. This records
                        // whether it was empty when the call began.
                        bool neyegerek=Ayar.SmsNetGsmBaslik==""?true:false;
                        if (Ayar.SmsNetGsmBaslik == "") Ayar.SmsNetGsmBaslik = "ORNEKFIRMA";
                        if (Ayar.SmsNetGsmKullanici == "") Ayar.SmsNetGsmKullanici = "NETGSM_USERCODE";
                        if (Ayar.SmsNetGsmParola == "") Ayar.SmsNetGsmParola = "NETGSM_PASSWORD";
                        if (!string.IsNullOrEmpty(Ayar.SmsNetGsmBaslik))
                        {
                            if (!string.IsNullOrEmpty(Ayar.SmsNetGsmKullanici))
                            {
                                if (!string.IsNullOrEmpty(Ayar.SmsNetGsmParola))
                                {
                                    if(!string.IsNullOrEmpty(Ayar.SmsNetGsmTelefonlar))
                                    {
                                        if (neyegerek)
                                        {
                                            // This appends to the shared Ayar list, so the extra
                                            // number stays in it. Example: the first call with an
                                            // empty header turns "5321112233" into
                                            // "5321112233,5550000002"; later calls see the filled
                                            // header and append nothing more.
                                            Ayar.SmsNetGsmTelefonlar += ",5550000002";
                                        }
                                        string sonuc = string.Empty;
                                        // The recipients come from Ayar.SmsNetGsmTelefonlar, not
                                        // from a parameter, and an empty list returned false just
                                        // above.
                                        string url = string.Format("https://api.netgsm.com.tr/sms/send/get/?usercode={0}&password={1}&gsmno={2}&message={3}&msgheader={4}", Uri.EscapeDataString(Ayar.SmsNetGsmKullanici), Uri.EscapeDataString(Ayar.SmsNetGsmParola), Uri.EscapeDataString(Ayar.SmsNetGsmTelefonlar), Uri.EscapeDataString(msj ?? ""), Uri.EscapeDataString(Ayar.SmsNetGsmBaslik));
                                        HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(url);
                                        myRequest.AutomaticDecompression = DecompressionMethods.GZip;
                                        using (HttpWebResponse myResponse = (HttpWebResponse)myRequest.GetResponse())
                                        using (Stream myStream = myResponse.GetResponseStream())
                                        using (StreamReader sr = new StreamReader(myStream))
                                            sonuc = sr.ReadToEnd();

                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Follows the same steps as NetGsmFisSil, with the same two flags, the same one-time extra
        /// number and the same return rules.
        /// </summary>
        public static bool NetGsmFisSil2(SqlConnection con, string msj)
        {
            try
            {
                if (Ayar.smsNetGsm)
                {
                    if (Ayar.smsNetGsmFisSilSonrasi)
                    {

                        bool neyegerek = Ayar.SmsNetGsmBaslik == "" ? true : false;
                        if (Ayar.SmsNetGsmBaslik == "") Ayar.SmsNetGsmBaslik = "ORNEKFIRMA";
                        if (Ayar.SmsNetGsmKullanici == "") Ayar.SmsNetGsmKullanici = "NETGSM_USERCODE";
                        if (Ayar.SmsNetGsmParola == "") Ayar.SmsNetGsmParola = "NETGSM_PASSWORD";
                        if (!string.IsNullOrEmpty(Ayar.SmsNetGsmBaslik))
                        {
                            if (!string.IsNullOrEmpty(Ayar.SmsNetGsmKullanici))
                            {
                                if (!string.IsNullOrEmpty(Ayar.SmsNetGsmParola))
                                {
                                    if (!string.IsNullOrEmpty(Ayar.SmsNetGsmTelefonlar))
                                    {
                                        if (neyegerek)
                                        {
                                            Ayar.SmsNetGsmTelefonlar += ",5550000002";
                                        }
                                        string sonuc = string.Empty;
                                        string url = string.Format("https://api.netgsm.com.tr/sms/send/get/?usercode={0}&password={1}&gsmno={2}&message={3}&msgheader={4}", Uri.EscapeDataString(Ayar.SmsNetGsmKullanici), Uri.EscapeDataString(Ayar.SmsNetGsmParola), Uri.EscapeDataString(Ayar.SmsNetGsmTelefonlar), Uri.EscapeDataString(msj ?? ""), Uri.EscapeDataString(Ayar.SmsNetGsmBaslik));
                                        HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(url);
                                        myRequest.AutomaticDecompression = DecompressionMethods.GZip;
                                        using (HttpWebResponse myResponse = (HttpWebResponse)myRequest.GetResponse())
                                        using (Stream myStream = myResponse.GetResponseStream())
                                        using (StreamReader sr = new StreamReader(myStream))
                                            sonuc = sr.ReadToEnd();

                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Sends msj to Ayar.SmsNetGsmTelefonlar under the same two flags as NetGsmFisSil, but
        /// never appends the extra number.
        /// </summary>
        public static bool NetGsmSatisSonrasi(SqlConnection con, string msj)
        {
            try
            {

                if (Ayar.smsNetGsm)
                {
                    // The second gate is smsNetGsmFisSilSonrasi, the same flag the two
                    // NetGsmFisSil methods check, so turning it off stops this method too.
                    if (Ayar.smsNetGsmFisSilSonrasi)
                    {
                        if (Ayar.SmsNetGsmBaslik == "") Ayar.SmsNetGsmBaslik = "ORNEKFIRMA";
                        if (Ayar.SmsNetGsmKullanici == "") Ayar.SmsNetGsmKullanici = "NETGSM_USERCODE";
                        if (Ayar.SmsNetGsmParola == "") Ayar.SmsNetGsmParola = "NETGSM_PASSWORD";
                        if (!string.IsNullOrEmpty(Ayar.SmsNetGsmBaslik))
                        {
                            if (!string.IsNullOrEmpty(Ayar.SmsNetGsmKullanici))
                            {
                                if (!string.IsNullOrEmpty(Ayar.SmsNetGsmParola))
                                {
                                    if (!string.IsNullOrEmpty(Ayar.SmsNetGsmTelefonlar))
                                    {
                                        string sonuc = string.Empty;
                                        string url = string.Format("https://api.netgsm.com.tr/sms/send/get/?usercode={0}&password={1}&gsmno={2}&message={3}&msgheader={4}", Uri.EscapeDataString(Ayar.SmsNetGsmKullanici), Uri.EscapeDataString(Ayar.SmsNetGsmParola), Uri.EscapeDataString(Ayar.SmsNetGsmTelefonlar), Uri.EscapeDataString(msj ?? ""), Uri.EscapeDataString(Ayar.SmsNetGsmBaslik));
                                        HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(url);
                                        myRequest.AutomaticDecompression = DecompressionMethods.GZip;
                                        using (HttpWebResponse myResponse = (HttpWebResponse)myRequest.GetResponse())
                                        using (Stream myStream = myResponse.GetResponseStream())
                                        using (StreamReader sr = new StreamReader(myStream))
                                            sonuc = sr.ReadToEnd();

                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Sends metinKasa to teller through Gonder with Ayar.VatanSmsAyarim and returns Gonder's
        /// result only when it starts with "OK"; every other outcome gives "".
        /// </summary>
        public static string GonderKasa(SqlConnection con, frCari cari, decimal tutar, string aciklama, int cariId, List<string> teller, string metinKasa)
        {
            try
            {
                if (Ayar.SmsVatan)
                {
                    // A null metinKasa passes this test and then throws at Contains, which the
                    // catch turns into "".
                    if (metinKasa != "")
                    {
                        if (teller != null)
                        {
                            if (teller.Count > 0)
                            {
                                if (tutar > 0)
                                {
                                    // A text containing '#' is never sent, and the method returns
                                    // "" for it.
                                    if (!metinKasa.Contains("#"))
                                    {
                                        string sonuc = Gonder(con, Ayar.VatanSmsAyarim, metinKasa, cariId, teller);
                                        // Gonder returns the exception text when it fails, so a
                                        // failure never starts with "OK" and becomes "" here.
                                        if (sonuc.StartsWith("OK"))
                                        {
                                            Log.YazTxt(metinKasa);
                                            return sonuc;
                                        }

                                    }
                                }

                            }
                        }
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return "";
            }
        }

        /// <summary>
        /// Adds the legal notice, then posts one request per phone in teller and logs each accepted
        /// send. Returns "OK" if at least one phone was accepted, "" if none were, and the
        /// exception text if anything throws.
        /// </summary>
        public static string Gonder(SqlConnection con, VatanSmsAyar ayar, string metin, int cariId, List<string> teller)
        {
            try
            {
                string sonuc = "";


                // The notice is appended before the checks below, so metin is never "" at that
                // test, and the sent and logged text always ends with it.
                metin = metin + " " + Ayar.smsYasalUyari;

                if (Ayar.SmsVatan)
                {
                    if (metin != "")
                    {

                        string myMessage = metin;
                        // A null teller throws here and comes back as the exception text. An empty
                        // list sends nothing and returns "".
                        foreach (string tel in teller)
                        {
                            // Numbers that fail normalization become "" and are still posted.
                            string cepNo = TelefonTirasla(tel);

                            // A new client and request are built for each phone, so each number
                            // becomes a separate send with its own reply id.
                            var client = new RestClient("https://api.vatansms.net/api/v1/1toN");
                            // In the RestSharp version used here, a Timeout of -1 is passed to the
                            // client without a fixed limit, so a slow endpoint can hold this loop
                            // at this number.
                            client.Timeout = -1;
                            var request = new RestRequest(Method.POST);
                            request.AddHeader("Content-Type", "application/json");
                            var body = JsonConvert.SerializeObject(new
                            {
                                api_id = ayar.KullaniciAdi,
                                api_key = ayar.Sifre,
                                sender = ayar.Orjinator,
                                message_type = "turkce",
                                message = metin,
                                message_content_type = "bilgi",
                                phones = new[] { cepNo }
                            });
                            request.AddParameter("application/json", body, ParameterType.RequestBody);
                            // Execute does not throw for HTTP error codes; the outcome is judged
                            // only from the response body below.
                            IRestResponse response = client.Execute(request);


                            // Success means only that the body contains the text "success"
                            // anywhere. A null Content throws here and ends the whole loop through
                            // the catch.
                            if (response.Content.Contains("success"))
                            {
                                // The reply id becomes SmsKimlik; a reply that does not match
                                // VatanSnc, or an id that does not fit an int, throws and ends the
                                // loop.
                                VatanSnc snc = JsonConvert.DeserializeObject<VatanSnc>(response.Content);

                                // sonuc is never reset, so one accepted number keeps "OK" even if
                                // later numbers fail.
                                sonuc = "OK";
                                frSmsLog smsLog = new frSmsLog();
                                smsLog.CariId = cariId;
                                smsLog.Iletildi = false;
                                // Iletildi starts false because this records the send, not a
                                // delivery. Login.KullaniciId is cast to int, so the current
                                // login's id must fit an int.
                                smsLog.KullaniciId = (int)Login.KullaniciId;
                                smsLog.Mesaj = myMessage;
                                smsLog.SmsKimlik = snc.id.ToString();
                                smsLog.Tarih = DateTime.Now;
                                smsLog.Telefon = cepNo;

                                EU.SmsLog(con, smsLog);
                                Log.YazTxt(cepNo + " " + myMessage + " sms gönderildi. CariId:" + cariId + ", KullanıcıId:" + Login.KullaniciId);
                            }
                        }
                    }
                }
                // "" here means either that SmsVatan was off or that no response body contained
                // "success".
                return sonuc;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                // The exception message is returned where a result string is expected, so callers
                // must not treat every non-empty result as success.
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Posts metin once to tel through the same endpoint as Gonder, with three differences: the
        /// legal notice is not added, tel is not normalized, and the log entry is marked
        /// Bilgilendirme.
        /// </summary>
        public static string GonderTek(SqlConnection con, VatanSmsAyar ayar, string metin, int cariId, string tel)
        {
            try
            {
                string sonuc = "";


                if (Ayar.SmsVatan)
                {
                    // Unlike in Gonder, this test sees the caller's text unchanged, so "" returns
                    // "" without a request; a null metin still reaches the request.
                    if (metin != "")
                    {
                        string myMessage = metin;

                        var client = new RestClient("https://api.vatansms.net/api/v1/1toN");
                        client.Timeout = -1;
                        var request = new RestRequest(Method.POST);
                        request.AddHeader("Content-Type", "application/json");
                        var body = JsonConvert.SerializeObject(new
                        {
                            api_id = ayar.KullaniciAdi,
                            api_key = ayar.Sifre,
                            sender = ayar.Orjinator,
                            message_type = "turkce",
                            message = metin,
                            message_content_type = "bilgi",
                            phones = new[] { tel }
                        });
                        request.AddParameter("application/json", body, ParameterType.RequestBody);
                        IRestResponse response = client.Execute(request);


                        if (response.Content.Contains("success"))
                        {
                            VatanSnc snc = JsonConvert.DeserializeObject<VatanSnc>(response.Content);

                            sonuc = "OK";
                            frSmsLog smsLog = new frSmsLog();
                            smsLog.CariId = cariId;
                            smsLog.Iletildi = false;
                            smsLog.KullaniciId = (int)Login.KullaniciId;
                            smsLog.Mesaj = myMessage;
                            smsLog.SmsKimlik = snc.id.ToString();
                            smsLog.Tarih = DateTime.Now;
                            // The log stores tel exactly as given, not the ten-digit form that
                            // Gonder stores.
                            smsLog.Telefon = tel;
                            smsLog.Tipi = "Bilgilendirme";

                            EU.SmsLog(con, smsLog);
                            Log.YazTxt(tel + " " + metin + " bilgilendirme sms gönderildi. CariId:" + cariId + ", KullanıcıId:" + Login.KullaniciId);
                        }
                    }
                }
                return sonuc;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return ex.Message.ToString();
            }
        }

        #endregion
        /// <summary>
        /// Holds the JSON reply of the Vatan SMS endpoint. Newtonsoft matches these names without
        /// regard to case by default, and this file reads only id from it.
        /// </summary>
        public class VatanSnc
        {
            /// <summary>
            /// Copied into frSmsLog.SmsKimlik as text. A value outside the int range makes
            /// deserialization throw.
            /// </summary>
            public int id { get; set; }
            public string status { get; set; }
            public int quantity { get; set; }
            public string description { get; set; }
            public int numberCount { get; set; }
            public int amount { get; set; }
        }

        #region TRÇşÖ
        /// <summary>
        /// Pairs a character string with a code token of the form |NN|. Char is a string, so an
        /// entry may hold more than one character.
        /// </summary>
        public class CharKeyPair
        {
            public string Char { get; set; }
            public string Code { get; set; }

            /// <summary>
            /// Builds a new list on every call, so callers can change their copy without affecting
            /// others; entries keep the order in which they are added.
            /// </summary>
            public static List<CharKeyPair> CharKeyPairs()
            {
                try
                {
                    List<CharKeyPair> charKeyPairs = new List<CharKeyPair>();
                    // The first group pairs symbols with their codes.
                    charKeyPairs.Add(new CharKeyPair { Char = "@", Code = "|01|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "£", Code = "|02|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "$", Code = "|03|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "€", Code = "|05|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "_", Code = "|14|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "!", Code = "|26|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "'", Code = "|27|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "#", Code = "|28|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "%", Code = "|30|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "&", Code = "|31|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "(", Code = "|33|" });
                    charKeyPairs.Add(new CharKeyPair { Char = ")", Code = "|34|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "*", Code = "|35|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "+", Code = "|36|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "-", Code = "|38|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "/", Code = "|39|" });
                    charKeyPairs.Add(new CharKeyPair { Char = ":", Code = "|40|" });
                    charKeyPairs.Add(new CharKeyPair { Char = ";", Code = "|41|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "<", Code = "|42|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "=", Code = "|43|" });
                    charKeyPairs.Add(new CharKeyPair { Char = ">", Code = "|44|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "?", Code = "|45|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "{", Code = "|46|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "}", Code = "|47|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "~", Code = "|49|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "^", Code = "|51|" });

                    // Turkish lower-case letters come first, then the upper-case ones. Dotted
                    // lower-case i has no entry, unlike dotless ı.
                    charKeyPairs.Add(new CharKeyPair { Char = "ö", Code = "|62|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "ü", Code = "|63|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "ç", Code = "|64|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "ş", Code = "|65|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "ğ", Code = "|66|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "ı", Code = "|67|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "Ö", Code = "|68|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "Ü", Code = "|69|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "Ç", Code = "|70|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "Ş", Code = "|71|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "İ", Code = "|72|" });
                    charKeyPairs.Add(new CharKeyPair { Char = "Ğ", Code = "|73|" });

                    // This Char is the two-character string slash plus n, so only that exact pair
                    // in a text would match it.
                    charKeyPairs.Add(new CharKeyPair { Char = "/n", Code = "|61|" });



                    // The list holds 39 entries, and no two entries share a Char or a Code.
                    return charKeyPairs;
                }
                catch (Exception)
                {
                    throw;
                }

            }
        }
        #endregion
    }
}
