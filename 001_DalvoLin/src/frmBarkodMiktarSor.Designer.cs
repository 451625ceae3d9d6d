using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DalvoLin
{
    partial class frmBarkodMiktarSor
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

        private void InitializeComponent()
        {
            this.lblUrun = new Label { Location = new Point(12, 10), Size = new Size(320, 40), Font = new Font("Tahoma", 10F, FontStyle.Bold) };
            this.lblMiktar = new Label { Text = "Miktar", Location = new Point(12, 62), AutoSize = true };
            this.txtMiktar = new TextBox { Text = "1", Location = new Point(120, 59), Size = new Size(80, 23) };
            this.lblBirim = new Label { Location = new Point(206, 62), AutoSize = true };
            this.txtSayi = new TextBox { Text = "1", Location = new Point(120, 88), Size = new Size(80, 23) };
            this.chbRaf = new CheckEdit { Text = "Raf etiketi", Location = new Point(120, 117), AutoSize = true };
            this.btnYazdir = new SimpleButton { Text = "Yazdır", Location = new Point(152, 148), Size = new Size(87, 28) };
            this.btnVazgec = new SimpleButton { Text = "Vazgeç", Location = new Point(245, 148), Size = new Size(87, 28) };
            this.SuspendLayout();
            this.btnYazdir.Click += new System.EventHandler(this.btnYazdir_Click);
            this.btnVazgec.Click += new System.EventHandler(this.btnVazgec_Click);
            this.ClientSize = new Size(345, 188);
            this.Controls.AddRange(new Control[] { this.lblUrun, this.lblMiktar, this.txtMiktar, this.lblBirim,
                new Label { Text = "Etiket sayısı", Location = new Point(12, 91), AutoSize = true },
                this.txtSayi, this.chbRaf, this.btnYazdir, this.btnVazgec });
            this.AcceptButton = this.btnYazdir;
            this.CancelButton = this.btnVazgec;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBarkodMiktarSor";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Etiket Yazdır";
            this.ResumeLayout(false);
        }

        private Label lblUrun, lblMiktar, lblBirim;
        private TextBox txtMiktar, txtSayi;
        private CheckEdit chbRaf;
        private SimpleButton btnYazdir, btnVazgec;
    }
}
