namespace DalvoLin
{
    partial class frmUrunAra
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
            this.txtAra = new System.Windows.Forms.TextBox();
            this.lblSonuc = new System.Windows.Forms.Label();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUrunAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTezgahFiyat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnKapat = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtAra
            // 
            this.txtAra.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAra.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.txtAra.Location = new System.Drawing.Point(12, 12);
            this.txtAra.Name = "txtAra";
            this.txtAra.Size = new System.Drawing.Size(420, 30);
            this.txtAra.TextChanged += new System.EventHandler(this.txtAra_TextChanged);
            // 
            // lblSonuc
            // 
            this.lblSonuc.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this.lblSonuc.Location = new System.Drawing.Point(440, 15);
            this.lblSonuc.Name = "lblSonuc";
            this.lblSonuc.Size = new System.Drawing.Size(100, 24);
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(12, 52);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(676, 260);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colUrunAdi, this.colTezgahFiyat });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colUrunAdi
            // 
            this.colUrunAdi.Caption = "Ürün";
            this.colUrunAdi.FieldName = "UrunAdi";
            this.colUrunAdi.Name = "colUrunAdi";
            this.colUrunAdi.Visible = true;
            this.colUrunAdi.Width = 500;
            // 
            // colTezgahFiyat
            // 
            this.colTezgahFiyat.Caption = "Fiyat";
            this.colTezgahFiyat.DisplayFormat.FormatString = "n2";
            this.colTezgahFiyat.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colTezgahFiyat.FieldName = "TezgahFiyat";
            this.colTezgahFiyat.Name = "colTezgahFiyat";
            this.colTezgahFiyat.Visible = true;
            this.colTezgahFiyat.Width = 120;
            // 
            // btnKapat
            // 
            this.btnKapat.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this.btnKapat.Location = new System.Drawing.Point(548, 6);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(140, 40);
            this.btnKapat.Text = "KAPAT";
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // frmUrunAra
            // 
            this.BackColor = System.Drawing.Color.Khaki;
            this.CancelButton = this.btnKapat;
            this.ClientSize = new System.Drawing.Size(700, 324);
            this.Controls.Add(this.txtAra);
            this.Controls.Add(this.lblSonuc);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.btnKapat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmUrunAra";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Ürün Ara";
            this.Load += new System.EventHandler(this.frmUrunAra_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtAra;
        private System.Windows.Forms.Label lblSonuc;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colUrunAdi;
        private DevExpress.XtraGrid.Columns.GridColumn colTezgahFiyat;
        private System.Windows.Forms.Button btnKapat;
    }
}
