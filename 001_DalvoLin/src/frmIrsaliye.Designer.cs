namespace DalvoLin
{
    partial class frmIrsaliye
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

        private DevExpress.XtraGrid.Columns.GridColumn Kolon(string alan, string baslik, int genislik)
        {
            var c = new DevExpress.XtraGrid.Columns.GridColumn { FieldName = alan, Caption = baslik, Name = "col" + alan, Visible = true, Width = genislik };
            if (alan == "Tutar")
            {
                c.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                c.DisplayFormat.FormatString = "n2";
            }
            return c;
        }

        private void InitializeComponent()
        {
            this.txtSeri = new DevExpress.XtraEditors.TextEdit();
            this.txtSira = new DevExpress.XtraEditors.TextEdit();
            this.btnKaydet = new System.Windows.Forms.Button();
            this.btnVazgec = new System.Windows.Forms.Button();
            this.dtpTarih = new DevExpress.XtraEditors.DateEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSeri, txtSira
            // 
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Seri", Location = new System.Drawing.Point(12, 17), Size = new System.Drawing.Size(40, 20) });
            this.txtSeri.Location = new System.Drawing.Point(56, 14);
            this.txtSeri.MaxLength = 2;
            this.txtSeri.Name = "txtSeri";
            this.txtSeri.Size = new System.Drawing.Size(50, 24);
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Sıra", Location = new System.Drawing.Point(118, 17), Size = new System.Drawing.Size(40, 20) });
            this.txtSira.Location = new System.Drawing.Point(162, 14);
            this.txtSira.Name = "txtSira";
            this.txtSira.Size = new System.Drawing.Size(90, 24);
            // 
            // btnKaydet, btnVazgec
            // 
            this.btnKaydet.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold);
            this.btnKaydet.Location = new System.Drawing.Point(262, 10);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new System.Drawing.Size(100, 32);
            this.btnKaydet.Text = "KAYDET";
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
            this.btnVazgec.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold);
            this.btnVazgec.Location = new System.Drawing.Point(368, 10);
            this.btnVazgec.Name = "btnVazgec";
            this.btnVazgec.Size = new System.Drawing.Size(100, 32);
            this.btnVazgec.Text = "VAZGEÇ";
            this.btnVazgec.Click += new System.EventHandler(this.btnVazgec_Click);
            // 
            // dtpTarih: the day whose notes are listed
            // 
            this.dtpTarih.Location = new System.Drawing.Point(12, 52);
            this.dtpTarih.Name = "dtpTarih";
            ((System.ComponentModel.ISupportInitialize)(this.dtpTarih.Properties)).BeginInit();
            this.dtpTarih.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            ((System.ComponentModel.ISupportInitialize)(this.dtpTarih.Properties)).EndInit();
            this.dtpTarih.Size = new System.Drawing.Size(120, 24);
            this.dtpTarih.EditValueChanged += new System.EventHandler(this.dtpTarih_EditValueChanged);
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(12, 84);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(560, 300);
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                Kolon("Seri", "Seri", 50), Kolon("Sira", "Sıra", 60), Kolon("Cari", "Cari", 220),
                Kolon("Kalem", "Kalem", 60), Kolon("Tutar", "Tutar", 80), Kolon("FaturaNo", "Fatura", 80) });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // frmIrsaliye
            // 
            this.CancelButton = this.btnVazgec;
            this.ClientSize = new System.Drawing.Size(584, 396);
            this.Controls.Add(this.txtSeri);
            this.Controls.Add(this.txtSira);
            this.Controls.Add(this.btnKaydet);
            this.Controls.Add(this.btnVazgec);
            this.Controls.Add(this.dtpTarih);
            this.Controls.Add(this.gridControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmIrsaliye";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "İrsaliyeler";
            this.Load += new System.EventHandler(this.frmIrsaliye_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.TextEdit txtSeri;
        private DevExpress.XtraEditors.TextEdit txtSira;
        private System.Windows.Forms.Button btnKaydet;
        private System.Windows.Forms.Button btnVazgec;
        private DevExpress.XtraEditors.DateEdit dtpTarih;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    }
}
