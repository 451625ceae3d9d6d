namespace DalvoLin
{
    partial class frmUretimBarkod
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

        private System.Windows.Forms.Button Buton(string metin, int y, System.EventHandler tikla)
        {
            var b = new System.Windows.Forms.Button { Text = metin, Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Bold), Location = new System.Drawing.Point(500, y), Size = new System.Drawing.Size(220, 70) };
            b.Click += tikla;
            return b;
        }

        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUrunAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblSon = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(12, 12);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(470, 440);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colUrunAdi });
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
            this.colUrunAdi.Width = 440;
            // 
            // lblSon
            // 
            this.lblSon.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this.lblSon.Location = new System.Drawing.Point(12, 462);
            this.lblSon.Name = "lblSon";
            this.lblSon.Size = new System.Drawing.Size(708, 30);
            // 
            // frmUretimBarkod
            // 
            this.BackColor = System.Drawing.Color.Khaki;
            this.ClientSize = new System.Drawing.Size(732, 500);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.lblSon);
            this.Controls.Add(this.Buton("TARTIM", 12, this.btnTartim_Click));
            this.Controls.Add(this.Buton("ADET", 92, this.btnAdet_Click));
            this.Controls.Add(this.Buton("KOLİLE", 172, this.btnKolile_Click));
            this.Controls.Add(this.Buton("SATIŞ EKRANI", 382, this.btnSatis_Click));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmUretimBarkod";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Üretim";
            this.Load += new System.EventHandler(this.frmUretimBarkod_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colUrunAdi;
        private System.Windows.Forms.Label lblSon;
    }
}
