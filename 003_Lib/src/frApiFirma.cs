/*
 * An Entity record that gathers one firm's connection fields (SunucuAdresi, SqlData, SqlParola),
 * contact fields, branch fields, switches and display texts into a single object.
 */
using System;

namespace Lib
{
    public class frApiFirma : Entity
    {
        public string FirmaAdi { get; set; }
        public string SunucuAdresi { get; set; }
        public string SqlParola { get; set; }
        public string SqlData { get; set; }
        public string Parola { get; set; }
        public string FirmaLogo { get; set; }
        public bool Aktif { get; set; }
        public string Gsm { get; set; }
        public string Email { get; set; }
        public string ApiYol { get; set; }
        public bool GosterStok { get; set; }
        public int SubeSayisi { get; set; }
        public string AcilisSaati { get; set; }
        public int SubeId { get; set; }
        /// <summary>
        /// SonGuncelleme and LicBitis are DateTimes, each with a pair of string fields
        /// (strSonGuncelleme and strSonGuncellemeFark, strLicBitis and strLicBitisFark). Nothing in
        /// this class derives the strings from the dates, so whoever fills the object sets both.
        /// </summary>
        public DateTime SonGuncelleme { get; set; }
        public string strSonGuncelleme { get; set; }
        public string strSonGuncellemeFark { get; set; }
        public bool VeriAl { get; set; }
        public int GecmisGunSayisi { get; set; }
        public string GirisUyarisi { get; set; }
        public DateTime LicBitis { get; set; }
        public bool OtoGuncelle { get; set; }
        public int V { get; set; }
        public int Delay { get; set; }
        public string SatisUyari { get; set; }
        public string strLicBitis { get; set; }
        public string strLicBitisFark { get; set; }
        public string k { get; set; }
        public bool Hatirla { get; set; }
        public bool Dalvinia { get; set; }
        public int SunucuVersiyonTemp { get; set; }
    }
}
