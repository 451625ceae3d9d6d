/*
 * Declares four shapes: a wide row with contact, address, order and payment fields, a name and
 * quantity pair, and a report holding three lists of name, quantity and quantity-text rows over a
 * Bas to Bit range.
 */
using System;
using System.Collections.Generic;
using Dapper;

namespace Lib
{
    public class PaketGonderimExcel
    {
        public int FisNo { get; set; }
        public string Bolge { get; set; }
        public string Gsm1 { get; set; }
        public string Gsm2 { get; set; }
        public string Musteri { get; set; }
        public string Adres { get; set; }
        public string Urun { get; set; }
        public string Tipi { get; set; }
        /// <summary>
        /// GonderimTarihi is a DateTime while Tarih is a string, so the row carries one date as a
        /// value and a separate Tarih as text.
        /// </summary>
        public DateTime GonderimTarihi { get; set; }
        public string Tarih { get; set; }
        public string SiparisNot { get; set; }

        public string OdemeSekli { get; set; }
        public decimal Odenen { get; set; }
        public decimal Tutar { get; set; }
    }
    public class PaketGonderimExcelUrunSatir
    {
        public string UrunAdi { get; set; }
        public decimal Miktar { get; set; }
    }

    public class PaketGonderimRaporModel
    {
        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        /// <summary>
        /// All three lists are null until assigned, so code filling the report must create them
        /// before adding rows.
        /// </summary>
        public List<PaketGonderimRaporSatir> GelAlSatirlar { get; set; }
        public List<PaketGonderimRaporSatir> PaketSatirlar { get; set; }
        public List<PaketGonderimRaporSatir> Toplamlar { get; set; }
    }
    public class PaketGonderimRaporSatir
    {
        public string UrunAdi { get; set; }
        public decimal Miktar { get; set; }
        public string MiktarStr { get; set; }
    }
}
