/*
 * Sends a finished sale to a payment device on the local network over HTTP and records the
 * outcome. Sat filters and merges the receipt rows and builds a JSON body as single-quoted text.
 * It then calls Pair to pair with the device at p.IpNo, posts the body to CompleteSale, and marks
 * the receipt official in frFis when the reply carries sale data. Pair and Sat share the static
 * counter Ayar.PavoIslemNo: a successful pairing resets it to 2, and each sale sends it as
 * TransactionSequence, then advances it and stores it in frAyar. The nested classes mirror the
 * device's JSON replies for Newtonsoft.Json.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net;

namespace Lib
{
    public class Pavo
    {
        /// <summary>
        /// Identifies a request to the device; the same shape is sent inside both request bodies
        /// and read back in both reply models.
        /// </summary>
        public class TransactionHandle
        {
            public string SerialNumber { get; set; }
            public string Fingerprint { get; set; }
            public int TransactionSequence { get; set; }
            public DateTime TransactionDate { get; set; }
        }

        /// <summary>
        /// Reply to the pairing request; Pair reads only HasError and Message from it.
        /// </summary>
        public class RootPair
        {
            public bool HasError { get; set; }
            public int ErrorCode { get; set; }
            public string Message { get; set; }
            public TransactionHandle TransactionHandle { get; set; }
            public List<string> Errors { get; set; }
        }

        /// <summary>
        /// Returns the device's raw reply text after a post, an empty string when the sale is
        /// skipped, or text starting with "Hata : " on a pairing failure or on any exception, since
        /// everything inside is caught. nakit and kart are the two payment amounts and isk the
        /// discount. tc, ad, sehir and ilce are the customer fields, each replaced by a fixed
        /// default when null or empty.
        /// </summary>
        public static string Sat(SqlConnection con, frPavo p, int fisNo, List<frFis> satirlar, decimal nakit, decimal kart, decimal isk, string tc,string ad,string sehir,string ilce)
        {
            try
            {
                if (string.IsNullOrEmpty(tc))
                    tc = "11111111111";
                if (string.IsNullOrEmpty(ad))
                    ad = "NİHAİ TÜKETİCİ";
                if (string.IsNullOrEmpty(sehir))
                    sehir = "İzmir";
                if (string.IsNullOrEmpty(ilce))
                    ilce = "Konak";

                // satırları ayrıyor
                satirlar = satirlar.Where(u => u.Alindi == false).ToList();

                // Only rows with Alindi false are left at this point, so the count logged is the
                // number of rows still to be sent.
                Log.YazPavo("satirlar.Count ="+satirlar.Count);

                // pavolar geliyor
                bool islemYap = true;
                // Only devices whose IpNo contains a colon and whose SeriNo is not empty count
                // here; this list only decides whether to go on, while the request itself goes to
                // p.
                var pavolar = Liste.Pavo(con).Where(u => u.IpNo.Contains(":") && u.SeriNo != "").ToList();
                // islemYap drops to false only when all four checks hold: such a device exists,
                // fisNo is positive, at least one row remains, and nakit plus kart is above zero.
                // Any failing check makes the method return an empty string just below.
                if (pavolar.Count > 0)
                {
                    if (fisNo > 0)
                    {
                        if (satirlar.Count > 0)
                        {
                            if (nakit + kart > 0)
                            {
                                islemYap = false;
                            }
                        }
                    }
                }

                if (islemYap)
                {
                    Log.YazPavo("yapma cevabı geldi");
                    return "";
                }

                // Amounts become double for text output. Each number written below has any comma
                // turned into a dot, so a culture that formats 12.5 as "12,5" still produces a
                // valid JSON number.
                decimal toplam = nakit + kart;
                double dNakit = Convert.ToDouble(nakit);
                double dKart = Convert.ToDouble(kart);
                double dToplam = Convert.ToDouble(toplam);

                // Builds one payment entry per positive amount, nakit with Mediator 1 and kart
                // with Mediator 2. The trailing comma is then cut so the array stays valid with
                // one or two entries.
                string odemeTipi = "";
                if (nakit > 0)
                {
                    odemeTipi += "{'Mediator': 1, 'Amount': " + dNakit.ToString().Replace(",", ".") + ", 'CurrencyCode': 'TRY', 'ExchangeRate': 1},";
                }
                if (kart > 0)
                {
                    odemeTipi += "{'Mediator': 2, 'Amount': " + dKart.ToString().Replace(",", ".") + ", 'CurrencyCode': 'TRY', 'ExchangeRate': 1},";
                }
                if (odemeTipi.EndsWith(","))
                    odemeTipi = odemeTipi.Substring(0, odemeTipi.Length - 1);

                string satislar = "";

                // Example: with fisNo 42 and Ayar.PavoIslemNo 7 this gives PV, then the ten-digit
                // month-day-hour-minute-second stamp, then F42P7. It is built before Pair runs, so
                // the P part carries the counter value from before pairing resets it.
                string order = "PV" + DateTime.Now.ToString("MMddHHmmss") + "F" + fisNo.ToString() + "P" + Ayar.PavoIslemNo;

                // ÜRÜNLER GRUPLANIYOR
                List<frFis> fis = new List<frFis>();
                // Rows with the same UrunId and SatisFiyat are merged into the first such row
                // object, which takes on the later rows' Tutar and Miktar. Example: two rows of
                // product 5 at price 10 with Miktar 1 and 2 and Tutar 10 and 20 become one item
                // with Miktar 3 and Tutar 30.
                foreach (frFis fi in satirlar)
                {
                    var x = fis.Where(u => u.UrunId == fi.UrunId && u.SatisFiyat == fi.SatisFiyat).FirstOrDefault();
                    if (x == null)
                    {
                        fis.Add(fi);
                    }
                    else
                    {
                        x.Tutar = x.Tutar + fi.Tutar;
                        x.Miktar = x.Miktar + fi.Miktar;
                    }
                }

                // With Ayar.PavoCloud set, the method stops here and returns an empty string,
                // after the merge has already changed the row objects.
                if (Ayar.PavoCloud)
                {
                    return "";
                }

                foreach (frFis fi in fis)
                {
                    // Rows with a zero SatisFiyat are left out of the item list sent to the
                    // device.
                    if (fi.SatisFiyat == 0)
                        continue;

                    // Any KdvOran other than 1 or 10, including 0, is sent as KDV20.
                    fi.PavoKdv = "KDV20";
                    if (fi.KdvOran == 1)
                        fi.PavoKdv = "KDV1";
                    if (fi.KdvOran == 10)
                        fi.PavoKdv = "KDV10";

                    double dMiktar = Convert.ToDouble(fi.Miktar);
                    double dFat = Convert.ToDouble(fi.SatisFiyat);
                    double dTutar = Convert.ToDouble(fi.Tutar);

                    // Only a Birim of "kg", in any letter case, gets KGM; every other unit is sent
                    // as C62. A null Birim throws here and ends in the catch.
                    string unitCode = fi.Birim.ToLower() == "kg" ? "KGM" : "C62";

                    // Each item is single-quoted JSON. Names pass through JsonMetin so quotes and
                    // backslashes in them cannot break the body after the quote swap.
                    // GrossPriceAmount and TotalPriceAmount both carry the merged Tutar, and
                    // UnitPriceAmount carries SatisFiyat.
                    satislar += @"{
                                            'Name': '" + JsonMetin(fi.UrunAdi) + @"',
                                            'IsGeneric': false,
                                            'UnitCode': '"+unitCode+ @"',
                                            'TaxGroupCode': '" + fi.PavoKdv + @"',
                                            'ItemQuantity': "+dMiktar.ToString().Replace(",",".")+ @",
                                            'UnitPriceAmount': " + dFat.ToString().Replace(",", ".") + @",
                                            'GrossPriceAmount': " + dTutar.ToString().Replace(",", ".") + @",
                                            'TotalPriceAmount': " + dTutar.ToString().Replace(",", ".") + @",
                                            'ReservedText': ''
                                          },";

                   
                }

                // Cuts the trailing comma left by the last item so the AddedSaleItems array stays
                // valid.
                if (satislar.EndsWith(","))
                    satislar = satislar.Substring(0, satislar.Length - 1);


                // Pairing runs before every sale. Any result other than "OK", including the empty
                // string Pair returns on an exception, leads to the connection error text at the
                // end.
                string pa = Pair(p);
                Log.YazPavo("pairle : "+pa);
                if (pa == "OK")
                {
                    // GrossPrice is the paid total plus the discount, and TotalPrice is the paid
                    // total. Example: nakit 80, kart 20 and isk 10 send GrossPrice 110 and
                    // TotalPrice 100.
                    double pavoIsk = Convert.ToDouble(toplam + isk);
                    // An 11-character tc sends CustomerType 1 and any other length sends 2; the
                    // default tc set above has 11 characters.
                    string pavomilno = tc.Length == 11 ? "1" : "2";
                    // The body is written with single quotes and an #isk# marker, and both are
                    // resolved below before sending. TransactionSequence takes Ayar.PavoIslemNo as
                    // Pair has just set it.
                    string veri = @"{
                                      'TransactionHandle': {
                                        'SerialNumber':'" + JsonMetin(p.SeriNo) + "','TransactionDate':'" + DateTime.Now.ToString("yyyy-MM-dd") + "T" + DateTime.Now.ToString("HH:mm:ss") + ".310773',"+ @"'TransactionSequence': " + Ayar.PavoIslemNo + @",
                                        'Fingerprint': 'test1'
                                      },
                                      'Sale': {
                                        'RefererApp': 'DALVOLIN',
                                        'RefererAppVersion': '1.0.0',
                                        'OrderNo': '" + order + "','MainDocumentType': 1,'GrossPrice': " + pavoIsk.ToString().Replace(",", ".") + ",'TotalPrice': " + dToplam.ToString().Replace(",", ".") + ",'CurrencyCode': 'TRY',"+ @"'ExchangeRate': 1,
                                        #isk#
                                        'SendPhoneNotification': false,
                                        'SendEMailNotification': false,
                                        'NotificationPhone': '',
                                        'NotificationEMail': 'bildirim@mail.example',
                                        'ShowCreditCardMenu': false,
                                        'SelectedSlots': [
                                          'rf',
                                          'icc',
                                          'manual',
                                          'qr'
                                        ],
                                        'AllowDismissCardRead': false,
                                        'CardReadTimeout': 30,
                                        'SkipAmountCash': true,
                                        'CancelPaymentLater': true,
                                        'AskCustomer': false,
                                        'SendResponseBeforePrint': true,
                                        'TryAgainOnPaymentFailure': true,
                                        'AddedSaleItems': [
                                          " + satislar + @"
                                        ],
                                        'PaymentInformations': [
                                          " + odemeTipi + @"
                                        ],
                                        'ReceiptInformation': {
                                          'ReceiptImageEnabled': true,
                                          'ReceiptWidth': '58mm',
                                          'PrintCustomerReceipt': true,
                                          'PrintCustomerReceiptCopy': false,
                                          'PrintMerchantReceipt': true,
                                          'EnableExchangeRateField': true
                                        },
                                        'CustomerParty': {
                                          'CustomerType': " + pavomilno + @",
                                          'FirstName': '"+JsonMetin(ad)+ @"',
                                          'MiddleName': '',
                                          'FamilyName': '.',
                                          'CompanyName': '" + JsonMetin(ad)+ @"',
                                          'TaxOfficeCode': '',
                                          'TaxNumber': '" + JsonMetin(tc)+ @"',
                                          'Phone': '',
                                          'EMail': '',
                                          'Country': 'Türkiye',
                                          'City': '"+JsonMetin(sehir)+ @"',
                                          'District': '"+JsonMetin(ilce)+ @"',
                                          'Neighborhood': '',
                                          'Address': ''
                                        }
                                      }
                                    }";

                    // The discount goes in only when both isk and the total are positive. Its
                    // trailing comma is needed because another property follows the marker.
                    if (isk > 0 && toplam > 0)
                    {
                        double dIsk = Convert.ToDouble(isk);
                        string iskstr = "'PriceEffect': {'Type': 2, 'Rate': 0, 'Amount': " + dIsk.ToString().Replace(",", ".") + "},";
                        veri = veri.Replace("#isk#", iskstr);
                    }
                    // Removes the marker when no discount was inserted, leaving only whitespace on
                    // that line.
                    veri = veri.Replace("#isk#", "");

                    // The counter is advanced and written to frAyar before the post, so it moves
                    // on even if the request then fails or times out.
                    Ayar.PavoIslemNo = Ayar.PavoIslemNo + 1;
                    VT.Exec(con, string.Format("update frAyar set Cevap = '{0}' where AyarAdi = 'PavoIslemNo'", Ayar.PavoIslemNo));


                    Log.YazPavo(veri);
             
                    // This sets the TLS choice for the whole process; the device URL itself uses
                    // plain http.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    var client = new RestClient("http://" + p.IpNo + "/CompleteSale");
                    // The sale post is limited to 5000 ms; Pair sets no timeout of its own.
                    client.Timeout = 5000;
                    var request = new RestRequest(Method.POST);
                    request.AddHeader("Accept", "application/json");
                    request.Parameters.Clear();
                    request.AddParameter("application/json", veri.Replace("'", "\""), ParameterType.RequestBody);
                    IRestResponse response = client.Execute(request);
                    var content = response.Content;

                    Log.YazPavo("cevap : "+content);

                    // Only a reply that mentions InvoiceNo is parsed. frFis gets Resmi = 1 for the
                    // whole fisNo when that reply parses with HasError false and a Data object.
                    // The raw content is returned whatever the outcome.
                    if (content.Contains("InvoiceNo"))
                    {
                        var list = PavoCevap(content);
                        if (list != null)
                        {
                            if (list.HasError == false)
                            {
                                if (list.Data != null)
                                {
                                    VT.Exec(con,"update frFis set Resmi = 1 where FisNo = "+fisNo);
                                }
                            }
                        }
                    }

                    return content;
                }
                return "Hata : PAVO ile bağlantı kurulamadı!";
            }
            catch (Exception ex)
            {
                return "Hata : " + ex.Message.ToString();
            }
        }

        /// <summary>
        /// Parses a sale reply. On a parse failure it logs the text and the error and returns null,
        /// which leaves the receipt unmarked in Sat.
        /// </summary>
        private static RootPavoCevap PavoCevap(string x)
        {
            try
            {
                RootPavoCevap obj = JsonConvert.DeserializeObject<RootPavoCevap>(x);
                return obj;
            }
            catch (Exception ex)
            {
                Log.YazPavo(x);
                Log.YazPavo(ex.Message.ToString());
                return null;
            }
        }

        private static string JsonMetin(string s)
        {
            if (s == null)
                return "";
            string e = JsonConvert.ToString(s);
            return e.Substring(1, e.Length - 2).Replace("'", "\\u0027");
        }

        /// <summary>
        /// Returns "OK" on a reply without an error, "Hata : " plus the message on an error reply,
        /// "Hata" on an empty or null-parsing reply, and an empty string on any exception. The
        /// pairing body always sends TransactionSequence 1.
        /// </summary>
        public static string Pair(frPavo p)
        {
            try
            {
                string veri = @"{
                               'TransactionHandle':{
                                    'SerialNumber' :'" + JsonMetin(p.SeriNo) + @"',
                                    'TransactionDate':'" + DateTime.Now.ToString("yyyy-MM-dd") + "T" + DateTime.Now.ToString("HH:mm:ss") + @".310773',
                                    'TransactionSequence':1,
                                    'Fingerprint':'test1'
                                }
                            }";

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                var client = new RestClient("http://"+p.IpNo+"/Pairing");
                var request = new RestRequest(Method.POST);
                request.AddHeader("Accept", "application/json");
                request.Parameters.Clear();
                request.AddParameter("application/json", veri.Replace("'", "\""), ParameterType.RequestBody);
                IRestResponse response = client.Execute(request);
                string content = response.Content;

                if(string.IsNullOrEmpty(content) == false)
                {
                    RootPair cevap = JsonConvert.DeserializeObject<RootPair>(content);
                    if(cevap != null)
                    {
                        if(cevap.HasError)
                        {
                            return "Hata : " + cevap.Message;
                        }
                        else
                        {
                            // Resets the shared counter after each successful pairing, so the sale
                            // that follows sends 2 as its sequence.
                            Ayar.PavoIslemNo = 2;

                            return "OK";
                        }
                    }
                }
                return "Hata";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Payment entry inside Data.AddedPayments of a sale reply; Sat reads none of its fields.
        /// </summary>
        private class AddedPayment
        {
            public int Id { get; set; }
            public int SaleId { get; set; }
            public int StatusId { get; set; }
            public int MerchantId { get; set; }
            public double PaymentAmount { get; set; }
            public int PaymentTypeId { get; set; }
            public int PaymentMediatorId { get; set; }
            public int OperationTypeId { get; set; }
            public bool IsExternal { get; set; }
            public CashPayment CashPayment { get; set; }
            public string CurrencyCode { get; set; }
            public double ExchangeRate { get; set; }
            public double ConvertedTotal { get; set; }
            public string MediatorPaymentReference { get; set; }
        }

        /// <summary>
        /// Customer block inside the sale reply's Data; Sat reads none of its fields.
        /// </summary>
        private class CustomerParty
        {
            public int Id { get; set; }
            public int CustomerTypeId { get; set; }
            public string TaxNumber { get; set; }
            public string FirstName { get; set; }
            public string MiddleName { get; set; }
            public string FamilyName { get; set; }
            public string PhoneNo { get; set; }
            public string EMail { get; set; }
            public string Country { get; set; }
            public string City { get; set; }
            public string District { get; set; }
            public string Neighborhood { get; set; }
            public string Address { get; set; }
            public bool IsRegistered { get; set; }
        }

        /// <summary>
        /// Sale record in the CompleteSale reply; Sat only tests whether it is null.
        /// </summary>
        private class Data
        {
            public int Id { get; set; }
            public string SaleNumber { get; set; }
            public bool IsOffline { get; set; }
            public string OrderNo { get; set; }
            public int TypeId { get; set; }
            public int StatusId { get; set; }
            public DateTime SaleDate { get; set; }
            public double GrossPrice { get; set; }
            public double TotalPrice { get; set; }
            public string CurrencyCode { get; set; }
            public double ExchangeRate { get; set; }
            public double TotalVATAmount { get; set; }
            public int MerchantId { get; set; }
            public int TerminalId { get; set; }
            public string TerminalSerialNo { get; set; }
            public int ApplicationId { get; set; }
            public bool MultiPayment { get; set; }
            public bool MultiDocument { get; set; }
            public string GMUVersion { get; set; }
            public string RefererApp { get; set; }
            public string RefererAppVersion { get; set; }
            public string NotificationPhone { get; set; }
            public bool SendPhoneNotification { get; set; }
            public string NotificationEMail { get; set; }
            public bool SendEMailNotification { get; set; }
            public List<AddedSaleItem> AddedSaleItems { get; set; }
            public List<object> AddedPriceEffects { get; set; }
            public List<AddedPayment> AddedPayments { get; set; }
            public CustomerParty CustomerParty { get; set; }
            public List<FinancialDocument> FinancialDocuments { get; set; }
            public string CustomerReceiptImage { get; set; }
            public string SaleUid { get; set; }
            public bool IsInFlightSale { get; set; }
            public bool CancelRequested { get; set; }
            /// <summary>
            /// The JSON key carries a trailing space, and the property binds only if the key is
            /// mapped with that exact spelling.
            /// </summary>
            [Newtonsoft.Json.JsonProperty("SaleInquieryLink ")]
            public string SaleInquieryLink { get; set; }
            public bool IsSuspendedSale { get; set; }
            public double RemainingPaymentAmount { get; set; }
            public List<Taxis> Taxes { get; set; }
        }

        /// <summary>
        /// Document entry under Data.FinancialDocuments. Its Type property refers to the nested
        /// Type class below.
        /// </summary>
        private class FinancialDocument
        {
            public int Id { get; set; }
            public string InvoiceNo { get; set; }
            public string DocumentNo { get; set; }
            public Type Type { get; set; }
        }

        /// <summary>
        /// Root of the CompleteSale reply. ErrorCode and Message are typed object, so a number, a
        /// string or null all parse.
        /// </summary>
        private class RootPavoCevap
        {
            public bool HasError { get; set; }
            public object ErrorCode { get; set; }
            public object Message { get; set; }
            public TransactionHandle TransactionHandle { get; set; }
            public Data Data { get; set; }
        }

        /// <summary>
        /// Tax totals per rate under Data.Taxes.
        /// </summary>
        private class Taxis
        {
            public double TaxRate { get; set; }
            public double TotalTaxAmount { get; set; }
            public double TotalAmount { get; set; }
        }

        /// <summary>
        /// Inside Pavo, the name Type refers to this nested class rather than System.Type.
        /// </summary>
        private class Type
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public bool Cancellable { get; set; }
        }
        private class AddedSaleItem
        {
            public int Id { get; set; }
            public int StatusId { get; set; }
            public string Name { get; set; }
            public double ItemQuantity { get; set; }
            public double UnitPriceAmount { get; set; }
            public double GrossPriceAmount { get; set; }
            public double TotalPriceAmount { get; set; }
            public double VATAmount { get; set; }
            public double VATRate { get; set; }
            public string ReservedText { get; set; }
            public string UnitName { get; set; }
            public int TaxGroupId { get; set; }
            public bool IsGeneric { get; set; }
            public double ConvertedTotal { get; set; }
        }
        private class CashPayment
        {
            public int Id { get; set; }
            public int PaymentId { get; set; }
            public int SaleId { get; set; }
            public double GivenAmount { get; set; }
            public double ChangeAmount { get; set; }
        }
    }
}
