namespace Lib.hksBildirim {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/GTB.HKS.Bildirim.Model")]
    public partial class MalinGidecekYerBilgileriDTO {
        
        private string aracPlakaNoField;
        
        private string belgeNoField;
        
        private int belgeTipiField;
        
        private bool belgeTipiFieldSpecified;
        
        private int gidecekIsyeriIdField;
        
        private bool gidecekIsyeriIdFieldSpecified;
        
        private int gidecekUlkeIdField;
        
        private bool gidecekUlkeIdFieldSpecified;
        
        private int gidecekYerBeldeIdField;
        
        private bool gidecekYerBeldeIdFieldSpecified;
        
        private int gidecekYerIlIdField;
        
        private bool gidecekYerIlIdFieldSpecified;
        
        private int gidecekYerIlceIdField;
        
        private bool gidecekYerIlceIdFieldSpecified;
        
        private int gidecekYerIsletmeTuruIdField;
        
        private bool gidecekYerIsletmeTuruIdFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AracPlakaNo {
            get {
                return this.aracPlakaNoField;
            }
            set {
                this.aracPlakaNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BelgeNo {
            get {
                return this.belgeNoField;
            }
            set {
                this.belgeNoField = value;
            }
        }
        
        public int BelgeTipi {
            get {
                return this.belgeTipiField;
            }
            set {
                this.belgeTipiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BelgeTipiSpecified {
            get {
                return this.belgeTipiFieldSpecified;
            }
            set {
                this.belgeTipiFieldSpecified = value;
            }
        }
        
        public int GidecekIsyeriId {
            get {
                return this.gidecekIsyeriIdField;
            }
            set {
                this.gidecekIsyeriIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GidecekIsyeriIdSpecified {
            get {
                return this.gidecekIsyeriIdFieldSpecified;
            }
            set {
                this.gidecekIsyeriIdFieldSpecified = value;
            }
        }
        
        public int GidecekUlkeId {
            get {
                return this.gidecekUlkeIdField;
            }
            set {
                this.gidecekUlkeIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GidecekUlkeIdSpecified {
            get {
                return this.gidecekUlkeIdFieldSpecified;
            }
            set {
                this.gidecekUlkeIdFieldSpecified = value;
            }
        }
        
        public int GidecekYerBeldeId {
            get {
                return this.gidecekYerBeldeIdField;
            }
            set {
                this.gidecekYerBeldeIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GidecekYerBeldeIdSpecified {
            get {
                return this.gidecekYerBeldeIdFieldSpecified;
            }
            set {
                this.gidecekYerBeldeIdFieldSpecified = value;
            }
        }
        
        public int GidecekYerIlId {
            get {
                return this.gidecekYerIlIdField;
            }
            set {
                this.gidecekYerIlIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GidecekYerIlIdSpecified {
            get {
                return this.gidecekYerIlIdFieldSpecified;
            }
            set {
                this.gidecekYerIlIdFieldSpecified = value;
            }
        }
        
        public int GidecekYerIlceId {
            get {
                return this.gidecekYerIlceIdField;
            }
            set {
                this.gidecekYerIlceIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GidecekYerIlceIdSpecified {
            get {
                return this.gidecekYerIlceIdFieldSpecified;
            }
            set {
                this.gidecekYerIlceIdFieldSpecified = value;
            }
        }
        
        public int GidecekYerIsletmeTuruId {
            get {
                return this.gidecekYerIsletmeTuruIdField;
            }
            set {
                this.gidecekYerIsletmeTuruIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GidecekYerIsletmeTuruIdSpecified {
            get {
                return this.gidecekYerIsletmeTuruIdFieldSpecified;
            }
            set {
                this.gidecekYerIsletmeTuruIdFieldSpecified = value;
            }
        }
    }
}
