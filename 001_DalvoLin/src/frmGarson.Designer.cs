namespace DalvoLin
{
    partial class frmGarson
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

        private System.Windows.Forms.Label Etiket(string metin, int y)
        {
            return new System.Windows.Forms.Label { Text = metin, AutoSize = true, Font = new System.Drawing.Font("Trebuchet MS", 14.25F), Location = new System.Drawing.Point(20, y + 3) };
        }

        private void InitializeComponent()
        {
            this.txtAd = new System.Windows.Forms.TextBox();
            this.txtParola = new System.Windows.Forms.TextBox();
            this.cbbYetkiTipi = new System.Windows.Forms.ComboBox();
            this.chbAktif = new System.Windows.Forms.CheckBox();
            this.clbYetki = new System.Windows.Forms.CheckedListBox();
            this.btnKaydet = new System.Windows.Forms.Button();
            this.btnVazgec = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtAd
            // 
            this.txtAd.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAd.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.txtAd.Location = new System.Drawing.Point(120, 20);
            this.txtAd.Name = "txtAd";
            this.txtAd.Size = new System.Drawing.Size(320, 30);
            this.txtAd.Click += new System.EventHandler(this.txtAd_Click);
            // 
            // txtParola
            // 
            this.txtParola.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.txtParola.Location = new System.Drawing.Point(120, 65);
            this.txtParola.Name = "txtParola";
            this.txtParola.PasswordChar = '*';
            this.txtParola.Size = new System.Drawing.Size(150, 30);
            this.txtParola.Click += new System.EventHandler(this.txtParola_Click);
            // 
            // chbAktif
            // 
            this.chbAktif.Checked = true;
            this.chbAktif.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.chbAktif.Location = new System.Drawing.Point(300, 65);
            this.chbAktif.Name = "chbAktif";
            this.chbAktif.Size = new System.Drawing.Size(140, 30);
            this.chbAktif.Text = "Aktif";
            // 
            // cbbYetkiTipi
            // 
            this.cbbYetkiTipi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbYetkiTipi.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.cbbYetkiTipi.Location = new System.Drawing.Point(120, 110);
            this.cbbYetkiTipi.Name = "cbbYetkiTipi";
            this.cbbYetkiTipi.Size = new System.Drawing.Size(320, 32);
            // 
            // clbYetki
            // 
            this.clbYetki.CheckOnClick = true;
            this.clbYetki.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this.clbYetki.Location = new System.Drawing.Point(20, 155);
            this.clbYetki.Name = "clbYetki";
            this.clbYetki.Size = new System.Drawing.Size(420, 250);
            // 
            // btnKaydet
            // 
            this.btnKaydet.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this.btnKaydet.Location = new System.Drawing.Point(20, 415);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new System.Drawing.Size(205, 50);
            this.btnKaydet.Text = "KAYDET";
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
            // 
            // btnVazgec
            // 
            this.btnVazgec.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this.btnVazgec.Location = new System.Drawing.Point(235, 415);
            this.btnVazgec.Name = "btnVazgec";
            this.btnVazgec.Size = new System.Drawing.Size(205, 50);
            this.btnVazgec.Text = "VAZGEÇ";
            this.btnVazgec.Click += new System.EventHandler(this.btnVazgec_Click);
            // 
            // frmGarson
            // 
            this.BackColor = System.Drawing.Color.Khaki;
            this.CancelButton = this.btnVazgec;
            this.ClientSize = new System.Drawing.Size(460, 480);
            this.Controls.Add(this.Etiket("Ad", 20));
            this.Controls.Add(this.Etiket("Parola", 65));
            this.Controls.Add(this.Etiket("Görev", 110));
            this.Controls.Add(this.txtAd);
            this.Controls.Add(this.txtParola);
            this.Controls.Add(this.chbAktif);
            this.Controls.Add(this.cbbYetkiTipi);
            this.Controls.Add(this.clbYetki);
            this.Controls.Add(this.btnKaydet);
            this.Controls.Add(this.btnVazgec);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmGarson";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Personel";
            this.Load += new System.EventHandler(this.frmGarson_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtAd;
        private System.Windows.Forms.TextBox txtParola;
        private System.Windows.Forms.ComboBox cbbYetkiTipi;
        private System.Windows.Forms.CheckBox chbAktif;
        private System.Windows.Forms.CheckedListBox clbYetki;
        private System.Windows.Forms.Button btnKaydet;
        private System.Windows.Forms.Button btnVazgec;
    }
}
