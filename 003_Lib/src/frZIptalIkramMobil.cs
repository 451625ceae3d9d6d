/*
 * Three Entity types holding line-level detail. frZSilinenFisMobil repeats every field of
 * frFisTemps and adds query and display fields, while frZIptalIkramMobil is a shorter row. No code
 * converts between them, so a field added to frFisTemps has to be added to frZSilinenFisMobil by
 * hand to keep the two in step.
 */
using System;
using static Lib.StringE;
namespace Lib
{
    /// <summary>
    /// Ikram, Iptal and Yazdirildi are independent booleans, so one line can carry more than one of
    /// them set.
    /// </summary>
    public class frFisTemps : Entity
    {
        public int FisId { get; set; }
        public int FisNo { get; set; }
        public decimal Fiyat { get; set; }
        public string UrunAdi { get; set; }
        public string Birim { get; set; }
        public decimal Miktar { get; set; }
        public string SalonMasa { get; set; }
        public DateTime SiparisTarihi { get; set; }
        public DateTime SilinmeTarihi { get; set; }
        public string GarsonAdi { get; set; }
        public string SilenKasiyer { get; set; }
        public string Aciklama { get; set; }
        public bool Ikram { get; set; }
        public bool Iptal { get; set; }
        public bool Yazdirildi { get; set; }
        public string CariAdi { get; set; }
        public string Tipi { get; set; }
        public string PcAdi { get; set; }
        public string LocalIp { get; set; }
        public string PcKullanici { get; set; }
    }

    /// <summary>
    /// Carries all of frFisTemps's fields, with Bas, Bit and FirmaId ahead of them.
    /// </summary>
    public class frZSilinenFisMobil : Entity
    {
        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        public int FirmaId { get; set; }

        public int FisId { get; set; }
        public int FisNo { get; set; }
        public decimal Fiyat { get; set; }
        public string UrunAdi { get; set; }
        public decimal Miktar { get; set; }
        public string Birim { get; set; }
        public string SalonMasa { get; set; }
        public DateTime SiparisTarihi { get; set; }
        public DateTime SilinmeTarihi { get; set; }
        public string GarsonAdi { get; set; }
        public string SilenKasiyer { get; set; }
        public string Aciklama { get; set; }
        public bool Ikram { get; set; }
        public bool Iptal { get; set; }
        public bool Yazdirildi { get; set; }
        public string CariAdi { get; set; }
        public string Tipi { get; set; }
        public string PcAdi { get; set; }
        public string LocalIp { get; set; }
        public string PcKullanici { get; set; }
        /// <summary>
        /// Text copies of Fiyat, Miktar and both dates; nothing here fills them from the typed
        /// fields, so both have to be set.
        /// </summary>
        public string strFiyat { get; set; }
        public string strMiktar { get; set; }
        public string strSiparisTarihi { get; set; }
        public string strSilinmeTarihi { get; set; }
        /// <summary>
        /// Acik is the one flag here with no counterpart in frFisTemps.
        /// </summary>
        public bool Acik { get; set; }
    }

    /// <summary>
    /// A row with a Tip text, UrunAdi, Tarih, Aciklama and Tutar, plus SalonMasa, KasiyerAdi and
    /// GarsonAdi; Tutar and Tarih also have text copies.
    /// </summary>
    public class frZIptalIkramMobil : Entity
    {
        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        public int FirmaId { get; set; }
        public string Tip { get; set; }
        public string UrunAdi { get; set; }
        public DateTime Tarih { get; set; }
        public string Aciklama { get; set; }
        public decimal Tutar { get; set; }
        public string SalonMasa { get; set; }
        public string KasiyerAdi { get; set; }
        public string GarsonAdi { get; set; }
        public string strTutar { get; set; }
        public string strTarih { get; set; }
    }
}
