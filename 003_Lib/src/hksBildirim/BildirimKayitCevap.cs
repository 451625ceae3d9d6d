namespace Lib.hksBildirim {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/GTB.HKS.Bildirim.ServiceContract")]
    public partial class BildirimKayitCevap {
        
        private string aracPlakaNoField;
        
        private string belgeNoField;
        
        private int belgeTipiField;
        
        private bool belgeTipiFieldSpecified;
        
        private int hataKoduField;
        
        private bool hataKoduFieldSpecified;
        
        private System.DateTime kayitTarihiField;
        
        private bool kayitTarihiFieldSpecified;
        
        private int malinCinsiIdField;
        
        private bool malinCinsiIdFieldSpecified;
        
        private int malinKodNoField;
        
        private bool malinKodNoFieldSpecified;
        
        private double malinMiktariField;
        
        private bool malinMiktariFieldSpecified;
        
        private string malinSahibAdiField;
        
        private string mesajField;
        
        private int miktarBirimIdField;
        
        private bool miktarBirimIdFieldSpecified;
        
        private double rusumMiktariField;
        
        private bool rusumMiktariFieldSpecified;
        
        private string uniqueIdField;
        
        private string ureticisininAdUnvaniField;
        
        private int uretimBeldeIdField;
        
        private bool uretimBeldeIdFieldSpecified;
        
        private int uretimIlIdField;
        
        private bool uretimIlIdFieldSpecified;
        
        private int uretimIlceIdField;
        
        private bool uretimIlceIdFieldSpecified;
        
        private int uretimSekliField;
        
        private bool uretimSekliFieldSpecified;
        
        private long yeniKunyeNoField;
        
        private bool yeniKunyeNoFieldSpecified;
        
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
        
        public int HataKodu {
            get {
                return this.hataKoduField;
            }
            set {
                this.hataKoduField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HataKoduSpecified {
            get {
                return this.hataKoduFieldSpecified;
            }
            set {
                this.hataKoduFieldSpecified = value;
            }
        }
        
        public System.DateTime KayitTarihi {
            get {
                return this.kayitTarihiField;
            }
            set {
                this.kayitTarihiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KayitTarihiSpecified {
            get {
                return this.kayitTarihiFieldSpecified;
            }
            set {
                this.kayitTarihiFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MalinSahibAdi {
            get {
                return this.malinSahibAdiField;
            }
            set {
                this.malinSahibAdiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Mesaj {
            get {
                return this.mesajField;
            }
            set {
                this.mesajField = value;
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
        
        public double RusumMiktari {
            get {
                return this.rusumMiktariField;
            }
            set {
                this.rusumMiktariField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RusumMiktariSpecified {
            get {
                return this.rusumMiktariFieldSpecified;
            }
            set {
                this.rusumMiktariFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UreticisininAdUnvani {
            get {
                return this.ureticisininAdUnvaniField;
            }
            set {
                this.ureticisininAdUnvaniField = value;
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
        
        public long YeniKunyeNo {
            get {
                return this.yeniKunyeNoField;
            }
            set {
                this.yeniKunyeNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool YeniKunyeNoSpecified {
            get {
                return this.yeniKunyeNoFieldSpecified;
            }
            set {
                this.yeniKunyeNoFieldSpecified = value;
            }
        }
    }
}
