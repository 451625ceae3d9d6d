using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DalvoLin
{
    partial class frmBesinOgesiEkle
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
            this.txtCinsi = new TextBox { Location = new Point(110, 12), Size = new Size(220, 23) };
            this.txtPer100g = new TextBox { Location = new Point(110, 41), Size = new Size(100, 23) };
            this.txtYuzde = new TextBox { Location = new Point(110, 70), Size = new Size(100, 23) };
            this.btnKaydet = new SimpleButton { Text = "Kaydet", Location = new Point(150, 104), Size = new Size(87, 28) };
            this.btnVazgec = new SimpleButton { Text = "Vazgeç", Location = new Point(243, 104), Size = new Size(87, 28) };
            this.SuspendLayout();
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
            this.btnVazgec.Click += new System.EventHandler(this.btnVazgec_Click);
            this.ClientSize = new Size(345, 145);
            this.Controls.AddRange(new Control[] {
                new Label { Text = "Cinsi", Location = new Point(12, 15), AutoSize = true },
                new Label { Text = "100 g'da", Location = new Point(12, 44), AutoSize = true },
                new Label { Text = "% GBD", Location = new Point(12, 73), AutoSize = true },
                this.txtCinsi, this.txtPer100g, this.txtYuzde, this.btnKaydet, this.btnVazgec });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBesinOgesiEkle";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Besin Öğesi";
            this.ResumeLayout(false);
        }

        private TextBox txtCinsi, txtPer100g, txtYuzde;
        private SimpleButton btnKaydet, btnVazgec;
    }
}
