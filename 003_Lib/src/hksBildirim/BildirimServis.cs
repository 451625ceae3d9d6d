/*
 * A SOAP client for a single operation, BildirimServisBildirimTurleri, built on
 * SoapHttpClientProtocol. The synchronous call sends no arguments through Invoke. It returns the
 * ErrorModel array and fills the IslemKodu and Sonuc out parameters from the response array. The
 * asynchronous call goes through InvokeAsync with a callback that is created once. When the call
 * ends, that callback raises the completed event with the results, any error, the cancellation
 * flag and the caller's state. The constructor swaps the default URL for the HksBildirimAdres
 * setting when that setting is not empty.
 */
namespace Lib.hksBildirim {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// SOAP client of the HKS notification service; the address comes from the registry setting
    /// HksBildirimAdres.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BasicHttpBinding_IBildirimServis", Namespace=BildirimServis.Ns)]
    public partial class BildirimServis : SoapHttpClientProtocol {

        /// <summary>
        /// The binding namespace, the SOAP action and the request and response namespaces are all
        /// built from this constant, so changing it changes all of them at once.
        /// </summary>
        public const string Ns = "http://www.gtb.gov.tr//WebServices";

        /// <summary>
        /// Holds the completion callback; it is created on the first asynchronous call and reused
        /// after that.
        /// </summary>
        private System.Threading.SendOrPostCallback BildirimServisBildirimTurleriOperationCompleted;

        public BildirimServis() {
            string adres = Reg.Oku("HksBildirimAdres");
            // An empty setting keeps the default Url; only a non-empty value replaces it.
            if (adres != "") this.Url = adres;
        }

        public event BildirimServisBildirimTurleriCompletedEventHandler BildirimServisBildirimTurleriCompleted;

        [SoapDocumentMethodAttribute(Ns + "/IBildirimServis/BildirimServisBildirimTurleri", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlArrayAttribute(IsNullable=true)]
        [return: XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/GTB.HKS.Core.ServiceContract")]
        public ErrorModel[] BildirimServisBildirimTurleri([XmlElementAttribute(IsNullable=true)] out string IslemKodu, [XmlElementAttribute(IsNullable=true)] out BildirimTurleriCevap Sonuc) {
            // The response array is ordered return value first, then the out parameters: 0 is the
            // ErrorModel array, 1 is IslemKodu and 2 is Sonuc.
            object[] results = this.Invoke("BildirimServisBildirimTurleri", new object[0]);
            IslemKodu = (string)results[1];
            Sonuc = (BildirimTurleriCevap)results[2];
            return (ErrorModel[])results[0];
        }

        /// <summary>
        /// userState is handed back unchanged in the completed event's arguments, so callers can
        /// tell overlapping calls apart.
        /// </summary>
        public void BildirimServisBildirimTurleriAsync(object userState = null) {
            if (this.BildirimServisBildirimTurleriOperationCompleted == null) {
                this.BildirimServisBildirimTurleriOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBildirimServisBildirimTurleriOperationCompleted);
            }
            this.InvokeAsync("BildirimServisBildirimTurleri", new object[0], this.BildirimServisBildirimTurleriOperationCompleted, userState);
        }

        private void OnBildirimServisBildirimTurleriOperationCompleted(object arg) {
            // When no handler is subscribed, the result is dropped without notice.
            if (this.BildirimServisBildirimTurleriCompleted != null) {
                InvokeCompletedEventArgs a = (InvokeCompletedEventArgs)arg;
                this.BildirimServisBildirimTurleriCompleted(this, new BildirimServisBildirimTurleriCompletedEventArgs(a.Results, a.Error, a.Cancelled, a.UserState));
            }
        }
    }

    public delegate void BildirimServisBildirimTurleriCompletedEventHandler(object sender, BildirimServisBildirimTurleriCompletedEventArgs e);
}
