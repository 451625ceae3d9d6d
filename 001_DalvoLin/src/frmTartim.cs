/*
 * Polls the scale through the static Tem every 250 ms, showing the net weight and its amount and
 * pushing that amount to an open frmSatis. The Miktar property is the single source of the weight:
 * the typed value in manual mode, otherwise gross minus tare. Tamam refuses a weight of zero or
 * less, closes the form, which stops the timer and clears Tem.TartimTutar, and then hands product,
 * price, flag and weight to frmSatis.TemTetikle. Vazgeç only closes the form.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Lib;
using DevExpress.XtraEditors;

namespace DalvoLin
{
    /// <summary>
    /// Weighs a product on the serial scale (Lib.Tem): the net weight and its amount follow the
    /// scale and the sales screen shows the running amount; the weight can be typed when the scale
    /// gives none. OK sells the weighed quantity on the sales screen.
    /// </summary>
    public class frmTartim : Form
    {
        /// <summary>
        /// These four values come from the constructor and are passed on unchanged to TemTetikle.
        /// </summary>
        int urunId = 0;
        decimal fiyat = 0;
        string ad = "";
        bool ekle = false;
        private Label lblUrun;
        private Label lblTutar;
        private TextBox txtMiktar;
        private CheckBox chbElle;
        private SimpleButton btnDara;
        private SimpleButton btnTamam;
        private SimpleButton btnVazgec;
        private Timer tmrOku;
        private System.ComponentModel.IContainer components = null;

        public frmTartim(int _urunId, decimal _fiyat, string _ad, bool _ekle)
        {
            InitializeComponent();
            urunId = _urunId;
            fiyat = _fiyat;
            ad = _ad;
            ekle = _ekle;
        }

        private void frmTartim_Load(object sender, EventArgs e)
        {
            lblUrun.Text = ad + "  " + fiyat.ToString("n2") + " " + Devex.ParaSimge;
            // Without a reading scale the weight is typed.
            chbElle.Checked = !Tem.Dinle();
            tmrOku.Start();
        }

        private static decimal Sayi(string metin)
        {
            // Commas become dots before an invariant parse, so "1,250" reads as 1.25. Anything
            // unparsable yields 0.
            decimal.TryParse((metin ?? "").Replace(",", ".").Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal d);
            return d;
        }

        /// <summary>
        /// The gross weight is parsed again from Tem.Oku on every access.
        /// </summary>
        private decimal Brut => Sayi(Tem.Oku);

        /// <summary>
        /// The weight to sell: the scale's net reading, or the typed one.
        /// </summary>
        public decimal Miktar
        {
            get
            {
                decimal net = chbElle.Checked ? Sayi(txtMiktar.Text) : Brut - Tem.Dara;
                // For example, gross 1.200 with tare 1.350 gives -0.150, which becomes 0 when
                // Ayar.TeraziEksiyeDusmesin is set.
                return net < 0 && Ayar.TeraziEksiyeDusmesin ? 0 : net;
            }
        }

        private void tmrOku_Tick(object sender, EventArgs e)
        {
            // In manual mode the text box is left alone so the timer does not overwrite what is
            // being typed.
            if (!chbElle.Checked) txtMiktar.Text = Miktar.ToString("0.000", CultureInfo.InvariantCulture);
            // For example, 0.725 × 49.90 = 36.1775, which is stored as 36.18.
            Tem.TartimTutar = Math.Round(Miktar * fiyat, 2);
            lblTutar.Text = Dil.Tutar + " : " + Tem.TartimTutar.ToString("n2");
            // frmSatis is looked up by form name; if it is not open, nothing is pushed.
            if (Application.OpenForms["frmSatis"] is frmSatis satis) satis.TeraziTutarEkle(Tem.TartimTutar);
        }

        private void chbElle_CheckedChanged(object sender, EventArgs e)
        {
            txtMiktar.ReadOnly = !chbElle.Checked;
            if (chbElle.Checked) txtMiktar.Focus();
        }

        private void btnDara_Click(object sender, EventArgs e)
        {
            // The tare becomes the current gross reading, so the net weight reads zero at that
            // moment.
            Tem.Dara = Brut;
        }

        public bool Tamam()
        {
            // The weight is read once, so the check and the sale use the same value while the
            // scale reading keeps changing.
            decimal mik = Miktar;
            if (mik <= 0)
            {
                Msj.UyariGoster(Dil.Miktar + " ?");
                return false;
            }
            // The form closes before the sale is handed over, so the timer is stopped and
            // TartimTutar is already 0 when TemTetikle runs.
            Kapat();
            if (Application.OpenForms["frmSatis"] is frmSatis satis) satis.TemTetikle(urunId, ad, fiyat, ekle, mik);
            return true;
        }

        private void Kapat()
        {
            tmrOku.Stop();
            // The running amount goes back to 0 whether the form closes through OK or Vazgeç.
            Tem.TartimTutar = 0;
            Close();
        }

        private void btnTamam_Click(object sender, EventArgs e)
        {
            Tamam();
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            Kapat();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblUrun = new Label { Name = "lblUrun", Location = new Point(12, 10), Size = new Size(436, 30), Font = new Font("Calibri", 15F, FontStyle.Bold) };
            this.txtMiktar = new TextBox { Name = "txtMiktar", Location = new Point(12, 48), Size = new Size(250, 50), Font = new Font("Calibri", 26F, FontStyle.Bold), ReadOnly = true, TextAlign = HorizontalAlignment.Right };
            this.chbElle = new CheckBox { Name = "chbElle", Location = new Point(280, 56), Size = new Size(168, 30), Text = "Elle gir", Font = new Font("Calibri", 13F) };
            this.lblTutar = new Label { Name = "lblTutar", Location = new Point(12, 105), Size = new Size(436, 34), Font = new Font("Calibri", 18F, FontStyle.Bold) };
            this.btnDara = new SimpleButton { Name = "btnDara", Location = new Point(12, 150), Size = new Size(140, 55), Text = "DARA" };
            this.btnVazgec = new SimpleButton { Name = "btnVazgec", Location = new Point(160, 150), Size = new Size(140, 55), Text = Dil.Vazgec };
            this.btnTamam = new SimpleButton { Name = "btnTamam", Location = new Point(308, 150), Size = new Size(140, 55), Text = Dil.Ok };
            this.tmrOku = new Timer(this.components) { Interval = 250 };
            this.SuspendLayout();
            this.chbElle.CheckedChanged += new EventHandler(this.chbElle_CheckedChanged);
            this.btnDara.Click += new EventHandler(this.btnDara_Click);
            this.btnVazgec.Click += new EventHandler(this.btnVazgec_Click);
            this.btnTamam.Click += new EventHandler(this.btnTamam_Click);
            this.tmrOku.Tick += new EventHandler(this.tmrOku_Tick);
            this.AcceptButton = this.btnTamam;
            this.ClientSize = new Size(460, 218);
            this.Controls.AddRange(new Control[] { this.lblUrun, this.txtMiktar, this.chbElle, this.lblTutar, this.btnDara, this.btnVazgec, this.btnTamam });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "frmTartim";
            this.Text = "Tartım";
            this.Load += new EventHandler(this.frmTartim_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
