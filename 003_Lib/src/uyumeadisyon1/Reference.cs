/*
 * Sends guest checks to a SOAP service without a generated proxy. Each GuestCheckInfo is
 * serialized separately, and the results are wrapped by hand into an
 * Envelope/Body/SendGuestCheck/guestChecks tree, which WebClient then posts. The reply is searched
 * by local name, first for a Fault and then for SendGuestCheckResult. UblOverrides tells the
 * serializer which UBL classes go in the cbc namespace and which in cac. It does this by checking
 * whether a class has a Value property, so the value-holder classes at the end and their many
 * empty subclasses decide the namespace of every element.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Lib.uyumeadisyon1
{
    /// <summary>
    /// SOAP client of the e-adisyon service. The address is read from the registry setting
    /// UyumEAdisyonAdres; the check travels as a UBL-TR CreditNote (cac/cbc namespaces).
    /// </summary>
    public class GuestCheckIntegration
    {
        /// <summary>
        /// Ns is used as the default namespace of the request, as the root namespace of both
        /// serializers, and as the prefix of the SOAPAction header.
        /// </summary>
        public const string Ns = "http://tempuri.org/";
        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        const string Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        const string Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";

        /// <summary>
        /// XmlSerializer constructors that take overrides build a new dynamic assembly on every
        /// call and do not reuse earlier ones. Holding one instance in a static Lazy keeps this
        /// cost to a single build, on the first send.
        /// </summary>
        static readonly Lazy<XmlSerializer> istekSer = new Lazy<XmlSerializer>(() =>
            new XmlSerializer(typeof(GuestCheckInfo), UblOverrides(), null, new XmlRootAttribute("GuestCheckInfo") { Namespace = Ns }, Ns));
        /// <summary>
        /// The root name must match the element that is renamed just before deserializing.
        /// </summary>
        static readonly Lazy<XmlSerializer> cevapSer = new Lazy<XmlSerializer>(() =>
            new XmlSerializer(typeof(GuestCheckIdentityResponse), new XmlRootAttribute("SendGuestCheckResult") { Namespace = Ns }));

        /// <summary>
        /// The registry is read once, when the instance is created. Setting Url afterwards points
        /// that instance elsewhere.
        /// </summary>
        public string Url { get; set; } = Reg.Oku("UyumEAdisyonAdres");

        /// <summary>
        /// An empty array still sends an empty guestChecks element. A null array throws in the
        /// foreach, after the Url check has passed.
        /// </summary>
        public GuestCheckIdentityResponse SendGuestCheck(GuestCheckInfo[] guestChecks)
        {
            if (string.IsNullOrEmpty(Url)) throw new InvalidOperationException("e-Adisyon servis adresi (UyumEAdisyonAdres) ayarlı değil.");

            XNamespace ns = Ns, soap = Soap;
            XElement liste = new XElement(ns + "guestChecks");
            // Without these prefixes, the serializer would make up its own prefixes for the cbc
            // and cac elements. The empty prefix makes Ns the default namespace.
            XmlSerializerNamespaces onekler = new XmlSerializerNamespaces();
            onekler.Add("", Ns);
            onekler.Add("cac", Cac);
            onekler.Add("cbc", Cbc);
            foreach (GuestCheckInfo gc in guestChecks)
            {
                // Each check gets its own XDocument. Its root already has a parent, so Add puts a
                // copy of it into the list.
                XDocument d = new XDocument();
                using (var w = d.CreateWriter()) istekSer.Value.Serialize(w, gc, onekler);
                liste.Add(d.Root);
            }
            XElement zarf = new XElement(soap + "Envelope", new XElement(soap + "Body", new XElement(ns + "SendGuestCheck", liste)));

            string cevap;
            using (WebClient wc = new WebClient())
            {
                wc.Encoding = Encoding.UTF8;
                wc.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                // The action value is sent inside double quotes.
                wc.Headers["SOAPAction"] = "\"" + Ns + "IGuestCheckIntegration/SendGuestCheck\"";
                // DisableFormatting sends the envelope with no indentation or line breaks.
                try { cevap = wc.UploadString(Url, zarf.ToString(SaveOptions.DisableFormatting)); }
                catch (WebException ex) when (ex.Response != null)
                {
                    // When the server answers with an HTTP error that has a body, the body is kept
                    // only if it contains "Fault". The fault is then reported by the parse below,
                    // and any other body rethrows the original WebException. Errors with no
                    // response at all, such as timeouts, are not caught here.
                    using (var sr = new StreamReader(ex.Response.GetResponseStream())) cevap = sr.ReadToEnd();
                    if (!cevap.Contains("Fault")) throw;
                }
            }

            // Elements are matched by local name, so a fault or result is found whatever prefix or
            // envelope namespace the server uses. The faultstring is preferred, and the fault's
            // whole text is used when it has none.
            XDocument doc = XDocument.Parse(cevap);
            XElement hata = doc.Descendants().FirstOrDefault(e => e.Name.LocalName == "Fault");
            if (hata != null)
                throw new Exception(hata.Descendants().FirstOrDefault(e => e.Name.LocalName == "faultstring")?.Value ?? hata.Value);
            XElement sonuc = doc.Descendants().FirstOrDefault(e => e.Name.LocalName == "SendGuestCheckResult");
            if (sonuc == null) throw new Exception("e-Adisyon servisi SendGuestCheckResult döndürmedi.");
            // The result element is renamed into Ns so that it matches cevapSer's root even when
            // the server used another namespace. GuestCheckIdentityResponse declares no members,
            // so the returned object holds nothing from the reply. Getting one back means only
            // that no fault was found.
            sonuc.Name = ns + "SendGuestCheckResult";
            using (var r = sonuc.CreateReader()) return (GuestCheckIdentityResponse)cevapSer.Value.Deserialize(r);
        }

        /// <summary>
        /// Members of the UBL types are written as elements: value holders in cbc, aggregates in cac,
        /// arrays as repeated elements.
        /// </summary>
        static XmlAttributeOverrides UblOverrides()
        {
            // For example, CreditNoteType.ID is an IDType, which has Value, so it becomes cbc:ID.
            // AccountingSupplierParty becomes cac:AccountingSupplierParty. Note is a NoteType
            // array, so it is written as repeated cbc:Note elements with no wrapper.
            XmlAttributeOverrides o = new XmlAttributeOverrides();
            // Only aggregate classes are picked: names containing "Type" that have no Value
            // property, inherited ones included. A new aggregate class whose name lacks "Type"
            // would not get cbc or cac names for its members. GuestCheckInfo is excluded by its
            // name, so its own two members stay in Ns.
            foreach (Type t in typeof(CreditNoteType).Assembly.GetTypes().Where(t => t.Namespace == typeof(CreditNoteType).Namespace
                && t.Name.Contains("Type") && t.GetProperty("Value") == null))
                foreach (var p in t.GetProperties())
                {
                    // For arrays, the namespace is decided by the item type, not by the array
                    // type.
                    Type et = p.PropertyType.IsArray ? p.PropertyType.GetElementType() : p.PropertyType;
                    XmlAttributes a = new XmlAttributes();
                    a.XmlElements.Add(new XmlElementAttribute(p.Name) { Namespace = et.GetProperty("Value") != null ? Cbc : Cac });
                    o.Add(t, p.Name, a);
                }
            return o;
        }
    }

    /// <summary>
    /// Serialized as a GuestCheckInfo element in Ns. LocalDocumentId and GuestCheck are written in
    /// Ns, and only the content under GuestCheck is in cbc or cac.
    /// </summary>
    public class GuestCheckInfo
    {
        public string LocalDocumentId { get; set; }
        public CreditNoteType GuestCheck { get; set; }
    }

    public class GuestCheckIdentityResponse
    {
    }

    /// <summary>
    /// Reference-type members left null are left out of the XML, so only the parts that are filled
    /// in get sent.
    /// </summary>
    public class CreditNoteType
    {
        public UBLVersionIDType UBLVersionID { get; set; }
        public CustomizationIDType CustomizationID { get; set; }
        public ProfileIDType ProfileID { get; set; }
        public IDType ID { get; set; }
        public CopyIndicatorType CopyIndicator { get; set; }
        public UUIDType UUID { get; set; }
        public IssueDateType IssueDate { get; set; }
        public IssueTimeType IssueTime { get; set; }
        public CreditNoteTypeCodeType CreditNoteTypeCode { get; set; }
        public NoteType[] Note { get; set; }
        public DocumentCurrencyCodeType DocumentCurrencyCode { get; set; }
        public SupplierPartyType AccountingSupplierParty { get; set; }
        public CustomerPartyType AccountingCustomerParty { get; set; }
        public TaxTotalType[] TaxTotal { get; set; }
        public MonetaryTotalType LegalMonetaryTotal { get; set; }
        public CreditNoteLineType[] CreditNoteLine { get; set; }
    }

    public class SupplierPartyType { public PartyType Party { get; set; } }
    public class CustomerPartyType { public PartyType Party { get; set; } }

    public class PartyType
    {
        public PartyIdentificationType[] PartyIdentification { get; set; }
        public PartyNameType PartyName { get; set; }
        public AddressType PostalAddress { get; set; }
        public PartyTaxSchemeType PartyTaxScheme { get; set; }
        public PersonType Person { get; set; }
    }

    public class PartyIdentificationType { public IDType ID { get; set; } }
    public class PartyNameType { public NameType1 Name { get; set; } }
    public class PartyTaxSchemeType { public TaxSchemeType TaxScheme { get; set; } }

    public class AddressType
    {
        public StreetNameType StreetName { get; set; }
        public CitySubdivisionNameType CitySubdivisionName { get; set; }
        public CityNameType CityName { get; set; }
        public CountryType Country { get; set; }
    }

    public class CountryType
    {
        public IdentificationCodeType IdentificationCode { get; set; }
        public NameType1 Name { get; set; }
    }

    public class PersonType
    {
        public FirstNameType FirstName { get; set; }
        public FamilyNameType FamilyName { get; set; }
    }

    public class TaxTotalType
    {
        public TaxAmountType TaxAmount { get; set; }
        public TaxSubtotalType[] TaxSubtotal { get; set; }
    }

    public class TaxSubtotalType
    {
        public TaxableAmountType TaxableAmount { get; set; }
        public TaxAmountType TaxAmount { get; set; }
        public PercentType1 Percent { get; set; }
        public TaxCategoryType TaxCategory { get; set; }
    }

    public class TaxCategoryType { public TaxSchemeType TaxScheme { get; set; } }

    public class TaxSchemeType
    {
        public NameType1 Name { get; set; }
        public TaxTypeCodeType TaxTypeCode { get; set; }
    }

    public class MonetaryTotalType
    {
        public LineExtensionAmountType LineExtensionAmount { get; set; }
        public TaxExclusiveAmountType TaxExclusiveAmount { get; set; }
        public TaxInclusiveAmountType TaxInclusiveAmount { get; set; }
        public AllowanceTotalAmountType AllowanceTotalAmount { get; set; }
        public PayableAmountType PayableAmount { get; set; }
    }

    public class CreditNoteLineType
    {
        public IDType ID { get; set; }
        public CreditedQuantityType CreditedQuantity { get; set; }
        public LineExtensionAmountType LineExtensionAmount { get; set; }
        public TaxTotalType[] TaxTotal { get; set; }
        public ItemType Item { get; set; }
        public PriceType Price { get; set; }
    }

    public class ItemType { public NameType1 Name { get; set; } }
    public class PriceType { public PriceAmountType PriceAmount { get; set; } }

    // value holders
    public class TextType { [XmlText] public string Value { get; set; } }
    /// <summary>
    /// Every value holder keeps its content in a property named Value. UblOverrides depends on that
    /// name to place these types, and their subclasses, in cbc.
    /// </summary>
    public class CodeType { [XmlText] public string Value { get; set; } }
    /// <summary>
    /// schemeID becomes an attribute of the element and is left out when it is null.
    /// </summary>
    public class IdentifierType
    {
        [XmlAttribute] public string schemeID { get; set; }
        [XmlText] public string Value { get; set; }
    }
    /// <summary>
    /// The amount is written with a decimal point whatever the culture. currencyID is added as an
    /// attribute when it is set.
    /// </summary>
    public class AmountType
    {
        [XmlAttribute] public string currencyID { get; set; }
        [XmlText] public decimal Value { get; set; }
    }
    public class QuantityType
    {
        [XmlAttribute] public string unitCode { get; set; }
        [XmlText] public decimal Value { get; set; }
    }
    public class NumericType { [XmlText] public decimal Value { get; set; } }
    public class IndicatorType { [XmlText] public bool Value { get; set; } }
    /// <summary>
    /// The date data type writes only the date part, so any time of day in Value is dropped.
    /// </summary>
    public class DateType { [XmlText(DataType = "date")] public DateTime Value { get; set; } }
    /// <summary>
    /// The time data type writes only the time of day, so the date part of Value is dropped.
    /// </summary>
    public class TimeType { [XmlText(DataType = "time")] public DateTime Value { get; set; } }

    /// <summary>
    /// These subclasses only give each element its own type. The element name comes from the
    /// property name, and the inherited Value puts every one of them in cbc.
    /// </summary>
    public class UBLVersionIDType : IdentifierType { }
    public class CustomizationIDType : IdentifierType { }
    public class ProfileIDType : IdentifierType { }
    public class IDType : IdentifierType { }
    public class UUIDType : IdentifierType { }
    public class CopyIndicatorType : IndicatorType { }
    public class IssueDateType : DateType { }
    public class IssueTimeType : TimeType { }
    public class CreditNoteTypeCodeType : CodeType { }
    public class DocumentCurrencyCodeType : CodeType { }
    public class IdentificationCodeType : CodeType { }
    public class TaxTypeCodeType : CodeType { }
    public class NoteType : TextType { }
    public class NameType1 : TextType { }
    public class StreetNameType : TextType { }
    public class CitySubdivisionNameType : TextType { }
    public class CityNameType : TextType { }
    public class FirstNameType : TextType { }
    public class FamilyNameType : TextType { }
    public class PercentType1 : NumericType { }
    public class TaxAmountType : AmountType { }
    public class TaxableAmountType : AmountType { }
    public class LineExtensionAmountType : AmountType { }
    public class TaxExclusiveAmountType : AmountType { }
    public class TaxInclusiveAmountType : AmountType { }
    public class AllowanceTotalAmountType : AmountType { }
    public class PayableAmountType : AmountType { }
    public class PriceAmountType : AmountType { }
    public class CreditedQuantityType : QuantityType { }
}
