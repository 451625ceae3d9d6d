// Stand-in for the BKTS product-tracking service, which is not here. Not part of the product.
// Answers Lib.BKTS's HTTP calls on loopback from a data file holding the account and its received notices:
//   {"UserName":..,"Password":..,"Comment":..,"Gln":..,"Key":..,"Companies":{gln:name},"Products":{gtin:name},
//    "Notices":[{"HEADERID","SENDER","RECEIVER","WAYBILLNUMBER","WAYBILLDATE","HEADERSTATE","OPERATION",
//                "Details":[{"DETAILID","KAREKOD","GTIN","LOTNUMBER","SERIALNUMBER","PRODUCTIONDATE","EXPIRATIONDATE",
//                            "CARRIERLABEL1","CARRIERLABEL2","STATUS"}]}]}
// POST Token gives a bearer token for the account's user name and password; the api/main calls need it.
// A receipt (PUT setTransactionAndDetail) is refused when one of its serial numbers was accepted before.
// Every request it is sent goes to the journal file as one line: method, path and query, body => answer.
// Start: dotnet stubs/Bkts/bin/Debug/net10.0/Bkts.dll --port 8090 --data <file> --journal <file>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

int port = 8090; string dataYol = "bkts.json", journal = "bkts-journal.txt";
for (int i = 0; i + 1 < args.Length; i++)
{
    if (args[i] == "--port") port = int.Parse(args[++i]);
    else if (args[i] == "--data") dataYol = args[++i];
    else if (args[i] == "--journal") journal = args[++i];
}
var veri = JsonNode.Parse(File.ReadAllText(dataYol)).AsObject();
string S(JsonNode n, string ad) => (string)n?[ad];
var tokenlar = new HashSet<string>();
var kabuller = new HashSet<string>();
var dinleyici = new HttpListener();
dinleyici.Prefixes.Add($"http://127.0.0.1:{port}/");
dinleyici.Start();
Console.WriteLine($"BKTS stand-in listening on 127.0.0.1:{port}, journal {Path.GetFullPath(journal)}");

var json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
JsonObject Sonuc(bool ok, JsonNode data, string mesaj = "") => new JsonObject { ["Result"] = ok, ["Message"] = mesaj, ["Data"] = data };
JsonObject Hata(string kod, string mesaj) => Sonuc(false, new JsonArray(new JsonObject { ["Code"] = kod, ["Message"] = mesaj }), mesaj);
DateTime Gun(string s) => DateTime.ParseExact(s, "dd.MM.yyyy", null);

