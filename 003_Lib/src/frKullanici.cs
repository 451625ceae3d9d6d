/*
 * Entity-derived record of many unrelated auto-properties with no validation or behaviour.
 */
using System;

namespace Lib
{
    public class frKullanici : Entity
    {
        public string Ad { get; set; }

        public string Parola { get; set; }

        public int YetkiTipi { get; set; }

        /// <summary>
        /// Aktif, HesapAlabilir and IptalEdemez are bools that default to false.
        /// </summary>
        public bool Aktif { get; set; }

        public int AcilisForm { get; set; }

        public int DilTercih { get; set; }

        public int SubeId { get; set; }

        public int KasaId { get; set; }

        public string KartNo { get; set; }

        /// <summary>
        /// IptalSuresi and IskontoLimiti are plain ints with no range checks; zero is their
        /// default.
        /// </summary>
        public int IptalSuresi { get; set; }

        public bool HesapAlabilir { get; set; }

        public decimal Maas { get; set; }

        public int MaasTipi { get; set; }

        public string Gorevi { get; set; }

        public DateTime GirisTarihi { get; set; }

        /// <summary>
        /// CikisTarihi is a non-nullable DateTime, so an unset value reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime CikisTarihi { get; set; }

        public int IzinGunu { get; set; }

        /// <summary>
        /// Resim is a raw byte array; nothing here checks its format or size.
        /// </summary>
        public byte[] Resim { get; set; }

        public string Telefon { get; set; }

        public string Gsm { get; set; }

        public string Mail { get; set; }

        public string Adres { get; set; }

        public string TcNo { get; set; }

        public string SigortaNo { get; set; }

        public string BedenOlcusu { get; set; }

        public string AyakOlcusu { get; set; }

        public string Aciklama { get; set; }

        public int IskontoLimiti { get; set; }

        public bool IptalEdemez { get; set; }

        public int Ver { get; set; }

        public string AcilisEkran { get; set; }

        /// <summary>
        /// Yetki is a free string, separate from the int YetkiTipi, and the two are not kept in
        /// agreement here.
        /// </summary>
        public string Yetki { get; set; }

        public string LocalIp { get; set; }

        public string PcKullanici { get; set; }

        public string PcAdi { get; set; }
    }
}
