// Stand-in for a Pavo card/fiscal payment terminal, which is not here. Not part of the product.
// Answers Lib.Pavo's HTTP calls on loopback: POST /Pairing pairs when the serial number matches, and
// POST /CompleteSale completes the sale when its payments add up to TotalPrice, replying with the sale and an
// invoice number. Each completed sale's reply goes to the journal file as one line.
// Start: dotnet stubs/Pavo/bin/Debug/net10.0/Pavo.dll --port 8080 --journal <file> [--serial <no>]
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

int port = 8080, satisNo = 0; string journal = "pavo-journal.txt", serial = null;
for (int i = 0; i + 1 < args.Length; i++)
{
    if (args[i] == "--port") port = int.Parse(args[++i]);
    else if (args[i] == "--journal") journal = args[++i];
    else if (args[i] == "--serial") serial = args[++i];
}
var dinleyici = new HttpListener();
dinleyici.Prefixes.Add($"http://127.0.0.1:{port}/");
dinleyici.Start();
Console.WriteLine($"Pavo stand-in listening on 127.0.0.1:{port}, journal {Path.GetFullPath(journal)}");

var json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
JsonObject Hata(int kod, string mesaj) => new JsonObject { ["HasError"] = true, ["ErrorCode"] = kod, ["Message"] = mesaj };

while (true)
{
    var ctx = dinleyici.GetContext();
    JsonObject cevap;
    try
    {
        var istek = JsonNode.Parse(new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd()).AsObject();
        var handle = istek["TransactionHandle"]?.DeepClone();
        string seri = (string)handle?["SerialNumber"];
        if (serial != null && seri != serial) cevap = Hata(1, "Seri numarası uyuşmuyor");
        else if (ctx.Request.Url.AbsolutePath == "/Pairing")
            cevap = new JsonObject { ["HasError"] = false, ["ErrorCode"] = 0, ["Message"] = "", ["TransactionHandle"] = handle };
        else if (ctx.Request.Url.AbsolutePath == "/CompleteSale")
        {
            var sale = istek["Sale"].AsObject();
            decimal toplam = (decimal)sale["TotalPrice"];
            var odemeler = sale["PaymentInformations"].AsArray();
            var kalemler = sale["AddedSaleItems"].AsArray();
            if (kalemler.Count == 0) cevap = Hata(2, "Satış kalemi yok");
            else if (odemeler.Sum(o => (decimal)o["Amount"]) != toplam) cevap = Hata(3, "Ödeme toplamı satış tutarını tutmuyor");
            else
            {
                satisNo++;
                var musteri = sale["CustomerParty"];
                var data = new JsonObject
                {
                    ["Id"] = satisNo, ["SaleNumber"] = "S" + satisNo, ["OrderNo"] = (string)sale["OrderNo"], ["StatusId"] = 1,
                    ["SaleDate"] = DateTime.Now, ["GrossPrice"] = (decimal)sale["GrossPrice"], ["TotalPrice"] = toplam,
                    ["CurrencyCode"] = "TRY", ["TerminalSerialNo"] = seri,
                    ["AddedSaleItems"] = new JsonArray(kalemler.Select(k => (JsonNode)new JsonObject
                    {
                        ["Name"] = (string)k["Name"], ["ItemQuantity"] = (decimal)k["ItemQuantity"],
                        ["UnitPriceAmount"] = (decimal)k["UnitPriceAmount"], ["TotalPriceAmount"] = (decimal)k["TotalPriceAmount"]
                    }).ToArray()),
                    ["AddedPriceEffects"] = sale["PriceEffect"] is JsonNode indirim ? new JsonArray(indirim.DeepClone()) : new JsonArray(),
                    ["AddedPayments"] = new JsonArray(odemeler.Select(o => (JsonNode)new JsonObject
                    {
                        ["PaymentMediatorId"] = (int)o["Mediator"], ["PaymentAmount"] = (decimal)o["Amount"], ["CurrencyCode"] = "TRY"
                    }).ToArray()),
                    ["CustomerParty"] = new JsonObject
                    {
                        ["TaxNumber"] = (string)musteri?["TaxNumber"], ["FirstName"] = (string)musteri?["FirstName"],
                        ["City"] = (string)musteri?["City"], ["District"] = (string)musteri?["District"]
                    },
                    ["FinancialDocuments"] = new JsonArray(new JsonObject
                    {
                        ["Id"] = satisNo, ["InvoiceNo"] = $"PVO{DateTime.Now:yyyy}{satisNo:D9}", ["DocumentNo"] = satisNo.ToString()
                    })
                };
                cevap = new JsonObject { ["HasError"] = false, ["ErrorCode"] = 0, ["Message"] = "", ["TransactionHandle"] = handle, ["Data"] = data };
                File.AppendAllText(journal, cevap.ToJsonString(json) + "\n");
            }
        }
        else { ctx.Response.StatusCode = 404; cevap = Hata(404, "Bulunamadı"); }
    }
    catch (Exception ex) { ctx.Response.StatusCode = 400; cevap = Hata(400, ex.Message); }
    byte[] govde = Encoding.UTF8.GetBytes(cevap.ToJsonString(json));
    ctx.Response.ContentType = "application/json; charset=utf-8";
    ctx.Response.OutputStream.Write(govde);
    ctx.Response.Close();
}
