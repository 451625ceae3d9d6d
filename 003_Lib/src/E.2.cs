/*
 * Plain data holders with no behaviour: each class only carries values that other code fills in
 * and reads. Unset string and list properties stay null, int properties 0, bool properties false
 * and DateTime properties DateTime.MinValue, so readers must handle those defaults. RESPINVOICE
 * and SunmiSatir have no members at all.
 */
using System;
using System.Collections.Generic;

namespace Lib
{
    // Ticari1 e-adisyon (creditNote)
    public class CreditNoteInfo
    {
        /// <summary>
        /// Dates and times are kept as strings, and nothing here parses or checks their format, so
        /// any text is accepted until some consumer reads it.
        /// </summary>
        public string IssueDate { get; set; }
        public string IssueTime { get; set; }
        public string CurrencyCode { get; set; }
        public string StartDate { get; set; }
        public string StartTime { get; set; }
        public string EndDate { get; set; }
        public string EndTime { get; set; }
        /// <summary>
        /// An int rather than a bool, so values other than 0 and 1 can be stored; it is 0 when
        /// never set.
        /// </summary>
        public int IsCreateInvoice { get; set; }
        public string OkcRegisterNo { get; set; }
        public string ReferenceDocID { get; set; }
        public string DepartmentCode { get; set; }
        public string SoftwareName { get; set; }
    }

    /// <summary>
    /// Holds the same four fields that CustomerInfo starts with, but the two classes share no base
    /// type, so a change to one is not carried over to the other.
    /// </summary>
    public class SupplierInfo
    {
        public string RegisterNumber { get; set; }
        public string PartyName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }

    public class CustomerInfo
    {
        public string RegisterNumber { get; set; }
        public string PartyName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string TaxOffice { get; set; }
        public string Address { get; set; }
        public string District { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string PostalCode { get; set; }
        public string Phone { get; set; }
        public string EMail { get; set; }
    }

    // Ticari1 e-irsaliye (RootEIrs.despatch)
    public class Despatch
    {
        /// <summary>
        /// All three lists are null until a caller assigns them, so adding a row to a fresh
        /// Despatch throws NullReferenceException.
        /// </summary>
        public List<IRSALIYESATIRLARI> IRSALIYE_SATIRLARI { get; set; }
        public List<IRSALIYEACIKLAMASI> IRSALIYE_ACIKLAMASI { get; set; }
        public List<IRSALIYESURUCUBILGILERI> IRSALIYE_SURUCU_BILGILERI { get; set; }
    }

    // Ticari1FaturaCevap.RESP_INVOICES
    public class RESPINVOICE
    {
    }

    // YKS.Satirlar
    public class SunmiSatir
    {
    }

    // BKTS belge başlığı
    public class DocumentHeader
    {
        /// <summary>
        /// The lower-case names are kept as they stand; if this object is serialized by property
        /// name, renaming any of them changes the field names in the output.
        /// </summary>
        public string sender { get; set; }
        public string receiver { get; set; }
        public string key { get; set; }
        public string actionType { get; set; }
        public string documentNumber { get; set; }
        public string documentDate { get; set; }
        public string note { get; set; }
        public string deactivationNote { get; set; }
        public string exportReceiverNote { get; set; }
        public string exportCountry { get; set; }
        public string importSenderNote { get; set; }
        public string importCountry { get; set; }
        public string returnNote { get; set; }
        public string destructionNote { get; set; }
        public string idTaxNo { get; set; }
    }

    // LisansMusteri.cs
    public class lcMusteri : Entity
    {
        public bool Aktif { get; set; }
        public int BayiId { get; set; }
        /// <summary>
        /// Left at DateTime.MinValue when it is not set, which is not a null value.
        /// </summary>
        public DateTime KayitTarihi { get; set; }
        public string FirmaAdi { get; set; }
        public string Yetkili { get; set; }
        public string Telefon { get; set; }
        public string Sehir { get; set; }
        public string Adres { get; set; }
    }

    // frEpDil.cs
    public class frEpDil
    {
        public int Id { get; set; }
        public string tr { get; set; }
        public string en { get; set; }
        public string ru { get; set; }
        public string ar { get; set; }
        public string az { get; set; }
        public string de { get; set; }
        public string es { get; set; }
        public string fr { get; set; }
        public string it { get; set; }
        public string nl { get; set; }
        public string pl { get; set; }
    }
}
