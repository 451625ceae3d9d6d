namespace DalvoLin
{
    partial class rprTepsiBarkod
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            DevExpress.XtraPrinting.BarCode.EAN13Generator ean13Generator1 = new DevExpress.XtraPrinting.BarCode.EAN13Generator();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(rprTepsiBarkod));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.lblSaklamaKosulu = new DevExpress.XtraReports.UI.XRLabel();
            this.xrBarkodBas = new DevExpress.XtraReports.UI.XRBarCode();
            this.lblSKT = new DevExpress.XtraReports.UI.XRLabel();
            this.lblSKTBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblUretimTarihi = new DevExpress.XtraReports.UI.XRLabel();
            this.lblUretimTarihiBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblUrunAdi = new DevExpress.XtraReports.UI.XRLabel();
            this.lblMiktarBirimli = new DevExpress.XtraReports.UI.XRLabel();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            this.lblTelefon = new DevExpress.XtraReports.UI.XRLabel();
            this.lblAdres2 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblAdres1 = new DevExpress.XtraReports.UI.XRLabel();
            this.pbLogo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            this.lblSertifikaMetni = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblSaklamaKosulu,
            this.xrBarkodBas,
            this.lblSKT,
            this.lblSKTBaslik,
            this.lblUretimTarihi,
            this.lblUretimTarihiBaslik,
            this.lblUrunAdi,
            this.lblMiktarBirimli});
            this.Detail.Dpi = 254F;
            this.Detail.HeightF = 212F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblSaklamaKosulu
            // 
            this.lblSaklamaKosulu.Dpi = 254F;
            this.lblSaklamaKosulu.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblSaklamaKosulu.LocationFloat = new DevExpress.Utils.PointFloat(396.241F, 158.7808F);
            this.lblSaklamaKosulu.Name = "lblSaklamaKosulu";
            this.lblSaklamaKosulu.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblSaklamaKosulu.SizeF = new System.Drawing.SizeF(345.9574F, 33.51065F);
            this.lblSaklamaKosulu.StylePriority.UseFont = false;
            this.lblSaklamaKosulu.StylePriority.UseTextAlignment = false;
            this.lblSaklamaKosulu.Text = "-18 derecede saklayınız";
            this.lblSaklamaKosulu.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.lblSaklamaKosulu.Visible = false;
            this.lblSaklamaKosulu.WordWrap = false;
            // 
            // xrBarkodBas
            // 
            this.xrBarkodBas.AutoModule = true;
            this.xrBarkodBas.Dpi = 254F;
            this.xrBarkodBas.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.xrBarkodBas.LocationFloat = new DevExpress.Utils.PointFloat(358.2452F, 52.15355F);
            this.xrBarkodBas.Module = 5.08F;
            this.xrBarkodBas.Name = "xrBarkodBas";
            this.xrBarkodBas.Padding = new DevExpress.XtraPrinting.PaddingInfo(25, 25, 0, 0, 254F);
            this.xrBarkodBas.SizeF = new System.Drawing.SizeF(383.9531F, 106.6272F);
            this.xrBarkodBas.StylePriority.UseFont = false;
            this.xrBarkodBas.StylePriority.UseTextAlignment = false;
            this.xrBarkodBas.Symbology = ean13Generator1;
            this.xrBarkodBas.Text = "660002265345";
            // 
            // lblSKT
            // 
            this.lblSKT.Dpi = 254F;
            this.lblSKT.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblSKT.LocationFloat = new DevExpress.Utils.PointFloat(217.9764F, 158.7808F);
            this.lblSKT.Name = "lblSKT";
            this.lblSKT.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblSKT.SizeF = new System.Drawing.SizeF(152.4078F, 31.13132F);
            this.lblSKT.StylePriority.UseFont = false;
            this.lblSKT.Text = "20.12.2020";
            // 
            // lblSKTBaslik
            // 
            this.lblSKTBaslik.Dpi = 254F;
            this.lblSKTBaslik.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblSKTBaslik.LocationFloat = new DevExpress.Utils.PointFloat(217.9764F, 125.2702F);
            this.lblSKTBaslik.Multiline = true;
            this.lblSKTBaslik.Name = "lblSKTBaslik";
            this.lblSKTBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblSKTBaslik.SizeF = new System.Drawing.SizeF(126.3564F, 33.51057F);
            this.lblSKTBaslik.StylePriority.UseFont = false;
            this.lblSKTBaslik.StylePriority.UseTextAlignment = false;
            this.lblSKTBaslik.Text = "SKT";
            this.lblSKTBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            this.lblSKTBaslik.WordWrap = false;
            // 
            // lblUretimTarihi
            // 
            this.lblUretimTarihi.Dpi = 254F;
            this.lblUretimTarihi.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblUretimTarihi.LocationFloat = new DevExpress.Utils.PointFloat(73.59331F, 158.7808F);
            this.lblUretimTarihi.Name = "lblUretimTarihi";
            this.lblUretimTarihi.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblUretimTarihi.SizeF = new System.Drawing.SizeF(144.3831F, 31.13132F);
            this.lblUretimTarihi.StylePriority.UseFont = false;
            this.lblUretimTarihi.Text = "10.12.2020";
            // 
            // lblUretimTarihiBaslik
            // 
            this.lblUretimTarihiBaslik.Dpi = 254F;
            this.lblUretimTarihiBaslik.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblUretimTarihiBaslik.LocationFloat = new DevExpress.Utils.PointFloat(73.59331F, 125.2701F);
            this.lblUretimTarihiBaslik.Multiline = true;
            this.lblUretimTarihiBaslik.Name = "lblUretimTarihiBaslik";
            this.lblUretimTarihiBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblUretimTarihiBaslik.SizeF = new System.Drawing.SizeF(127.0834F, 33.51064F);
            this.lblUretimTarihiBaslik.StylePriority.UseFont = false;
            this.lblUretimTarihiBaslik.StylePriority.UseTextAlignment = false;
            this.lblUretimTarihiBaslik.Text = "Ürt Trh";
            this.lblUretimTarihiBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            this.lblUretimTarihiBaslik.WordWrap = false;
            // 
            // lblUrunAdi
            // 
            this.lblUrunAdi.Dpi = 254F;
            this.lblUrunAdi.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblUrunAdi.LocationFloat = new DevExpress.Utils.PointFloat(65.53201F, 0F);
            this.lblUrunAdi.Name = "lblUrunAdi";
            this.lblUrunAdi.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblUrunAdi.SizeF = new System.Drawing.SizeF(698.4298F, 52.15356F);
            this.lblUrunAdi.StylePriority.UseFont = false;
            this.lblUrunAdi.Text = "SU BÖREĞİ PEYNİRLİ DONUK (KÜÇÜK)";
            // 
            // lblMiktarBirimli
            // 
            this.lblMiktarBirimli.Dpi = 254F;
            this.lblMiktarBirimli.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblMiktarBirimli.LocationFloat = new DevExpress.Utils.PointFloat(84.07693F, 62.93234F);
            this.lblMiktarBirimli.Name = "lblMiktarBirimli";
            this.lblMiktarBirimli.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblMiktarBirimli.SizeF = new System.Drawing.SizeF(212.4273F, 49.12744F);
            this.lblMiktarBirimli.StylePriority.UseFont = false;
            this.lblMiktarBirimli.Text = "7,360 KG";
            // 
            // TopMargin
            // 
            this.TopMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLine1,
            this.lblTelefon,
            this.lblAdres2,
            this.lblAdres1,
            this.pbLogo});
            this.TopMargin.Dpi = 254F;
            this.TopMargin.HeightF = 89.73559F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLine1
            // 
            this.xrLine1.Dpi = 254F;
            this.xrLine1.LineWidth = 3;
            this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(266.8226F, 81.58641F);
            this.xrLine1.Name = "xrLine1";
            this.xrLine1.SizeF = new System.Drawing.SizeF(497.1393F, 8.149178F);
            // 
            // lblTelefon
            // 
            this.lblTelefon.Dpi = 254F;
            this.lblTelefon.Font = new System.Drawing.Font("Arial Narrow", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblTelefon.LocationFloat = new DevExpress.Utils.PointFloat(266.8226F, 55.93121F);
            this.lblTelefon.Multiline = true;
            this.lblTelefon.Name = "lblTelefon";
            this.lblTelefon.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblTelefon.SizeF = new System.Drawing.SizeF(497.1393F, 25.65518F);
            this.lblTelefon.StylePriority.UseFont = false;
            this.lblTelefon.StylePriority.UseTextAlignment = false;
            this.lblTelefon.Text = "TEL. +90 000 000 00 00";
            this.lblTelefon.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblTelefon.WordWrap = false;
            // 
            // lblAdres2
            // 
            this.lblAdres2.Dpi = 254F;
            this.lblAdres2.Font = new System.Drawing.Font("Arial Narrow", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblAdres2.LocationFloat = new DevExpress.Utils.PointFloat(266.8226F, 30.27608F);
            this.lblAdres2.Multiline = true;
            this.lblAdres2.Name = "lblAdres2";
            this.lblAdres2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblAdres2.SizeF = new System.Drawing.SizeF(497.1393F, 25.65515F);
            this.lblAdres2.StylePriority.UseFont = false;
            this.lblAdres2.StylePriority.UseTextAlignment = false;
            this.lblAdres2.Text = "1 SK.NO.1 ÖRNEK MAH. ÖRNEK İLÇE ÖRNEK İL";
            this.lblAdres2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblAdres2.WordWrap = false;
            // 
            // lblAdres1
            // 
            this.lblAdres1.Dpi = 254F;
            this.lblAdres1.Font = new System.Drawing.Font("Arial Narrow", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblAdres1.LocationFloat = new DevExpress.Utils.PointFloat(266.8224F, 4.760178F);
            this.lblAdres1.Multiline = true;
            this.lblAdres1.Name = "lblAdres1";
            this.lblAdres1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblAdres1.SizeF = new System.Drawing.SizeF(497.1394F, 25.51589F);
            this.lblAdres1.StylePriority.UseFont = false;
            this.lblAdres1.StylePriority.UseTextAlignment = false;
            this.lblAdres1.Text = "ÖRNEK FIRMA SAN.TİC.LTD.ŞTİ";
            this.lblAdres1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblAdres1.WordWrap = false;
            // 
            // pbLogo
            // 
            this.pbLogo.Dpi = 254F;
            this.pbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbLogo.Image")));
            this.pbLogo.LocationFloat = new DevExpress.Utils.PointFloat(53.54664F, 4.760178F);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.SizeF = new System.Drawing.SizeF(213.2758F, 84.9754F);
            this.pbLogo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLine2,
            this.lblSertifikaMetni});
            this.BottomMargin.Dpi = 254F;
            this.BottomMargin.HeightF = 80.14918F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLine2
            // 
            this.xrLine2.Dpi = 254F;
            this.xrLine2.LineWidth = 3;
            this.xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(49.51344F, 0F);
            this.xrLine2.Name = "xrLine2";
            this.xrLine2.SizeF = new System.Drawing.SizeF(719.4866F, 8.149177F);
            // 
            // lblSertifikaMetni
            // 
            this.lblSertifikaMetni.Dpi = 254F;
            this.lblSertifikaMetni.Font = new System.Drawing.Font("Arial Narrow", 5.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblSertifikaMetni.LocationFloat = new DevExpress.Utils.PointFloat(61.49876F, 8.149154F);
            this.lblSertifikaMetni.Multiline = true;
            this.lblSertifikaMetni.Name = "lblSertifikaMetni";
            this.lblSertifikaMetni.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblSertifikaMetni.SizeF = new System.Drawing.SizeF(702.463F, 58.14147F);
            this.lblSertifikaMetni.StylePriority.UseFont = false;
            this.lblSertifikaMetni.StylePriority.UseTextAlignment = false;
            this.lblSertifikaMetni.Text = "TARIM VE KÖY İŞLERİ BAKANLIĞININ 01-01-2000 TARİH VE TR-00-K000000 SAYILI İZNİ İLE TÜRK GIDA KODEKSİNE UYGUN OLARAK ÜRETİLMİŞTİR";
            this.lblSertifikaMetni.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // rprTepsiBarkod
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin});
            this.Dpi = 254F;
            this.Margins = new System.Drawing.Printing.Margins(0, 0, 90, 80);
            this.PageHeight = 390;
            this.PageWidth = 769;
            this.PaperKind = System.Drawing.Printing.PaperKind.Custom;
            this.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            this.ShowPreviewMarginLines = false;
            this.ShowPrintMarginsWarning = false;
            this.ShowPrintStatusDialog = false;
            this.Version = "15.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel lblSertifikaMetni;
        private DevExpress.XtraReports.UI.XRLabel lblAdres1;
        private DevExpress.XtraReports.UI.XRPictureBox pbLogo;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.XRLabel lblTelefon;
        private DevExpress.XtraReports.UI.XRLabel lblAdres2;
        private DevExpress.XtraReports.UI.XRLabel lblSKT;
        private DevExpress.XtraReports.UI.XRLabel lblSKTBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblUretimTarihi;
        private DevExpress.XtraReports.UI.XRLabel lblUretimTarihiBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblUrunAdi;
        private DevExpress.XtraReports.UI.XRLabel lblMiktarBirimli;
        private DevExpress.XtraReports.UI.XRBarCode xrBarkodBas;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private DevExpress.XtraReports.UI.XRLabel lblSaklamaKosulu;
    }
}
