/*
 * A DevExpress roll-paper guest check, 285 units wide. Its labels come from the Etiket, Bagli and
 * Cizgi helpers of FisParca. The two-argument constructor builds the bands, stamps the current
 * time, prints total, paid and remaining, and hides the discount row. The seven-argument
 * constructor chains to it, then replaces the date and shows the discount when there is one. For
 * delivery or counter sales it swaps the table label for fixed text. It also moves the header,
 * detail and footer bands into a nested band bound to Model and adds the tax band after it.
 * Formatting rules hide the customer, note and payment rows when their bound field is empty.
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
    /// Guest check on roll paper. Its rows are AdisyonModel lines; the 7-argument form takes a list of
    /// AdisyonModelYeni instead and prints its Model lines followed by its VergiTipleri.
    /// </summary>
    public class rprAdisyon : DevExpress.XtraReports.UI.XtraReport {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand reportHeaderBand1;
        private SubBand sbMusteri;
        private SubBand sbMusteriNot;
        private SubBand sbGonderim;
        private SubBand sbSutunlar;
        private DetailBand Detail;
        private ReportFooterBand reportFooterBand1;
        private SubBand sbIskonto;
        private SubBand sbToplam;
        private SubBand sbOdemeSekli;
        private DetailReportBand drVergi;
        private DetailBand dtVergi;
        private XRLabel lblBaslik;
        private XRLabel lblTarih;
        private XRLabel lblYerYazi;
        private XRLabel lblYer;
        private XRLabel lblGonderim;
        private XRLabel lblIskonto;
        private XRLabel lblToplam;
        private XRLabel lblOdenen;
        private XRLabel lblKalan;
        /// <summary>
        /// This rule hides both sbMusteri and sbMusteriNot, so a line with no customer name prints
        /// no note either.
        /// </summary>
        private FormattingRule frMusteriYok;
        private FormattingRule frNotYok;
        private FormattingRule frOdemeSekliYok;
        private IContainer components = null;

        public rprAdisyon(decimal odenen, decimal kalan) {
            InitializeComponent();

            RollPaper = true;
            lblTarih.Text = DateTime.Now.ToString("dd.MM.yyyy HH:mm");
            // The callers work kalan out as the total less what is paid, so the two add up to the total.
            lblToplam.Text = (odenen + kalan).ToString("n2");
            lblOdenen.Text = odenen.ToString("n2");
            lblKalan.Text = kalan.ToString("n2");
            // Only the seven-argument constructor can show the discount row again.
            sbIskonto.Visible = false;
        }

        public rprAdisyon(bool paket, bool tezgah, bool masa, decimal odenen, decimal kalan, decimal iskontoToplam, DateTime tarih) : this(odenen, kalan) {
            // The given date replaces the current time the chained constructor has already
            // written.
            lblTarih.Text = tarih.ToString("dd.MM.yyyy HH:mm");
            lblIskonto.Text = iskontoToplam.ToString("n2");
            sbIskonto.Visible = iskontoToplam > 0;
            // masa false counts as a counter sale even when tezgah is false, and paket takes
            // priority for the text. Clearing the bindings stops SalonMasa from overwriting the
            // fixed label.
            if (paket || tezgah || !masa) {
                lblYerYazi.Text = "Satış";
                lblYer.DataBindings.Clear();
                lblYer.Text = paket ? "PAKET SİPARİŞ" : "TEZGAH SATIŞ";
            }
            // The sending time is shown only for delivery orders with a non-empty
            // Genel.GonderimTarihSaat.
            if (paket && !string.IsNullOrEmpty(Genel.GonderimTarihSaat)) {
                lblGonderim.Text = "Gönderim : " + Genel.GonderimTarihSaat;
                sbGonderim.Visible = true;
            }

            // Each row is an AdisyonModelYeni: the same bands print its Model list, its tax lines follow.
            var drSatirlar = new DetailReportBand { Name = "drSatirlar", DataMember = "Model" };
            // A band can sit in only one container, so each one is removed from the report before
            // it is added to drSatirlar.
            foreach (Band b in new Band[] { reportHeaderBand1, Detail, reportFooterBand1 }) {
                Bands.Remove(b);
                drSatirlar.Bands.Add(b);
            }
            // Adding drSatirlar before drVergi prints the lines ahead of the tax rows. The
            // two-argument form never adds drVergi.
            Bands.AddRange(new Band[] { drSatirlar, drVergi });
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every band, label and rule. Labels are placed at fixed positions across the
        /// 285-wide page, bound labels read the field names given to Bagli, and the 60-unit top
        /// margin holds the title.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            reportHeaderBand1 = new ReportHeaderBand();
            sbMusteri = new SubBand();
            sbMusteriNot = new SubBand();
            sbGonderim = new SubBand();
            sbSutunlar = new SubBand();
            Detail = new DetailBand();
            reportFooterBand1 = new ReportFooterBand();
            sbIskonto = new SubBand();
            sbToplam = new SubBand();
            sbOdemeSekli = new SubBand();
            drVergi = new DetailReportBand();
            dtVergi = new DetailBand();
            frMusteriYok = new FormattingRule();
            frNotYok = new FormattingRule();
            frOdemeSekliYok = new FormattingRule();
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
            // reportHeaderBand1: date, receipt no, table, column captions
            // 
            lblTarih = Etiket("lblTarih", 110F, 0F, 165F, 20F, TextAlignment.MiddleRight);
            lblYerYazi = Etiket("lblYerYazi", 10F, 40F, 100F, 26F, TextAlignment.MiddleLeft, "Masa", 12F);
            lblYer = Bagli(Etiket("lblYer", 110F, 40F, 165F, 26F, TextAlignment.MiddleRight, "", 12F, FontStyle.Bold), "SalonMasa");
            reportHeaderBand1.Controls.AddRange(new XRControl[] {
                Etiket("xrLabel1", 10F, 0F, 100F, 20F, TextAlignment.MiddleLeft, "Tarih"), lblTarih,
                Etiket("xrLabel2", 10F, 20F, 100F, 20F, TextAlignment.MiddleLeft, "Fiş No"),
                Bagli(Etiket("lblFisNo", 110F, 20F, 165F, 20F, TextAlignment.MiddleRight), "FisNo"),
                lblYerYazi, lblYer, Cizgi("xrLine1", 66F) });
            reportHeaderBand1.HeightF = 76F;
            reportHeaderBand1.Name = "reportHeaderBand1";
            reportHeaderBand1.SubBands.AddRange(new SubBand[] { sbMusteri, sbMusteriNot, sbGonderim, sbSutunlar });
            sbSutunlar.Controls.AddRange(new XRControl[] {
                Etiket("xrLabel3", 10F, 0F, 85F, 18F, TextAlignment.MiddleLeft, "Miktar", 8F, FontStyle.Bold),
                Etiket("xrLabel4", 95F, 0F, 115F, 18F, TextAlignment.MiddleLeft, "Ürün", 8F, FontStyle.Bold),
                Etiket("xrLabel5", 210F, 0F, 65F, 18F, TextAlignment.MiddleRight, "Tutar", 8F, FontStyle.Bold),
                Cizgi("xrLine2", 16F, DashStyle.Dot) });
            sbSutunlar.HeightF = 26F;
            sbSutunlar.Name = "sbSutunlar";
            // 
            // sbMusteri / sbMusteriNot: the delivery customer, when the lines carry one
            // 
            sbMusteri.Controls.AddRange(new XRControl[] {
                Bagli(Etiket("lblMusteriAdi", 10F, 0F, 265F, 20F, TextAlignment.MiddleLeft, "", 9.75F, FontStyle.Bold), "MusteriAdi"),
                Bagli(Etiket("lblMusteriTelefon", 10F, 20F, 265F, 20F, TextAlignment.MiddleLeft), "MusteriTelefon"),
                Bagli(Etiket("lblMusteriAdres", 10F, 40F, 265F, 20F, TextAlignment.TopLeft), "MusteriAdres") });
            sbMusteri.FormattingRules.Add(frMusteriYok);
            sbMusteri.HeightF = 62F;
            sbMusteri.Name = "sbMusteri";
            sbMusteriNot.Controls.AddRange(new XRControl[] { Bagli(Etiket("lblMusteriNot", 10F, 0F, 265F, 20F, TextAlignment.TopLeft, "", 9.75F, FontStyle.Italic), "MusteriNot") });
            sbMusteriNot.FormattingRules.AddRange(new FormattingRule[] { frMusteriYok, frNotYok });
            sbMusteriNot.HeightF = 22F;
            sbMusteriNot.Name = "sbMusteriNot";
            lblGonderim = Etiket("lblGonderim", 10F, 0F, 265F, 20F, TextAlignment.MiddleLeft, "", 9.75F, FontStyle.Bold);
            sbGonderim.Controls.AddRange(new XRControl[] { lblGonderim });
            sbGonderim.HeightF = 22F;
            sbGonderim.Name = "sbGonderim";
            sbGonderim.Visible = false;
            frMusteriYok.Condition = "[MusteriAdi] == ''";
            frMusteriYok.Formatting.Visible = DefaultBoolean.False;
            frMusteriYok.Name = "frMusteriYok";
            frNotYok.Condition = "[MusteriNot] == ''";
            frNotYok.Formatting.Visible = DefaultBoolean.False;
            frNotYok.Name = "frNotYok";
            // 
            // Detail: one line per product
            // 
            Detail.Controls.AddRange(new XRControl[] {
                Bagli(Etiket("lblMiktar", 10F, 0F, 35F, 20F, TextAlignment.TopLeft), "MiktarStr"),
                Bagli(Etiket("lblBirim", 45F, 0F, 50F, 20F, TextAlignment.MiddleLeft, "", 8F), "Birim"),
                Bagli(Etiket("lblUrunAdi", 95F, 0F, 115F, 20F, TextAlignment.TopLeft), "UrunAdi"),
                Bagli(Etiket("lblTutar", 210F, 0F, 65F, 20F, TextAlignment.TopRight), "Tutar", "{0:n2}") });
            Detail.HeightF = 20F;
            Detail.Name = "Detail";
            // 
            // reportFooterBand1: discount, total, paid, remaining, payment kind
            // 
            reportFooterBand1.Controls.AddRange(new XRControl[] { Cizgi("xrLine3", 0F) });
            reportFooterBand1.HeightF = 10F;
            reportFooterBand1.Name = "reportFooterBand1";
            reportFooterBand1.SubBands.AddRange(new SubBand[] { sbIskonto, sbToplam, sbOdemeSekli });
            lblIskonto = Etiket("lblIskonto", 140F, 0F, 135F, 20F, TextAlignment.MiddleRight);
            sbIskonto.Controls.AddRange(new XRControl[] { Etiket("xrLabel6", 10F, 0F, 130F, 20F, TextAlignment.MiddleLeft, "İSKONTO"), lblIskonto });
            sbIskonto.HeightF = 20F;
            sbIskonto.Name = "sbIskonto";
            lblToplam = Etiket("lblToplam", 140F, 0F, 135F, 26F, TextAlignment.MiddleRight, "", 12F, FontStyle.Bold);
            lblOdenen = Etiket("lblOdenen", 140F, 26F, 135F, 20F, TextAlignment.MiddleRight);
            lblKalan = Etiket("lblKalan", 140F, 46F, 135F, 22F, TextAlignment.MiddleRight, "", 11F, FontStyle.Bold);
            sbToplam.Controls.AddRange(new XRControl[] {
                Etiket("xrLabel7", 10F, 0F, 130F, 26F, TextAlignment.MiddleLeft, "TOPLAM", 12F, FontStyle.Bold), lblToplam,
                Etiket("xrLabel8", 10F, 26F, 130F, 20F, TextAlignment.MiddleLeft, "ÖDENEN"), lblOdenen,
                Etiket("xrLabel9", 10F, 46F, 130F, 22F, TextAlignment.MiddleLeft, "KALAN", 11F, FontStyle.Bold), lblKalan });
            sbToplam.HeightF = 70F;
            sbToplam.Name = "sbToplam";
            sbOdemeSekli.Controls.AddRange(new XRControl[] {
                Etiket("xrLabel10", 10F, 0F, 130F, 20F, TextAlignment.MiddleLeft, "Ödeme"),
                Bagli(Etiket("lblOdemeSekli", 140F, 0F, 135F, 20F, TextAlignment.MiddleRight), "OdemeSekli") });
            sbOdemeSekli.FormattingRules.Add(frOdemeSekliYok);
            sbOdemeSekli.HeightF = 20F;
            sbOdemeSekli.Name = "sbOdemeSekli";
            frOdemeSekliYok.Condition = "[OdemeSekli] == ''";
            frOdemeSekliYok.Formatting.Visible = DefaultBoolean.False;
            frOdemeSekliYok.Name = "frOdemeSekliYok";
            // 
            // drVergi: the tax lines of an AdisyonModelYeni (added by the 7-argument constructor)
            // 
            dtVergi.Controls.AddRange(new XRControl[] { Bagli(Etiket("lblVergi", 10F, 0F, 265F, 18F, TextAlignment.MiddleLeft, "", 8F), "strSatir") });
            dtVergi.HeightF = 18F;
            dtVergi.Name = "dtVergi";
            drVergi.Bands.AddRange(new Band[] { dtVergi });
            drVergi.DataMember = "VergiTipleri";
            drVergi.Level = 1;
            drVergi.Name = "drVergi";
            // 
            // rprAdisyon
            // 
            Bands.AddRange(new Band[] { TopMargin, BottomMargin, reportHeaderBand1, Detail, reportFooterBand1 });
            Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            FormattingRuleSheet.AddRange(new FormattingRule[] { frMusteriYok, frNotYok, frOdemeSekliYok });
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
