namespace DalvoLin
{
    partial class frmAlinanCek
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
            this.Controls.Add(new System.Windows.Forms.Label { Text = etiket, Location = new System.Drawing.Point(12, y + 3), Size = new System.Drawing.Size(110, 20) });
            c.Location = new System.Drawing.Point(128, y);
            c.Size = new System.Drawing.Size(260, 24);
            this.Controls.Add(c);
        }

        private void InitializeComponent()
        {
            this.cbbCari = new DevExpress.XtraEditors.LookUpEdit();
            this.txtNumara = new DevExpress.XtraEditors.TextEdit();
            this.txtTutar = new DevExpress.XtraEditors.TextEdit();
            this.dtpAlinanTarih = new DevExpress.XtraEditors.DateEdit();
            this.dtpVadeTarih = new DevExpress.XtraEditors.DateEdit();
            this.txtAlinanBanka = new DevExpress.XtraEditors.TextEdit();
            this.txtAlinanSube = new DevExpress.XtraEditors.TextEdit();
            this.txtKeside = new DevExpress.XtraEditors.TextEdit();
            this.btnKaydet = new System.Windows.Forms.Button();
            this.btnVazgec = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.cbbCari.Name = "cbbCari";
            this.txtNumara.Name = "txtNumara";
            this.txtTutar.Name = "txtTutar";
            this.dtpAlinanTarih.Name = "dtpAlinanTarih";
            ((System.ComponentModel.ISupportInitialize)(this.dtpAlinanTarih.Properties)).BeginInit();
            this.dtpAlinanTarih.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            ((System.ComponentModel.ISupportInitialize)(this.dtpAlinanTarih.Properties)).EndInit();
            this.dtpVadeTarih.Name = "dtpVadeTarih";
            ((System.ComponentModel.ISupportInitialize)(this.dtpVadeTarih.Properties)).BeginInit();
            this.dtpVadeTarih.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            ((System.ComponentModel.ISupportInitialize)(this.dtpVadeTarih.Properties)).EndInit();
            this.txtAlinanBanka.Name = "txtAlinanBanka";
            this.txtAlinanSube.Name = "txtAlinanSube";
            this.txtKeside.Name = "txtKeside";
            Satir("Cari", this.cbbCari, 12);
            Satir("Numara", this.txtNumara, 42);
            Satir("Tutar", this.txtTutar, 72);
            Satir("Alınan Tarih", this.dtpAlinanTarih, 102);
            Satir("Vade Tarihi", this.dtpVadeTarih, 132);
            Satir("Banka", this.txtAlinanBanka, 162);
            Satir("Şube", this.txtAlinanSube, 192);
            Satir("Keşide Eden", this.txtKeside, 222);
            // 
            // btnKaydet, btnVazgec
            // 
            this.btnKaydet.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this.btnKaydet.Location = new System.Drawing.Point(268, 260);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new System.Drawing.Size(120, 40);
            this.btnKaydet.Text = "KAYDET";
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
            this.btnVazgec.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this.btnVazgec.Location = new System.Drawing.Point(12, 260);
            this.btnVazgec.Name = "btnVazgec";
            this.btnVazgec.Size = new System.Drawing.Size(120, 40);
            this.btnVazgec.Text = "VAZGEÇ";
            this.btnVazgec.Click += new System.EventHandler(this.btnVazgec_Click);
            // 
            // frmAlinanCek
            // 
            this.CancelButton = this.btnVazgec;
            this.ClientSize = new System.Drawing.Size(400, 312);
            this.Controls.Add(this.btnKaydet);
            this.Controls.Add(this.btnVazgec);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmAlinanCek";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alınan Çek";
            this.Load += new System.EventHandler(this.frmAlinanCek_Load);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LookUpEdit cbbCari;
        private DevExpress.XtraEditors.TextEdit txtNumara;
        private DevExpress.XtraEditors.TextEdit txtTutar;
        private DevExpress.XtraEditors.DateEdit dtpAlinanTarih;
        private DevExpress.XtraEditors.DateEdit dtpVadeTarih;
        private DevExpress.XtraEditors.TextEdit txtAlinanBanka;
        private DevExpress.XtraEditors.TextEdit txtAlinanSube;
        private DevExpress.XtraEditors.TextEdit txtKeside;
        private System.Windows.Forms.Button btnKaydet;
        private System.Windows.Forms.Button btnVazgec;
    }
}
