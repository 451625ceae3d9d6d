using Dapper;
using Lib;
using Spire.Pdf;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace DalvoLin
{
    public class Ticari
    {
        /// <summary>
        /// nakit only sets IsCreateInvoice, tutarIsk becomes the allowance amount, and _nakit and
        /// _kart drive the cash-only check. fis must not be empty, because Min and Max on an empty
        /// sequence throw, and that ends in the catch block below.
        /// </summary>
        public static string EAdisyon(SqlConnection con, List<frFis> fis, bool nakit, decimal tutarIsk, string bankaOkcSeriNo, decimal _nakit, decimal _kart)
        {
            try
            {
                Log.YazTxt("Hugin.Gonder");
                // Hugin.Gonder runs before any setting is checked, so the device receives the
                // receipt even when the e-receipt is skipped.
                Hugin.Gonder(con, fis, _nakit, _kart, tutarIsk);

                Log.YazTxt("Modul Kontrol");
                // Each guard below returns an empty string without logging, so a missing setting
                // leaves only "Modul Kontrol" in the text log.
                if (Modul.EDonusum == false)
                {
                    return "";
                }
                if (Ayar.Ticari1MusteriId == "")
                {
                    return "";
                }
                if (Ayar.Ticari1ApiKey == "")
                {
                    return "";
                }
                if (Ayar.Ticari1SecretKey == "")
                {
                    return "";
                }
                if (Ayar.Subem.VN == "")
                {
                    return "";
                }
                if (Ayar.Subem.Unvan == "")
                {
                    return "";
                }
                if (Ayar.PosYazici == "")
                {
                    return "";
                }
                if (Ayar.eFaturaTicari1 == false)
                {
                    return "";
                }
                // Only a cash-only payment combined with Hugin.EAdisyonSahte skips the send. For
                // example, _nakit 50 and _kart 0 with the flag set returns here, while any card
                // amount above zero continues.
                if (_nakit > 0 && _kart == 0)
                {
                    Log.YazTxt("Modul Hugin.EAdisyon");
                    if (Hugin.EAdisyonSahte)
                    {
                        Log.YazTxt("Modul Hugin.EAdisyon Yes");
                        return "";
                    }
                }

                // The period runs from the earliest to the latest Tarih among the rows, and
                // IsCreateInvoice is 1 only when nakit is true.
                CreditNoteInfo cnot = new CreditNoteInfo
                {
                    IssueDate = DateTime.Now.ToString("yyyy-MM-dd"),
                    IssueTime = DateTime.Now.ToString("HH:mm:ss"),
                    CurrencyCode = "TRY",
                    StartDate = fis.Min(u=>u.Tarih).ToString("yyyy-MM-dd"),
                    StartTime = fis.Min(u => u.Tarih).ToString("HH:mm:ss"),
                    EndDate = fis.Max(u => u.Tarih).ToString("yyyy-MM-dd"),
                    EndTime = fis.Max(u => u.Tarih).ToString("HH:mm:ss"),
                    IsCreateInvoice = nakit==true?1:0,
                    OkcRegisterNo= bankaOkcSeriNo,
                    ReferenceDocID = "",                               
                    DepartmentCode = "",
                    SoftwareName = "LORBEVIK"
                    
                };

                SupplierInfo tedarikciBilgisi = new SupplierInfo
                {
                    RegisterNumber = Ayar.Subem.VN,
                    PartyName = Ayar.Subem.Unvan,
                    FirstName = "",
                    LastName = ""
                };

                // The customer block is fixed and identical on every call; only the supplier side
                // comes from the branch settings.
                CustomerInfo aliciBilgileri = new CustomerInfo
                {
                    RegisterNumber = "11111111111",
                    PartyName = "",
                    FirstName = "NİHAİ",
                    LastName = "TÜKETİCİ",
                    TaxOffice = "",
                    Address = "MERKEZ MH",
                    District = "KONAK",
                    City = "İZMİR",
                    Country = "TÜRKİYE",
                    PostalCode = "",
                    Phone = "",
                    EMail = ""
                };


                List<ProductLines> urunSatirlari = new List<ProductLines>();

                foreach (var row in fis)
                {
                    ProductLines urun = new ProductLines
                    {
                        Name = row.UrunAdi,
                        Amount = Convert.ToDouble(row.Miktar),
                        UnitCode = "Adet",
                        UnitPrice = Convert.ToDouble(row.SatisFiyat),
                        PriceCurrency = "TRY",
                        TaxRate = row.KdvOran == 0 ? 10 : row.KdvOran,
                        DiscountAmount = 0,
                        TaxExemptionCode = "",
                        TaxExemptionReason = ""
                    };
                    urunSatirlari.Add(urun);
                }


                List<AllowanceCharge> ac = new List<AllowanceCharge>();

                // Formatting with "n0" rounds to a whole number with the current culture's group
                // separator. For example, 1234.56 becomes "1,235" under en-US.
                AllowanceCharge ac1 = new AllowanceCharge
                {
                    ChargeIndicator = 0,
                    Amount = tutarIsk.ToString("n0")
                };
                ac.Add(ac1);

                creditNote cnote = new creditNote
                {
                    CreditNoteInfo = cnot,
                    SupplierInfo = tedarikciBilgisi,
                    CustomerInfo = aliciBilgileri,
                    AllowanceCharge = ac,
                    Notes = new List<Notes>(),
                    ProductLines = urunSatirlari

                };

                ticari1Adisyon post = new ticari1Adisyon
                {
                    creditNote = cnote
                };

                string url = @"https://api.ticari1.com/rest/creditnote/receipt/sendReceipt/customerId/" + Ayar.Ticari1MusteriId ;
                string apiKey = Ayar.Ticari1ApiKey;
                string secretKey = Ayar.Ticari1SecretKey;
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
                request.Method = "POST";
                request.Accept = "application/json";
                // The key pair is joined as apiKey:secretKey, encoded with Encoding.Default and
                // then Base64-encoded; the PDF request repeats this.
                request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.Default.GetBytes(apiKey + ":" + secretKey));
                request.ContentType = "application/json";
                string sonuc = "";
                var jsonObject = JsonModelle.Ticari1EAdisyon(con, post);
                // Disposing the writer closes the request stream, so the whole body is sent before
                // GetResponse is called.
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(jsonObject);
                }

                // GetResponse throws a WebException for error status codes, which lands in the
                // catch block, so no reply text is logged in that case.
                HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    sonuc = streamReader.ReadToEnd();
                }
                Log.YazTxt("e-Adisyon Gelen : " + sonuc);

               // Only a reply containing "INVOICENUMBER" is parsed; any other reply stops here
               // after being logged.
               if (sonuc.Contains("INVOICENUMBER"))
                {
                    RootTicari1EAdisyonSonuc listele = Lib.JsonModelle.Ticari1EAdisyonCevap(con, sonuc);

                    // The PDF fetch needs a parsed result with a non-empty RESPONSEID, which is
                    // placed in the URL as the UUID.
                    if (listele != null)
                    if (listele.result.RESPONSEID != "")
                    {
                            string sonuc2 = "";
                            string url2 = @"https://api.ticari1.com/rest/creditnote/receipt/getPdf/customerId/" + Ayar.Ticari1MusteriId  + "/UUID/" + listele.result.RESPONSEID;
                            HttpWebRequest request2 = (HttpWebRequest)HttpWebRequest.Create(url2);
                            request2.Method = "GET";
                            request2.Accept = "application/json";
                            request2.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.Default.GetBytes(apiKey + ":" + secretKey));
                            request2.ContentType = "application/json";

                            HttpWebResponse httpResponse2 = (HttpWebResponse)request2.GetResponse();

                            using (var streamReader = new StreamReader(httpResponse2.GetResponseStream()))
                            {
                                sonuc2 = streamReader.ReadToEnd();
                            }
                            // The PDF reply is parsed only if it carries the CREDITNOTEPDF field.
                            if (sonuc2.Contains("CREDITNOTEPDF"))
                            {

                            RootTicari1EAdisyonPdfSonuc pdfs = Lib.JsonModelle.Ticari1EAdisyonPdfCevap(con, sonuc2);

                            if (pdfs != null)
                            {
                                // The PDF text is turned into bytes by Cevir.StringToByteArray and
                                // saved under the ADISYONNUMBER name. File.WriteAllBytes
                                // overwrites an existing file, and a missing folder throws into
                                // the catch block.
                                byte[] bytes = Cevir.StringToByteArray(pdfs.result.CREDITNOTEPDF);
                            File.WriteAllBytes("C://EADISYON//" + listele.result.ADISYONNUMBER + ".pdf", bytes);
                            FileInfo finf = new FileInfo("C://EADISYON//" + listele.result.ADISYONNUMBER + ".pdf");
                            string dosya = "C://EADISYON//" + listele.result.ADISYONNUMBER + ".pdf";
                                // The bool result is not used; Printle handles its own errors, so
                                // a print failure never reaches this method's catch block.
                                bool son = Printle(con, dosya, Ayar.PosYazici);
                        }
                    }
                }
                }
                


                return "";
            }

            catch (Exception er)
            {
                // Any failure along the way, including network, parsing or file errors, is shown
                // to the user and logged, and the method still returns an empty string.
                Msj.HataGoster(er.Message.ToString());
                Log.Yzdb(con, er, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return "";
            }



        }

        /// <summary>
        /// Returns true once Print returns without an exception, and false after showing and
        /// logging any error from loading or printing the file.
        /// </summary>
        public static bool Printle(SqlConnection con, string path, string printerName)
        {
            try
            {

                PdfDocument doc = new PdfDocument(path);

                // The printer name must be set before Print, otherwise the document's default
                // print settings would be used.
                doc.PrintSettings.PrinterName = printerName;
                doc.Print();

                return true;

            }
            catch (Exception er)
            {
                Msj.HataGoster(er.Message.ToString());
                Log.Yzdb(con, er, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }

        }

    }
}
