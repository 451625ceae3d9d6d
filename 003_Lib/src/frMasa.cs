/*
 * Entity-derived record mixing layout sizes, flags, Fis values and a QR image held both as a
 * Bitmap and as bytes; no property is derived from another.
 */
using System;
using System.Drawing;

namespace Lib
{
    /// <summary>
    /// [Serializable] opts the type into runtime serialization, which walks every field, including
    /// the Salon reference and the Bitmap.
    /// </summary>
    [Serializable]
    public class frMasa : Entity
    {
        public string Masa { get; set; }

        public int SalonId { get; set; }

        public int Genislik { get; set; }

        public int Yukseklik { get; set; }

        public int SubeId { get; set; }

        public bool Gon { get; set; }

        public bool Aktif { get; set; }

        public string GeciciAd { get; set; }

        public bool Kilitli { get; set; }

        public int DurumId { get; set; }

        public int YaziciId { get; set; }

        public int FisId { get; set; }

        public decimal FisTutar { get; set; }

        public string Garson { get; set; }

        public int FisNo { get; set; }

        public DateTime FisAcilisZamani { get; set; }

        public bool Rezervasyon { get; set; }

        public decimal Odenen { get; set; }

        public string YaziciAdi { get; set; }

        public string Tipi { get; set; }

        public bool AdisyonBasildiMi { get; set; }

        public string SalonAdi { get; set; }

        /// <summary>
        /// SalonId, SalonAdi and the Salon reference describe the same link three ways, and nothing
        /// keeps them in step.
        /// </summary>
        public frSalon Salon { get; set; }

        public Bitmap QR { get; set; }

        public byte[] QRByte { get; set; }

    }
}
