namespace DalvoLin
{
    partial class frmCiroEt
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

        /// <summary>A caption on the left and its editor on the right, one row of the form.</summary>
        private void Satir(string etiket, System.Windows.Forms.Control c, int y)
        {
            this.Controls.Add(new System.Windows.Forms.Label { Text = etiket, Location = new System.Drawing.Point(12, y + 3), Size = new System.Drawing.Size(100, 20) });
            c.Location = new System.Drawing.Point(118, y);
            c.Size = new System.Drawing.Size(270, 24);
            this.Controls.Add(c);
        }

        private void InitializeComponent()
        {
            this.lblCek = new System.Windows.Forms.Label();
            this.cbbCari = new DevExpress.XtraEditors.LookUpEdit();
            this.dtpTarih = new DevExpress.XtraEditors.DateEdit();
            this.btnKaydet = new System.Windows.Forms.Button();
            this.btnVazgec = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblCek.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold);
            this.lblCek.Location = new System.Drawing.Point(12, 12);
            this.lblCek.Name = "lblCek";
            this.lblCek.Size = new System.Drawing.Size(376, 22);
            this.Controls.Add(this.lblCek);
            this.cbbCari.Name = "cbbCari";
            Satir("Cari", this.cbbCari, 44);
            this.dtpTarih.Name = "dtpTarih";
            ((System.ComponentModel.ISupportInitialize)(this.dtpTarih.Properties)).BeginInit();
            this.dtpTarih.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            ((System.ComponentModel.ISupportInitialize)(this.dtpTarih.Properties)).EndInit();
            Satir("Ciro Tarihi", this.dtpTarih, 74);
            // 
            // btnKaydet, btnVazgec
            // 
            this.btnKaydet.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this.btnKaydet.Location = new System.Drawing.Point(268, 112);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new System.Drawing.Size(120, 40);
            this.btnKaydet.Text = "KAYDET";
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
            this.btnVazgec.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this.btnVazgec.Location = new System.Drawing.Point(12, 112);
            this.btnVazgec.Name = "btnVazgec";
            this.btnVazgec.Size = new System.Drawing.Size(120, 40);
            this.btnVazgec.Text = "VAZGEÇ";
            this.btnVazgec.Click += new System.EventHandler(this.btnVazgec_Click);
            // 
            // frmCiroEt
            // 
            this.CancelButton = this.btnVazgec;
            this.ClientSize = new System.Drawing.Size(400, 164);
            this.Controls.Add(this.btnKaydet);
            this.Controls.Add(this.btnVazgec);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCiroEt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Çek Ciro Et";
            this.Load += new System.EventHandler(this.frmCiroEt_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblCek;
        private DevExpress.XtraEditors.LookUpEdit cbbCari;
        private DevExpress.XtraEditors.DateEdit dtpTarih;
        private System.Windows.Forms.Button btnKaydet;
        private System.Windows.Forms.Button btnVazgec;
    }
}
