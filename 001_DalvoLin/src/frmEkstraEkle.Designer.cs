using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DalvoLin
{
    partial class frmEkstraEkle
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
            this.lblAd = new Label { Location = new Point(12, 18), Size = new Size(90, 20) };
            this.txtAd = new TextBox { Location = new Point(105, 15), Size = new Size(220, 23) };
            this.btnKaydet = new SimpleButton { Text = "Kaydet", Location = new Point(145, 50), Size = new Size(87, 28) };
            this.btnVazgec = new SimpleButton { Text = "Vazgeç", Location = new Point(238, 50), Size = new Size(87, 28) };
            this.SuspendLayout();
            this.txtAd.KeyDown += new KeyEventHandler(this.txtAd_KeyDown);
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
            this.btnVazgec.Click += new System.EventHandler(this.btnVazgec_Click);
            this.ClientSize = new Size(340, 90);
            this.Controls.AddRange(new Control[] { this.lblAd, this.txtAd, this.btnKaydet, this.btnVazgec });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEkstraEkle";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private Label lblAd;
        private TextBox txtAd;
        private SimpleButton btnKaydet, btnVazgec;
    }
}
