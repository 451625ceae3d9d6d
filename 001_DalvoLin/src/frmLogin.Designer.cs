namespace DalvoLin
{
    partial class frmLogin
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
            this.pnlGiris = new System.Windows.Forms.Panel();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.lblBaslik = new System.Windows.Forms.Label();
            this.txtParola = new System.Windows.Forms.TextBox();
            this.tlpTuslar = new System.Windows.Forms.TableLayoutPanel();
            this.btnCikis = new DevExpress.XtraEditors.SimpleButton();
            this.btnYonetim = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.pnlGiris.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGiris
            // 
            this.pnlGiris.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(166)))), ((int)(((byte)(226)))));
            this.pnlGiris.Controls.Add(this.pbLogo);
            this.pnlGiris.Controls.Add(this.lblBaslik);
            this.pnlGiris.Controls.Add(this.txtParola);
            this.pnlGiris.Controls.Add(this.tlpTuslar);
            this.pnlGiris.Controls.Add(this.btnCikis);
            this.pnlGiris.Controls.Add(this.btnYonetim);
            this.pnlGiris.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlGiris.Name = "pnlGiris";
            this.pnlGiris.Size = new System.Drawing.Size(380, 640);
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.Location = new System.Drawing.Point(20, 16);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(64, 64);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbLogo.TabStop = false;
            // 
            // lblBaslik
            // 
            this.lblBaslik.BackColor = System.Drawing.Color.Transparent;
            this.lblBaslik.Font = new System.Drawing.Font("Calibri", 24F, System.Drawing.FontStyle.Bold);
            this.lblBaslik.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblBaslik.Location = new System.Drawing.Point(90, 16);
            this.lblBaslik.Name = "lblBaslik";
            this.lblBaslik.Size = new System.Drawing.Size(270, 64);
            this.lblBaslik.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtParola
            // 
            this.txtParola.Font = new System.Drawing.Font("Calibri", 30F);
            this.txtParola.Location = new System.Drawing.Point(20, 96);
            this.txtParola.Name = "txtParola";
            this.txtParola.Size = new System.Drawing.Size(340, 56);
            this.txtParola.TabIndex = 0;
            this.txtParola.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtParola.UseSystemPasswordChar = true;
            this.txtParola.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtParola_KeyDown);
            // 
            // tlpTuslar
            // 
            this.tlpTuslar.BackColor = System.Drawing.Color.Transparent;
            this.tlpTuslar.ColumnCount = 3;
            this.tlpTuslar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tlpTuslar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tlpTuslar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tlpTuslar.Location = new System.Drawing.Point(20, 168);
            this.tlpTuslar.Name = "tlpTuslar";
            this.tlpTuslar.RowCount = 4;
            this.tlpTuslar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpTuslar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpTuslar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpTuslar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpTuslar.Size = new System.Drawing.Size(340, 380);
            // 
            // btnCikis
            // 
            this.btnCikis.AllowFocus = false;
            this.btnCikis.Appearance.Font = new System.Drawing.Font("Calibri", 18F);
            this.btnCikis.Appearance.ForeColor = System.Drawing.Color.Firebrick;
            this.btnCikis.Appearance.Options.UseFont = true;
            this.btnCikis.Appearance.Options.UseForeColor = true;
            this.btnCikis.Location = new System.Drawing.Point(23, 560);
            this.btnCikis.Name = "btnCikis";
            this.btnCikis.Size = new System.Drawing.Size(164, 56);
            this.btnCikis.Text = "ÇIKIŞ";
            this.btnCikis.Click += new System.EventHandler(this.btnCikis_Click);
            // 
            // btnYonetim
            // 
            this.btnYonetim.AllowFocus = false;
            this.btnYonetim.Appearance.Font = new System.Drawing.Font("Calibri", 18F);
            this.btnYonetim.Appearance.Options.UseFont = true;
            this.btnYonetim.Location = new System.Drawing.Point(193, 560);
            this.btnYonetim.Name = "btnYonetim";
            this.btnYonetim.Size = new System.Drawing.Size(164, 56);
            this.btnYonetim.Text = "YÖNETİM";
            this.btnYonetim.Click += new System.EventHandler(this.btnYonetim_Click);
            // 
            // frmLogin
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1024, 640);
            this.Controls.Add(this.pnlGiris);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmLogin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.pnlGiris.ResumeLayout(false);
            this.pnlGiris.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlGiris;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.Label lblBaslik;
        private System.Windows.Forms.TextBox txtParola;
        private System.Windows.Forms.TableLayoutPanel tlpTuslar;
        private DevExpress.XtraEditors.SimpleButton btnCikis;
        private DevExpress.XtraEditors.SimpleButton btnYonetim;
    }
}
