/*
 * Plain data holders with no behaviour: AdisyonModelYeni bundles a list of AdisyonModel rows with
 * a list of VergiTipiModel entries and one AlmanDetay, and each AdisyonModel row can carry its own
 * IlaveModel list. Nothing here fills, validates or totals the values, so list properties stay
 * null until a caller assigns them.
 */
using System.Collections.Generic;

namespace Lib
{
    public class VergiTipiModel
    {
        public string VergiAdi { get; set; }
        public decimal Tutar { get; set; }
        public string strSatir { get; set; }
    }

    public class AlmanDetay
    {
        public decimal Tutar2 { get; set; }

        public decimal Tutar3 { get; set; }

        public decimal Tutar4 { get; set; }

        public decimal Tutar5 { get; set; }
    }
    public class AdisyonModelYeni
    {
        public List<AdisyonModel> Model { get; set; }
        public List<VergiTipiModel> VergiTipleri { get; set; }
        public AlmanDetay AlmanDetaylar { get; set; }
    }
    public class AdisyonModel
    {
        public int FisNo { get; set; }
        public string Masa { get; set; }
        public string Salon { get; set; }
        public string SalonMasa { get; set; }
        public int FisId { get; set; }
        public decimal Miktar { get; set; }
        /// <summary>
        /// MiktarStr is not derived from Miktar; whoever sets one must keep the other in step.
        /// </summary>
        public string MiktarStr { get; set; }
        public string UrunAdi { get; set; }
        public decimal Fiyat { get; set; }
        public string Birim { get; set; }
        /// <summary>
        /// Tutar is stored as given, not computed from Miktar and Fiyat.
        /// </summary>
        public decimal Tutar { get; set; }
        public bool Ikram { get; set; }
        public string VergiKateg { get; set; }
        public string MusteriAdi { get; set; }
        public string MusteriTelefon { get; set; }
        public string MusteriAdres { get; set; }
        public string MusteriNot { get; set; }
        public string OdemeSekli { get; set; }
        public int OdemeTipiId { get; set; }
        public int UrunId { get; set; }
        public List<IlaveModel> Ilavesi { get; set; }
        public string GonderimTarihSaat { get; set; }
    }
}
