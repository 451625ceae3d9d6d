namespace Lib.hksBildirim {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/GTB.HKS.Bildirim.Model")]
    public partial class IkinciKisiBilgileriDTO {
        
        private string adSoyadField;
        
        private string cepTelField;
        
        private string epostaField;
        
        private int kisiSifatField;
        
        private bool kisiSifatFieldSpecified;
        
        private string tcKimlikVergiNoField;
        
        private bool yurtDisiMiField;
        
        private bool yurtDisiMiFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AdSoyad {
            get {
                return this.adSoyadField;
            }
            set {
                this.adSoyadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CepTel {
            get {
                return this.cepTelField;
            }
            set {
                this.cepTelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Eposta {
            get {
                return this.epostaField;
            }
            set {
                this.epostaField = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TcKimlikVergiNo {
            get {
                return this.tcKimlikVergiNoField;
            }
            set {
                this.tcKimlikVergiNoField = value;
            }
        }
        
        public bool YurtDisiMi {
            get {
                return this.yurtDisiMiField;
            }
            set {
                this.yurtDisiMiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool YurtDisiMiSpecified {
            get {
                return this.yurtDisiMiFieldSpecified;
            }
            set {
                this.yurtDisiMiFieldSpecified = value;
            }
        }
    }
}
