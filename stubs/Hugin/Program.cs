// Stand-in for a Hugin fiscal printer (yazarkasa), whose maker's SDK is not served. Not part of the product.
// Speaks the line protocol of DalvoLin's Hugin class on loopback TCP: one command per line, one answer line
// "OK [text]" or "ERR text". Everything it is sent and answers goes to the journal file.
//   CONNECT <serial> | OPEN | ITEM <vat>|<qty>|<amount>|<name> | DISCOUNT <amount> | PAYMENT CASH|CARD <amount>
//   CLOSE | CANCEL | XREPORT | ZREPORT
// Start: dotnet stubs/Hugin/bin/Debug/net10.0/Hugin.dll --port 4444 --journal <file> [--serial <no>]
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

int port = 4444; string journal = "hugin-journal.txt", serial = null;
for (int i = 0; i + 1 < args.Length; i++)
{
    if (args[i] == "--port") port = int.Parse(args[++i]);
    else if (args[i] == "--journal") journal = args[++i];
    else if (args[i] == "--serial") serial = args[++i];
}
var inv = CultureInfo.InvariantCulture;
object kilit = new object();
int belgeNo = 0, zNo = 0, fisSayisi = 0; bool acik = false;
decimal belgeTutar = 0, belgeIndirim = 0, nakit = 0, kart = 0, belgeNakit = 0, belgeKart = 0;

string Isle(string satir, ref bool bagli)
{
    string[] p = satir.Split(' ', 2);
    string komut = p[0].ToUpperInvariant(), arg = p.Length > 1 ? p[1] : "";
    if (komut == "CONNECT")
    {
        if (serial != null && arg != serial) return "ERR Seri numarası uyuşmuyor";
        bagli = true; return "OK " + (serial ?? arg);
    }
    if (!bagli) return "ERR Bağlı değil";
    switch (komut)
    {
        case "OPEN":
            if (acik) return "ERR Açık belge var";
            acik = true; belgeNo++; belgeTutar = belgeIndirim = belgeNakit = belgeKart = 0;
            return "OK " + belgeNo;
        case "ITEM":
            if (!acik) return "ERR Açık belge yok";
            belgeTutar += decimal.Parse(arg.Split('|')[2], inv); return "OK";
        case "DISCOUNT":
            if (!acik) return "ERR Açık belge yok";
            belgeIndirim += decimal.Parse(arg, inv); return "OK";
        case "PAYMENT":
            if (!acik) return "ERR Açık belge yok";
            string[] o = arg.Split(' ');
            decimal t = decimal.Parse(o[1], inv);
            if (o[0] == "CASH") belgeNakit += t; else if (o[0] == "CARD") belgeKart += t; else return "ERR Ödeme tipi";
            return "OK";
        case "CLOSE":
            if (!acik) return "ERR Açık belge yok";
            acik = false; fisSayisi++; nakit += belgeNakit; kart += belgeKart;
            return $"OK Belge {belgeNo} kapatıldı, tutar {(belgeTutar - belgeIndirim).ToString("0.00", inv)}";
        case "CANCEL":
            if (!acik) return "ERR Açık belge yok";
            acik = false; return $"OK Belge {belgeNo} iptal edildi";
        case "XREPORT":
        case "ZREPORT":
            if (acik) return "ERR Açık belge var";
            string r = $"{fisSayisi} fiş, nakit {nakit.ToString("0.00", inv)}, kart {kart.ToString("0.00", inv)}, toplam {(nakit + kart).ToString("0.00", inv)}";
            if (komut == "XREPORT") return "OK X raporu: " + r;
            zNo++; fisSayisi = 0; nakit = kart = 0;
            return $"OK Z raporu {zNo}: " + r;
    }
    return "ERR Bilinmeyen komut";
}

var dinleyici = new TcpListener(IPAddress.Loopback, port);
dinleyici.Start();
Console.WriteLine($"Hugin stand-in listening on 127.0.0.1:{((IPEndPoint)dinleyici.LocalEndpoint).Port}, journal {Path.GetFullPath(journal)}");
while (true)
{
    var istemci = dinleyici.AcceptTcpClient();
    new Thread(() =>
    {
        bool bagli = false;
        try
        {
            using var akis = istemci.GetStream();
            var okuyucu = new StreamReader(akis, Encoding.UTF8);
            var yazici = new StreamWriter(akis, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
            string satir;
            while ((satir = okuyucu.ReadLine()) != null)
            {
                string cevap;
                lock (kilit)
                {
                    try { cevap = Isle(satir.Trim(), ref bagli); } catch (Exception ex) { cevap = "ERR " + ex.Message; }
                    File.AppendAllText(journal, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {satir.Trim()} => {cevap}\n");
                }
                yazici.WriteLine(cevap);
            }
        }
        catch (IOException) { }
        istemci.Close();
    }) { IsBackground = true }.Start();
}
