namespace DalvoLin
{
    partial class frmKioskBilgi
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

        // One caption and its value label on row y.
        private System.Windows.Forms.Label Satir(string baslik, int y)
        {
            this.Controls.Add(new System.Windows.Forms.Label { Text = baslik, Font = new System.Drawing.Font("Trebuchet MS", 12F), Location = new System.Drawing.Point(15, y), Size = new System.Drawing.Size(110, 26) });
            var l = new System.Windows.Forms.Label { Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold), Location = new System.Drawing.Point(125, y), Size = new System.Drawing.Size(360, 26), AutoEllipsis = true };
            this.Controls.Add(l);
            return l;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblUrunAdi = this.Satir("Ürün", 15);
            this.lblFiyat = this.Satir("Fiyat", 45);
            this.lblTarih = this.Satir("Tarih", 75);
            this.lblGarson = this.Satir("Garson", 105);
            this.lblAciklama = this.Satir("Not", 135);
            this.lblIlaveler = this.Satir("İlaveler", 165);
            this.lblStok = this.Satir("Stok", 195);
            this.btnDuzenle = new System.Windows.Forms.Button();
            this.btnKapat = new System.Windows.Forms.Button();
            // 
            // btnDuzenle
            // 
            this.btnDuzenle.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this.btnDuzenle.Location = new System.Drawing.Point(15, 235);
            this.btnDuzenle.Name = "btnDuzenle";
            this.btnDuzenle.Size = new System.Drawing.Size(230, 50);
            this.btnDuzenle.Text = "ÜRÜNÜ DÜZENLE";
            this.btnDuzenle.Click += new System.EventHandler(this.btnDuzenle_Click);
            // 
            // btnKapat
            // 
            this.btnKapat.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this.btnKapat.Location = new System.Drawing.Point(255, 235);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(230, 50);
            this.btnKapat.Text = "KAPAT";
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // frmKioskBilgi
            // 
            this.BackColor = System.Drawing.Color.LightYellow;
            this.CancelButton = this.btnKapat;
            this.ClientSize = new System.Drawing.Size(500, 300);
            this.Controls.Add(this.btnDuzenle);
            this.Controls.Add(this.btnKapat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmKioskBilgi";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bilgi";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmKioskBilgi_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblUrunAdi;
        private System.Windows.Forms.Label lblFiyat;
        private System.Windows.Forms.Label lblTarih;
        private System.Windows.Forms.Label lblGarson;
        private System.Windows.Forms.Label lblAciklama;
        private System.Windows.Forms.Label lblIlaveler;
        private System.Windows.Forms.Label lblStok;
        private System.Windows.Forms.Button btnDuzenle;
        private System.Windows.Forms.Button btnKapat;
    }
}