while (true)
{
    var ctx = dinleyici.GetContext();
    var q = ctx.Request.QueryString;
    string yol = ctx.Request.Url.AbsolutePath.TrimEnd('/');
    string govde = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
    JsonObject cevap;
    try
    {
        string auth = ctx.Request.Headers["Authorization"] ?? "";
        if (yol == "/Token")
        {
            var f = System.Web.HttpUtility.ParseQueryString(govde);
            if (f["grant_type"] == "password" && f["username"] == S(veri, "UserName") && f["Password"] == S(veri, "Password"))
            {
                string token = Guid.NewGuid().ToString("N");
                tokenlar.Add(token);
                cevap = new JsonObject { ["access_token"] = token, ["token_type"] = "bearer", ["expires_in"] = 86400 };
            }
            else { ctx.Response.StatusCode = 400; cevap = new JsonObject { ["error"] = "invalid_grant" }; }
        }
        else if (!auth.StartsWith("Bearer ") || !tokenlar.Contains(auth.Substring(7)))
        {
            ctx.Response.StatusCode = 401; cevap = new JsonObject { ["Message"] = "Authorization has been denied for this request." };
        }
        else if (yol == "/api/main/userInf")
            cevap = Sonuc(true, new JsonObject { ["UserName"] = S(veri, "UserName"), ["Comment"] = S(veri, "Comment") });
        else if (yol == "/api/main/getCompanyNameFromGln")
            cevap = veri["Companies"]?[q["GlnNo"] ?? ""] is JsonNode firma ? Sonuc(true, (string)firma) : Sonuc(false, null, "Firma bulunamadı");
        else if (yol == "/api/main/getProductName")
            cevap = Sonuc(true, (string)veri["Products"]?[q["Gtin"] ?? ""] ?? "Ürün Bulunamadı");
        else if (yol.StartsWith("/api/main/get") && (q["Key"] != S(veri, "Key") || q["Gln"] != S(veri, "Gln")))
            cevap = Hata("11101", "Key bilgisi ile işletme GLN/İzin Numarası uyuşmamaktadır.");
        else if (yol == "/api/main/getReceivedTransactionList")
        {
            DateTime bas = Gun(q["StartDate"]), bit = Gun(q["EndDate"]);
            var liste = veri["Notices"].AsArray().Where(n => S(n, "RECEIVER") == q["Gln"]
                && (string.IsNullOrEmpty(q["DocumentNumber"]) || S(n, "WAYBILLNUMBER") == q["DocumentNumber"])
                && DateTime.Parse(S(n, "WAYBILLDATE")).Date >= bas && DateTime.Parse(S(n, "WAYBILLDATE")).Date <= bit)
                .Select(n => (JsonNode)new JsonObject
                {
                    ["HEADERID"] = S(n, "HEADERID"), ["SENDER"] = S(n, "SENDER"), ["RECEIVER"] = S(n, "RECEIVER"),
                    ["WAYBILLNUMBER"] = S(n, "WAYBILLNUMBER"), ["WAYBILLDATE"] = S(n, "WAYBILLDATE"),
                    ["HEADERSTATE"] = S(n, "HEADERSTATE"), ["OPERATION"] = S(n, "OPERATION"), ["DETAILCOUNT"] = n["Details"].AsArray().Count
                });
            cevap = Sonuc(true, new JsonArray(liste.ToArray()));
        }
        else if (yol == "/api/main/getTransactionDetailList")
        {
            var baslik = veri["Notices"].AsArray().FirstOrDefault(n => S(n, "HEADERID") == q["HeaderId"] && S(n, "RECEIVER") == q["Gln"]);
            cevap = baslik == null ? Hata("11111", "Servis Parametreleri formatı yanlış gönderildi.") : Sonuc(true, baslik["Details"].DeepClone());
        }
        else if (yol == "/api/main/setTransactionAndDetail" && ctx.Request.HttpMethod == "PUT")
        {
            var istek = JsonNode.Parse(govde);
            var baslik = JsonNode.Parse(S(istek, "DocumentHeader"));
            var detay = JsonNode.Parse(S(istek, "DocumentDetail")).AsArray();
            if (S(baslik, "key") != S(veri, "Key") || S(baslik, "sender") != S(veri, "Gln"))
                cevap = Hata("11101", "Key bilgisi ile işletme GLN/İzin Numarası uyuşmamaktadır.");
            else if (string.IsNullOrEmpty(S(baslik, "receiver"))) cevap = Hata("11019", "Receiver(GLN/İzin numarası) bilgisi boş geçilemez.");
            else if (string.IsNullOrEmpty(S(baslik, "documentNumber"))) cevap = Hata("11023", "Belge numarası boş geçilemez.");
            else if (detay.Any(d => kabuller.Contains(S(d, "gtinNumber") + "/" + S(d, "serialNumber"))))
                cevap = Hata("12001", "Kaydedilmek istenen ürünlerden daha önce kaydedilen ürün bulunmaktadır.");
            else
            {
                foreach (var d in detay) kabuller.Add(S(d, "gtinNumber") + "/" + S(d, "serialNumber"));
                cevap = Sonuc(true, detay.Count);
            }
        }
        else { ctx.Response.StatusCode = 404; cevap = Sonuc(false, null, "Bulunamadı"); }
    }
    catch (Exception ex) { ctx.Response.StatusCode = 400; cevap = Sonuc(false, null, ex.Message); }
    byte[] bayt = Encoding.UTF8.GetBytes(cevap.ToJsonString(json));
    File.AppendAllText(journal, $"{ctx.Request.HttpMethod} {ctx.Request.Url.PathAndQuery} {govde.Replace("\r", "").Replace("\n", "")} => {cevap.ToJsonString(json)}\n");
    ctx.Response.ContentType = "application/json; charset=utf-8";
    ctx.Response.OutputStream.Write(bayt);
    ctx.Response.Close();
}
