/*
 * Plain data classes for a Z report, plus small generic parameter holders. ZModel gathers the
 * summary figures and a set of detail lists, each with its own row type. The parameter holders set
 * read-only properties once in their constructors, and Dapper reads those properties by name. None
 * of these classes computes or checks anything, so whoever fills them must keep related values
 * consistent.
 */
using System;
using System.Collections.Generic;

namespace Lib
{
    /// <summary>
    /// The desktop Z report: the summary row of sp_Z and the detail lists Z.ZCek fills.
    /// </summary>
    public class ZModel
    {
        /// <summary>
        /// Bas and Bit are stored apart from strBas and strBit. Nothing here derives one pair from
        /// the other, so whoever fills the model sets both pairs.
        /// </summary>
        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        public string strBas { get; set; }
        public string strBit { get; set; }
        /// <summary>
        /// Tezgah, Masa and Paket are separate sums beside Toplam. This class never adds them up,
        /// so Toplam holds only what the filler assigns to it.
        /// </summary>
        public decimal Tezgah { get; set; }
        public decimal Masa { get; set; }
        public decimal Paket { get; set; }
        public decimal Toplam { get; set; }
        public decimal Iskonto { get; set; }
        public decimal IkramToplam { get; set; }
        public decimal CiroFis { get; set; }
        /// <summary>
        /// FisSay and AcikFisSayisi are integer counts. AcikFisTutari is a decimal amount that sits
        /// beside the open count.
        /// </summary>
        public int FisSay { get; set; }
        public int AcikFisSayisi { get; set; }
        public decimal AcikFisTutari { get; set; }
        public decimal tplNakitGider { get; set; }
        public decimal tplNakitKalan { get; set; }
        public decimal tplNakitMasraf { get; set; }
        /// <summary>
        /// The str-prefixed properties are separate strings with no link to the decimals next to
        /// them, so changing one does not change the other.
        /// </summary>
        public string strIkramToplam { get; set; }
        public string strIskonto { get; set; }
        public string strTplNakitGelir { get; set; }
        public string strTplNakitGider { get; set; }
        /// <summary>
        /// Every list starts as null because nothing here creates it, so readers must handle a list
        /// the filler left unset.
        /// </summary>
        public List<ZGelir> Gelirler { get; set; }
        public List<ZGarson> GarsonCirolar { get; set; }
        /// <summary>
        /// Ikramlar and Iptaller use the same row type; a row belongs to one group only because of
        /// the list that holds it.
        /// </summary>
        public List<ZIptalIkram> Ikramlar { get; set; }
        public List<ZIptalIkram> Iptaller { get; set; }
        public List<ZKategoriCirolar> KategoriCirolar { get; set; }
        public List<ZUrunSatisDetaylar> UrunSatislari { get; set; }
        public List<ZAcikHesapSatislar> AcikHesapSatislar { get; set; }
        public List<ZAcikHesapSatislarCariBazli> AcikHesapSatislarCariBazli { get; set; }
        public List<ZMasrafDetaylar> Masraflar { get; set; }
        public List<ZCariGelirler> CariGelirler { get; set; }
        public List<ZCariGiderler> CariGiderler { get; set; }
        public List<ZMasaBazliSatis> MasaBazliSatislar { get; set; }
        public List<frZSilinenFisMobil> SilinenFisler { get; set; }
        public List<StokModel> Stoklar { get; set; }
        public List<PosIslemDetayModel> PosIslemDetaylari { get; set; }
    }

    /// <summary>
    /// Oran is kept both as a decimal and as the separate string strOran. SiraNo is an integer that
    /// travels with each row.
    /// </summary>
    public class ZGelir
    {
        public string Tip { get; set; }
        public decimal Tutar { get; set; }
        public decimal Oran { get; set; }
        public string strOran { get; set; }
        public int SiraNo { get; set; }
    }

    public class ZGarson
    {
        public string Garson { get; set; }
        public decimal Tutar { get; set; }
        public decimal Oran { get; set; }
        public string strOran { get; set; }
    }

    /// <summary>
    /// Each category row carries its own ZAltKategoriCirolar list, so subcategory figures nest
    /// under their category; the list is null until it is set.
    /// </summary>
    public class ZKategoriCirolar
    {
        public int Id { get; set; }
        public string Kategori { get; set; }
        public decimal Miktar { get; set; }
        public decimal Tutar { get; set; }
        public decimal Oran { get; set; }
        public string strOran { get; set; }
        public List<ZAltKategoriCirolar> ZAltKategoriCirolar { get; set; }
    }

    public class ZAltKategoriCirolar
    {
        public string AltKategori { get; set; }
        public decimal Miktar { get; set; }
        public decimal Tutar { get; set; }
    }

