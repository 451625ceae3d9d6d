/*
 * Build an SMSPaketi with the account name, password and sender title, call addSMS once for each
 * text, then call gonder once to post them all in a single request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Lib
{
    /// <summary>
    /// MutluCell bulk SMS: the messages added are posted together as one smspack XML to the address
    /// in the registry setting MutluCellAdres; gonder returns the service's answer as text.
    /// </summary>
    public class SMSPaketi
    {
        private readonly string kullanici;
        private readonly string parola;
        private readonly string baslik;
        /// <summary>
        /// Each entry pairs one text with the numbers it goes to, in the order added. The list is
        /// never cleared, so calling gonder again sends every message again.
        /// </summary>
        private readonly List<KeyValuePair<string, string[]>> mesajlar = new List<KeyValuePair<string, string[]>>();

        /// <summary>
        /// Read from the registry when the object is built; a missing setting reads as "", which
        /// gonder rejects.
        /// </summary>
        public string Adres { get; set; } = Reg.Oku("MutluCellAdres");

        public SMSPaketi(string kullanici, string parola, string baslik)
        {
            this.kullanici = kullanici;
            this.parola = parola;
            this.baslik = baslik;
        }

        public void addSMS(string mesaj, string[] numaralar)
        {
            mesajlar.Add(new KeyValuePair<string, string[]>(mesaj, numaralar));
        }

        public string gonder()
        {
            if (string.IsNullOrEmpty(Adres)) throw new InvalidOperationException("MutluCell adresi (MutluCellAdres) ayarlı değil.");
            // Each message becomes <mesaj><metin>text</metin><nums>a,b</nums></mesaj> under a root
            // carrying the ka, pwd and org attributes.
            XElement paket = new XElement("smspack", new XAttribute("ka", kullanici), new XAttribute("pwd", parola), new XAttribute("org", baslik),
                mesajlar.Select(m => new XElement("mesaj", new XElement("metin", m.Key), new XElement("nums", string.Join(",", m.Value)))));
            using (WebClient wc = new WebClient())
            {
                wc.Encoding = Encoding.UTF8;
                wc.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                // XElement.ToString leaves out the XML declaration, so it is prepended here.
                // UploadString posts the body and throws WebException when the request fails.
                return wc.UploadString(Adres, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + paket.ToString(SaveOptions.DisableFormatting));
            }
        }
    }
}
