/*
 * Edits the temporary name of one table, whose id is given to the constructor. On Load the table
 * is read; if it is found, its current temporary name goes into the text box, and a touch keyboard
 * opens when Ayar.Dokunmatik is set. Saving reads the table again and writes back the trimmed text
 * through DB.EkleMasa. It then closes any open keyboard, refreshes an open table map and closes
 * the dialog. Cancel closes the keyboard and the dialog without writing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lib;
using DevExpress.XtraEditors;

namespace DalvoLin
{
    /// <summary>
    /// Gives a table a temporary name or note (frMasa.GeciciAd), shown on the table map in place of
    /// its name while its receipt is open.
    /// </summary>
    public class frmMasaAdi : Form
    {
        dbHelper db = new dbHelper();
        /// <summary>
        /// Set in the constructor, before the form is shown, so both Load and Kaydet can read it.
        /// </summary>
        int masaId = 0;
        private Label lblMasa;
        private TextBox txtAd;
        private SimpleButton btnKaydet;
        private SimpleButton btnVazgec;

        public frmMasaAdi(int _masaId)
        {
            InitializeComponent();
            masaId = _masaId;
        }

        private void frmMasaAdi_Load(object sender, EventArgs e)
        {
            frMasa m = Bilgi.Masa(db.con(), masaId);
            // If no table has this id, the dialog closes at once, before any field is filled.
            if (m == null)
            {
                Close();
                return;
            }
            lblMasa.Text = Dil.Masa + " : " + m.Masa;
            // A table with no temporary name shows an empty box rather than null.
            txtAd.Text = m.GeciciAd ?? "";
            if (Ayar.Dokunmatik) KlavyeAc();
        }

        /// <summary>
        /// The touch keyboard (Klavye.HighPrecision) hands each change back through this.
        /// </summary>
        public void NotTetikle(TextBox txt, string metin)
        {
            (txt ?? txtAd).Text = metin;
        }

        private void KlavyeAc()
        {
            // At most one keyboard is kept: any frmKlavye already open, found by that name, is
            // closed before a new one bound to txtAd is shown.
            frmKlavye acik = (frmKlavye)Application.OpenForms["frmKlavye"];
            if (acik != null) acik.Close();
            frmKlavye frm = new frmKlavye(Klavye.HighPrecision, txtAd, txtAd.Text);
            frm.Show();
        }

        private void txtAd_Click(object sender, EventArgs e)
        {
            if (Ayar.Dokunmatik) KlavyeAc();
        }

        public bool Kaydet()
        {
            // Reads the table again instead of reusing the copy from Load, so every other stored
            // field is written back as it is now and only GeciciAd changes; an all-blank entry is
            // stored as an empty string.
            frMasa m = Bilgi.Masa(db.con(), masaId);
            if (m == null) return false;
            m.GeciciAd = txtAd.Text.Trim();
            DB.EkleMasa(db.con(), m);
            frmKlavye acik = (frmKlavye)Application.OpenForms["frmKlavye"];
            if (acik != null) acik.Close();
            // The open map is rebuilt here, so the new name shows at once instead of on its next
            // 30-second refresh.
            if (Application.OpenForms["frmMasaTakibi"] is frmMasaTakibi masalar)
                masalar.SalonlariGetir();
            Close();
            return true;
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            Kaydet();
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            // Cancelling also closes the keyboard; GeciciAd is left as stored.
            frmKlavye acik = (frmKlavye)Application.OpenForms["frmKlavye"];
            if (acik != null) acik.Close();
            Close();
        }

        private void InitializeComponent()
        {
            this.lblMasa = new Label();
            this.txtAd = new TextBox();
            this.btnKaydet = new SimpleButton();
            this.btnVazgec = new SimpleButton();
            this.SuspendLayout();
            this.lblMasa.Font = new Font("Calibri", 15F, FontStyle.Bold);
            this.lblMasa.Location = new Point(12, 12);
            this.lblMasa.Size = new Size(396, 30);
            this.lblMasa.Name = "lblMasa";
            this.txtAd.Font = new Font("Calibri", 18F);
            this.txtAd.Location = new Point(12, 50);
            this.txtAd.Size = new Size(396, 37);
            this.txtAd.Name = "txtAd";
            this.txtAd.Click += new EventHandler(this.txtAd_Click);
            this.btnKaydet.Location = new Point(218, 100);
            this.btnKaydet.Size = new Size(190, 55);
            this.btnKaydet.Text = Dil.Kaydet;
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Click += new EventHandler(this.btnKaydet_Click);
            this.btnVazgec.Location = new Point(12, 100);
            this.btnVazgec.Size = new Size(190, 55);
            this.btnVazgec.Text = Dil.Vazgec;
            this.btnVazgec.Name = "btnVazgec";
            this.btnVazgec.Click += new EventHandler(this.btnVazgec_Click);
            this.AcceptButton = this.btnKaydet;
            this.ClientSize = new Size(420, 170);
            this.Controls.Add(this.lblMasa);
            this.Controls.Add(this.txtAd);
            this.Controls.Add(this.btnKaydet);
            this.Controls.Add(this.btnVazgec);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "frmMasaAdi";
            this.Text = "Masa Adı";
            this.Load += new EventHandler(this.frmMasaAdi_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
