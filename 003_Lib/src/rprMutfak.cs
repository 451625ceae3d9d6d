/*
 * Defines a DevExpress report laid out for a narrow roll-paper page. A report header holds the
 * date, table and waiter, and each detail row holds quantity, unit and product name followed by a
 * dotted separator. The constructor first builds the layout through InitializeComponent and then
 * overwrites the title, date and ticket line from the flag and the model. When
 * Ayar.MutfakFisindeLokasyon is on, it reads the salon type of the ticket from the database and
 * shows a footer band with a matching text. The bound fields resolve against the MutfakFisModel
 * type set on objectDataSource1.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using Lib;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace Lib {
    public class rprMutfak : DevExpress.XtraReports.UI.XtraReport {
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand reportHeaderBand1;
        private XRLabel lblTarihYazi;
        private XRLabel lblTarih;
        private XRLine xrLine2;
        private XRLabel xrLabel3;
        private XRLabel xrLabel6;
        private XRLabel lblGarson;
        private XRLabel xrLabel7;
        private DetailBand Detail;
        private XRLabel xrLabel2;
        private XRLabel xrLabel1;
        private SubBand SubBand1;
        private XRLabel lblAciklama;
        private FormattingRule formattingRule1;
        private SubBand SubBand3;
        private XRLine xrLine1;
        private TopMarginBand TopMargin;
        private XRLabel lblBaslik;
        private XRControlStyle DataField;
        private XRControlStyle PageInfo;
        private XRControlStyle FieldCaption;
        private XRControlStyle Title;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private XRLabel lblFisNo;
        private XRLabel xrLabel5;
        private PageFooterBand pbLokasyon;
        private XRLabel lblLokasyon;
        private IContainer components = null;

        public rprMutfak(bool iptal, Lib.MutfakFisModel model) {
            // This call must come first, because it creates every label and band that the
            // following lines change.
            InitializeComponent();

            // RollPaper lets the page length follow the content instead of breaking at the fixed
            // PageHeight.
            RollPaper = true;
            lblTarih.Text = DateTime.Now.ToString("dd.MM.yyyy HH:mm");
            lblBaslik.Text = iptal ? Dil.IptalFisi.ToUpper() : Dil.MutfakFisi.ToUpper();
            lblLokasyon.Text = "";
            pbLokasyon.Visible = false;

            // With a null model, the bottom line keeps its design text "Fiş No : " and the footer
            // stays hidden.
            if (model != null) {
                lblFisNo.Text = "Fiş : " + model.FisNo.ToString();
                lblFisNo.Text += " Yazıcı : " + model.Yazici + " --iptal?" + (iptal ? "evet" : "hayır");

                if (Ayar.MutfakFisindeLokasyon) {
                    // The query returns the Tip of the salon holding the ticket's table, and
                    // isnull turns a ticket without a table or salon into 0.
                    var payNo = VT.ExecInt(new dbHelper().con(), $@"select
                                                                    isnull((s.Tip),0)
                                                                    from frFis f
                                                                    left join frMasa m on m.Id = f.MasaId
                                                                    left join frSalon s on s.Id = m.SalonId
                                                                    where f.Id = {model.FisId}");
                    // Tip 0 and 3 print the same text, while any other value leaves the label
                    // empty even though the footer is still shown.
                    if (payNo == 0) lblLokasyon.Text = "TEZGAH SATIŞ";
                    if (payNo == 1) lblLokasyon.Text = "MASA SİPARİŞ";
                    if (payNo == 2) lblLokasyon.Text = "PAKET OLACAK";
                    if (payNo == 3) lblLokasyon.Text = "TEZGAH SATIŞ";

                    pbLokasyon.Visible = true;
                }
            }
        }

        /// <summary>
        /// The designer container owns objectDataSource1, so it is disposed before the base report.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Margins top and bottom values (70 and 51) match the TopMargin height and the
        /// rounded-up BottomMargin height, so the title and ticket number fit inside the margins.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            BottomMargin = new BottomMarginBand();
            lblFisNo = new XRLabel();
            reportHeaderBand1 = new ReportHeaderBand();
            lblTarihYazi = new XRLabel();
            lblTarih = new XRLabel();
            xrLine2 = new XRLine();
            xrLabel3 = new XRLabel();
            xrLabel6 = new XRLabel();
            lblGarson = new XRLabel();
            xrLabel7 = new XRLabel();
            Detail = new DetailBand();
            xrLabel5 = new XRLabel();
            xrLabel2 = new XRLabel();
            xrLabel1 = new XRLabel();
            SubBand1 = new SubBand();
            lblAciklama = new XRLabel();
            formattingRule1 = new FormattingRule();
            SubBand3 = new SubBand();
            xrLine1 = new XRLine();
            TopMargin = new TopMarginBand();
            lblBaslik = new XRLabel();
            DataField = new XRControlStyle();
            PageInfo = new XRControlStyle();
            FieldCaption = new XRControlStyle();
            Title = new XRControlStyle();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            pbLokasyon = new PageFooterBand();
            lblLokasyon = new XRLabel();
            ((ISupportInitialize)objectDataSource1).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            // 
            // BottomMargin
            // 
            BottomMargin.Controls.AddRange(new XRControl[] { lblFisNo });
            BottomMargin.HeightF = 50.8564F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // lblFisNo
            // 
            lblFisNo.Font = new Font("Trebuchet MS", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            lblFisNo.ForeColor = Color.FromArgb(38, 53, 71);
            lblFisNo.LocationFloat = new PointFloat(21.71803F, 9.999983F);
            lblFisNo.Name = "lblFisNo";
            lblFisNo.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            lblFisNo.SizeF = new SizeF(250.7805F, 18.40123F);
            lblFisNo.StylePriority.UseFont = false;
            lblFisNo.StylePriority.UseForeColor = false;
            lblFisNo.StylePriority.UseTextAlignment = false;
            lblFisNo.Text = "Fiş No : ";
            lblFisNo.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // reportHeaderBand1
            // 
            reportHeaderBand1.Controls.AddRange(new XRControl[] { lblTarihYazi, lblTarih, xrLine2, xrLabel3, xrLabel6, lblGarson, xrLabel7 });
            reportHeaderBand1.HeightF = 92.01312F;
            reportHeaderBand1.Name = "reportHeaderBand1";
            // 
            // lblTarihYazi
            // 
            lblTarihYazi.LocationFloat = new PointFloat(21.71803F, 0F);
            lblTarihYazi.Name = "lblTarihYazi";
            lblTarihYazi.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            lblTarihYazi.SizeF = new SizeF(87.24031F, 19.875F);
            lblTarihYazi.StylePriority.UseTextAlignment = false;
            lblTarihYazi.Text = "Tarih";
            lblTarihYazi.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // lblTarih
            // 
            lblTarih.LocationFloat = new PointFloat(108.9583F, 0F);
            lblTarih.Name = "lblTarih";
            lblTarih.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            lblTarih.SizeF = new SizeF(163.5417F, 19.875F);
            lblTarih.StylePriority.UseTextAlignment = false;
            lblTarih.Text = "21.04.2019 18:07";
            lblTarih.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrLine2
            // 
            xrLine2.LocationFloat = new PointFloat(9.998709F, 82.86223F);
            xrLine2.Name = "xrLine2";
            xrLine2.SizeF = new SizeF(262.4998F, 8.583336F);
            // 
            // xrLabel3
            // 
            xrLabel3.Font = new Font("Trebuchet MS", 14.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            xrLabel3.LocationFloat = new PointFloat(21.71803F, 19.87502F);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new SizeF(87.24031F, 31.49358F);
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.StylePriority.UseTextAlignment = false;
            xrLabel3.Text = "Masa";
            xrLabel3.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel6
            // 
            xrLabel6.Font = new Font("Trebuchet MS", 14.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            xrLabel6.LocationFloat = new PointFloat(21.71803F, 51.36861F);
            xrLabel6.Name = "xrLabel6";
            xrLabel6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel6.SizeF = new SizeF(87.23903F, 31.49361F);
            xrLabel6.StylePriority.UseFont = false;
            xrLabel6.StylePriority.UseTextAlignment = false;
            xrLabel6.Text = "Garson";
            xrLabel6.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // lblGarson
            // 
            lblGarson.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Garson") });
            lblGarson.Font = new Font("Trebuchet MS", 14.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            lblGarson.LocationFloat = new PointFloat(108.9571F, 51.36861F);
            lblGarson.Name = "lblGarson";
            lblGarson.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            lblGarson.SizeF = new SizeF(163.5417F, 31.49361F);
            lblGarson.StylePriority.UseFont = false;
            lblGarson.StylePriority.UseTextAlignment = false;
            lblGarson.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrLabel7
            // 
            xrLabel7.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "SalonMasa") });
            xrLabel7.Font = new Font("Trebuchet MS", 14.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            xrLabel7.LocationFloat = new PointFloat(108.9583F, 19.87502F);
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel7.SizeF = new SizeF(163.5428F, 31.49358F);
            xrLabel7.StylePriority.UseFont = false;
            xrLabel7.StylePriority.UseTextAlignment = false;
            xrLabel7.TextAlignment = TextAlignment.MiddleRight;
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new XRControl[] { xrLabel5, xrLabel2, xrLabel1 });
            Detail.HeightF = 18.83668F;
            Detail.Name = "Detail";
            Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            Detail.SubBands.AddRange(new SubBand[] { SubBand1, SubBand3 });
            Detail.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrLabel5
            // 
            xrLabel5.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "MiktarStr") });
            xrLabel5.LocationFloat = new PointFloat(21.64241F, 0F);
            xrLabel5.Multiline = true;
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new SizeF(38.2708F, 18.83334F);
            xrLabel5.StylePriority.UseTextAlignment = false;
            xrLabel5.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel2
            // 
            xrLabel2.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Birim") });
            xrLabel2.LocationFloat = new PointFloat(59.91321F, 0.00333786F);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new SizeF(35F, 18.83F);
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel1
            // 
            xrLabel1.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "UrunAdi") });
            xrLabel1.LocationFloat = new PointFloat(94.91321F, 0.00333786F);
            xrLabel1.Multiline = true;
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new SizeF(177.5853F, 18.83334F);
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // SubBand1
            // 
            SubBand1.Controls.AddRange(new XRControl[] { lblAciklama });
            SubBand1.FormattingRules.Add(formattingRule1);
            SubBand1.HeightF = 19.79167F;
            SubBand1.Name = "SubBand1";
            SubBand1.Visible = false;
            // 
            // lblAciklama
            // 
            lblAciklama.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Aciklama") });
            lblAciklama.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Italic, GraphicsUnit.Point, (byte)162);
            lblAciklama.LocationFloat = new PointFloat(21.71803F, 0F);
            lblAciklama.Multiline = true;
            lblAciklama.Name = "lblAciklama";
            lblAciklama.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            lblAciklama.SizeF = new SizeF(250.7813F, 18.83334F);
            lblAciklama.StylePriority.UseFont = false;
            lblAciklama.StylePriority.UseTextAlignment = false;
            lblAciklama.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // formattingRule1
            // 
            formattingRule1.Condition = "[Aciklama] == ''";
            formattingRule1.Formatting.BackColor = Color.Black;
            formattingRule1.Formatting.Visible = DefaultBoolean.False;
            formattingRule1.Name = "formattingRule1";
            // 
            // SubBand3
            // 
            SubBand3.Controls.AddRange(new XRControl[] { xrLine1 });
            SubBand3.HeightF = 8.680575F;
            SubBand3.Name = "SubBand3";
            // 
            // xrLine1
            // 
            xrLine1.LineStyle = DashStyle.Dot;
            xrLine1.LocationFloat = new PointFloat(21.71803F, 0F);
            xrLine1.Name = "xrLine1";
            xrLine1.SizeF = new SizeF(252.282F, 8.583336F);
            // 
            // TopMargin
            // 
            TopMargin.Controls.AddRange(new XRControl[] { lblBaslik });
            TopMargin.HeightF = 70F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // lblBaslik
            // 
            lblBaslik.Font = new Font("Trebuchet MS", 14.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            lblBaslik.LocationFloat = new PointFloat(21.71803F, 34.91666F);
            lblBaslik.Name = "lblBaslik";
            lblBaslik.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            lblBaslik.SizeF = new SizeF(250.7812F, 25.08334F);
            lblBaslik.StylePriority.UseFont = false;
            lblBaslik.StylePriority.UseTextAlignment = false;
            lblBaslik.Text = "MUTFAK FİŞİ";
            lblBaslik.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // DataField
            // 
            DataField.BackColor = Color.Transparent;
            DataField.BorderColor = Color.Black;
            DataField.Borders = BorderSide.None;
            DataField.BorderWidth = 1F;
            DataField.Font = new Font("Times New Roman", 10F);
            DataField.ForeColor = Color.Black;
            DataField.Name = "DataField";
            DataField.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            // 
            // PageInfo
            // 
            PageInfo.BackColor = Color.Transparent;
            PageInfo.BorderColor = Color.Black;
            PageInfo.Borders = BorderSide.None;
            PageInfo.BorderWidth = 1F;
            PageInfo.Font = new Font("Times New Roman", 10F, FontStyle.Bold);
            PageInfo.ForeColor = Color.Black;
            PageInfo.Name = "PageInfo";
            // 
            // FieldCaption
            // 
            FieldCaption.BackColor = Color.Transparent;
            FieldCaption.BorderColor = Color.Black;
            FieldCaption.Borders = BorderSide.None;
            FieldCaption.BorderWidth = 1F;
            FieldCaption.Font = new Font("Arial", 10F, FontStyle.Bold);
            FieldCaption.ForeColor = Color.Maroon;
            FieldCaption.Name = "FieldCaption";
            // 
            // Title
            // 
            Title.BackColor = Color.Transparent;
            Title.BorderColor = Color.Black;
            Title.Borders = BorderSide.None;
            Title.BorderWidth = 1F;
            Title.Font = new Font("Times New Roman", 20F, FontStyle.Bold);
            Title.ForeColor = Color.Maroon;
            Title.Name = "Title";
            // 
            // objectDataSource1
            // 
            objectDataSource1.DataSource = typeof(Lib.MutfakFisModel);
            objectDataSource1.Name = "objectDataSource1";
            // 
            // pbLokasyon
            // 
            pbLokasyon.Controls.AddRange(new XRControl[] { lblLokasyon });
            pbLokasyon.HeightF = 36.45833F;
            pbLokasyon.Name = "pbLokasyon";
            pbLokasyon.Visible = false;
            // 
            // lblLokasyon
            // 
            lblLokasyon.Font = new Font("Trebuchet MS", 14.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)162);
            lblLokasyon.LocationFloat = new PointFloat(21.64241F, 10.00001F);
            lblLokasyon.Name = "lblLokasyon";
            lblLokasyon.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            lblLokasyon.SizeF = new SizeF(250.7812F, 25.08334F);
            lblLokasyon.StylePriority.UseFont = false;
            lblLokasyon.StylePriority.UseTextAlignment = false;
            lblLokasyon.Text = "TEZGAH SATIŞ";
            lblLokasyon.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // rprMutfak
            // 
            Bands.AddRange(new Band[] { Detail, TopMargin, BottomMargin, reportHeaderBand1, pbLokasyon });
            ComponentStorage.AddRange(new IComponent[] { objectDataSource1 });
            DataSource = objectDataSource1;
            Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            FormattingRuleSheet.AddRange(new FormattingRule[] { formattingRule1 });
            Margins = new Margins(1, 0, 70, 51);
            PageHeight = 11700;
            PageWidth = 285;
            PaperKind = PaperKind.Custom;
            PaperName = "ROLL_PAPER_80X3276";
            ShowPreviewMarginLines = false;
            ShowPrintMarginsWarning = false;
            ShowPrintStatusDialog = false;
            StyleSheet.AddRange(new XRControlStyle[] { Title, FieldCaption, PageInfo, DataField });
            Version = "15.2";
            ((ISupportInitialize)objectDataSource1).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
