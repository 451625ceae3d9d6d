namespace DalvoLin
{
    partial class frmMusteriEkrani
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

        private System.Windows.Forms.Label Toplam()
        {
            return new System.Windows.Forms.Label { Dock = System.Windows.Forms.DockStyle.Top, Height = 50, Font = new System.Drawing.Font("Trebuchet MS", 24F, System.Drawing.FontStyle.Bold), TextAlign = System.Drawing.ContentAlignment.MiddleRight, ForeColor = System.Drawing.Color.White };
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pbResim = new System.Windows.Forms.PictureBox();
            this.pnlFis = new System.Windows.Forms.Panel();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUrunAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMiktar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTutar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlToplam = new System.Windows.Forms.Panel();
            this.lblToplam = this.Toplam();
            this.lblIskonto = this.Toplam();
            this.lblTutar = this.Toplam();
            this.tmrSlayt = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbResim)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pbResim
            // 
            this.pbResim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbResim.Name = "pbResim";
            this.pbResim.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // pnlFis
            // 
            this.pnlFis.Controls.Add(this.gridControl1);
            this.pnlFis.Controls.Add(this.pnlToplam);
            this.pnlFis.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlFis.Name = "pnlFis";
            this.pnlFis.Width = 520;
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Font = new System.Drawing.Font("Trebuchet MS", 14F);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colUrunAdi, this.colMiktar, this.colTutar });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colUrunAdi
            // 
            this.colUrunAdi.Caption = "Ürün";
            this.colUrunAdi.FieldName = "UrunAdi";
            this.colUrunAdi.Name = "colUrunAdi";
            this.colUrunAdi.Visible = true;
            this.colUrunAdi.Width = 300;
            // 
            // colMiktar
            // 
            this.colMiktar.Caption = "Miktar";
            this.colMiktar.FieldName = "MiktarStr";
            this.colMiktar.Name = "colMiktar";
            this.colMiktar.Visible = true;
            this.colMiktar.Width = 90;
            // 
            // colTutar
            // 
            this.colTutar.Caption = "Tutar";
            this.colTutar.DisplayFormat.FormatString = "n2";
            this.colTutar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colTutar.FieldName = "Tutar";
            this.colTutar.Name = "colTutar";
            this.colTutar.Visible = true;
            this.colTutar.Width = 110;
            // 
            // pnlToplam
            // 
            this.pnlToplam.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.pnlToplam.Controls.Add(this.lblTutar);
            this.pnlToplam.Controls.Add(this.lblIskonto);
            this.pnlToplam.Controls.Add(this.lblToplam);
            this.pnlToplam.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlToplam.Height = 160;
            this.pnlToplam.Name = "pnlToplam";
            // 
            // tmrSlayt
            // 
            this.tmrSlayt.Interval = 5000;
            this.tmrSlayt.Tick += new System.EventHandler(this.tmrSlayt_Tick);
            // 
            // frmMusteriEkrani
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.pbResim);
            this.Controls.Add(this.pnlFis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmMusteriEkrani";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Müşteri Ekranı";
            this.Load += new System.EventHandler(this.frmMusteriEkrani_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbResim)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pbResim;
        private System.Windows.Forms.Panel pnlFis;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colUrunAdi;
        private DevExpress.XtraGrid.Columns.GridColumn colMiktar;
        private DevExpress.XtraGrid.Columns.GridColumn colTutar;
        private System.Windows.Forms.Panel pnlToplam;
        private System.Windows.Forms.Label lblToplam;
        private System.Windows.Forms.Label lblIskonto;
        private System.Windows.Forms.Label lblTutar;
        private System.Windows.Forms.Timer tmrSlayt;
    }
}
