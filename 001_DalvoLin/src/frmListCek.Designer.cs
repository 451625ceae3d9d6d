namespace DalvoLin
{
    partial class frmListCek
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListCek));
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barManager2 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.btnYeni = new DevExpress.XtraBars.BarButtonItem();
            this.rgDurum = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemRadioGroup2 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.rgTip = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemRadioGroup3 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnCiroEt = new System.Windows.Forms.ToolStripMenuItem();
            this.btnTahsilEt = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOdemeYap = new System.Windows.Forms.ToolStripMenuItem();
            this.btnIptalEt = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPortfoyeCek = new System.Windows.Forms.ToolStripMenuItem();
            this.mnYazdir = new System.Windows.Forms.ToolStripMenuItem();
            this.mnYerlesimiSifirla = new System.Windows.Forms.ToolStripMenuItem();
            this.görünümAyarlarıToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnYedekle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGeriYukle = new System.Windows.Forms.ToolStripMenuItem();
            this.frCekBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDurum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNumara = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTutar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBanka = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKeside = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCariAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCiroEdilen = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAlinanTarih = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCiroTarih = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVadeTarih = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKalanGun = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOdenen = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDurumId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTipId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCariId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankaId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAlinanBanka = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAlinanSube = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCiroCariId = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.barManager2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            this.gridMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frCekBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1024, 24);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 510);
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
            this.rgDurum,
            this.rgTip,
            this.btnYeni});
            this.barManager2.MainMenu = this.bar2;
            this.barManager2.MaxItemId = 4;
            this.barManager2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemRadioGroup2,
            this.repositoryItemRadioGroup3});
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnYeni, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.rgDurum, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.rgTip)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // btnYeni
            // 
            this.btnYeni.Caption = "Yeni";
            this.btnYeni.Glyph = ((System.Drawing.Image)(resources.GetObject("btnYeni.Glyph")));
            this.btnYeni.Id = 3;
            this.btnYeni.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnYeni.LargeGlyph")));
            this.btnYeni.Name = "btnYeni";
            this.btnYeni.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnYeni_ItemClick);
            // 
            // rgDurum
            // 
            this.rgDurum.Edit = this.repositoryItemRadioGroup2;
            this.rgDurum.EditWidth = 444;
            this.rgDurum.Id = 0;
            this.rgDurum.Name = "rgDurum";
            this.rgDurum.EditValueChanged += new System.EventHandler(this.rgDurum_EditValueChanged);
            // 
            // repositoryItemRadioGroup2
            // 
            this.repositoryItemRadioGroup2.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Tümü"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Portföy"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Ciro"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "İptal"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(4, "Tahsil")});
            this.repositoryItemRadioGroup2.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.repositoryItemRadioGroup2.Name = "repositoryItemRadioGroup2";
            // 
            // rgTip
            // 
            this.rgTip.Edit = this.repositoryItemRadioGroup3;
            this.rgTip.EditWidth = 444;
            this.rgTip.Id = 1;
            this.rgTip.Name = "rgTip";
            this.rgTip.EditValueChanged += new System.EventHandler(this.rgTip_EditValueChanged);
            // 
            // repositoryItemRadioGroup3
            // 
            this.repositoryItemRadioGroup3.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Alınan Çek"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Verilen Çek")});
            this.repositoryItemRadioGroup3.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.repositoryItemRadioGroup3.Name = "repositoryItemRadioGroup3";
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Size = new System.Drawing.Size(1024, 24);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 534);
            this.barDockControl2.Size = new System.Drawing.Size(1024, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 24);
            this.barDockControl3.Size = new System.Drawing.Size(0, 510);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(1024, 24);
            this.barDockControl4.Size = new System.Drawing.Size(0, 510);
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.gridMenuStrip;
            this.gridControl1.DataSource = this.frCekBindingSource;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 24);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.MenuManager = this.barManager2;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(1024, 510);
            this.gridControl1.TabIndex = 8;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridMenuStrip
            // 
            this.gridMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCiroEt,
            this.btnTahsilEt,
            this.btnOdemeYap,
            this.btnIptalEt,
            this.btnPortfoyeCek,
            this.mnYazdir,
            this.mnYerlesimiSifirla,
            this.görünümAyarlarıToolStripMenuItem});
            this.gridMenuStrip.Name = "contextMenuStrip1";
            this.gridMenuStrip.Size = new System.Drawing.Size(169, 180);
            // 
            // btnCiroEt
            // 
            this.btnCiroEt.Image = global::DalvoLin.Properties.Resources.icons8_debt_16px;
            this.btnCiroEt.Name = "btnCiroEt";
            this.btnCiroEt.Size = new System.Drawing.Size(168, 22);
            this.btnCiroEt.Text = "Ciro";
            this.btnCiroEt.Click += new System.EventHandler(this.btnCiroEt_Click);
            // 
            // btnTahsilEt
            // 
            this.btnTahsilEt.Image = global::DalvoLin.Properties.Resources.icons8_refund_16px;
            this.btnTahsilEt.Name = "btnTahsilEt";
            this.btnTahsilEt.Size = new System.Drawing.Size(168, 22);
            this.btnTahsilEt.Text = "Tahsil";
            this.btnTahsilEt.Click += new System.EventHandler(this.btnTahsilEt_Click);
            // 
            // btnOdemeYap
            // 
            this.btnOdemeYap.Image = global::DalvoLin.Properties.Resources.icons8_cash_in_hand_16px;
            this.btnOdemeYap.Name = "btnOdemeYap";
            this.btnOdemeYap.Size = new System.Drawing.Size(168, 22);
            this.btnOdemeYap.Text = "Ödeme";
            this.btnOdemeYap.Click += new System.EventHandler(this.btnOdemeYap_Click);
            // 
            // btnIptalEt
            // 
            this.btnIptalEt.Image = global::DalvoLin.Properties.Resources.icons8_delete_bin_16px;
            this.btnIptalEt.Name = "btnIptalEt";
            this.btnIptalEt.Size = new System.Drawing.Size(168, 22);
            this.btnIptalEt.Text = "İptal";
            this.btnIptalEt.Click += new System.EventHandler(this.btnIptalEt_Click);
            // 
            // btnPortfoyeCek
            // 
            this.btnPortfoyeCek.Image = ((System.Drawing.Image)(resources.GetObject("btnPortfoyeCek.Image")));
            this.btnPortfoyeCek.Name = "btnPortfoyeCek";
            this.btnPortfoyeCek.Size = new System.Drawing.Size(168, 22);
            this.btnPortfoyeCek.Text = "Portföye Çek";
            this.btnPortfoyeCek.Click += new System.EventHandler(this.btnPortfoyeCek_Click);
            // 
            // mnYazdir
            // 
            this.mnYazdir.Image = global::DalvoLin.Properties.Resources.print;
            this.mnYazdir.Name = "mnYazdir";
            this.mnYazdir.Size = new System.Drawing.Size(168, 22);
            this.mnYazdir.Text = "Yazdır";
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
            // frCekBindingSource
            // 
            this.frCekBindingSource.DataSource = typeof(Lib.frCek);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDurum,
            this.colNumara,
            this.colTutar,
            this.colBanka,
            this.colKeside,
            this.colCariAdi,
            this.colCiroEdilen,
            this.colAlinanTarih,
            this.colCiroTarih,
            this.colVadeTarih,
            this.colKalanGun,
            this.colOdenen,
            this.colDurumId,
            this.colTipId,
            this.colCariId,
            this.colBankaId,
            this.colId,
            this.colAlinanBanka,
            this.colAlinanSube,
            this.colCiroCariId});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colDurum
            // 
            this.colDurum.FieldName = "Durum";
            this.colDurum.Name = "colDurum";
            this.colDurum.OptionsColumn.AllowEdit = false;
            this.colDurum.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "Durum", "{0}")});
            this.colDurum.Visible = true;
            this.colDurum.VisibleIndex = 0;
            // 
            // colNumara
            // 
            this.colNumara.FieldName = "Numara";
            this.colNumara.Name = "colNumara";
            this.colNumara.OptionsColumn.AllowEdit = false;
            this.colNumara.Visible = true;
            this.colNumara.VisibleIndex = 1;
            // 
            // colTutar
            // 
            this.colTutar.DisplayFormat.FormatString = "n2";
            this.colTutar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colTutar.FieldName = "Tutar";
            this.colTutar.Name = "colTutar";
            this.colTutar.OptionsColumn.AllowEdit = false;
            this.colTutar.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Tutar", "{0:n2}")});
            this.colTutar.Visible = true;
            this.colTutar.VisibleIndex = 2;
            // 
            // colBanka
            // 
            this.colBanka.FieldName = "Banka";
            this.colBanka.Name = "colBanka";
            this.colBanka.OptionsColumn.AllowEdit = false;
            this.colBanka.Visible = true;
            this.colBanka.VisibleIndex = 3;
            // 
            // colKeside
            // 
            this.colKeside.Caption = "Keşide";
            this.colKeside.FieldName = "Keside";
            this.colKeside.Name = "colKeside";
            this.colKeside.Visible = true;
            this.colKeside.VisibleIndex = 4;
            // 
            // colCariAdi
            // 
            this.colCariAdi.Caption = "Alınan Cari";
            this.colCariAdi.FieldName = "CariAdi";
            this.colCariAdi.Name = "colCariAdi";
            this.colCariAdi.OptionsColumn.AllowEdit = false;
            this.colCariAdi.Visible = true;
            this.colCariAdi.VisibleIndex = 5;
            // 
            // colCiroEdilen
            // 
            this.colCiroEdilen.Caption = "Ciro Edilen";
            this.colCiroEdilen.FieldName = "CiroEdilen";
            this.colCiroEdilen.Name = "colCiroEdilen";
            this.colCiroEdilen.OptionsColumn.AllowEdit = false;
            this.colCiroEdilen.Visible = true;
            this.colCiroEdilen.VisibleIndex = 6;
            // 
            // colAlinanTarih
            // 
            this.colAlinanTarih.Caption = "Alınan Tarih";
            this.colAlinanTarih.FieldName = "AlinanTarih";
            this.colAlinanTarih.Name = "colAlinanTarih";
            this.colAlinanTarih.OptionsColumn.AllowEdit = false;
            this.colAlinanTarih.Visible = true;
            this.colAlinanTarih.VisibleIndex = 7;
            // 
            // colCiroTarih
            // 
            this.colCiroTarih.FieldName = "CiroTarih";
            this.colCiroTarih.Name = "colCiroTarih";
            this.colCiroTarih.OptionsColumn.AllowEdit = false;
            this.colCiroTarih.Visible = true;
            this.colCiroTarih.VisibleIndex = 8;
            // 
            // colVadeTarih
            // 
            this.colVadeTarih.FieldName = "VadeTarih";
            this.colVadeTarih.Name = "colVadeTarih";
            this.colVadeTarih.OptionsColumn.AllowEdit = false;
            this.colVadeTarih.Visible = true;
            this.colVadeTarih.VisibleIndex = 9;
            // 
            // colKalanGun
            // 
            this.colKalanGun.Caption = "Kalan Gün";
            this.colKalanGun.FieldName = "KalanGun";
            this.colKalanGun.Name = "colKalanGun";
            this.colKalanGun.OptionsColumn.AllowEdit = false;
            this.colKalanGun.Visible = true;
            this.colKalanGun.VisibleIndex = 10;
            // 
            // colOdenen
            // 
            this.colOdenen.Caption = "Ödenen";
            this.colOdenen.DisplayFormat.FormatString = "n2";
            this.colOdenen.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colOdenen.FieldName = "Odenen";
            this.colOdenen.Name = "colOdenen";
            this.colOdenen.OptionsColumn.AllowEdit = false;
            this.colOdenen.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Odenen", "{0:n2}")});
            this.colOdenen.Visible = true;
            this.colOdenen.VisibleIndex = 11;
            // 
            // colDurumId
            // 
            this.colDurumId.FieldName = "DurumId";
            this.colDurumId.Name = "colDurumId";
            this.colDurumId.OptionsColumn.AllowEdit = false;
            // 
            // colTipId
            // 
            this.colTipId.FieldName = "TipId";
            this.colTipId.Name = "colTipId";
            this.colTipId.OptionsColumn.AllowEdit = false;
            // 
            // colCariId
            // 
            this.colCariId.FieldName = "CariId";
            this.colCariId.Name = "colCariId";
            this.colCariId.OptionsColumn.AllowEdit = false;
            // 
            // colBankaId
            // 
            this.colBankaId.FieldName = "BankaId";
            this.colBankaId.Name = "colBankaId";
            this.colBankaId.OptionsColumn.AllowEdit = false;
            // 
            // colId
            // 
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            this.colId.OptionsColumn.AllowEdit = false;
            // 
            // colAlinanBanka
            // 
            this.colAlinanBanka.Caption = "Alınan Banka";
            this.colAlinanBanka.FieldName = "AlinanBanka";
            this.colAlinanBanka.Name = "colAlinanBanka";
            this.colAlinanBanka.OptionsColumn.AllowEdit = false;
            // 
            // colAlinanSube
            // 
            this.colAlinanSube.FieldName = "AlinanSube";
            this.colAlinanSube.Name = "colAlinanSube";
            this.colAlinanSube.OptionsColumn.AllowEdit = false;
            // 
            // colCiroCariId
            // 
            this.colCiroCariId.FieldName = "CiroCariId";
            this.colCiroCariId.Name = "colCiroCariId";
            this.colCiroCariId.OptionsColumn.AllowEdit = false;
            // 
            // frmListCek
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 534);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmListCek";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Çek Senet";
            this.Load += new System.EventHandler(this.frmListCek_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            this.gridMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.frCekBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarManager barManager2;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarEditItem rgDurum;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup2;
        private DevExpress.XtraBars.BarEditItem rgTip;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup3;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.BindingSource frCekBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colDurum;
        private DevExpress.XtraGrid.Columns.GridColumn colNumara;
        private DevExpress.XtraGrid.Columns.GridColumn colTutar;
        private DevExpress.XtraGrid.Columns.GridColumn colBanka;
        private DevExpress.XtraGrid.Columns.GridColumn colKeside;
        private DevExpress.XtraGrid.Columns.GridColumn colCariAdi;
        private DevExpress.XtraGrid.Columns.GridColumn colCiroTarih;
        private DevExpress.XtraGrid.Columns.GridColumn colVadeTarih;
        private DevExpress.XtraGrid.Columns.GridColumn colOdenen;
        private DevExpress.XtraGrid.Columns.GridColumn colDurumId;
        private DevExpress.XtraGrid.Columns.GridColumn colTipId;
        private DevExpress.XtraGrid.Columns.GridColumn colCariId;
        private DevExpress.XtraGrid.Columns.GridColumn colBankaId;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private DevExpress.XtraGrid.Columns.GridColumn colAlinanBanka;
        private DevExpress.XtraGrid.Columns.GridColumn colAlinanSube;
        private System.Windows.Forms.ContextMenuStrip gridMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem btnCiroEt;
        private System.Windows.Forms.ToolStripMenuItem btnTahsilEt;
        private System.Windows.Forms.ToolStripMenuItem btnOdemeYap;
        private System.Windows.Forms.ToolStripMenuItem btnIptalEt;
        private System.Windows.Forms.ToolStripMenuItem mnYazdir;
        private System.Windows.Forms.ToolStripMenuItem mnYerlesimiSifirla;
        private System.Windows.Forms.ToolStripMenuItem görünümAyarlarıToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnYedekle;
        private System.Windows.Forms.ToolStripMenuItem mnGeriYukle;
        private DevExpress.XtraBars.BarButtonItem btnYeni;
        private DevExpress.XtraGrid.Columns.GridColumn colKalanGun;
        private DevExpress.XtraGrid.Columns.GridColumn colCiroEdilen;
        private DevExpress.XtraGrid.Columns.GridColumn colCiroCariId;
        private DevExpress.XtraGrid.Columns.GridColumn colAlinanTarih;
        private System.Windows.Forms.ToolStripMenuItem btnPortfoyeCek;
    }
}
