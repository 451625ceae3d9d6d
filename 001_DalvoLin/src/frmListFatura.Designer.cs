namespace DalvoLin
{
    partial class frmListFatura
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
                c.DisplayFormat.FormatType = bicim == "n2" ? DevExpress.Utils.FormatType.Numeric : DevExpress.Utils.FormatType.DateTime;
                c.DisplayFormat.FormatString = bicim;
            }
            return c;
        }

        private System.Windows.Forms.Button Dugme(string metin, int x, System.EventHandler tikla)
        {
            var b = new System.Windows.Forms.Button { Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold), Location = new System.Drawing.Point(x, 10), Size = new System.Drawing.Size(120, 32), Text = metin };
            b.Click += tikla;
            return b;
        }

        private void InitializeComponent()
        {
            this.dtpBas = new DevExpress.XtraEditors.DateEdit();
            this.dtpBit = new DevExpress.XtraEditors.DateEdit();
            this.rgTip = new DevExpress.XtraEditors.RadioGroup();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dtpBas, dtpBit, rgTip
            // 
            this.dtpBas.Location = new System.Drawing.Point(12, 15);
            this.dtpBas.Name = "dtpBas";
            ((System.ComponentModel.ISupportInitialize)(this.dtpBas.Properties)).BeginInit();
            this.dtpBas.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            ((System.ComponentModel.ISupportInitialize)(this.dtpBas.Properties)).EndInit();
            this.dtpBas.Size = new System.Drawing.Size(110, 22);
            this.dtpBit.Location = new System.Drawing.Point(128, 15);
            this.dtpBit.Name = "dtpBit";
            ((System.ComponentModel.ISupportInitialize)(this.dtpBit.Properties)).BeginInit();
            this.dtpBit.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            ((System.ComponentModel.ISupportInitialize)(this.dtpBit.Properties)).EndInit();
            this.dtpBit.Size = new System.Drawing.Size(110, 22);
            this.rgTip.Location = new System.Drawing.Point(244, 10);
            this.rgTip.Name = "rgTip";
            this.rgTip.Size = new System.Drawing.Size(200, 32);
            this.rgTip.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Tümü"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Alış"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Satış")});
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gridControl1.Location = new System.Drawing.Point(12, 52);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(1060, 450);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                Kolon("Tarih", "Tarih", 90, "dd.MM.yyyy"), Kolon("GirisCikisTipi", "Tip", 50), Kolon("EvrakTipiAciklama", "Evrak", 60),
                Kolon("SeriNo", "Seri", 50), Kolon("SiraNo", "Sıra", 60), Kolon("CariAdi", "Cari", 220), Kolon("ToplamTutar", "Tutar", 90, "n2"),
                Kolon("Kdv", "Kdv", 80, "n2"), Kolon("KdvliTutar", "Kdvli Tutar", 90, "n2"), Kolon("VadeTarihi", "Vade", 90, "dd.MM.yyyy"),
                Kolon("Aciklama", "Açıklama", 150) });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.DoubleClick += new System.EventHandler(this.btnDuzenle_Click);
            // 
            // frmListFatura
            // 
            this.ClientSize = new System.Drawing.Size(1084, 514);
            this.Controls.Add(this.dtpBas);
            this.Controls.Add(this.dtpBit);
            this.Controls.Add(this.rgTip);
            this.Controls.Add(Dugme("Listele", 450, this.btnListele_Click));
            this.Controls.Add(Dugme("Alış Faturası", 576, this.btnAlis_Click));
            this.Controls.Add(Dugme("Satış Faturası", 702, this.btnSatis_Click));
            this.Controls.Add(Dugme("Düzenle", 828, this.btnDuzenle_Click));
            this.Controls.Add(Dugme("Sil", 954, this.btnSil_Click));
            this.Controls.Add(this.gridControl1);
            this.Name = "frmListFatura";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Faturalar";
            this.Load += new System.EventHandler(this.frmListFatura_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.DateEdit dtpBas;
        private DevExpress.XtraEditors.DateEdit dtpBit;
        private DevExpress.XtraEditors.RadioGroup rgTip;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    }
}
