namespace DalvoLin
{
    partial class frmFaturaSec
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

        private DevExpress.XtraGrid.Columns.GridColumn Kolon(string alan, string baslik, int genislik, string bicim = null)
        {
            var c = new DevExpress.XtraGrid.Columns.GridColumn { FieldName = alan, Caption = baslik, Name = "col" + alan, Visible = true, Width = genislik };
            if (bicim != null)
            {
                c.DisplayFormat.FormatType = bicim == "dd.MM.yyyy" ? DevExpress.Utils.FormatType.DateTime : DevExpress.Utils.FormatType.Numeric;
                c.DisplayFormat.FormatString = bicim;
            }
            return c;
        }

        private void InitializeComponent()
        {
            this.dtpBas = new DevExpress.XtraEditors.DateEdit();
            this.dtpBit = new DevExpress.XtraEditors.DateEdit();
            this.btnListele = new System.Windows.Forms.Button();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnSec = new System.Windows.Forms.Button();
            this.btnVazgec = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // dtpBas, dtpBit, btnListele
            // 
            this.dtpBas.Location = new System.Drawing.Point(12, 14);
            this.dtpBas.Name = "dtpBas";
            ((System.ComponentModel.ISupportInitialize)(this.dtpBas.Properties)).BeginInit();
            this.dtpBas.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            ((System.ComponentModel.ISupportInitialize)(this.dtpBas.Properties)).EndInit();
            this.dtpBas.Size = new System.Drawing.Size(110, 22);
            this.dtpBit.Location = new System.Drawing.Point(128, 14);
            this.dtpBit.Name = "dtpBit";
            ((System.ComponentModel.ISupportInitialize)(this.dtpBit.Properties)).BeginInit();
            this.dtpBit.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            ((System.ComponentModel.ISupportInitialize)(this.dtpBit.Properties)).EndInit();
            this.dtpBit.Size = new System.Drawing.Size(110, 22);
            this.btnListele.Location = new System.Drawing.Point(244, 10);
            this.btnListele.Name = "btnListele";
            this.btnListele.Size = new System.Drawing.Size(100, 30);
            this.btnListele.Text = "Listele";
            this.btnListele.Click += new System.EventHandler(this.btnListele_Click);
            // 
            // gridControl1: purchase invoices
            // 
            this.gridControl1.Location = new System.Drawing.Point(12, 48);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(600, 200);
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                Kolon("Tarih", "Tarih", 90, "dd.MM.yyyy"), Kolon("SeriNo", "Seri", 60), Kolon("SiraNo", "Sıra", 70),
                Kolon("CariAdi", "Cari", 250), Kolon("KdvliTutar", "Tutar", 90, "n2") });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.Click += new System.EventHandler(this.gridView1_Click);
            // 
            // gridControl2: the chosen invoice's lines
            // 
            this.gridControl2.Location = new System.Drawing.Point(12, 256);
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.Size = new System.Drawing.Size(600, 150);
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                Kolon("UrunAdi", "Ürün", 250), Kolon("Miktar", "Miktar", 90, "n3"), Kolon("Birim", "Birim", 70), Kolon("Fiyat", "Fiyat", 90, "n2") });
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.DoubleClick += new System.EventHandler(this.btnSec_Click);
            // 
            // btnSec, btnVazgec
            // 
            this.btnSec.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this.btnSec.Location = new System.Drawing.Point(492, 414);
            this.btnSec.Name = "btnSec";
            this.btnSec.Size = new System.Drawing.Size(120, 40);
            this.btnSec.Text = "SEÇ";
            this.btnSec.Click += new System.EventHandler(this.btnSec_Click);
            this.btnVazgec.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this.btnVazgec.Location = new System.Drawing.Point(12, 414);
            this.btnVazgec.Name = "btnVazgec";
            this.btnVazgec.Size = new System.Drawing.Size(120, 40);
            this.btnVazgec.Text = "VAZGEÇ";
            this.btnVazgec.Click += new System.EventHandler(this.btnVazgec_Click);
            // 
            // frmFaturaSec
            // 
            this.CancelButton = this.btnVazgec;
            this.ClientSize = new System.Drawing.Size(624, 466);
            this.Controls.Add(this.dtpBas);
            this.Controls.Add(this.dtpBit);
            this.Controls.Add(this.btnListele);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.gridControl2);
            this.Controls.Add(this.btnSec);
            this.Controls.Add(this.btnVazgec);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmFaturaSec";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alış Faturası Seç";
            this.Load += new System.EventHandler(this.frmFaturaSec_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.DateEdit dtpBas;
        private DevExpress.XtraEditors.DateEdit dtpBit;
        private System.Windows.Forms.Button btnListele;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private System.Windows.Forms.Button btnSec;
        private System.Windows.Forms.Button btnVazgec;
    }
}
