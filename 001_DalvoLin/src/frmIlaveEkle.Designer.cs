using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DalvoLin
{
    partial class frmIlaveEkle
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
            this.txtIlaveAdi = new TextBox { Location = new Point(110, 12), Size = new Size(220, 23) };
            this.txtFiyat = new TextBox { Location = new Point(110, 41), Size = new Size(100, 23) };
            this.cbbYazici = new ComboBox { Location = new Point(110, 70), Size = new Size(220, 23), DropDownStyle = ComboBoxStyle.DropDownList };
            this.chbSabit = new CheckEdit { Text = "Sabit", Location = new Point(110, 99), AutoSize = true };
            this.chbArti = new CheckEdit { Text = "Artı", Location = new Point(180, 99), AutoSize = true };
            this.chbEksi = new CheckEdit { Text = "Eksi", Location = new Point(250, 99), AutoSize = true };
            this.btnKaydet = new SimpleButton { Text = "Kaydet", Location = new Point(150, 130), Size = new Size(87, 28) };
            this.btnVazgec = new SimpleButton { Text = "Vazgeç", Location = new Point(243, 130), Size = new Size(87, 28) };
            this.SuspendLayout();
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
            this.btnVazgec.Click += new System.EventHandler(this.btnVazgec_Click);
            this.ClientSize = new Size(345, 170);
            this.Controls.AddRange(new Control[] {
                new Label { Text = "İlave Adı", Location = new Point(12, 15), AutoSize = true },
                new Label { Text = "Fiyat", Location = new Point(12, 44), AutoSize = true },
                new Label { Text = "Yazıcı", Location = new Point(12, 73), AutoSize = true },
                this.txtIlaveAdi, this.txtFiyat, this.cbbYazici, this.chbSabit, this.chbArti, this.chbEksi, this.btnKaydet, this.btnVazgec });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIlaveEkle";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "İlave";
            this.Load += new System.EventHandler(this.frmIlaveEkle_Load);
            this.ResumeLayout(false);
        }

        private TextBox txtIlaveAdi, txtFiyat;
        private ComboBox cbbYazici;
        private CheckEdit chbSabit, chbArti, chbEksi;
        private SimpleButton btnKaydet, btnVazgec;
    }
}
