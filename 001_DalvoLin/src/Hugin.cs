using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Lib;

namespace DalvoLin
{
    /// <summary>
    /// The Hugin fiscal printer (yazarkasa) at Ayar.HuginIpNumarasi : Ayar.HuginTcpPort. One text command
    /// per line (CONNECT, OPEN, ITEM, DISCOUNT, PAYMENT, CLOSE, CANCEL, XREPORT, ZREPORT), each answered by
    /// one line "OK [text]" or "ERR text".
    /// </summary>
    public static class Hugin
    {
        /// <summary>Sahte turns fiscal registration off for the following sales; EAdisyonSahte the e-receipt of cash sales.</summary>
        public static bool Sahte, EAdisyonSahte, Bagli;

        static TcpClient baglanti;
        static StreamReader okuyucu;
        static StreamWriter yazici;

        /// <summary>
        /// Connects and announces Ayar.HuginSeriNo; true when the printer accepts it.
        /// </summary>
        public static bool Baglan()
        {
            try
            {
                Bagli = false;
                baglanti?.Close();
                baglanti = new TcpClient();
                baglanti.Connect(Ayar.HuginIpNumarasi, Convert.ToInt32(Ayar.HuginTcpPort));
                baglanti.ReceiveTimeout = 10000;
                var akis = baglanti.GetStream();
                okuyucu = new StreamReader(akis, Encoding.UTF8);
                yazici = new StreamWriter(akis, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
                Bagli = true;
                Bagli = Komut("CONNECT " + Ayar.HuginSeriNo).StartsWith("OK");
                return Bagli;
            }
            catch (Exception ex)
            {
                Log.YazHg("Baglan - " + ex.Message);
                Bagli = false;
                return false;
            }
        }

        /// <summary>
        /// Sends the lines not yet paid (Alindi false) as one receipt with the discount and the cash and card
        /// payments, and closes it. False when Hugin is off, Sahte is set, not connected, or the printer
        /// refuses a step; a refused receipt stays open for BelgeIptal or BelgeKapat.
        /// </summary>
        public static bool Gonder(SqlConnection con, List<frFis> fis, decimal nakit, decimal kart, decimal iskonto)
        {
            if (!Ayar.Hugin || Sahte || !Bagli) return false;
            var satirlar = fis.Where(u => !u.Alindi && u.Tutar > 0).ToList();
            if (satirlar.Count == 0) return false;
            var komutlar = new List<string> { "OPEN" };
            foreach (frFis s in satirlar)
                komutlar.Add("ITEM " + s.KdvOran + "|" + Sayi(s.Miktar) + "|" + Sayi(s.Tutar) + "|" + (s.UrunAdi ?? "").Replace("\n", " "));
            if (iskonto > 0) komutlar.Add("DISCOUNT " + Sayi(iskonto));
            if (nakit > 0) komutlar.Add("PAYMENT CASH " + Sayi(nakit));
            if (kart > 0) komutlar.Add("PAYMENT CARD " + Sayi(kart));
            komutlar.Add("CLOSE");
            foreach (string k in komutlar)
            {
                string c = Komut(k);
                if (!c.StartsWith("OK"))
                {
                    Log.YazHg("Gonder - " + k + " : " + c);
                    return false;
                }
            }
            return true;
        }

        public static string BelgeIptal() { return Metin(Komut("CANCEL")); }
        public static string BelgeKapat() { return Metin(Komut("CLOSE")); }
        public static string ZRapor() { return Metin(Komut("ZREPORT")); }
        public static string XRapor() { return Metin(Komut("XREPORT")); }

        /// <summary>
        /// Sends one command and returns the answer line; "ERR ..." when not connected or the link fails,
        /// which also clears Bagli.
        /// </summary>
        static string Komut(string komut)
        {
            if (!Bagli) return "ERR Yazarkasa bağlı değil!";
            try
            {
                yazici.WriteLine(komut);
                string cevap = okuyucu.ReadLine();
                if (cevap == null) throw new IOException("Bağlantı kapandı");
                return cevap;
            }
            catch (Exception ex)
            {
                Log.YazHg(komut + " - " + ex.Message);
                Bagli = false;
                return "ERR Yazarkasa bağlantı hatası: " + ex.Message;
            }
        }

        static string Metin(string cevap)
        {
            return cevap.StartsWith("OK") ? cevap.Substring(2).Trim() : cevap.Substring(3).Trim();
        }

        static string Sayi(decimal d)
        {
            return d.ToString("0.00###", CultureInfo.InvariantCulture);
        }
    }
}
