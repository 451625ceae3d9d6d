/*
 * XML-serializable response type whose BildirimTurleri array may arrive marked nil, with each item
 * read from its own data-contract namespace.
 */
namespace Lib.hksBildirim {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/GTB.HKS.Bildirim.ServiceContract")]
    public partial class BildirimTurleriCevap {

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/GTB.HKS.Bildirim.Model")]
        public BildirimTuruDTO[] BildirimTurleri { get; set; }
    }
}
