namespace DalvoLin
{
    partial class frmPlasiyerDefteri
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlasiyerDefteri));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.dtpTarihMenu = new DevExpress.XtraBars.BarEditItem();
            this.dtpTarih = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.cbbPlasiyerMenu = new DevExpress.XtraBars.BarEditItem();
            this.cbbPlasiyer = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.cbbServisMenu = new DevExpress.XtraBars.BarEditItem();
            this.cbbServis = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.btnIrsaliye = new DevExpress.XtraBars.BarButtonItem();
            this.btnMiktarsizIrsaliye = new DevExpress.XtraBars.BarButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.bbtnGunOzeti = new DevExpress.XtraBars.BarButtonItem();
            this.btnKasa = new DevExpress.XtraBars.BarButtonItem();
            this.btnBilgiIrsaliye = new DevExpress.XtraBars.BarButtonItem();
            this.btnTopluFatura = new DevExpress.XtraBars.BarButtonItem();
            this.bbtnServisDefteri = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnYerlesimiSifirla = new System.Windows.Forms.ToolStripMenuItem();
            this.görünümAyarlarıToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnYedekle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGeriYukle = new System.Windows.Forms.ToolStripMenuItem();
            this.smiIrsaliyeleriSil = new System.Windows.Forms.ToolStripMenuItem();
            this.irsaliyeleştirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miktarlıToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smiMiktarliSeciliCari = new System.Windows.Forms.ToolStripMenuItem();
            this.smiMiktarliSeciliUrun = new System.Windows.Forms.ToolStripMenuItem();
            this.smiMiktarliTumu = new System.Windows.Forms.ToolStripMenuItem();
            this.miktarsızToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smiMiktarsizSeciliCari = new System.Windows.Forms.ToolStripMenuItem();
            this.smiMiktarsizSeciliUrun = new System.Windows.Forms.ToolStripMenuItem();
            this.smiMiktarsizTumu = new System.Windows.Forms.ToolStripMenuItem();
            this.frSevkiyatBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCari = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUrun = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFiyat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMiktar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTahsilat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIade = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSatisTutari = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIadeTutari = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIrsaliyeSeri = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIrsaliyeSira = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCekTahsilat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankaTahsilat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBakiye = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSiraNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKdvDurumu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBirim = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKdvOran = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKdvTutari = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colServis = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTezgahFiyat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTarih = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCariId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPlasiyerId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colServisId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUrunId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFaturaSeri = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFaturaSira = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPlasiyerAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTarih)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTarih.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbPlasiyer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbServis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            this.gridMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frSevkiyatBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.dtpTarihMenu,
            this.cbbPlasiyerMenu,
            this.cbbServisMenu,
            this.bbtnGunOzeti,
            this.btnIrsaliye,
            this.btnBilgiIrsaliye,
            this.btnMiktarsizIrsaliye,
            this.btnTopluFatura,
            this.btnKasa,
            this.bbtnServisDefteri});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 14;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.dtpTarih,
            this.repositoryItemComboBox1,
            this.repositoryItemComboBox2,
            this.cbbPlasiyer,
            this.repositoryItemLookUpEdit2,
            this.repositoryItemLookUpEdit1,
            this.cbbServis});
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.dtpTarihMenu, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.cbbPlasiyerMenu, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.cbbServisMenu, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnIrsaliye, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnMiktarsizIrsaliye, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // dtpTarihMenu
            // 
            this.dtpTarihMenu.AutoFillWidth = true;
            this.dtpTarihMenu.Caption = "Tarih";
            this.dtpTarihMenu.Edit = this.dtpTarih;
            this.dtpTarihMenu.EditWidth = 160;
            this.dtpTarihMenu.Glyph = ((System.Drawing.Image)(resources.GetObject("dtpTarihMenu.Glyph")));
            this.dtpTarihMenu.Id = 0;
            this.dtpTarihMenu.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("dtpTarihMenu.LargeGlyph")));
            this.dtpTarihMenu.Name = "dtpTarihMenu";
            this.dtpTarihMenu.EditValueChanged += new System.EventHandler(this.dtpTarihMenu_EditValueChanged);
            // 
            // dtpTarih
            // 
            this.dtpTarih.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtpTarih.AutoHeight = false;
            this.dtpTarih.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpTarih.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpTarih.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.dtpTarih.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtpTarih.EditFormat.FormatString = "dd.MM.yyyy";
            this.dtpTarih.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtpTarih.Mask.EditMask = "dd.MM.yyyy";
            this.dtpTarih.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtpTarih.Name = "dtpTarih";
            // 
            // cbbPlasiyerMenu
            // 
            this.cbbPlasiyerMenu.Caption = "Plasiyer";
            this.cbbPlasiyerMenu.Edit = this.cbbPlasiyer;
            this.cbbPlasiyerMenu.EditWidth = 200;
            this.cbbPlasiyerMenu.Glyph = ((System.Drawing.Image)(resources.GetObject("cbbPlasiyerMenu.Glyph")));
            this.cbbPlasiyerMenu.Id = 3;
            this.cbbPlasiyerMenu.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("cbbPlasiyerMenu.LargeGlyph")));
            this.cbbPlasiyerMenu.Name = "cbbPlasiyerMenu";
            this.cbbPlasiyerMenu.EditValueChanged += new System.EventHandler(this.cbbPlasiyerMenu_EditValueChanged);
            // 
            // cbbPlasiyer
            // 
            this.cbbPlasiyer.AutoHeight = false;
            this.cbbPlasiyer.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbPlasiyer.Name = "cbbPlasiyer";
            this.cbbPlasiyer.NullText = "";
            // 
            // cbbServisMenu
            // 
            this.cbbServisMenu.Caption = "Servis";
            this.cbbServisMenu.Edit = this.cbbServis;
            this.cbbServisMenu.EditWidth = 150;
            this.cbbServisMenu.Glyph = ((System.Drawing.Image)(resources.GetObject("cbbServisMenu.Glyph")));
            this.cbbServisMenu.Id = 6;
            this.cbbServisMenu.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("cbbServisMenu.LargeGlyph")));
            this.cbbServisMenu.Name = "cbbServisMenu";
            this.cbbServisMenu.EditValueChanged += new System.EventHandler(this.cbbServisMenu_EditValueChanged);
            // 
            // cbbServis
            // 
            this.cbbServis.AutoHeight = false;
            this.cbbServis.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFit;
            this.cbbServis.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbServis.Name = "cbbServis";
            this.cbbServis.NullText = "";
            // 
            // btnIrsaliye
            // 
            this.btnIrsaliye.Caption = "Miktarlı İrsaliye";
            this.btnIrsaliye.Glyph = ((System.Drawing.Image)(resources.GetObject("btnIrsaliye.Glyph")));
            this.btnIrsaliye.Id = 8;
            this.btnIrsaliye.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnIrsaliye.LargeGlyph")));
            this.btnIrsaliye.Name = "btnIrsaliye";
            this.btnIrsaliye.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnIrsaliye_ItemClick);
            // 
            // btnMiktarsizIrsaliye
            // 
            this.btnMiktarsizIrsaliye.Caption = "Miktarsız İrsaliye";
            this.btnMiktarsizIrsaliye.Glyph = ((System.Drawing.Image)(resources.GetObject("btnMiktarsizIrsaliye.Glyph")));
            this.btnMiktarsizIrsaliye.Id = 10;
            this.btnMiktarsizIrsaliye.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnMiktarsizIrsaliye.LargeGlyph")));
            this.btnMiktarsizIrsaliye.Name = "btnMiktarsizIrsaliye";
            this.btnMiktarsizIrsaliye.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMiktarsizIrsaliye_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbtnGunOzeti, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnKasa, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnBilgiIrsaliye, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnTopluFatura, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbtnServisDefteri, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // bbtnGunOzeti
            // 
            this.bbtnGunOzeti.Caption = "Gün Özeti";
            this.bbtnGunOzeti.Glyph = ((System.Drawing.Image)(resources.GetObject("bbtnGunOzeti.Glyph")));
            this.bbtnGunOzeti.Id = 7;
            this.bbtnGunOzeti.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbtnGunOzeti.LargeGlyph")));
            this.bbtnGunOzeti.Name = "bbtnGunOzeti";
            this.bbtnGunOzeti.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnGunOzeti_ItemClick);
            // 
            // btnKasa
            // 
            this.btnKasa.Caption = "Kasa";
            this.btnKasa.Glyph = ((System.Drawing.Image)(resources.GetObject("btnKasa.Glyph")));
            this.btnKasa.Id = 12;
            this.btnKasa.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnKasa.LargeGlyph")));
            this.btnKasa.Name = "btnKasa";
            this.btnKasa.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnKasa_ItemClick);
            // 
            // btnBilgiIrsaliye
            // 
            this.btnBilgiIrsaliye.Glyph = ((System.Drawing.Image)(resources.GetObject("btnBilgiIrsaliye.Glyph")));
            this.btnBilgiIrsaliye.Id = 9;
            this.btnBilgiIrsaliye.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnBilgiIrsaliye.LargeGlyph")));
            this.btnBilgiIrsaliye.Name = "btnBilgiIrsaliye";
            this.btnBilgiIrsaliye.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBilgiIrsaliye_ItemClick);
            // 
            // btnTopluFatura
            // 
            this.btnTopluFatura.Caption = "Toplu Fatura";
            this.btnTopluFatura.Glyph = ((System.Drawing.Image)(resources.GetObject("btnTopluFatura.Glyph")));
            this.btnTopluFatura.Id = 11;
            this.btnTopluFatura.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnTopluFatura.LargeGlyph")));
            this.btnTopluFatura.Name = "btnTopluFatura";
            this.btnTopluFatura.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTopluFatura_ItemClick);
            // 
            // bbtnServisDefteri
            // 
            this.bbtnServisDefteri.Caption = "Servis Defteri";
            this.bbtnServisDefteri.Glyph = ((System.Drawing.Image)(resources.GetObject("bbtnServisDefteri.Glyph")));
            this.bbtnServisDefteri.Id = 13;
            this.bbtnServisDefteri.Name = "bbtnServisDefteri";
            this.bbtnServisDefteri.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnServisDefteri_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1236, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 468);
            this.barDockControlBottom.Size = new System.Drawing.Size(1236, 27);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 444);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1236, 24);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 444);
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // repositoryItemComboBox2
            // 
            this.repositoryItemComboBox2.AutoHeight = false;
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            // 
            // repositoryItemLookUpEdit2
            // 
            this.repositoryItemLookUpEdit2.AutoHeight = false;
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
            this.repositoryItemLookUpEdit2.NullText = "";
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.NullText = "";
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.gridMenuStrip;
            this.gridControl1.DataSource = this.frSevkiyatBindingSource;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 24);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.MenuManager = this.barManager1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(1236, 444);
            this.gridControl1.TabIndex = 4;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.DoubleClick += new System.EventHandler(this.gridControl1_DoubleClick);
            // 
            // gridMenuStrip
            // 
            this.gridMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnYerlesimiSifirla,
            this.görünümAyarlarıToolStripMenuItem,
            this.smiIrsaliyeleriSil,
            this.irsaliyeleştirToolStripMenuItem});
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
            // smiIrsaliyeleriSil
            // 
            this.smiIrsaliyeleriSil.Image = global::DalvoLin.Properties.Resources.icons8_Delete_16px;
            this.smiIrsaliyeleriSil.Name = "smiIrsaliyeleriSil";
            this.smiIrsaliyeleriSil.Size = new System.Drawing.Size(168, 22);
            this.smiIrsaliyeleriSil.Text = "İrsaliyeleri Sil";
            this.smiIrsaliyeleriSil.Click += new System.EventHandler(this.smiIrsaliyeleriSil_Click);
            // 
            // irsaliyeleştirToolStripMenuItem
            // 
            this.irsaliyeleştirToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miktarlıToolStripMenuItem,
            this.miktarsızToolStripMenuItem});
            this.irsaliyeleştirToolStripMenuItem.Image = global::DalvoLin.Properties.Resources.icons8_Print_16px;
            this.irsaliyeleştirToolStripMenuItem.Name = "irsaliyeleştirToolStripMenuItem";
            this.irsaliyeleştirToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.irsaliyeleştirToolStripMenuItem.Text = "İrsaliyeleştir";
            // 
            // miktarlıToolStripMenuItem
            // 
            this.miktarlıToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.smiMiktarliSeciliCari,
            this.smiMiktarliSeciliUrun,
            this.smiMiktarliTumu});
            this.miktarlıToolStripMenuItem.Name = "miktarlıToolStripMenuItem";
            this.miktarlıToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.miktarlıToolStripMenuItem.Text = "Miktarlı";
            // 
            // smiMiktarliSeciliCari
            // 
            this.smiMiktarliSeciliCari.Name = "smiMiktarliSeciliCari";
            this.smiMiktarliSeciliCari.Size = new System.Drawing.Size(130, 22);
            this.smiMiktarliSeciliCari.Text = "Seçili Cari";
            this.smiMiktarliSeciliCari.Click += new System.EventHandler(this.smiMiktarliSeciliCari_Click);
            // 
            // smiMiktarliSeciliUrun
            // 
            this.smiMiktarliSeciliUrun.Name = "smiMiktarliSeciliUrun";
            this.smiMiktarliSeciliUrun.Size = new System.Drawing.Size(130, 22);
            this.smiMiktarliSeciliUrun.Text = "Seçili Ürün";
            this.smiMiktarliSeciliUrun.Click += new System.EventHandler(this.smiMiktarliSeciliUrun_Click);
            // 
            // smiMiktarliTumu
            // 
            this.smiMiktarliTumu.Name = "smiMiktarliTumu";
            this.smiMiktarliTumu.Size = new System.Drawing.Size(130, 22);
            this.smiMiktarliTumu.Text = "Tümü";
            this.smiMiktarliTumu.Click += new System.EventHandler(this.smiMiktarliTumu_Click);
            // 
            // miktarsızToolStripMenuItem
            // 
            this.miktarsızToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.smiMiktarsizSeciliCari,
            this.smiMiktarsizSeciliUrun,
            this.smiMiktarsizTumu});
            this.miktarsızToolStripMenuItem.Name = "miktarsızToolStripMenuItem";
            this.miktarsızToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.miktarsızToolStripMenuItem.Text = "Miktarsız";
            // 
            // smiMiktarsizSeciliCari
            // 
            this.smiMiktarsizSeciliCari.Name = "smiMiktarsizSeciliCari";
            this.smiMiktarsizSeciliCari.Size = new System.Drawing.Size(130, 22);
            this.smiMiktarsizSeciliCari.Text = "Seçili Cari";
            this.smiMiktarsizSeciliCari.Click += new System.EventHandler(this.smiMiktarsizSeciliCari_Click);
            // 
            // smiMiktarsizSeciliUrun
            // 
            this.smiMiktarsizSeciliUrun.Name = "smiMiktarsizSeciliUrun";
            this.smiMiktarsizSeciliUrun.Size = new System.Drawing.Size(130, 22);
            this.smiMiktarsizSeciliUrun.Text = "Seçili Ürün";
            this.smiMiktarsizSeciliUrun.Click += new System.EventHandler(this.smiMiktarsizSeciliUrun_Click);
            // 
            // smiMiktarsizTumu
            // 
            this.smiMiktarsizTumu.Name = "smiMiktarsizTumu";
            this.smiMiktarsizTumu.Size = new System.Drawing.Size(130, 22);
            this.smiMiktarsizTumu.Text = "Tümü";
            this.smiMiktarsizTumu.Click += new System.EventHandler(this.smiMiktarsizTumu_Click);
            // 
            // frSevkiyatBindingSource
            // 
            this.frSevkiyatBindingSource.DataSource = typeof(Lib.frSevkiyat);
            // 
            // gridView1
            // 
            this.gridView1.Appearance.FocusedCell.BackColor = System.Drawing.Color.Gold;
            this.gridView1.Appearance.FocusedCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gridView1.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Navy;
            this.gridView1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedCell.Options.UseFont = true;
            this.gridView1.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gridView1.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.Options.UseFont = true;
            this.gridView1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gridView1.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.Options.UseFont = true;
            this.gridView1.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCari,
            this.colUrun,
            this.colFiyat,
            this.colMiktar,
            this.colTahsilat,
            this.colIade,
            this.colSatisTutari,
            this.colIadeTutari,
            this.colIrsaliyeSeri,
            this.colIrsaliyeSira,
            this.colCekTahsilat,
            this.colBankaTahsilat,
            this.colBakiye,
            this.colSiraNo,
            this.colKdvDurumu,
            this.colBirim,
            this.colKdvOran,
            this.colKdvTutari,
            this.colServis,
            this.colTezgahFiyat,
            this.colTarih,
            this.colCariId,
            this.colPlasiyerId,
            this.colServisId,
            this.colUrunId,
            this.colFaturaSeri,
            this.colFaturaSira,
            this.colId,
            this.colPlasiyerAdi});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.AllowCellMerge = true;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            this.gridView1.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView1_ValidatingEditor);
            this.gridView1.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.gridView1_InvalidValueException);
            // 
            // colCari
            // 
            this.colCari.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.colCari.AppearanceCell.Options.UseBackColor = true;
            this.colCari.FieldName = "Cari";
            this.colCari.Name = "colCari";
            this.colCari.OptionsColumn.AllowEdit = false;
            this.colCari.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.colCari.Visible = true;
            this.colCari.VisibleIndex = 0;
            // 
            // colUrun
            // 
            this.colUrun.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.colUrun.AppearanceCell.Options.UseBackColor = true;
            this.colUrun.Caption = "Ürün";
            this.colUrun.FieldName = "Urun";
            this.colUrun.Name = "colUrun";
            this.colUrun.OptionsColumn.AllowEdit = false;
            this.colUrun.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colUrun.Visible = true;
            this.colUrun.VisibleIndex = 1;
            // 
            // colFiyat
            // 
            this.colFiyat.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.colFiyat.AppearanceCell.Options.UseBackColor = true;
            this.colFiyat.DisplayFormat.FormatString = "n2";
            this.colFiyat.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colFiyat.FieldName = "Fiyat";
            this.colFiyat.Name = "colFiyat";
            this.colFiyat.OptionsColumn.AllowEdit = false;
            this.colFiyat.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colFiyat.Visible = true;
            this.colFiyat.VisibleIndex = 2;
            // 
            // colMiktar
            // 
            this.colMiktar.AppearanceCell.BackColor = System.Drawing.Color.GreenYellow;
            this.colMiktar.AppearanceCell.Options.UseBackColor = true;
            this.colMiktar.DisplayFormat.FormatString = "n2";
            this.colMiktar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colMiktar.FieldName = "Miktar";
            this.colMiktar.Name = "colMiktar";
            this.colMiktar.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colMiktar.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Miktar", "{0:n2}")});
            this.colMiktar.Visible = true;
            this.colMiktar.VisibleIndex = 3;
            // 
            // colTahsilat
            // 
            this.colTahsilat.AppearanceCell.BackColor = System.Drawing.Color.PowderBlue;
            this.colTahsilat.AppearanceCell.Options.UseBackColor = true;
            this.colTahsilat.DisplayFormat.FormatString = "n2";
            this.colTahsilat.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colTahsilat.FieldName = "Tahsilat";
            this.colTahsilat.Name = "colTahsilat";
            this.colTahsilat.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colTahsilat.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Tahsilat", "{0:n2}")});
            this.colTahsilat.Visible = true;
            this.colTahsilat.VisibleIndex = 4;
            // 
            // colIade
            // 
            this.colIade.AppearanceCell.BackColor = System.Drawing.Color.Pink;
            this.colIade.AppearanceCell.Options.UseBackColor = true;
            this.colIade.Caption = "İade";
            this.colIade.DisplayFormat.FormatString = "n2";
            this.colIade.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colIade.FieldName = "Iade";
            this.colIade.Name = "colIade";
            this.colIade.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colIade.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Iade", "{0:n2}")});
            this.colIade.Visible = true;
            this.colIade.VisibleIndex = 5;
            // 
            // colSatisTutari
            // 
            this.colSatisTutari.AppearanceCell.BackColor = System.Drawing.Color.Gold;
            this.colSatisTutari.AppearanceCell.Options.UseBackColor = true;
            this.colSatisTutari.Caption = "Tutar";
            this.colSatisTutari.DisplayFormat.FormatString = "n2";
            this.colSatisTutari.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colSatisTutari.FieldName = "SatisTutari";
            this.colSatisTutari.Name = "colSatisTutari";
            this.colSatisTutari.OptionsColumn.AllowEdit = false;
            this.colSatisTutari.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colSatisTutari.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "SatisTutari", "{0:n2}")});
            this.colSatisTutari.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            this.colSatisTutari.Visible = true;
            this.colSatisTutari.VisibleIndex = 6;
            // 
            // colIadeTutari
            // 
            this.colIadeTutari.AppearanceCell.BackColor = System.Drawing.Color.LightPink;
            this.colIadeTutari.AppearanceCell.Options.UseBackColor = true;
            this.colIadeTutari.Caption = "İade Tutarı";
            this.colIadeTutari.DisplayFormat.FormatString = "n2";
            this.colIadeTutari.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colIadeTutari.FieldName = "IadeTutari";
            this.colIadeTutari.Name = "colIadeTutari";
            this.colIadeTutari.OptionsColumn.AllowEdit = false;
            this.colIadeTutari.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colIadeTutari.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "IadeTutari", "{0:n2}")});
            this.colIadeTutari.Visible = true;
            this.colIadeTutari.VisibleIndex = 7;
            // 
            // colIrsaliyeSeri
            // 
            this.colIrsaliyeSeri.AppearanceCell.BackColor = System.Drawing.Color.Khaki;
            this.colIrsaliyeSeri.AppearanceCell.Options.UseBackColor = true;
            this.colIrsaliyeSeri.Caption = "İrs Seri";
            this.colIrsaliyeSeri.FieldName = "IrsaliyeSeri";
            this.colIrsaliyeSeri.Name = "colIrsaliyeSeri";
            this.colIrsaliyeSeri.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colIrsaliyeSira
            // 
            this.colIrsaliyeSira.AppearanceCell.BackColor = System.Drawing.Color.Gold;
            this.colIrsaliyeSira.AppearanceCell.Options.UseBackColor = true;
            this.colIrsaliyeSira.Caption = "İrs No";
            this.colIrsaliyeSira.FieldName = "IrsaliyeSira";
            this.colIrsaliyeSira.Name = "colIrsaliyeSira";
            this.colIrsaliyeSira.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colCekTahsilat
            // 
            this.colCekTahsilat.Caption = "Çek Tahsilat";
            this.colCekTahsilat.DisplayFormat.FormatString = "n2";
            this.colCekTahsilat.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colCekTahsilat.FieldName = "CekTahsilat";
            this.colCekTahsilat.Name = "colCekTahsilat";
            this.colCekTahsilat.OptionsColumn.AllowEdit = false;
            this.colCekTahsilat.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colBankaTahsilat
            // 
            this.colBankaTahsilat.DisplayFormat.FormatString = "n2";
            this.colBankaTahsilat.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colBankaTahsilat.FieldName = "BankaTahsilat";
            this.colBankaTahsilat.Name = "colBankaTahsilat";
            this.colBankaTahsilat.OptionsColumn.AllowEdit = false;
            this.colBankaTahsilat.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colBakiye
            // 
            this.colBakiye.AppearanceCell.BackColor = System.Drawing.Color.Maroon;
            this.colBakiye.AppearanceCell.ForeColor = System.Drawing.Color.White;
            this.colBakiye.AppearanceCell.Options.UseBackColor = true;
            this.colBakiye.AppearanceCell.Options.UseForeColor = true;
            this.colBakiye.DisplayFormat.FormatString = "n2";
            this.colBakiye.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colBakiye.FieldName = "Bakiye";
            this.colBakiye.Name = "colBakiye";
            this.colBakiye.OptionsColumn.AllowEdit = false;
            this.colBakiye.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.colBakiye.Visible = true;
            this.colBakiye.VisibleIndex = 8;
            // 
            // colSiraNo
            // 
            this.colSiraNo.Caption = "Sıra";
            this.colSiraNo.FieldName = "SiraNo";
            this.colSiraNo.Name = "colSiraNo";
            this.colSiraNo.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colSiraNo.Visible = true;
            this.colSiraNo.VisibleIndex = 9;
            // 
            // colKdvDurumu
            // 
            this.colKdvDurumu.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.colKdvDurumu.AppearanceCell.Options.UseBackColor = true;
            this.colKdvDurumu.Caption = "Kdv";
            this.colKdvDurumu.FieldName = "KdvDurumu";
            this.colKdvDurumu.Name = "colKdvDurumu";
            this.colKdvDurumu.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colBirim
            // 
            this.colBirim.FieldName = "Birim";
            this.colBirim.Name = "colBirim";
            this.colBirim.OptionsColumn.AllowEdit = false;
            this.colBirim.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colKdvOran
            // 
            this.colKdvOran.Caption = "Kdv Oran";
            this.colKdvOran.FieldName = "KdvOran";
            this.colKdvOran.Name = "colKdvOran";
            this.colKdvOran.OptionsColumn.AllowEdit = false;
            this.colKdvOran.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colKdvTutari
            // 
            this.colKdvTutari.Caption = "Kdv Tutar";
            this.colKdvTutari.DisplayFormat.FormatString = "n2";
            this.colKdvTutari.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colKdvTutari.FieldName = "KdvTutari";
            this.colKdvTutari.Name = "colKdvTutari";
            this.colKdvTutari.OptionsColumn.AllowEdit = false;
            this.colKdvTutari.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colKdvTutari.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "KdvTutari", "{0:n2}")});
            // 
            // colServis
            // 
            this.colServis.FieldName = "Servis";
            this.colServis.Name = "colServis";
            this.colServis.OptionsColumn.AllowEdit = false;
            this.colServis.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colTezgahFiyat
            // 
            this.colTezgahFiyat.DisplayFormat.FormatString = "n2";
            this.colTezgahFiyat.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colTezgahFiyat.FieldName = "TezgahFiyat";
            this.colTezgahFiyat.Name = "colTezgahFiyat";
            this.colTezgahFiyat.OptionsColumn.AllowEdit = false;
            this.colTezgahFiyat.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colTarih
            // 
            this.colTarih.FieldName = "Tarih";
            this.colTarih.Name = "colTarih";
            this.colTarih.OptionsColumn.AllowEdit = false;
            this.colTarih.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colCariId
            // 
            this.colCariId.FieldName = "CariId";
            this.colCariId.Name = "colCariId";
            this.colCariId.OptionsColumn.AllowEdit = false;
            this.colCariId.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            // 
            // colPlasiyerId
            // 
            this.colPlasiyerId.FieldName = "PlasiyerId";
            this.colPlasiyerId.Name = "colPlasiyerId";
            this.colPlasiyerId.OptionsColumn.AllowEdit = false;
            this.colPlasiyerId.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colServisId
            // 
            this.colServisId.FieldName = "ServisId";
            this.colServisId.Name = "colServisId";
            this.colServisId.OptionsColumn.AllowEdit = false;
            this.colServisId.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colUrunId
            // 
            this.colUrunId.FieldName = "UrunId";
            this.colUrunId.Name = "colUrunId";
            this.colUrunId.OptionsColumn.AllowEdit = false;
            this.colUrunId.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colFaturaSeri
            // 
            this.colFaturaSeri.AppearanceCell.BackColor = System.Drawing.Color.Lavender;
            this.colFaturaSeri.AppearanceCell.Options.UseBackColor = true;
            this.colFaturaSeri.Caption = "Fat Seri";
            this.colFaturaSeri.FieldName = "FaturaSeri";
            this.colFaturaSeri.Name = "colFaturaSeri";
            this.colFaturaSeri.OptionsColumn.AllowEdit = false;
            this.colFaturaSeri.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colFaturaSira
            // 
            this.colFaturaSira.AppearanceCell.BackColor = System.Drawing.Color.LightCyan;
            this.colFaturaSira.AppearanceCell.Options.UseBackColor = true;
            this.colFaturaSira.Caption = "Fat No";
            this.colFaturaSira.FieldName = "FaturaSira";
            this.colFaturaSira.Name = "colFaturaSira";
            this.colFaturaSira.OptionsColumn.AllowEdit = false;
            this.colFaturaSira.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colId
            // 
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            this.colId.OptionsColumn.AllowEdit = false;
            this.colId.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colPlasiyerAdi
            // 
            this.colPlasiyerAdi.Caption = "Plasiyer";
            this.colPlasiyerAdi.FieldName = "PlasiyerAdi";
            this.colPlasiyerAdi.Name = "colPlasiyerAdi";
            this.colPlasiyerAdi.OptionsColumn.AllowEdit = false;
            this.colPlasiyerAdi.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // frmPlasiyerDefteri
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1236, 495);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPlasiyerDefteri";
            this.Text = "Plasiyer Defteri";
            this.Load += new System.EventHandler(this.frmPlasiyerDefteri_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTarih.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTarih)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbPlasiyer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbServis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            this.gridMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.frSevkiyatBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarEditItem dtpTarihMenu;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit dtpTarih;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraBars.BarEditItem cbbPlasiyerMenu;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit cbbPlasiyer;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraBars.BarEditItem cbbServisMenu;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit cbbServis;
        private DevExpress.XtraGrid.Columns.GridColumn colCari;
        private DevExpress.XtraGrid.Columns.GridColumn colUrun;
        private DevExpress.XtraGrid.Columns.GridColumn colFiyat;
        private DevExpress.XtraGrid.Columns.GridColumn colMiktar;
        private DevExpress.XtraGrid.Columns.GridColumn colTahsilat;
        private DevExpress.XtraGrid.Columns.GridColumn colIade;
        private DevExpress.XtraGrid.Columns.GridColumn colSatisTutari;
        private DevExpress.XtraGrid.Columns.GridColumn colIadeTutari;
        private DevExpress.XtraGrid.Columns.GridColumn colIrsaliyeSeri;
        private DevExpress.XtraGrid.Columns.GridColumn colIrsaliyeSira;
        private DevExpress.XtraGrid.Columns.GridColumn colBakiye;
        private DevExpress.XtraGrid.Columns.GridColumn colSiraNo;
        private DevExpress.XtraGrid.Columns.GridColumn colBirim;
        private DevExpress.XtraGrid.Columns.GridColumn colKdvOran;
        private DevExpress.XtraGrid.Columns.GridColumn colKdvTutari;
        private DevExpress.XtraGrid.Columns.GridColumn colServis;
        private DevExpress.XtraGrid.Columns.GridColumn colTezgahFiyat;
        private DevExpress.XtraGrid.Columns.GridColumn colTarih;
        private DevExpress.XtraGrid.Columns.GridColumn colCariId;
        private DevExpress.XtraGrid.Columns.GridColumn colPlasiyerId;
        private DevExpress.XtraGrid.Columns.GridColumn colServisId;
        private DevExpress.XtraGrid.Columns.GridColumn colUrunId;
        private DevExpress.XtraGrid.Columns.GridColumn colFaturaSeri;
        private DevExpress.XtraGrid.Columns.GridColumn colFaturaSira;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private System.Windows.Forms.ContextMenuStrip gridMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnYerlesimiSifirla;
        private System.Windows.Forms.ToolStripMenuItem görünümAyarlarıToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnYedekle;
        private System.Windows.Forms.ToolStripMenuItem mnGeriYukle;
        private DevExpress.XtraGrid.Columns.GridColumn colCekTahsilat;
        private DevExpress.XtraGrid.Columns.GridColumn colBankaTahsilat;
        private DevExpress.XtraGrid.Columns.GridColumn colKdvDurumu;
        private System.Windows.Forms.BindingSource frSevkiyatBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colPlasiyerAdi;
        private DevExpress.XtraBars.BarButtonItem bbtnGunOzeti;
        private DevExpress.XtraBars.BarButtonItem btnIrsaliye;
        private DevExpress.XtraBars.BarButtonItem btnBilgiIrsaliye;
        private DevExpress.XtraBars.BarButtonItem btnMiktarsizIrsaliye;
        private System.Windows.Forms.ToolStripMenuItem smiIrsaliyeleriSil;
        private System.Windows.Forms.ToolStripMenuItem irsaliyeleştirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miktarlıToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smiMiktarliSeciliCari;
        private System.Windows.Forms.ToolStripMenuItem smiMiktarliSeciliUrun;
        private System.Windows.Forms.ToolStripMenuItem smiMiktarliTumu;
        private System.Windows.Forms.ToolStripMenuItem miktarsızToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smiMiktarsizSeciliCari;
        private System.Windows.Forms.ToolStripMenuItem smiMiktarsizSeciliUrun;
        private System.Windows.Forms.ToolStripMenuItem smiMiktarsizTumu;
        private DevExpress.XtraBars.BarButtonItem btnTopluFatura;
        private DevExpress.XtraBars.BarButtonItem btnKasa;
        private DevExpress.XtraBars.BarButtonItem bbtnServisDefteri;
    }
}
