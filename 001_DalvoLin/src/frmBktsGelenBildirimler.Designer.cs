namespace DalvoLin
{
    partial class frmBktsGelenBildirimler
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnYerlesimiSifirla = new System.Windows.Forms.ToolStripMenuItem();
            this.görünümAyarlarıToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnYedekle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGeriYukle = new System.Windows.Forms.ToolStripMenuItem();
            this.frBktsGelenBildirimBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIslemTuru = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTarih = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDokumanNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGonderenFirma = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBaslikDurumu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUrunSayisi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIslemiYapanGln = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAliciGln = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBaslikId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.kabulEtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            this.gridMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frBktsGelenBildirimBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.gridMenuStrip;
            this.gridControl1.DataSource = this.frBktsGelenBildirimBindingSource;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(897, 398);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridMenuStrip
            // 
            this.gridMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnYerlesimiSifirla,
            this.görünümAyarlarıToolStripMenuItem,
            this.kabulEtToolStripMenuItem});
            this.gridMenuStrip.Name = "contextMenuStrip1";
            this.gridMenuStrip.Size = new System.Drawing.Size(169, 92);
            // 
            // mnYerlesimiSifirla
            // 
            this.mnYerlesimiSifirla.Image = global::DalvoLin.Properties.Resources.miniTemizle1;
            this.mnYerlesimiSifirla.Name = "mnYerlesimiSifirla";
            this.mnYerlesimiSifirla.Size = new System.Drawing.Size(168, 22);
            this.mnYerlesimiSifirla.Text = "Yerleşimi Sıfırla";
            // 
            // görünümAyarlarıToolStripMenuItem
            // 
            this.görünümAyarlarıToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnYedekle,
            this.mnGeriYukle});
            this.görünümAyarlarıToolStripMenuItem.Image = global::DalvoLin.Properties.Resources.gorunumAyarlari;
            this.görünümAyarlarıToolStripMenuItem.Name = "görünümAyarlarıToolStripMenuItem";
            this.görünümAyarlarıToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.görünümAyarlarıToolStripMenuItem.Text = "Görünüm Ayarları";
            // 
            // mnYedekle
            // 
            this.mnYedekle.Image = global::DalvoLin.Properties.Resources.miniKaydet;
            this.mnYedekle.Name = "mnYedekle";
            this.mnYedekle.Size = new System.Drawing.Size(127, 22);
            this.mnYedekle.Text = "Yedekle";
            // 
            // mnGeriYukle
            // 
            this.mnGeriYukle.Image = global::DalvoLin.Properties.Resources.yerlesimiSifirla1;
            this.mnGeriYukle.Name = "mnGeriYukle";
            this.mnGeriYukle.Size = new System.Drawing.Size(127, 22);
            this.mnGeriYukle.Text = "Geri Yükle";
            // 
            // frBktsGelenBildirimBindingSource
            // 
            this.frBktsGelenBildirimBindingSource.DataSource = typeof(Lib.frBktsGelenBildirim);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIslemTuru,
            this.colTarih,
            this.colDokumanNo,
            this.colGonderenFirma,
            this.colBaslikDurumu,
            this.colUrunSayisi,
            this.colId,
            this.colIslemiYapanGln,
            this.colAliciGln,
            this.colBaslikId});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsView.ShowAutoFilterRow = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colIslemTuru
            // 
            this.colIslemTuru.Caption = "Tipi";
            this.colIslemTuru.FieldName = "IslemTuru";
            this.colIslemTuru.Name = "colIslemTuru";
            this.colIslemTuru.Visible = true;
            this.colIslemTuru.VisibleIndex = 0;
            // 
            // colTarih
            // 
            this.colTarih.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.colTarih.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colTarih.FieldName = "Tarih";
            this.colTarih.Name = "colTarih";
            this.colTarih.Visible = true;
            this.colTarih.VisibleIndex = 1;
            // 
            // colDokumanNo
            // 
            this.colDokumanNo.Caption = "Evrak No";
            this.colDokumanNo.FieldName = "DokumanNo";
            this.colDokumanNo.Name = "colDokumanNo";
            this.colDokumanNo.Visible = true;
            this.colDokumanNo.VisibleIndex = 2;
            // 
            // colGonderenFirma
            // 
            this.colGonderenFirma.Caption = "Gönderen";
            this.colGonderenFirma.FieldName = "GonderenFirma";
            this.colGonderenFirma.Name = "colGonderenFirma";
            this.colGonderenFirma.Visible = true;
            this.colGonderenFirma.VisibleIndex = 3;
            // 
            // colBaslikDurumu
            // 
            this.colBaslikDurumu.Caption = "Durum";
            this.colBaslikDurumu.FieldName = "BaslikDurumu";
            this.colBaslikDurumu.Name = "colBaslikDurumu";
            this.colBaslikDurumu.Visible = true;
            this.colBaslikDurumu.VisibleIndex = 4;
            // 
            // colUrunSayisi
            // 
            this.colUrunSayisi.Caption = "Ürün Sayısı";
            this.colUrunSayisi.FieldName = "UrunSayisi";
            this.colUrunSayisi.Name = "colUrunSayisi";
            this.colUrunSayisi.Visible = true;
            this.colUrunSayisi.VisibleIndex = 5;
            // 
            // colId
            // 
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            // 
            // colIslemiYapanGln
            // 
            this.colIslemiYapanGln.FieldName = "IslemiYapanGln";
            this.colIslemiYapanGln.Name = "colIslemiYapanGln";
            // 
            // colAliciGln
            // 
            this.colAliciGln.FieldName = "AliciGln";
            this.colAliciGln.Name = "colAliciGln";
            // 
            // colBaslikId
            // 
            this.colBaslikId.FieldName = "BaslikId";
            this.colBaslikId.Name = "colBaslikId";
            // 
            // kabulEtToolStripMenuItem
            // 
            this.kabulEtToolStripMenuItem.Name = "kabulEtToolStripMenuItem";
            this.kabulEtToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.kabulEtToolStripMenuItem.Text = "Kabul Et";
            this.kabulEtToolStripMenuItem.Click += new System.EventHandler(this.kabulEtToolStripMenuItem_Click);
            // 
            // frmBktsGelenBildirimler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(897, 398);
            this.Controls.Add(this.gridControl1);
            this.Name = "frmBktsGelenBildirimler";
            this.Text = "Gelen Bildirim Listesi";
            this.Load += new System.EventHandler(this.frmBktsGelenBildirimler_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            this.gridMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.frBktsGelenBildirimBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.BindingSource frBktsGelenBildirimBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colIslemTuru;
        private DevExpress.XtraGrid.Columns.GridColumn colTarih;
        private DevExpress.XtraGrid.Columns.GridColumn colDokumanNo;
        private DevExpress.XtraGrid.Columns.GridColumn colGonderenFirma;
        private DevExpress.XtraGrid.Columns.GridColumn colBaslikDurumu;
        private DevExpress.XtraGrid.Columns.GridColumn colUrunSayisi;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private DevExpress.XtraGrid.Columns.GridColumn colIslemiYapanGln;
        private DevExpress.XtraGrid.Columns.GridColumn colAliciGln;
        private DevExpress.XtraGrid.Columns.GridColumn colBaslikId;
        private System.Windows.Forms.ContextMenuStrip gridMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnYerlesimiSifirla;
        private System.Windows.Forms.ToolStripMenuItem görünümAyarlarıToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnYedekle;
        private System.Windows.Forms.ToolStripMenuItem mnGeriYukle;
        private System.Windows.Forms.ToolStripMenuItem kabulEtToolStripMenuItem;
    }
}
