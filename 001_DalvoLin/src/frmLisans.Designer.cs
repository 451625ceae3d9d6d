namespace DalvoLin
{
    partial class frmLisans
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
            this.lblBaslik = new System.Windows.Forms.Label();
            this.lblTalepKodu = new System.Windows.Forms.Label();
            this.txtTalepKodu = new System.Windows.Forms.TextBox();
            this.lblDurum = new System.Windows.Forms.Label();
            this.lblDestek = new System.Windows.Forms.Label();
            this.btnLisansAl = new DevExpress.XtraEditors.SimpleButton();
            this.btnKapat = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblBaslik
            // 
            this.lblBaslik.Font = new System.Drawing.Font("Calibri", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblBaslik.Location = new System.Drawing.Point(12, 12);
            this.lblBaslik.Name = "lblBaslik";
            this.lblBaslik.Size = new System.Drawing.Size(456, 30);
            this.lblBaslik.Text = "Bu bilgisayar için geçerli lisans bulunamadı.";
            // 
            // lblTalepKodu
            // 
            this.lblTalepKodu.Font = new System.Drawing.Font("Calibri", 11.25F);
            this.lblTalepKodu.Location = new System.Drawing.Point(12, 56);
            this.lblTalepKodu.Name = "lblTalepKodu";
            this.lblTalepKodu.Size = new System.Drawing.Size(100, 24);
            this.lblTalepKodu.Text = "Talep Kodu :";
            // 
            // txtTalepKodu
            // 
            this.txtTalepKodu.Font = new System.Drawing.Font("Consolas", 14.25F);
            this.txtTalepKodu.Location = new System.Drawing.Point(118, 52);
            this.txtTalepKodu.Name = "txtTalepKodu";
            this.txtTalepKodu.ReadOnly = true;
            this.txtTalepKodu.Size = new System.Drawing.Size(350, 30);
            this.txtTalepKodu.TabIndex = 0;
            // 
            // lblDurum
            // 
            this.lblDurum.Font = new System.Drawing.Font("Calibri", 11.25F);
            this.lblDurum.ForeColor = System.Drawing.Color.Firebrick;
            this.lblDurum.Location = new System.Drawing.Point(12, 96);
            this.lblDurum.Name = "lblDurum";
            this.lblDurum.Size = new System.Drawing.Size(456, 24);
            // 
            // lblDestek
            // 
            this.lblDestek.Font = new System.Drawing.Font("Calibri", 11.25F);
            this.lblDestek.Location = new System.Drawing.Point(12, 124);
            this.lblDestek.Name = "lblDestek";
            this.lblDestek.Size = new System.Drawing.Size(456, 24);
            // 
            // btnLisansAl
            // 
            this.btnLisansAl.Appearance.Font = new System.Drawing.Font("Calibri", 14.25F);
            this.btnLisansAl.Appearance.Options.UseFont = true;
            this.btnLisansAl.Location = new System.Drawing.Point(198, 160);
            this.btnLisansAl.Name = "btnLisansAl";
            this.btnLisansAl.Size = new System.Drawing.Size(150, 50);
            this.btnLisansAl.TabIndex = 1;
            this.btnLisansAl.Text = "Lisans Al";
            this.btnLisansAl.Click += new System.EventHandler(this.btnLisansAl_Click);
            // 
            // btnKapat
            // 
            this.btnKapat.Appearance.Font = new System.Drawing.Font("Calibri", 14.25F);
            this.btnKapat.Appearance.Options.UseFont = true;
            this.btnKapat.Location = new System.Drawing.Point(354, 160);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(114, 50);
            this.btnKapat.TabIndex = 2;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // frmLisans
            // 
            this.AcceptButton = this.btnLisansAl;
            this.CancelButton = this.btnKapat;
            this.ClientSize = new System.Drawing.Size(480, 222);
            this.Controls.Add(this.lblBaslik);
            this.Controls.Add(this.lblTalepKodu);
            this.Controls.Add(this.txtTalepKodu);
            this.Controls.Add(this.lblDurum);
            this.Controls.Add(this.lblDestek);
            this.Controls.Add(this.btnLisansAl);
            this.Controls.Add(this.btnKapat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLisans";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmLisans_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblBaslik;
        private System.Windows.Forms.Label lblTalepKodu;
        private System.Windows.Forms.TextBox txtTalepKodu;
        private System.Windows.Forms.Label lblDurum;
        private System.Windows.Forms.Label lblDestek;
        private DevExpress.XtraEditors.SimpleButton btnLisansAl;
        private DevExpress.XtraEditors.SimpleButton btnKapat;
    }
}
