namespace DalvoLin
{
    partial class frmHesapBagla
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

        private DevExpress.XtraGrid.Columns.GridColumn Kolon(string alan, string baslik, int genislik, bool duzenle)
        {
            var c = new DevExpress.XtraGrid.Columns.GridColumn { FieldName = alan, Caption = baslik, Name = "col" + alan, Visible = true, Width = genislik };
            c.OptionsColumn.AllowEdit = duzenle;
            if (alan == "Satis" || alan == "Tahsilat")
            {
                c.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                c.DisplayFormat.FormatString = "n2";
            }
            return c;
        }

        private void InitializeComponent()
        {
            this.cbbPlasiyer = new DevExpress.XtraEditors.LookUpEdit();
            this.btnKaydet = new System.Windows.Forms.Button();
            this.lblToplam = new System.Windows.Forms.Label();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // cbbPlasiyer
            // 
            this.cbbPlasiyer.Location = new System.Drawing.Point(12, 14);
            this.cbbPlasiyer.Name = "cbbPlasiyer";
            this.cbbPlasiyer.Size = new System.Drawing.Size(200, 24);
            this.cbbPlasiyer.EditValueChanged += new System.EventHandler(this.cbbPlasiyer_EditValueChanged);
            // 
            // btnKaydet
            // 
            this.btnKaydet.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold);
            this.btnKaydet.Location = new System.Drawing.Point(222, 10);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new System.Drawing.Size(150, 32);
            this.btnKaydet.Text = "Güzergahı Kaydet";
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
            // 
            // lblToplam
            // 
            this.lblToplam.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold);
            this.lblToplam.Location = new System.Drawing.Point(382, 17);
            this.lblToplam.Name = "lblToplam";
            this.lblToplam.Size = new System.Drawing.Size(290, 22);
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(12, 50);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(660, 420);
            // 
            // gridView1
            // 
            var secili = Kolon("Secili", "Güzergahta", 80, true);
            secili.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                secili, Kolon("SiraNo", "Sıra", 60, true), Kolon("Cari", "Cari", 280, false),
                Kolon("Satis", "Satış", 100, false), Kolon("Tahsilat", "Tahsilat", 100, false) });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // frmHesapBagla
            // 
            this.ClientSize = new System.Drawing.Size(684, 482);
            this.Controls.Add(this.cbbPlasiyer);
            this.Controls.Add(this.btnKaydet);
            this.Controls.Add(this.lblToplam);
            this.Controls.Add(this.gridControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmHesapBagla";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gün Özeti";
            this.Load += new System.EventHandler(this.frmHesapBagla_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LookUpEdit cbbPlasiyer;
        private System.Windows.Forms.Button btnKaydet;
        private System.Windows.Forms.Label lblToplam;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
    }
}
