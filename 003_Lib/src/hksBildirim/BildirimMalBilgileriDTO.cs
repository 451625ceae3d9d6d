namespace Lib.hksBildirim {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/GTB.HKS.Bildirim.Model")]
    public partial class BildirimMalBilgileriDTO {
        
        private bool analizeGonderilecekMiField;
        
        private bool analizeGonderilecekMiFieldSpecified;
        
        private int gelenUlkeIdField;
        
        private bool gelenUlkeIdFieldSpecified;
        
        private int malinCinsiIdField;
        
        private bool malinCinsiIdFieldSpecified;
        
        private int malinKodNoField;
        
        private bool malinKodNoFieldSpecified;
        
        private double malinMiktariField;
        
        private bool malinMiktariFieldSpecified;
        
        private int malinNiteligiField;
        
        private bool malinNiteligiFieldSpecified;
        
        private double malinSatisFiyatField;
        
        private bool malinSatisFiyatFieldSpecified;
        
        private int miktarBirimIdField;
        
        private bool miktarBirimIdFieldSpecified;
        
        private int uretimBeldeIdField;
        
        private bool uretimBeldeIdFieldSpecified;
        
        private int uretimIlIdField;
        
        private bool uretimIlIdFieldSpecified;
        
        private int uretimIlceIdField;
        
        private bool uretimIlceIdFieldSpecified;
        
        private int uretimSekliField;
        
        private bool uretimSekliFieldSpecified;
        
        public bool AnalizeGonderilecekMi {
            get {
                return this.analizeGonderilecekMiField;
            }
            set {
                this.analizeGonderilecekMiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnalizeGonderilecekMiSpecified {
            get {
                return this.analizeGonderilecekMiFieldSpecified;
            }
            set {
                this.analizeGonderilecekMiFieldSpecified = value;
            }
        }
        
        public int GelenUlkeId {
            get {
                return this.gelenUlkeIdField;
            }
            set {
                this.gelenUlkeIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GelenUlkeIdSpecified {
            get {
                return this.gelenUlkeIdFieldSpecified;
            }
            set {
                this.gelenUlkeIdFieldSpecified = value;
            }
        }
        
        public int MalinCinsiId {
            get {
                return this.malinCinsiIdField;
            }
            set {
                this.malinCinsiIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MalinCinsiIdSpecified {
            get {
                return this.malinCinsiIdFieldSpecified;
            }
            set {
                this.malinCinsiIdFieldSpecified = value;
            }
        }
        
        public int MalinKodNo {
            get {
                return this.malinKodNoField;
            }
            set {
                this.malinKodNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MalinKodNoSpecified {
            get {
                return this.malinKodNoFieldSpecified;
            }
            set {
                this.malinKodNoFieldSpecified = value;
            }
        }
        
        public double MalinMiktari {
            get {
                return this.malinMiktariField;
            }
            set {
                this.malinMiktariField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MalinMiktariSpecified {
            get {
                return this.malinMiktariFieldSpecified;
            }
            set {
                this.malinMiktariFieldSpecified = value;
            }
        }
        
        public int MalinNiteligi {
            get {
                return this.malinNiteligiField;
            }
            set {
                this.malinNiteligiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MalinNiteligiSpecified {
            get {
                return this.malinNiteligiFieldSpecified;
            }
            set {
                this.malinNiteligiFieldSpecified = value;
            }
        }
        
        public double MalinSatisFiyat {
            get {
                return this.malinSatisFiyatField;
            }
            set {
                this.malinSatisFiyatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MalinSatisFiyatSpecified {
            get {
                return this.malinSatisFiyatFieldSpecified;
            }
            set {
                this.malinSatisFiyatFieldSpecified = value;
            }
        }
        
        public int MiktarBirimId {
            get {
                return this.miktarBirimIdField;
            }
            set {
                this.miktarBirimIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MiktarBirimIdSpecified {
            get {
                return this.miktarBirimIdFieldSpecified;
            }
            set {
                this.miktarBirimIdFieldSpecified = value;
            }
        }
        
        public int UretimBeldeId {
            get {
                return this.uretimBeldeIdField;
            }
            set {
                this.uretimBeldeIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UretimBeldeIdSpecified {
            get {
                return this.uretimBeldeIdFieldSpecified;
            }
            set {
                this.uretimBeldeIdFieldSpecified = value;
            }
        }
        
        public int UretimIlId {
            get {
                return this.uretimIlIdField;
            }
            set {
                this.uretimIlIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UretimIlIdSpecified {
            get {
                return this.uretimIlIdFieldSpecified;
            }
            set {
                this.uretimIlIdFieldSpecified = value;
            }
        }
        
        public int UretimIlceId {
            get {
                return this.uretimIlceIdField;
            }
            set {
                this.uretimIlceIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UretimIlceIdSpecified {
            get {
                return this.uretimIlceIdFieldSpecified;
            }
            set {
                this.uretimIlceIdFieldSpecified = value;
            }
        }
        
        public int UretimSekli {
            get {
                return this.uretimSekliField;
            }
            set {
                this.uretimSekliField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UretimSekliSpecified {
            get {
                return this.uretimSekliFieldSpecified;
            }
            set {
                this.uretimSekliFieldSpecified = value;
            }
        }
    }
}
