namespace Lib.hksBildirim {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BildirimServisBildirimTurleriCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal BildirimServisBildirimTurleriCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ErrorModel[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ErrorModel[])(this.results[0]));
            }
        }
        
        public string IslemKodu {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public BildirimTurleriCevap Sonuc {
            get {
                this.RaiseExceptionIfNecessary();
                return ((BildirimTurleriCevap)(this.results[2]));
            }
        }
    }
}
