namespace Lib.hksBildirim {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/GTB.HKS.Bildirim.ServiceContract")]
    public partial class BildirimKayitIstek {
        
        private BildirimMalBilgileriDTO bildirimMalBilgileriField;
        
        private int bildirimTuruField;
        
        private bool bildirimTuruFieldSpecified;
        
        private BildirimciBilgileriDTO bildirimciBilgileriField;
        
        private IkinciKisiBilgileriDTO ikinciKisiBilgileriField;
        
        private MalinGidecekYerBilgileriDTO malinGidecekYerBilgileriField;
        
        private long referansBildirimKunyeNoField;
        
        private bool referansBildirimKunyeNoFieldSpecified;
        
        private string uniqueIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BildirimMalBilgileriDTO BildirimMalBilgileri {
            get {
                return this.bildirimMalBilgileriField;
            }
            set {
                this.bildirimMalBilgileriField = value;
            }
        }
        
        public int BildirimTuru {
            get {
                return this.bildirimTuruField;
            }
            set {
                this.bildirimTuruField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BildirimTuruSpecified {
            get {
                return this.bildirimTuruFieldSpecified;
            }
            set {
                this.bildirimTuruFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BildirimciBilgileriDTO BildirimciBilgileri {
            get {
                return this.bildirimciBilgileriField;
            }
            set {
                this.bildirimciBilgileriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public IkinciKisiBilgileriDTO IkinciKisiBilgileri {
            get {
                return this.ikinciKisiBilgileriField;
            }
            set {
                this.ikinciKisiBilgileriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public MalinGidecekYerBilgileriDTO MalinGidecekYerBilgileri {
            get {
                return this.malinGidecekYerBilgileriField;
            }
            set {
                this.malinGidecekYerBilgileriField = value;
            }
        }
        
        public long ReferansBildirimKunyeNo {
            get {
                return this.referansBildirimKunyeNoField;
            }
            set {
                this.referansBildirimKunyeNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReferansBildirimKunyeNoSpecified {
            get {
                return this.referansBildirimKunyeNoFieldSpecified;
            }
            set {
                this.referansBildirimKunyeNoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UniqueId {
            get {
                return this.uniqueIdField;
            }
            set {
                this.uniqueIdField = value;
            }
        }
    }
}
