/*
 * Prints a roll-paper guest check. InitializeComponent builds fixed bands and labels, and the
 * Detail band prints one row per data-source item through the fields bound with Bagli. The
 * constructor then writes the date and the money figures it is given straight into the footer
 * labels. The footer's sub-bands print in the order discount, total, payments, paid and remaining,
 * and the discount and payments parts are switched off when they have nothing to show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using static Lib.FisParca;

namespace Lib {
    /// <summary>
    /// Plain guest check on roll paper bound to AdisyonModel lines: quantity, product and amount, then
    /// the discount, the total, each payment taken so far and what is left to pay.
    /// </summary>
    public class rprAdisyonSade : DevExpress.XtraReports.UI.XtraReport {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand reportHeaderBand1;
        private DetailBand Detail;
        private ReportFooterBand reportFooterBand1;
        private SubBand sbIskonto;
        private SubBand sbToplam;
        private SubBand sbOdemeler;
        private SubBand sbKalan;
        private XRLabel lblBaslik;
        private XRLabel lblTarih;
        private XRLabel lblIskonto;
        private XRLabel lblToplam;
        private XRLabel lblOdemeTipleri;
        private XRLabel lblOdemeTutarlari;
        private XRLabel lblOdenen;
        private XRLabel lblKalan;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent has to run first, because the label fields are null until it builds
        /// them. For example, odenen 150 and kalan 50 print a total of 200, paid 150 and remaining
        /// 50, each with two decimals in the current culture's format. An iskonto of zero or less
        /// hides the discount line.
        /// </summary>
        public rprAdisyonSade(decimal odenen, decimal kalan, decimal iskonto, List<frOdeme> odenenler) {
            InitializeComponent();

            RollPaper = true;
            lblTarih.Text = DateTime.Now.ToString("dd.MM.yyyy HH:mm");
            lblIskonto.Text = iskonto.ToString("n2");
            sbIskonto.Visible = iskonto > 0;
            // The callers work kalan out as the total less what is paid, so the two add up to the total.
            lblToplam.Text = (odenen + kalan).ToString("n2");
            lblOdenen.Text = odenen.ToString("n2");
            lblKalan.Text = kalan.ToString("n2");

            // One line per payment: its kind on the left, its amount on the right.
            odenenler = odenenler ?? new List<frOdeme>();
            lblOdemeTipleri.Text = string.Join(Environment.NewLine, odenenler.Select(o => o.OdemeTipi));
            lblOdemeTutarlari.Text = string.Join(Environment.NewLine, odenenler.Select(o => o.Tutar.ToString("n2")));
            sbOdemeler.Visible = odenenler.Count > 0;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The page margins of 60 at the top and 30 at the bottom equal the heights given to the
        /// two margin bands, and the title label sits inside the top one.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            reportHeaderBand1 = new ReportHeaderBand();
            Detail = new DetailBand();
            reportFooterBand1 = new ReportFooterBand();
            sbIskonto = new SubBand();
            sbToplam = new SubBand();
            sbOdemeler = new SubBand();
            sbKalan = new SubBand();
            ((ISupportInitialize)this).BeginInit();
            // 
            // TopMargin
            // 
            lblBaslik = Etiket("lblBaslik", 10F, 30F, 265F, 26F, TextAlignment.MiddleCenter, "ADİSYON", 14.25F, FontStyle.Bold);
            TopMargin.Controls.AddRange(new XRControl[] { lblBaslik });
            TopMargin.HeightF = 60F;
            TopMargin.Name = "TopMargin";
            BottomMargin.HeightF = 30F;
            BottomMargin.Name = "BottomMargin";
            // 
            // reportHeaderBand1: date, receipt no, table
            // 
            lblTarih = Etiket("lblTarih", 110F, 0F, 165F, 20F, TextAlignment.MiddleRight);
            reportHeaderBand1.Controls.AddRange(new XRControl[] {
                Etiket("xrLabel1", 10F, 0F, 100F, 20F, TextAlignment.MiddleLeft, "Tarih"), lblTarih,
                Etiket("xrLabel2", 10F, 20F, 100F, 20F, TextAlignment.MiddleLeft, "Fiş No"),
                Bagli(Etiket("lblFisNo", 110F, 20F, 165F, 20F, TextAlignment.MiddleRight), "FisNo"),
                Etiket("xrLabel3", 10F, 40F, 100F, 24F, TextAlignment.MiddleLeft, "Masa", 11F),
                Bagli(Etiket("lblSalonMasa", 110F, 40F, 165F, 24F, TextAlignment.MiddleRight, "", 11F, FontStyle.Bold), "SalonMasa"),
                Cizgi("xrLine1", 64F) });
            reportHeaderBand1.HeightF = 74F;
            reportHeaderBand1.Name = "reportHeaderBand1";
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new XRControl[] {
                Bagli(Etiket("lblMiktar", 10F, 0F, 40F, 20F, TextAlignment.TopLeft), "MiktarStr"),
                Bagli(Etiket("lblUrunAdi", 50F, 0F, 155F, 20F, TextAlignment.TopLeft), "UrunAdi"),
                Bagli(Etiket("lblTutar", 205F, 0F, 70F, 20F, TextAlignment.TopRight), "Tutar", "{0:n2}") });
            Detail.HeightF = 20F;
            Detail.Name = "Detail";
            // 
            // reportFooterBand1: discount, total, the payments, paid and remaining
            // 
            reportFooterBand1.Controls.AddRange(new XRControl[] { Cizgi("xrLine2", 0F) });
            reportFooterBand1.HeightF = 10F;
            reportFooterBand1.Name = "reportFooterBand1";
            reportFooterBand1.SubBands.AddRange(new SubBand[] { sbIskonto, sbToplam, sbOdemeler, sbKalan });
            lblIskonto = Etiket("lblIskonto", 140F, 0F, 135F, 20F, TextAlignment.MiddleRight);
            sbIskonto.Controls.AddRange(new XRControl[] { Etiket("xrLabel4", 10F, 0F, 130F, 20F, TextAlignment.MiddleLeft, "İSKONTO"), lblIskonto });
            sbIskonto.HeightF = 20F;
            sbIskonto.Name = "sbIskonto";
            lblToplam = Etiket("lblToplam", 140F, 0F, 135F, 26F, TextAlignment.MiddleRight, "", 12F, FontStyle.Bold);
            sbToplam.Controls.AddRange(new XRControl[] { Etiket("xrLabel5", 10F, 0F, 130F, 26F, TextAlignment.MiddleLeft, "TOPLAM", 12F, FontStyle.Bold), lblToplam, Cizgi("xrLine3", 26F, DashStyle.Dot) });
            sbToplam.HeightF = 34F;
            sbToplam.Name = "sbToplam";
            lblOdemeTipleri = Etiket("lblOdemeTipleri", 10F, 0F, 165F, 18F, TextAlignment.TopLeft);
            lblOdemeTipleri.Multiline = true;
            lblOdemeTutarlari = Etiket("lblOdemeTutarlari", 175F, 0F, 100F, 18F, TextAlignment.TopRight);
            lblOdemeTutarlari.Multiline = true;
            sbOdemeler.Controls.AddRange(new XRControl[] { lblOdemeTipleri, lblOdemeTutarlari });
            sbOdemeler.HeightF = 20F;
            sbOdemeler.Name = "sbOdemeler";
            lblOdenen = Etiket("lblOdenen", 140F, 0F, 135F, 20F, TextAlignment.MiddleRight);
            lblKalan = Etiket("lblKalan", 140F, 20F, 135F, 22F, TextAlignment.MiddleRight, "", 11F, FontStyle.Bold);
            sbKalan.Controls.AddRange(new XRControl[] {
                Etiket("xrLabel6", 10F, 0F, 130F, 20F, TextAlignment.MiddleLeft, "ÖDENEN"), lblOdenen,
                Etiket("xrLabel7", 10F, 20F, 130F, 22F, TextAlignment.MiddleLeft, "KALAN", 11F, FontStyle.Bold), lblKalan });
            sbKalan.HeightF = 44F;
            sbKalan.Name = "sbKalan";
            // 
            // rprAdisyonSade
            // 
            Bands.AddRange(new Band[] { TopMargin, BottomMargin, reportHeaderBand1, Detail, reportFooterBand1 });
            Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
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