    /// <summary>
    /// Miktar is kept as a decimal and again as the separate string strMiktar.
    /// </summary>
    public class ZUrunSatisDetaylar
    {
        public string UrunAdi { get; set; }
        public decimal Miktar { get; set; }
        public string strMiktar { get; set; }
        public decimal Tutar { get; set; }
    }

    /// <summary>
    /// ZCariGelirler and ZCariGiderler have the same members but are distinct types, so rows of one
    /// cannot be put in the other's list.
    /// </summary>
    public class ZCariGelirler
    {
        public DateTime Tarih { get; set; }
        public string CariAdi { get; set; }
        public string Tip { get; set; }
        public decimal Tutar { get; set; }
        public string Aciklama { get; set; }
    }

    public class ZCariGiderler
    {
        public DateTime Tarih { get; set; }
        public string CariAdi { get; set; }
        public string Tip { get; set; }
        public decimal Tutar { get; set; }
        public string Aciklama { get; set; }
    }

    public class ZMasrafDetaylar
    {
        public DateTime Tarih { get; set; }
        public string Tip { get; set; }
        public decimal Tutar { get; set; }
        public string Aciklama { get; set; }
    }

    public class ZIptalIkram
    {
        public DateTime Tarih { get; set; }
        public string Tip { get; set; }
        public string UrunAdi { get; set; }
        public decimal Miktar { get; set; }
        public decimal Tutar { get; set; }
        public string Aciklama { get; set; }
    }

    public class ZAcikHesapSatislar
    {
        public DateTime Tarih { get; set; }
        public string CariAdi { get; set; }
        public decimal Tutar { get; set; }
    }

    /// <summary>
    /// Wraps one list of open-account sales, so a list of these objects holds the sales in groups.
    /// </summary>
    public class ZAcikHesapSatislarCariBazli
    {
        public List<ZAcikHesapSatislar> AcikHesap { get; set; }
    }

    public class ZMasaBazliSatis
    {
        public string Masa { get; set; }
        public int Sayi { get; set; }
        public decimal Tutar { get; set; }
    }

    /// <summary>
    /// Parameter holders for the Z procedures; Dapper passes each property as the parameter of the
    /// same name.
    /// </summary>
    public class bn<T1, T2, T3>
    {
        /// <summary>
        /// Each argument goes into a get-only property of the same name in lower case; that
        /// property name becomes the procedure parameter name.
        /// </summary>
        public bn(T1 subeId, T2 bas, T3 bit) { this.subeId = subeId; this.bas = bas; this.bit = bit; }
        public T1 subeId { get; }
        public T2 bas { get; }
        public T3 bit { get; }
    }

    /// <summary>
    /// Has the same three values in the same order as bn, with sahte added as a fourth.
    /// </summary>
    public class bo<T1, T2, T3, T4>
    {
        public bo(T1 subeId, T2 bas, T3 bit, T4 sahte) { this.subeId = subeId; this.bas = bas; this.bit = bit; this.sahte = sahte; }
        public T1 subeId { get; }
        public T2 bas { get; }
        public T3 bit { get; }
        public T4 sahte { get; }
    }

    /// <summary>
    /// The constructor takes bas, bit, subeId, katId, which is not bn's order (subeId, bas, bit),
    /// so positional calls must follow each holder's own order.
    /// </summary>
    public class r<T1, T2, T3, T4>
    {
        public r(T1 bas, T2 bit, T3 subeId, T4 katId) { this.bas = bas; this.bit = bit; this.subeId = subeId; this.katId = katId; }
        public T1 bas { get; }
        public T2 bit { get; }
        public T3 subeId { get; }
        public T4 katId { get; }
    }

    /// <summary>
    /// Parameter holder for SP_FisEkleWithTarih (VT.SatWithTarih).
    /// </summary>
    public class d<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10>
    {
        /// <summary>
        /// Ten values, each stored once in a Pascal-case get-only property, unlike the lower-case
        /// names of bn, bo and r.
        /// </summary>
        public d(T1 urunId, T2 fiyat, T3 fisNo, T4 masaId, T5 kullaniciId, T6 ikram, T7 miktar, T8 aciklama, T9 subeId, T10 tarih)
        {
            UrunId = urunId; Fiyat = fiyat; FisNo = fisNo; MasaId = masaId; KullaniciId = kullaniciId;
            Ikram = ikram; Miktar = miktar; Aciklama = aciklama; SubeId = subeId; Tarih = tarih;
        }
        public T1 UrunId { get; }
        public T2 Fiyat { get; }
        public T3 FisNo { get; }
        public T4 MasaId { get; }
        public T5 KullaniciId { get; }
        public T6 Ikram { get; }
        public T7 Miktar { get; }
        public T8 Aciklama { get; }
        public T9 SubeId { get; }
        public T10 Tarih { get; }
    }
}
