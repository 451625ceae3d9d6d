namespace Lib.hksBildirim {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/GTB.HKS.Bildirim.Model")]
    public partial class BildirimciBilgileriDTO {
        
        private int kisiSifatField;
        
        private bool kisiSifatFieldSpecified;
        
        public int KisiSifat {
            get {
                return this.kisiSifatField;
            }
            set {
                this.kisiSifatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KisiSifatSpecified {
            get {
                return this.kisiSifatFieldSpecified;
            }
            set {
                this.kisiSifatFieldSpecified = value;
            }
        }
    }
}
