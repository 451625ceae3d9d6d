/*
 * Shapes nested data: Ticari1EFaturaGonderModel holds two credential strings, a customer id and a
 * list of Invoice entries, and each Invoice holds sender and recipient identity and address
 * fields, header fields and a list of FATURASATIRLARI lines. The names use upper case with
 * underscores, except the lower-case invoices list, so any name-based mapping depends on these
 * exact spellings.
 */
using System.Collections.Generic;
using Dapper;

namespace Lib
{
    public class Invoice
    {
        public string GONDERICI_VKN_TCKN { get; set; }
        public string GONDERIM_SEKLI { get; set; }

        public string ALICI_VKN_TCKN { get; set; }
        public string ALICI_UNVANI { get; set; }
        public string ALICI_AD { get; set; }
        public string ALICI_SOYAD { get; set; }
        public string ALICI_VERGI_DAIRESI { get; set; }
        public string ALICI_CADDE_SOKAK { get; set; }
        public string ALICI_BINA_ADI { get; set; }
        public string ALICI_BINA_NO { get; set; }
        public string ALICI_KAPI_NO { get; set; }
        public string ALICI_SEMT { get; set; }
        public string ALICI_ILCE { get; set; }
        public string ALICI_IL { get; set; }
        public string ALICI_ULKE { get; set; }
        public string ALICI_MAIL { get; set; }
        public string ALICI_TELEFON { get; set; }

        public string FATURA_TIPI { get; set; }
        public string SENARYO_TURU { get; set; }
        public string FATURA_TURU { get; set; }
        /// <summary>
        /// FATURA_TARIHI is a string, not a DateTime, so its format is whatever the caller writes
        /// into it.
        /// </summary>
        public string FATURA_TARIHI { get; set; }
        /// <summary>
        /// The three totals are double, while the discount, rounding, currency and rate fields are
        /// strings, so the totals hold binary floating-point numbers and the others hold text.
        /// </summary>
        public double FATURA_MAL_HIZMET_TOPLAMI { get; set; }
        public string FATURA_ALTI_INDIRIM { get; set; }
        public string FATURA_TOPLAM_INDIRIM { get; set; }
        public double FATURA_KDV_TOPLAMI { get; set; }
        public string FATURA_YUVARLAMA_TUTARI { get; set; }
        public double FATURA_ODENECEK_TOPLAM { get; set; }
        public string FATURA_PB { get; set; }
        public string FATURA_PB_KURU { get; set; }
        public List<FATURASATIRLARI> FATURA_SATIRLARI { get; set; }
    }
    public class Ticari1EFaturaGonderModel
    {
        public string API_KEY { get; set; }
        public string SECRET_KEY { get; set; }
        public int MUSTERI_ID { get; set; }
        /// <summary>
        /// invoices is null until assigned, so callers must create the list before adding Invoice
        /// entries.
        /// </summary>
        public List<Invoice> invoices { get; set; }
    }
}
