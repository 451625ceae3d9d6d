/*
 * Builds a roll-paper end-of-period report. The constructor fills the header labels with the firm,
 * user, branch and print time, and settles the date range. It then loads a Lib.rprZModel for that
 * range and the current branch through Lib.VT.ZModel and binds it to objectDataSource1, which the
 * bands read their rows from. Section bands are first shown or hidden from Lib.Ayar settings and
 * then hidden when their model list is empty. It then writes the combined turnover and extras
 * totals and tries to load a logo. Dispose releases the designer component container.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.XtraReports.UI;
using Spire.Pdf;
using System.Drawing.Printing;
using System.Globalization;
using Lib;

namespace DalvoLin
{
    public partial class rprZ : DevExpress.XtraReports.UI.XtraReport
    {       
        /// <summary>
        /// Each label, line and band field here is created and laid out by InitializeComponent, so
        /// the constructor can only touch them after that call.
        /// </summary>
        private XRLabel xrLabel25;
        private XRLabel lblNakitTT;
        private XRLabel lblToplamSelf;
        private XRLabel xrLabel22;
        private XRLine xrLine12;
        private XRLabel xrLabel18;
        private XRLabel xrLabel16;
        private XRLabel lblIptalTutariTT;
        private DetailReportBand rpGarsonDetaylari;
        private DetailBand Detail4;
        private XRLabel xrLabel34;
        private XRLabel xrLabel33;
        private XRLabel xrLabel30;
        private XRLine xrLine10;
        private GroupHeaderBand rpGarsonDetaylarBaslik;
        private XRLabel xrLabel27;
        private XRLabel xrLabel28;
        private XRLabel xrLabel29;
        private ReportHeaderBand rpGarsonHeader;
        private XRLabel xrLabel26;
        private XRLine xrLine9;
        private XRLabel xrLabel46;
        private XRLabel xrLabel15;
        private XRLabel xrLabel13;
        private XRLabel xrLabel41;
        private XRLabel xrLabel37;
        private XRLabel xrLabel36;
        private XRLabel xrLabel35;
        private XRLine xrLine16;
        private XRLabel lblToplamSelfTT;
        private XRLabel lblToplamPaketTT;
        private DetailBand veresiyeDetay;
        private XRLabel xrLabel47;
        private XRLabel xrLabel31;
        private BottomMarginBand BottomMargin;
        private XRLabel xrLabel4;
        private XRLabel xrLabel2;
        private XRLabel lblAlinanTarih;
        private XRLabel lblKullanici;
        private XRLabel xrLabel3;
        private XRLine xrLine4;
        private XRLine xrLine6;
        private XRLabel xrLabel11;
        private XRLabel lblPaketSayisiTT;
        private XRLabel lblToplamCiroTT;
        private XRLabel xrLabel12;
        private XRLine xrLine3;
        private GroupHeaderBand rpIkramBaslik;
        private XRLine xrLine7;
        private XRLabel xrLabel17;
        private XRLabel lblTutarIskTT;
        private XRLabel xrLabel24;
        private XRLabel lblYuzdeIskTT;
        private XRLine xrLine13;
        private XRLabel xrLabel19;
        private ReportHeaderBand rpBaslik;
        private XRLabel xrLabel42;
        private XRLabel xrLabel43;
        private XRLabel xrLabel38;
        private XRLabel xrLabel39;
        private XRLabel xrLabel1;
        private XRLabel lblAcikMasaPaket;
        private XRLabel lblMasaSayisiTT;
        private XRLabel xrLabel6;
        private XRLabel xrLabel10;
        private XRLabel lblIkramTutariTT;
        private XRLabel lblIkramSayisiTT;
        private XRLabel xrLabel9;
        private XRLabel xrLabel14;
        private XRLabel lblIptalSayisi;
        private XRLabel xrLabel7;
        private XRLine xrLine2;
        private XRLabel lblToplamPaket;
        private XRLabel lblToplamMasaTT;
        private XRLine xrLine1;
        private XRLabel lblToplamMasa;
        private XRLabel lblToplamCiro;
        private XRLabel lblTarih;
        private DetailReportBand rpIptalDetaylari;
        private DetailBand Detail3;
        private XRLine xrLine5;
        private XRLabel xrLabel23;
        private GroupHeaderBand rpIptalDetaylarBaslik;
        private XRLine xrLine11;
        private XRLabel xrLabel32;
        private XRLabel xrLabel40;
        private TopMarginBand TopMargin;
        private XRPictureBox pbLogo;
        private XRLabel lblFirmaAdi;
        private XRLabel xrLabel21;
        private DetailBand rpIkramDetaylariList;
        private XRLabel xrLabel20;
        private XRLine xrLine8;
        private FormattingRule formattingRule1;
        private DetailReportBand rpVeresiyeDetaylari;
        private ReportHeaderBand rpVeresiyeHeader;
        private XRLabel xrLabel44;
        private DevExpress.XtraReports.UI.DetailReportBand rpOdemeTipleri;
        private DevExpress.XtraReports.UI.DetailBand asd;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.DetailReportBand rpIkramDetaylarList;
        /// <summary>
        /// The data source that every bound band reads from; the constructor sets its DataSource to
        /// the loaded model, and it stays unbound if no model comes back.
        /// </summary>
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel49;
        private DevExpress.XtraReports.UI.XRLabel xrLabel48;
        private DevExpress.XtraReports.UI.XRLine xrLine14;
        private DevExpress.XtraReports.UI.XRLabel xrLabel50;
        private DevExpress.XtraReports.UI.XRLabel xrLabel52;
        private DevExpress.XtraReports.UI.XRLabel xrLabel53;
        private DetailReportBand rpMasrafDetaylari;
        private DetailBand Detail2;
        private GroupHeaderBand rprMasrafDetaylarBaslik;
        private XRLine xrLine17;
        private XRLabel xrLabel54;
        private DetailReportBand rpOdemeTipleriCirolar;
        private DetailBand rpOdemeTipleriDoldur;
        private GroupHeaderBand rpNakit;
        private DetailReportBand rpUrunSatisDetaylar;
        private DetailBand Detail1;
        private GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.DetailReportBand rpKategoriDetaylar;
        private DevExpress.XtraReports.UI.DetailBand Detail5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel56;
        private DevExpress.XtraReports.UI.XRLabel xrLabel55;
        private DevExpress.XtraReports.UI.XRLabel xrLabel45;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader2;
        private DevExpress.XtraReports.UI.XRLine xrLine15;
        private DevExpress.XtraReports.UI.XRLabel xrLabel57;
        private DevExpress.XtraReports.UI.XRLine xrLine18;
        private DevExpress.XtraReports.UI.XRLabel xrLabel58;
        private DetailReportBand rpPosIslemDetaylari;
        private DetailBand Detail6;
        private GroupHeaderBand GroupHeader3;
        private XRLabel xrLabel59;
        private XRLine xrLine19;
        private XRLabel xrLabel60;
        private XRLabel xrLabel62;
        private XRLabel xrLabel61;
        private DetailReportBand rpPosTransferler;
        private DetailBand Detail7;
        private GroupHeaderBand GroupHeader4;
        private XRLine xrLine20;
        private XRLabel xrLabel63;
        private XRLine xrLine21;
        private XRLabel xrLabel66;
        private XRLabel xrLabel65;
        private XRLabel xrLabel64;
        private XRLine xrLine22;
        private XRLabel xrLabel67;
        private XRLabel lblSube;
        private ReportFooterBand ReportFooter;
        private XRLabel lblTplCiro;
        private XRLabel xrLabel51;
        private DetailReportBand DetailReport;
        private DetailBand Detail8;
        private XRLabel xrLabel69;
        private XRLabel xrLabel68;
        private DetailReportBand rpCariGiderler;
        private DetailBand Detail9;
        private XRLabel xrLabel72;
        private XRLabel xrLabel73;
        private XRLabel xrLabel74;
        private XRLine xrLine24;
        private GroupHeaderBand GroupHeader5;
        private XRLabel xrLabel71;
        private XRLine xrLine25;
        private XRLine xrLine23;
        private XRLabel xrLabel70;
        private XRLabel xrLabel75;
        private XRLabel xrLabel76;
        private XRLabel lblUrunIlave;
        private XRLabel xrLabel77;
        private DetailReportBand rpCariGelirler;
        private DetailBand Detail10;
        private GroupHeaderBand GroupHeader6;
        private XRLine xrLine26;
        private XRLine xrLine27;
        private XRLabel xrLabel81;
        private XRLabel xrLabel80;
        private XRLabel xrLabel79;
        private XRLabel xrLabel78;
        private XRLine xrLine28;
        private XRLabel xrLabel82;
        private XRLabel xrLabel83;
        private XRLabel xrLabel84;
        private XRLabel xrLabel85;
        private XRLabel xrLabel86;
        /// <summary>
        /// Container for designer-created components; Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components = null;
        
        public rprZ(DateTime bas, DateTime bit, bool tarihArasi)
        {
            // Must run first: every field used below is assigned here, and without this call each
            // label and band would still be null.
            InitializeComponent();
            // Roll paper makes the report print as one continuous page whose length follows the
            // content, as on a receipt printer.
            this.RollPaper = true;
            
            // The helper's connection is used twice below: once to query the model and once to
            // read the database name.
            dbHelper db = new dbHelper();

            this.lblFirmaAdi.Text = Lib.Ayar.Firma;
            this.lblKullanici.Text = Lib.Login.Kullanici;
            this.lblAlinanTarih.Text = System.DateTime.Now.ToString("dd.MM.yyyy HH:mm");
            // DayNames is indexed from Sunday as 0, matching the DayOfWeek enum, so a Monday gives
            // index 1 and the Turkish name "Pazartesi".
            string bugun = CultureInfo.GetCultureInfo("tr-TR").DateTimeFormat.DayNames[(int)System.DateTime.Now.DayOfWeek];
            // Default header date is today plus the Turkish day name; the range branch below may
            // replace it.
            this.lblTarih.Text = DateTime.Now.ToString("dd.MM.yyyy") + " " + bugun;
            this.lblSube.Text = Lib.Ayar.Subem.Ad;

            // With tarihArasi true, the caller's exact bounds are used and printed as a "start -
            // end" range. Otherwise the header keeps today's date, and both bounds go through
            // RaporZamanHesapla, with false for the start and true for the end.
            if (tarihArasi)
            {
                this.lblTarih.Text = bas.ToString("dd.MM.yyyy HH:mm") + " - " + bit.ToString("dd.MM.yyyy HH:mm");
            }
            else
            {
                bas = Lib.Genel.RaporZamanHesapla(bas, false);
                bit = Lib.Genel.RaporZamanHesapla(bit, true);
            }

            // The query is limited to the configured branch (Lib.Ayar.SubeId) and the final
            // bounds. A null result skips all binding and visibility logic below, so the bands
            // keep their designer visibility.
            Lib.rprZModel model = Lib.VT.ZModel(db.con(), bas, bit, Lib.Ayar.SubeId, true);
            if (model != null)
            {
                objectDataSource1.DataSource = model;

                // Settings-driven visibility. rpVeresiyeDetaylari is assigned twice, so the
                // CariBazliToplamlar setting decides it.
                this.rpUrunSatisDetaylar.Visible = Lib.Ayar.UrunSatisMiktarlari;
                this.rpVeresiyeDetaylari.Visible = Lib.Ayar.VeresiyeDetaylari;
                this.rpPosTransferler.Visible = Lib.Ayar.CariDetaylari;
                this.rpVeresiyeDetaylari.Visible = Lib.Ayar.CariBazliToplamlar;
                this.rpIkramDetaylarList.Visible = Lib.Ayar.IkramDetaylari;
                this.rpIptalDetaylari.Visible = Lib.Ayar.IptalDetaylari;

                // These checks come after the settings, so an empty list hides a band even when
                // its setting is on, while a non-empty list never re-shows a band a setting turned
                // off. Each list is read through Count, so the model has to supply non-null lists.
                if (model.IkramDetaylar.Count == 0) this.rpIkramDetaylarList.Visible = false;
                if (model.IptalDetaylar.Count == 0) this.rpIptalDetaylari.Visible = false;
                if (model.GarsonDetaylar.Count == 0) this.rpGarsonDetaylari.Visible = false;
                if (model.CariGiderler.Count == 0) this.rpCariGiderler.Visible = false;
                if (model.CariGelirler.Count == 0) this.rpCariGelirler.Visible = false;
                if (model.MasrafDetaylar.Count == 0) this.rpMasrafDetaylari.Visible = false;
                // This hides the inner detail band of the payment-type section, not the
                // rpOdemeTipleriCirolar report band itself.
                if (model.OdemeTipleriCirolar.Count == 0) this.rpOdemeTipleriDoldur.Visible = false;
                if (model.KategoriCirolar.Count == 0) this.rpKategoriDetaylar.Visible = false;
                if (model.PosIslemDetaylari.Count == 0) this.rpPosIslemDetaylari.Visible = false;
                if (model.PosTransferler.Count == 0) this.rpPosTransferler.Visible = false;
                if (model.VeresiyeDetaylar.Count == 0) this.rpVeresiyeDetaylari.Visible = false;
                // Total turnover is cash sales plus the sum of every payment-type amount plus the
                // extras total. For example, 100 + (50 + 25.5) + 10 gives 185.5, shown with two
                // decimals and current-culture separators, such as "185.50" or "185,50".
                this.lblTplCiro.Text = (model.NakitSatis + model.OdemeTipleriCirolar.Sum(u => u.Tutar) + model.IlaveToplam).ToString("n2");
                // The report footer band is hidden only when the connected database name contains
                // this literal text; any other database keeps it.
                if (db.con().Database.Contains("LBEY"))
                {
                    this.ReportFooter.Visible = false;
                }
                // The extras total is also shown on its own, so it appears both here and inside
                // the combined turnover above.
                this.lblUrunIlave.Text = model.IlaveToplam.ToString("n2");

                // RaporLogo is used as an image file path; an empty setting skips loading
                // entirely.
                if (Lib.Ayar.RaporLogo != "")
                {
                    try
                    {
                        // Throws if the file is missing or is not a readable image.
                        pbLogo.Image = new Bitmap(Lib.Ayar.RaporLogo);
                    }
                    catch (Exception ee)
                    {
                        // A logo failure is only logged with its message, so the report still
                        // builds and prints without the picture.
                        Lib.Log.YazTxt("rprZ RaporLogo - " + ee.Message.ToString());
                    }
                }
            }
            // Runs whether or not a model was returned, but an exception thrown earlier in the
            // constructor, such as from the query, would skip it.
            Loader.Kapat();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose; in both cases the base
            // report cleans up its own resources afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
