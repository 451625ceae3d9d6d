/*
 * Prints a kitchen or cancellation slip on roll paper. Detail prints one row per data-source item,
 * SubBand1 adds that row's note, and SubBand2 draws a dotted rule under every row. The constructor
 * fills the title, date, table, waiter and slip-number labels directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using static Lib.FisParca;

namespace Lib {
    /// <summary>
    /// Plain kitchen slip on roll paper bound to MutfakFisModel rows: quantity and product in large
    /// type, with the line's note under it. The header comes from the model given.
    /// </summary>
    public class rprMutfakSade : DevExpress.XtraReports.UI.XtraReport {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand reportHeaderBand1;
        private DetailBand Detail;
        private SubBand SubBand1;
        private SubBand SubBand2;
        private XRLabel lblBaslik;
        private XRLabel lblTarih;
        private XRLabel lblMasa;
        private XRLabel lblGarson;
        private XRLabel lblFisNo;
        private FormattingRule formattingRule1;
        private IContainer components = null;

        /// <summary>
        /// With a null model, the table, waiter and slip-number labels keep the text set in
        /// InitializeComponent, so the number prints as a bare "Fiş : ". The title comes from Dil
        /// in either case, chosen by iptal.
        /// </summary>
        public rprMutfakSade(bool iptal, Lib.MutfakFisModel model) {
            InitializeComponent();

            RollPaper = true;
            lblTarih.Text = DateTime.Now.ToString("dd.MM.yyyy HH:mm");
            lblBaslik.Text = iptal ? Dil.IptalFisi.ToUpper() : Dil.MutfakFisi.ToUpper();
            if (model != null) {
                lblMasa.Text = model.SalonMasa;
                lblGarson.Text = model.Garson;
                lblFisNo.Text = "Fiş : " + model.FisNo.ToString();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The slip number is placed in the bottom margin band, so it prints below the rows rather
        /// than in the header.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            reportHeaderBand1 = new ReportHeaderBand();
            Detail = new DetailBand();
            SubBand1 = new SubBand();
            SubBand2 = new SubBand();
            formattingRule1 = new FormattingRule();
            ((ISupportInitialize)this).BeginInit();
            // 
            // TopMargin / BottomMargin
            // 
            lblBaslik = Etiket("lblBaslik", 10F, 30F, 265F, 26F, TextAlignment.MiddleCenter, "MUTFAK FİŞİ", 14.25F, FontStyle.Bold);
            TopMargin.Controls.AddRange(new XRControl[] { lblBaslik });
            TopMargin.HeightF = 60F;
            TopMargin.Name = "TopMargin";
            lblFisNo = Etiket("lblFisNo", 10F, 6F, 265F, 18F, TextAlignment.MiddleLeft, "Fiş : ", 8F);
            BottomMargin.Controls.AddRange(new XRControl[] { lblFisNo });
            BottomMargin.HeightF = 30F;
            BottomMargin.Name = "BottomMargin";
            // 
            // reportHeaderBand1: date, table, waiter
            // 
            lblTarih = Etiket("lblTarih", 100F, 0F, 175F, 20F, TextAlignment.MiddleRight);
            lblMasa = Etiket("lblMasa", 100F, 20F, 175F, 28F, TextAlignment.MiddleRight, "", 14.25F, FontStyle.Bold);
            lblGarson = Etiket("lblGarson", 100F, 48F, 175F, 24F, TextAlignment.MiddleRight, "", 12F);
            reportHeaderBand1.Controls.AddRange(new XRControl[] {
                Etiket("xrLabel1", 10F, 0F, 90F, 20F, TextAlignment.MiddleLeft, "Tarih"), lblTarih,
                Etiket("xrLabel2", 10F, 20F, 90F, 28F, TextAlignment.MiddleLeft, "Masa", 14.25F), lblMasa,
                Etiket("xrLabel3", 10F, 48F, 90F, 24F, TextAlignment.MiddleLeft, "Garson", 12F), lblGarson,
                new XRLine { Name = "xrLine1", LocationFloat = new PointFloat(10F, 74F), SizeF = new SizeF(265F, 8F) } });
            reportHeaderBand1.HeightF = 84F;
            reportHeaderBand1.Name = "reportHeaderBand1";
            // 
            // Detail: quantity and product; SubBand1 the note, hidden when empty; SubBand2 a dotted rule
            // 
            Detail.Controls.AddRange(new XRControl[] {
                Bagli(Etiket("lblMiktar", 10F, 0F, 50F, 24F, TextAlignment.TopLeft, "", 12F, FontStyle.Bold), "MiktarStr"),
                Bagli(Etiket("lblUrunAdi", 60F, 0F, 215F, 24F, TextAlignment.TopLeft, "", 12F, FontStyle.Bold), "UrunAdi") });
            Detail.HeightF = 24F;
            Detail.Name = "Detail";
            Detail.SubBands.AddRange(new SubBand[] { SubBand1, SubBand2 });
            SubBand1.Controls.AddRange(new XRControl[] { Bagli(Etiket("lblAciklama", 60F, 0F, 215F, 20F, TextAlignment.TopLeft, "", 9.75F, FontStyle.Italic), "Aciklama") });
            SubBand1.FormattingRules.Add(formattingRule1);
            SubBand1.HeightF = 20F;
            SubBand1.Name = "SubBand1";
            formattingRule1.Condition = "[Aciklama] == ''";
            formattingRule1.Formatting.Visible = DefaultBoolean.False;
            formattingRule1.Name = "formattingRule1";
            SubBand2.Controls.AddRange(new XRControl[] { new XRLine { Name = "xrLine2", LineStyle = DashStyle.Dot, LocationFloat = new PointFloat(10F, 0F), SizeF = new SizeF(265F, 8F) } });
            SubBand2.HeightF = 8F;
            SubBand2.Name = "SubBand2";
            // 
            // rprMutfakSade
            // 
            Bands.AddRange(new Band[] { TopMargin, BottomMargin, reportHeaderBand1, Detail });
            Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            FormattingRuleSheet.AddRange(new FormattingRule[] { formattingRule1 });
            Margins = new Margins(1, 0, 60, 30);
            PageHeight = 11700;
            PageWidth = 285;
            PaperKind = PaperKind.Custom;
            PaperName = "ROLL_PAPER_80X3276";
            ShowPreviewMarginLines = false;
            ShowPrintMarginsWarning = false;
            ShowPrintStatusDialog = false;
            Version = "15.2";
            ((ISupportInitialize)this).EndInit();
        }
    }
}
