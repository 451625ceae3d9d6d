namespace DalvoLin
{
    partial class frmListFiyat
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListFiyat));
            this.pnlGridBack = new System.Windows.Forms.Panel();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnYerlesimiSifirla = new System.Windows.Forms.ToolStripMenuItem();
            this.görünümAyarlarıToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnYedekle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGeriYukle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnYazdir = new System.Windows.Forms.ToolStripMenuItem();
            this.fiyatRaporuBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUrunAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKategori = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTezgahFiyat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMasaFiyat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaketFiyat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAlisFiyati = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOzelFiyat2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOzelFiyat3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEkFiyat1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEkFiyat2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEkFiyat3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEkFiyat4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEkFiyat5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEkFiyat6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSonAlis = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaliyet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetMaliyet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager2 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.rgAktifPasifMenu = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemRadioGroup2 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.rgTip = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemRadioGroup3 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.nmKarYuzde = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.btnListele = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.pnlGridBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            this.gridMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fiyatRaporuBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlGridBack
            // 
            this.pnlGridBack.Controls.Add(this.gridControl1);
            this.pnlGridBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGridBack.Location = new System.Drawing.Point(0, 24);
            this.pnlGridBack.Name = "pnlGridBack";
            this.pnlGridBack.Size = new System.Drawing.Size(829, 325);
            this.pnlGridBack.TabIndex = 19;
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.gridMenuStrip;
            this.gridControl1.DataSource = this.fiyatRaporuBindingSource;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.MenuManager = this.barManager2;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(829, 325);
            this.gridControl1.TabIndex = 24;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridMenuStrip
            // 
            this.gridMenuStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.gridMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnYerlesimiSifirla,
            this.görünümAyarlarıToolStripMenuItem,
            this.mnYazdir});
            this.gridMenuStrip.Name = "contextMenuStrip1";
            this.gridMenuStrip.Size = new System.Drawing.Size(177, 94);
            // 
            // mnYerlesimiSifirla
            // 
            this.mnYerlesimiSifirla.Image = global::DalvoLin.Properties.Resources.miniTemizle1;
            this.mnYerlesimiSifirla.Name = "mnYerlesimiSifirla";
            this.mnYerlesimiSifirla.Size = new System.Drawing.Size(176, 30);
            this.mnYerlesimiSifirla.Text = "Yerleşimi Sıfırla";
            // 
            // görünümAyarlarıToolStripMenuItem
            // 
            this.görünümAyarlarıToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnYedekle,
            this.mnGeriYukle});
            this.görünümAyarlarıToolStripMenuItem.Image = global::DalvoLin.Properties.Resources.gorunumAyarlari;
            this.görünümAyarlarıToolStripMenuItem.Name = "görünümAyarlarıToolStripMenuItem";
            this.görünümAyarlarıToolStripMenuItem.Size = new System.Drawing.Size(176, 30);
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
            // mnYazdir
            // 
            this.mnYazdir.Image = global::DalvoLin.Properties.Resources.print;
            this.mnYazdir.Name = "mnYazdir";
            this.mnYazdir.Size = new System.Drawing.Size(176, 30);
            this.mnYazdir.Text = "Yazdır";
            // 
            // fiyatRaporuBindingSource
            // 
            this.fiyatRaporuBindingSource.DataSource = typeof(Lib.FiyatRaporu);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUrunAdi,
            this.colKategori,
            this.colTezgahFiyat,
            this.colMasaFiyat,
            this.colPaketFiyat,
            this.colAlisFiyati,
            this.colOzelFiyat2,
            this.colOzelFiyat3,
            this.colEkFiyat1,
            this.colEkFiyat2,
            this.colEkFiyat3,
            this.colEkFiyat4,
            this.colEkFiyat5,
            this.colEkFiyat6,
            this.colSonAlis,
            this.colMaliyet,
            this.colId,
            this.colNetMaliyet});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowAutoFilterRow = true;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            // 
            // colUrunAdi
            // 
            this.colUrunAdi.Caption = "Stok Adı";
            this.colUrunAdi.FieldName = "UrunAdi";
            this.colUrunAdi.Name = "colUrunAdi";
            this.colUrunAdi.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "UrunAdi", "{0}")});
            this.colUrunAdi.Visible = true;
            this.colUrunAdi.VisibleIndex = 0;
            // 
            // colKategori
            // 
            this.colKategori.FieldName = "Kategori";
            this.colKategori.Name = "colKategori";
            this.colKategori.Visible = true;
            this.colKategori.VisibleIndex = 1;
            // 
            // colTezgahFiyat
            // 
            this.colTezgahFiyat.FieldName = "TezgahFiyat";
            this.colTezgahFiyat.Name = "colTezgahFiyat";
            this.colTezgahFiyat.Visible = true;
            this.colTezgahFiyat.VisibleIndex = 2;
            // 
            // colMasaFiyat
            // 
            this.colMasaFiyat.FieldName = "MasaFiyat";
            this.colMasaFiyat.Name = "colMasaFiyat";
            this.colMasaFiyat.Visible = true;
            this.colMasaFiyat.VisibleIndex = 3;
            // 
            // colPaketFiyat
            // 
            this.colPaketFiyat.FieldName = "PaketFiyat";
            this.colPaketFiyat.Name = "colPaketFiyat";
            this.colPaketFiyat.Visible = true;
            this.colPaketFiyat.VisibleIndex = 4;
            // 
            // colAlisFiyati
            // 
            this.colAlisFiyati.Caption = "Alış Fiyatı";
            this.colAlisFiyati.FieldName = "AlisFiyati";
            this.colAlisFiyati.Name = "colAlisFiyati";
            this.colAlisFiyati.Visible = true;
            this.colAlisFiyati.VisibleIndex = 5;
            // 
            // colOzelFiyat2
            // 
            this.colOzelFiyat2.Caption = "Özel Fiyat2";
            this.colOzelFiyat2.FieldName = "OzelFiyat2";
            this.colOzelFiyat2.Name = "colOzelFiyat2";
            this.colOzelFiyat2.Visible = true;
            this.colOzelFiyat2.VisibleIndex = 6;
            // 
            // colOzelFiyat3
            // 
            this.colOzelFiyat3.Caption = "Özel Fiyat3";
            this.colOzelFiyat3.FieldName = "OzelFiyat3";
            this.colOzelFiyat3.Name = "colOzelFiyat3";
            this.colOzelFiyat3.Visible = true;
            this.colOzelFiyat3.VisibleIndex = 7;
            // 
            // colEkFiyat1
            // 
            this.colEkFiyat1.FieldName = "EkFiyat1";
            this.colEkFiyat1.Name = "colEkFiyat1";
            this.colEkFiyat1.Visible = true;
            this.colEkFiyat1.VisibleIndex = 8;
            // 
            // colEkFiyat2
            // 
            this.colEkFiyat2.FieldName = "EkFiyat2";
            this.colEkFiyat2.Name = "colEkFiyat2";
            this.colEkFiyat2.Visible = true;
            this.colEkFiyat2.VisibleIndex = 9;
            // 
            // colEkFiyat3
            // 
            this.colEkFiyat3.FieldName = "EkFiyat3";
            this.colEkFiyat3.Name = "colEkFiyat3";
            this.colEkFiyat3.Visible = true;
            this.colEkFiyat3.VisibleIndex = 10;
            // 
            // colEkFiyat4
            // 
            this.colEkFiyat4.FieldName = "EkFiyat4";
            this.colEkFiyat4.Name = "colEkFiyat4";
            this.colEkFiyat4.Visible = true;
            this.colEkFiyat4.VisibleIndex = 11;
            // 
            // colEkFiyat5
            // 
            this.colEkFiyat5.FieldName = "EkFiyat5";
            this.colEkFiyat5.Name = "colEkFiyat5";
            this.colEkFiyat5.Visible = true;
            this.colEkFiyat5.VisibleIndex = 12;
            // 
            // colEkFiyat6
            // 
            this.colEkFiyat6.FieldName = "EkFiyat6";
            this.colEkFiyat6.Name = "colEkFiyat6";
            this.colEkFiyat6.Visible = true;
            this.colEkFiyat6.VisibleIndex = 13;
            // 
            // colSonAlis
            // 
            this.colSonAlis.Caption = "Son Alış";
            this.colSonAlis.FieldName = "SonAlis";
            this.colSonAlis.Name = "colSonAlis";
            this.colSonAlis.Visible = true;
            this.colSonAlis.VisibleIndex = 14;
            // 
            // colMaliyet
            // 
            this.colMaliyet.DisplayFormat.FormatString = "n2";
            this.colMaliyet.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colMaliyet.FieldName = "Maliyet";
            this.colMaliyet.Name = "colMaliyet";
            this.colMaliyet.Visible = true;
            this.colMaliyet.VisibleIndex = 15;
            // 
            // colId
            // 
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            // 
            // colNetMaliyet
            // 
            this.colNetMaliyet.Caption = "Net Maliyet";
            this.colNetMaliyet.DisplayFormat.FormatString = "n2";
            this.colNetMaliyet.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colNetMaliyet.FieldName = "NetMaliyet";
            this.colNetMaliyet.Name = "colNetMaliyet";
            this.colNetMaliyet.OptionsColumn.AllowEdit = false;
            this.colNetMaliyet.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NetMaliyet", "{0:n2}")});
            this.colNetMaliyet.Visible = true;
            this.colNetMaliyet.VisibleIndex = 16;
            // 
            // barManager2
            // 
            this.barManager2.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager2.DockControls.Add(this.barDockControl1);
            this.barManager2.DockControls.Add(this.barDockControl2);
            this.barManager2.DockControls.Add(this.barDockControl3);
            this.barManager2.DockControls.Add(this.barDockControl4);
            this.barManager2.Form = this;
            this.barManager2.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.rgAktifPasifMenu,
            this.rgTip,
            this.nmKarYuzde,
            this.btnListele});
            this.barManager2.MainMenu = this.bar2;
            this.barManager2.MaxItemId = 5;
            this.barManager2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemRadioGroup2,
            this.repositoryItemRadioGroup3,
            this.repositoryItemSpinEdit1});
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.rgAktifPasifMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.rgTip),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.nmKarYuzde, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnListele, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // rgAktifPasifMenu
            // 
            this.rgAktifPasifMenu.Edit = this.repositoryItemRadioGroup2;
            this.rgAktifPasifMenu.EditWidth = 215;
            this.rgAktifPasifMenu.Id = 0;
            this.rgAktifPasifMenu.Name = "rgAktifPasifMenu";
            // 
            // repositoryItemRadioGroup2
            // 
            this.repositoryItemRadioGroup2.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Tümü"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Aktif"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Pasif")});
            this.repositoryItemRadioGroup2.Name = "repositoryItemRadioGroup2";
            // 
            // rgTip
            // 
            this.rgTip.Edit = this.repositoryItemRadioGroup3;
            this.rgTip.EditWidth = 140;
            this.rgTip.Id = 1;
            this.rgTip.Name = "rgTip";
            // 
            // repositoryItemRadioGroup3
            // 
            this.repositoryItemRadioGroup3.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Ürün"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Malzeme")});
            this.repositoryItemRadioGroup3.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.repositoryItemRadioGroup3.Name = "repositoryItemRadioGroup3";
            // 
            // nmKarYuzde
            // 
            this.nmKarYuzde.Caption = "Kar Yüzde % ";
            this.nmKarYuzde.Edit = this.repositoryItemSpinEdit1;
            this.nmKarYuzde.Id = 3;
            this.nmKarYuzde.Name = "nmKarYuzde";
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AllowMouseWheel = false;
            this.repositoryItemSpinEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEdit1.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            this.repositoryItemSpinEdit1.NullText = "0";
            // 
            // btnListele
            // 
            this.btnListele.Caption = "Listele";
            this.btnListele.Glyph = ((System.Drawing.Image)(resources.GetObject("btnListele.Glyph")));
            this.btnListele.Id = 4;
            this.btnListele.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnListele.LargeGlyph")));
            this.btnListele.Name = "btnListele";
            this.btnListele.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnListele_ItemClick);
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Size = new System.Drawing.Size(829, 24);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 349);
            this.barDockControl2.Size = new System.Drawing.Size(829, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 24);
            this.barDockControl3.Size = new System.Drawing.Size(0, 325);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(829, 24);
            this.barDockControl4.Size = new System.Drawing.Size(0, 325);
            // 
            // frmListFiyat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 349);
            this.Controls.Add(this.pnlGridBack);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmListFiyat";
            this.Text = "Fiyatlar";
            this.Load += new System.EventHandler(this.frmListFiyat_Load);
            this.pnlGridBack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            this.gridMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fiyatRaporuBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Panel pnlGridBack;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarManager barManager2;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarEditItem rgAktifPasifMenu;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup2;
        private DevExpress.XtraBars.BarEditItem rgTip;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup3;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.ContextMenuStrip gridMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnYerlesimiSifirla;
        private System.Windows.Forms.ToolStripMenuItem görünümAyarlarıToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnYedekle;
        private System.Windows.Forms.ToolStripMenuItem mnGeriYukle;
        private System.Windows.Forms.ToolStripMenuItem mnYazdir;
        private System.Windows.Forms.BindingSource fiyatRaporuBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colUrunAdi;
        private DevExpress.XtraGrid.Columns.GridColumn colKategori;
        private DevExpress.XtraGrid.Columns.GridColumn colTezgahFiyat;
        private DevExpress.XtraGrid.Columns.GridColumn colMasaFiyat;
        private DevExpress.XtraGrid.Columns.GridColumn colPaketFiyat;
        private DevExpress.XtraGrid.Columns.GridColumn colAlisFiyati;
        private DevExpress.XtraGrid.Columns.GridColumn colOzelFiyat2;
        private DevExpress.XtraGrid.Columns.GridColumn colOzelFiyat3;
        private DevExpress.XtraGrid.Columns.GridColumn colEkFiyat1;
        private DevExpress.XtraGrid.Columns.GridColumn colEkFiyat2;
        private DevExpress.XtraGrid.Columns.GridColumn colEkFiyat3;
        private DevExpress.XtraGrid.Columns.GridColumn colEkFiyat4;
        private DevExpress.XtraGrid.Columns.GridColumn colEkFiyat5;
        private DevExpress.XtraGrid.Columns.GridColumn colEkFiyat6;
        private DevExpress.XtraGrid.Columns.GridColumn colSonAlis;
        private DevExpress.XtraGrid.Columns.GridColumn colMaliyet;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private DevExpress.XtraBars.BarEditItem nmKarYuzde;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraBars.BarButtonItem btnListele;
        private DevExpress.XtraGrid.Columns.GridColumn colNetMaliyet;
    }
}
