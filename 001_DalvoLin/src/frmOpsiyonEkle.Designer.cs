using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DalvoLin
{
    partial class frmOpsiyonEkle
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
            this.txtOpsiyonAdi = new TextBox { Location = new Point(110, 12), Size = new Size(220, 23) };
            this.txtFiyat = new TextBox { Location = new Point(110, 41), Size = new Size(100, 23) };
            this.txtSiraNo = new TextBox { Location = new Point(110, 70), Size = new Size(60, 23) };
            this.btnKaydet = new SimpleButton { Text = "Kaydet", Location = new Point(150, 104), Size = new Size(87, 28) };
            this.btnVazgec = new SimpleButton { Text = "Vazgeç", Location = new Point(243, 104), Size = new Size(87, 28) };
            this.SuspendLayout();
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
            this.btnVazgec.Click += new System.EventHandler(this.btnVazgec_Click);
            this.ClientSize = new Size(345, 145);
            this.Controls.AddRange(new Control[] {
                new Label { Text = "Opsiyon Adı", Location = new Point(12, 15), AutoSize = true },
                new Label { Text = "Fiyat", Location = new Point(12, 44), AutoSize = true },
                new Label { Text = "Sıra No", Location = new Point(12, 73), AutoSize = true },
                this.txtOpsiyonAdi, this.txtFiyat, this.txtSiraNo, this.btnKaydet, this.btnVazgec });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOpsiyonEkle";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "QR Opsiyon";
            this.Load += new System.EventHandler(this.frmOpsiyonEkle_Load);
            this.ResumeLayout(false);
        }

        private TextBox txtOpsiyonAdi, txtFiyat, txtSiraNo;
        private SimpleButton btnKaydet, btnVazgec;
    }
}
