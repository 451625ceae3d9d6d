/*
 * Talks to the BKTS web service over HTTP, using connection settings kept on Ayar. GetToken posts
 * the configured user name and password to the Token endpoint and stores the bearer token on
 * Ayar.BktsToken. Every request made later in this class reads its Authorization header from that
 * field, so GetToken has to succeed before the others can. Small lookups resolve the account name,
 * a company name for a GLN and a product name for a GTIN. GelenBildirimList pulls received
 * transaction headers and their detail lines, and AlisBildirimi turns a stored notification back
 * into a purchase-acceptance document and PUTs it. Failures are logged through Log.Yzdb and
 * returned as "", an empty list or a JsonTypeResult with Result false, so callers must check
 * results rather than catch exceptions.
 */
using Dapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Lib
{
    /// <summary>
    /// Holds no state of its own; every setting, the token and the cached company name live on
    /// Ayar, so calls from anywhere share them.
    /// </summary>
    public class BKTS
    {
        /// <summary>
        /// Sends a form-encoded password grant and returns the access_token from the JSON reply,
        /// also caching it on Ayar.BktsToken. An empty token, a non-JSON body or a reply without
        /// access_token gives "". A missing key makes the indexer yield null, its ToString throws,
        /// and the catch logs the error.
        /// </summary>
        public static string GetToken(SqlConnection con)
        {
            try
            {
                #region HTTP POST Client

                var param = new List<KeyValuePair<string, string>>();
                param.Add(new KeyValuePair<string, string>("grant_type", "password"));
                param.Add(new KeyValuePair<string, string>("username", Ayar.BktsKullaniciAdi));
                param.Add(new KeyValuePair<string, string>("Password", Ayar.BktsParola));

                FormUrlEncodedContent content = new FormUrlEncodedContent(param);

                using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient())
                {
                    // Blocking on .Result keeps the method synchronous. A faulted request surfaces
                    // as an AggregateException and is handled by the catch.
                    var messg = client.PostAsync(Ayar.BktsUrl + "Token", content).Result;

                    // The HTTP status is not inspected. An error reply is parsed like any other,
                    // and only the absence of a usable access_token decides the outcome.
                    string sonuc = messg.Content.ReadAsStringAsync().Result;

                    var x = JObject.Parse(sonuc);
                    string accessToken = x["access_token"].ToString();
                    if (!String.IsNullOrEmpty(accessToken))
                    {
                        // Stored before returning because the other requests here read the token
                        // from Ayar instead of taking it as a parameter.
                        Ayar.BktsToken = accessToken;//Token mızı boşa çıkarırsak firma adı alınamaz.
                        return accessToken;
                    }
                }
                #endregion

                return "";
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                return "";
            }
        }
        /// <summary>
        /// Maps a BKTS error code string to a Turkish message for the user. For example, "10007"
        /// gives the duplicate sequence number text, while any code not listed, including null,
        /// falls to the generic "BKTS Hatası!".
        /// </summary>
        public static string Hata(string kod)
        {
            string sonuc = "";
            switch (kod)
            {
                case "11111":
                    sonuc = "Servis Parametreleri formatı yanlış gönderildi. Formatları kontrol ederek tekrar deneyiniz.";
                    break;
                case "10007":
                    sonuc = "Bu sıra numarası zaten kayıtlı.";
                    break;
                case "10008":
                    sonuc = "Bu ürüne ait deaktivasyon bildirimi yapıldığından işlem yapılamaz.";
                    break;
                case "10201":
                    sonuc = "Belirtilen ürün sistemimizde kayıtlı değildir.";
                    break;
                case "10202":
                    sonuc = "Belirtilen ürünün son kullanma tarihi geçmiştir.";
                    break;
                case "10204":
                    sonuc = "Belirtilen ürüne ait önceden bildirim yapıldığı için stokunuzda görünmüyor.";
                    break;
                case "10205":
                    sonuc = "Bu ürünün satışı yasaklanmıştır.";
                    break;
                case "10207":
                    sonuc = "Bu ürün önceden ihraç edilmiştir.";
                    break;
                case "11012":
                    sonuc = "Parti numarası bilgisi yok yada geçersiz.";
                    break;
                case "11013":
                    sonuc = "Ürün barkod bilgisi yok yada geçersiz.";
                    break;
                case "11015":
                    sonuc = "Üretim zamanı bilgisi yok yada geçersiz.";
                    break;
                case "11016":
                    sonuc = "Son kullanma tarihi bilgisi yok yada geçersiz.";
                    break;
                case "11017":
                    sonuc = "İşletme T.C Kimlik Numarası/Vergi Numarası 10 ya da 11 Haneli Olmalıdır.";
                    break;
                case "11018":
                    sonuc = "Sender(GLN/İzin numarası) bilgisi boş geçilemez.";
                    break;
                case "11019":
                    sonuc = "Receiver(GLN/İzin numarası) bilgisi boş geçilemez.";
                    break;
                case "11020":
                    sonuc = "İmha referans numarası(destructionNote) boş geçilemez.";
                    break;
                case "11021":
                    sonuc = "Bildirim türü yanlış.";
                    break;
                case "11022":
                    sonuc = "Deaktivasyon kodu boş geçilemez.";
                    break;
                case "11023":
                    sonuc = "Belge numarası boş geçilemez.";
                    break;
                case "11024":
                    sonuc = "Belge tarihi boş geçilemez.";
                    break;
                case "11025":
                    sonuc = "İade sebebi kodu boş geçilemez.";
                    break;
                case "11026":
                    sonuc = "İade sebebi kodu yanlış.";
                    break;
                case "11027":
                    sonuc = "Deaktivasyon kodu yanlış.";
                    break;
                case "11050":
                    sonuc = "Firmadan firmaya satış yapılamaz!";
                    break;
                case "11051":
                    sonuc = "Toptancıdan firmaya satış yapılamaz!";
                    break;
                case "11052":
                    sonuc = "Bayiden firmaya satış yapılamaz!";
                    break;
                case "11053":
                    sonuc = "Bayiden toptancıya satış yapılamaz!";
                    break;
                case "11054":
                    sonuc = "Toptancıdan çiftçiye satış yapılamaz!";
                    break;
                case "11055":
                    sonuc = "Firmadan çiftçiye satış yapılamaz!";
                    break;
                case "11056":
                    sonuc = "Karekod bilgisi boş geçilemez.";
                    break;
                case "11057":
                    sonuc = "Tek seferde en fazla 5000 ürün için stok kontrolü yapılabilir.";
                    break;
                case "11101":
                    sonuc = "Key bilgisi ile işletme GLN/İzin Numarası uyuşmamaktadır.";
                    break;
                case "11102":
                    sonuc = "Receiver(GLN/İzin Numarası) bilgisine kayıtlarımızda rastlanmamıştır.";
                    break;
                case "11208":
                    sonuc = "İhracat alıcı bilgisi boş geçilemez.";
                    break;
                case "11209":
                    sonuc = "Ülke boş geçilemez.";
                    break;
                case "11210":
                    sonuc = "Ülke geçersiz.";
                    break;
                case "11211":
                    sonuc = "İthalat yapılan firma boş geçilemez.";
                    break;
                case "12001":
                    sonuc = "Kaydedilmek istenen ürünlerden daha önce kaydedilen ürün bulunmaktadır.";
                    break;
                case "12002":
                    sonuc = "Alımı yapılmak istenen ürünlerden alıma uygun olmayan ürün bulunmaktadır.";
                    break;
                case "12003":
                    sonuc = "Satış iptali yapılmak istenen ürünlerden durumu uygun olmayan ürünler bulunmaktadır.";
                    break;
                case "12004":
                    sonuc = "Stokta olmayan ürünler için işlem yapılamaz.";
                    break;
                case "12005":
                    sonuc = "Seri numarası bilgisi yok yada geçersiz.";
                    break;
                case "12006":
                    sonuc = "Ürün notu geçersizdir.";
                    break;
                case "12007":
                    sonuc = "Koli numarası geçersizdir.";
                    break;
                case "12008":
                    sonuc = "Palet numarası geçersizdir.";
                    break;
                case "14000":
                    sonuc = "Gönderilen #karekod numaralı karekod ile sistem tarafından oluşturulan karekod uyuşmuyor.";
                    break;
                default:
                    sonuc = "BKTS Hatası!";
                    break;
            }
            return sonuc;
        }

        /// <summary>
        /// Fetches api/main/userInf with the cached token and reads UserName and Comment from the
        /// object inside Data. It returns them joined as "UserName // Comment" and caches that on
        /// Ayar.BktsFirmaAdi. On any exception, such as a rejected token, a missing field or a null
        /// Data, it logs the error and returns "", leaving the cached value unchanged.
        /// </summary>
        public static string GetFirmaAdi(SqlConnection con)
        {
            try
            {
                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    wc.Headers[System.Net.HttpRequestHeader.Authorization] = "Bearer " + Ayar.BktsToken;

                    wc.Encoding = System.Text.Encoding.UTF8;
                    string adres = "";

                    adres = wc.DownloadString(Ayar.BktsUrl + "api/main/userInf");
                    var typeResult = JsonConvert.DeserializeObject<JsonTypeResult>(adres);

                    // Data arrives as a generic value, so it is turned back into JSON text and
                    // parsed again as a JObject. The payload must therefore be a JSON object, not
                    // an array or a scalar.
                    var x = JObject.Parse(typeResult.Data.ToString());
                    string firmaAdi = x["UserName"].ToString() + " // " + x["Comment"].ToString();
                    if (firmaAdi != "")
                    {
                        Ayar.BktsFirmaAdi = firmaAdi;//UserName // Comment
                        return firmaAdi;
                    }
                    else
                    {
                        Ayar.BktsFirmaAdi = "";
                        return "";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return "";
            }
        }

        /// <summary>
        /// Resolves a GLN to a company name. It returns Data as text when Result is true and ""
        /// otherwise. Because getCompanyNameFromGln turns network and parse errors into Result
        /// false, this method sees those failures as a plain "".
        /// </summary>
        public static string GlnToFirmaAdi(SqlConnection con, string gln)
        {
            try
            {
                var json = getCompanyNameFromGln(con, gln);
                if (json.Result == true)
                {
                    return json.Data.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return "";
            }
        }

        /// <summary>
        /// Same pattern as GlnToFirmaAdi, but for a GTIN resolved to a product name through
        /// getProductNameFromGTIN.
        /// </summary>
        public static string GtinToUrunAdi(SqlConnection con, string gtin)
        {
            try
            {
                var json = getProductNameFromGTIN(con, gtin);
                if (json.Result == true)
                {
                    return json.Data.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return "";
            }
        }

        /// <summary>
        /// Loads the stored incoming notification bildirimId, builds a DocumentHeader with action
        /// "P" and one DocumentDetail per stored line, serialises both and PUTs them through
        /// sendNotificationAndDetail. It returns "Mal Kabul Başarılı!" on success and the server's
        /// joined error list on rejection. It returns "" when nothing is found, serialisation fails
        /// or any step throws, for example when Detaylar is null.
        /// </summary>
        public static string AlisBildirimi(SqlConnection con, int bildirimId)
        {
            try
            {
                List<frBktsGelenBildirim> listFr = Liste.BktsGelenBildirim(con, bildirimId);
                // Only the first row is used. An empty list leaves fr null and the method returns
                // "".
                frBktsGelenBildirim fr = listFr.FirstOrDefault();

                if (fr != null)
                {
                    #region Belge Başlığı
                    DocumentHeader dh = new DocumentHeader();
                    dh.sender = Ayar.BktsGln;
                    // The receiver is the GLN stored as IslemiYapanGln. GelenBildirimList fills
                    // that field from the SENDER of a received transaction, so the acceptance is
                    // addressed back to the party that sent the goods.
                    dh.receiver = fr.IslemiYapanGln;
                    dh.key = Ayar.BktsKey;
                    dh.actionType = "P"; //Firma”dan satın aldığım ürünleri “Ürün Kabul Formu”nu doldurarak kabul etmekteyim.
                    dh.documentNumber = fr.DokumanNo;
                    // Only the calendar date is sent, in year-month-day form; the time part of
                    // Tarih is dropped.
                    dh.documentDate = fr.Tarih.ToString("yyyy-MM-dd");
                    dh.note = "Alış Bildirimi";
                    dh.deactivationNote = "";
                    dh.exportReceiverNote = ""; //Buraya doldurulan not Hareket Bildirimi aldı bilgisi olarak görünür.
                    dh.exportCountry = null;
                    dh.importSenderNote = ""; //Buraya doldurulan not Hareket Bildirimi satış bilgisi olarak görünür.
                    dh.importCountry = null;
                    dh.returnNote = "";
                    dh.destructionNote = "";
                    dh.idTaxNo = "";
                    #endregion

                    #region Belge Detayı
                    // GetJson reports a serialisation failure with "", which stops the send here
                    // and again for the detail list below.
                    string header = GetJson(con, dh);
                    if (header != "")
                    {
                        List<DocumentDetail> detayListeObj = new List<DocumentDetail>();
                        foreach (frBktsGelenBildirimDetay item in fr.Detaylar)
                        {
                            DocumentDetail dd = new DocumentDetail();
                            dd.serialNumber = item.SeriNo;
                            dd.lotNumber = item.PartiNo;
                            dd.gtinNumber = item.UrunGtin;
                            dd.parentCarrierNo = item.PaletNo;
                            dd.carrierNo = item.KoliNo;
                            dd.productNote = "";
                            dd.productionDate = item.UretimTarihi;
                            dd.expirationDate = item.SKT;

                            detayListeObj.Add(dd);
                        }

                        // An empty Detaylar still serialises to "[]", which is not "", so a header
                        // with no lines is still sent.
                        string detail = GetJson(con, detayListeObj);
                        if (detail != "")
                        {
                            // Header and detail are handed over as finished JSON text. They
                            // therefore end up as string values inside the outer request body, not
                            // as nested objects.
                            var p = sendNotificationAndDetail(con, fr.IslemiYapanGln, Ayar.BktsKey, header, detail);

                            // Result false also covers a request that threw. In that case Data is
                            // left at its default, and if that default is null, GetErrorMessage
                            // logs the failure and returns "".
                            if (p.Result == false)
                            {
                                string mes1 = GetErrorMessage(con, p.Data);
                                //BKTS stoğunda aynı hareketin seri no,parti no vb şeyleri var ise yukarıdaki error mesajı dönüyor.
                                return mes1;
                            }
                            else
                            {
                                return "Mal Kabul Başarılı!";
                            }
                        }
                    }
                    #endregion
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
        /// Expects Data to hold a JSON array of ErrorMessage items and writes one "Code-Message"
        /// line per item. For example, a single item with code 10007 gives "10007-" plus the
        /// server's own text and a newline; Hata is not consulted. An empty array gives "", and so
        /// does any parse failure.
        /// </summary>
        private static string GetErrorMessage(SqlConnection con, object jsonData)
        {
            try
            {
                List<ErrorMessage> errorList = JsonConvert.DeserializeObject<List<ErrorMessage>>(jsonData.ToString());

                StringBuilder sb = new StringBuilder();
                foreach (ErrorMessage item in errorList)
                {
                    sb.Append(item.Code + "-" + item.Message + "\n");
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return "";
            }
        }
        /// <summary>
        /// PUTs a JSON object with Gln, Key, DocumentHeader and DocumentDetail to
        /// api/main/setTransactionAndDetail using the cached token, then deserialises the reply.
        /// WebClient throws on a non-success HTTP status, so a server-side error lands in the catch
        /// and comes back as Result false with no Data.
        /// </summary>
        private static JsonTypeResult sendNotificationAndDetail(SqlConnection con, string Gln, string Key, string HeaderText, string DetailText)
        {
            try
            {
                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    wc.Headers[System.Net.HttpRequestHeader.Authorization] = "Bearer " + Ayar.BktsToken;
                    wc.Encoding = System.Text.Encoding.UTF8;
                    wc.Headers["Content-Type"] = "application/json";
                    wc.Headers["Accept"] = "*/*";

                    var param1 = new Dictionary<string, object>()
                    {
                        { "Gln", Gln },
                        { "Key", Key },
                        { "DocumentHeader", HeaderText },
                        { "DocumentDetail", DetailText }
                    };

                    // UploadData sends these bytes as they are; wc.Encoding only affects
                    // WebClient's string-based methods. For the same reason, the reply is decoded
                    // here as UTF-8 by hand.
                    byte[] postArray = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(param1, Formatting.Indented));
                    byte[] responsebytes = wc.UploadData(Ayar.BktsUrl + "api/main/setTransactionAndDetail", "PUT", postArray);
                    string responsebody = Encoding.UTF8.GetString(responsebytes);

                    return JsonConvert.DeserializeObject<JsonTypeResult>(responsebody);
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                JsonTypeResult notResult = new JsonTypeResult();
                notResult.Result = false;//Hata olduğu için false işaretliyoruz.
                return notResult;
            }
        }
        /// <summary>
        /// Serialises any object with default Newtonsoft settings, so a null argument yields the
        /// text "null", not "". On failure it logs the object's ToString with the exception and
        /// returns "", which callers treat as a signal to stop.
        /// </summary>
        private static string GetJson(SqlConnection con, object type)
        {
            try
            {
                string json = JsonConvert.SerializeObject(type);
                return json;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "gelen : " + type.ToString());
                return "";
            }
        }
        /// <summary>
        /// Builds the received-notification list for a window from 100 days before today to 5 days
        /// after. The first pass creates one frBktsGelenBildirim per header. The second pass, for
        /// each header, resolves the sender's company name and fetches its detail lines, so N
        /// headers cost 2N+1 requests. A failed header request gives an empty list, and any
        /// exception discards everything built so far.
        /// </summary>
        public static List<frBktsGelenBildirim> GelenBildirimList(SqlConnection con)
        {
            try
            {
                List<frBktsGelenBildirim> liste = new List<frBktsGelenBildirim>();

                DateTime date1 = DateTime.Today.AddDays(-100);
                DateTime date2 = DateTime.Today.AddDays(5);

                // DocumentNumber and NotificationType go out as empty query values.
                var json = getReceivedTransactionList(con, Ayar.BktsGln, Ayar.BktsKey, "", date1, date2, "");
                if (json.Result == true)
                {
                    List<BktsGelenBildirimJson> bildirimList = JsonConvert.DeserializeObject<List<BktsGelenBildirimJson>>(json.Data.ToString());
                    #region Başlık
                    foreach (BktsGelenBildirimJson item in bildirimList)
                    {
                        // WAYBILLDATE is parsed with Convert.ToDateTime under the current culture.
                        // A value that fails to parse throws, and the outer catch then returns an
                        // empty list for the whole call.
                        frBktsGelenBildirim fr = new frBktsGelenBildirim
                        {
                            UrunSayisi = item.DETAILCOUNT,
                            AliciGln = item.RECEIVER,
                            BaslikDurumu = item.HEADERSTATE,
                            BaslikId = item.HEADERID,
                            DokumanNo = item.WAYBILLNUMBER,
                            IslemiYapanGln = item.SENDER,
                            IslemTuru = item.OPERATION,
                            Tarih = Convert.ToDateTime(item.WAYBILLDATE)
                        };
                        liste.Add(fr);
                    }
                    #endregion
                    #region Gönderen Firma Adı ve Detay
                    // The headers are enriched only after all of them are collected, so an
                    // exception midway still loses the whole list.
                    foreach (frBktsGelenBildirim fr in liste)
                    {
                        // GlnToFirmaAdi never throws and returns "" on failure, so an unknown
                        // sender leaves GonderenFirma empty and the loop goes on.
                        string gonderenFirma = GlnToFirmaAdi(con, fr.IslemiYapanGln);
                        fr.GonderenFirma = gonderenFirma;

                        var jsonDetail = getTransactionListDetail(con, Ayar.BktsGln, Ayar.BktsKey, fr.BaslikId);
                        // When the detail request fails, Detaylar is not assigned for that header
                        // and keeps whatever value the object was created with.
                        if (jsonDetail.Result == true)
                        {
                            List<frBktsGelenBildirimDetay> frDetayList = new List<frBktsGelenBildirimDetay>();
                            List<BktsGelenBildirimDetayJson> bildirimDetayList = JsonConvert.DeserializeObject<List<BktsGelenBildirimDetayJson>>(jsonDetail.Data.ToString());
                            foreach (BktsGelenBildirimDetayJson detayItem in bildirimDetayList)
                            {
                                #region Tarihler
                                // A value without a 'T' falls back to the fixed default production
                                // date. A value like yyyy-MM-ddThh:mm:ss is cut to its date part
                                // before parsing. A null PRODUCTIONDATE throws on Contains and
                                // empties the whole result through the outer catch.
                                string uretimStr = "2000-01-01";
                                if (detayItem.PRODUCTIONDATE.Contains("T"))
                                {
                                    string[] dates1 = detayItem.PRODUCTIONDATE.Split('T');
                                    uretimStr = dates1[0];
                                }
                                // Expiry dates use the same split, with a far-future fixed default
                                // when no 'T' is present.
                                string sktStr = "2050-01-01";
                                if (detayItem.EXPIRATIONDATE.Contains("T"))
                                {
                                    string[] dates2 = detayItem.EXPIRATIONDATE.Split('T');
                                    sktStr = dates2[0];
                                }
                                #endregion
                                #region Koli-Palet
                                // Null carrier labels become "" so that later DocumentDetail
                                // fields get empty strings. Label 1 is treated as the pallet and
                                // label 2 as the box.
                                string palet = detayItem.CARRIERLABEL1 == null ? "" : detayItem.CARRIERLABEL1;
                                string koli = detayItem.CARRIERLABEL2 == null ? "" : detayItem.CARRIERLABEL2;
                                #endregion
                                // SonIslemTuru is filled with the header id, so every detail line
                                // of one header shares that value.
                                frBktsGelenBildirimDetay frDetay = new frBktsGelenBildirimDetay
                                {
                                    DetayId = detayItem.DETAILID,
                                    UrunKarekod = detayItem.KAREKOD,
                                    UrunGtin = detayItem.GTIN,
                                    PartiNo = detayItem.LOTNUMBER,
                                    SeriNo = detayItem.SERIALNUMBER,
                                    UretimTarihi = Convert.ToDateTime(uretimStr),
                                    SKT = Convert.ToDateTime(sktStr),
                                    SonIslemTuru = fr.BaslikId,
                                    PaletNo = palet,
                                    KoliNo = koli,
                                    Durum = detayItem.STATUS,
                                    GelenBildirimId = fr.Id
                                };
                                frDetayList.Add(frDetay);
                            }
                            fr.Detaylar = frDetayList;
                        }
                    }
                    #endregion
                }


                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frBktsGelenBildirim>();
            }
        }
        /// <summary>
        /// Sends a GET to api/main/getProductName with the GTIN as a query parameter and parses the
        /// reply as JsonTypeResult. Every exception, including WebClient's error on a non-success
        /// status, becomes Result false, so callers only need to test Result.
        /// </summary>
        private static JsonTypeResult getProductNameFromGTIN(SqlConnection con, string Gtin)
        {
            try
            {
                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    wc.Headers[System.Net.HttpRequestHeader.Authorization] = "Bearer " + Ayar.BktsToken;

                    wc.Encoding = System.Text.Encoding.UTF8;
                    string adres = "";

                    adres = wc.DownloadString(Ayar.BktsUrl + "api/main/getProductName?Gtin=" + Gtin);
                    return JsonConvert.DeserializeObject<JsonTypeResult>(adres);
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                JsonTypeResult notResult = new JsonTypeResult();
                notResult.Result = false;//Hata olduğu için false işaretliyoruz.
                return notResult;
            }
        }
        /// <summary>
        /// Same shape as getProductNameFromGTIN, querying api/main/getCompanyNameFromGln with the
        /// GLN as GlnNo.
        /// </summary>
        private static JsonTypeResult getCompanyNameFromGln(SqlConnection con, string GlnNo)
        {
            try
            {
                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    wc.Headers[System.Net.HttpRequestHeader.Authorization] = "Bearer " + Ayar.BktsToken;

                    wc.Encoding = System.Text.Encoding.UTF8;
                    string adres = "";

                    adres = wc.DownloadString(Ayar.BktsUrl + "api/main/getCompanyNameFromGln?GlnNo=" + GlnNo);
                    return JsonConvert.DeserializeObject<JsonTypeResult>(adres);
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                JsonTypeResult notResult = new JsonTypeResult();
                notResult.Result = false;//Hata olduğu için false işaretliyoruz.
                return notResult;
            }
        }
        /// <summary>
        /// Queries api/main/getReceivedTransactionList with key, GLN, document number, notification
        /// type and a date range. The dates are written as two-digit day, two-digit month and
        /// four-digit year separated by dots; for example, the fifth day of the third month gives
        /// 05.03 followed by the year. Exceptions become Result false.
        /// </summary>
        private static JsonTypeResult getReceivedTransactionList(SqlConnection con, string Gln, string Key, string DocumentNumber, DateTime StartDate, DateTime EndDate, string NotificationType)
        {
            try
            {
                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    wc.Headers[System.Net.HttpRequestHeader.Authorization] = "Bearer " + Ayar.BktsToken;

                    wc.Encoding = System.Text.Encoding.UTF8;
                    string adres = "";

                    adres = wc.DownloadString(Ayar.BktsUrl + "api/main/getReceivedTransactionList?Key=" + Key + "&Gln=" + Gln + "&DocumentNumber=" + DocumentNumber + "&StartDate=" + StartDate.ToString("dd.MM.yyyy") + "&EndDate=" + EndDate.ToString("dd.MM.yyyy") + "&NotificationType=" + NotificationType);
                    return JsonConvert.DeserializeObject<JsonTypeResult>(adres);
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                JsonTypeResult notResult = new JsonTypeResult();
                notResult.Result = false;//Hata olduğu için false işaretliyoruz.
                return notResult;
            }
        }
        /// <summary>
        /// Fetches the detail lines of one received header from api/main/getTransactionDetailList
        /// using its HeaderId. Exceptions become Result false.
        /// </summary>
        private static JsonTypeResult getTransactionListDetail(SqlConnection con, string Gln, string Key, string HeaderId)
        {
            try
            {
                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    wc.Headers[System.Net.HttpRequestHeader.Authorization] = "Bearer " + Ayar.BktsToken;

                    wc.Encoding = System.Text.Encoding.UTF8;
                    string adres = "";

                    adres = wc.DownloadString(Ayar.BktsUrl + "api/main/getTransactionDetailList?Key=" + Key + "&Gln=" + Gln + "&HeaderId=" + HeaderId);
                    return JsonConvert.DeserializeObject<JsonTypeResult>(adres);
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                JsonTypeResult notResult = new JsonTypeResult();
                notResult.Result = false;//Hata olduğu için false işaretliyoruz.
                return notResult;
            }
        }
    }
}
