/*
 * Adds to Entity a user id, two dates, several text fields, two flags and a sequence number.
 */
using System;
using Dapper;

namespace Lib
{
    public class frLisans : Entity
    {
        public int KullaniciId { get; set; }
        public DateTime Tarih { get; set; }
        public string GelenLic { get; set; }
        public string VerilenLic { get; set; }
        public DateTime SKT { get; set; }
        public string Aciklama { get; set; }
        public string Hdd { get; set; }
        public string Cpu { get; set; }
        public string Bayi { get; set; }
        public string Telefon { get; set; }
        public bool Odendi { get; set; }
        public bool AnaLisans { get; set; }
        /// <summary>
        /// strTarih and strSkt are strings kept beside the DateTime Tarih and SKT; nothing here
        /// formats one from the other.
        /// </summary>
        public string strTarih { get; set; }
        public string strSkt { get; set; }
        public int SiraNo { get; set; }
    }
}
