namespace DalvoLin
{
    partial class frmFaturaIrsaliye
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFaturaIrsaliye));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.pnlFaturaBaslik = new System.Windows.Forms.Panel();
            this.cbbDepo = new DevExpress.XtraEditors.LookUpEdit();
            this.lyEkle = new DevExpress.XtraLayout.LayoutControl();
            this.txtParca = new DevExpress.XtraEditors.TextEdit();
            this.txtMiktar = new DevExpress.XtraEditors.TextEdit();
            this.txtTutar = new DevExpress.XtraEditors.TextEdit();
            this.txtFiyat = new DevExpress.XtraEditors.TextEdit();
            this.cbbBirim = new DevExpress.XtraEditors.LookUpEdit();
            this.cbbUrun = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.label8 = new System.Windows.Forms.Label();
            this.dtpVadeTarihi = new DevExpress.XtraEditors.DateEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dtpTarih = new DevExpress.XtraEditors.DateEdit();
            this.txtSiraNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSeriNo = new System.Windows.Forms.TextBox();
            this.chbKdvDahil = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAciklama = new System.Windows.Forms.TextBox();
            this.lyCariNot = new DevExpress.XtraLayout.LayoutControl();
            this.cbbCari = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.rgGirisCikis = new DevExpress.XtraEditors.RadioGroup();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.pnlOdeme = new System.Windows.Forms.Panel();
            this.cbbOdeme = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.chbEFatura = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtBarkod = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBakiye = new DevExpress.XtraEditors.TextEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnListFatura = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.pnlButonBack = new System.Windows.Forms.Panel();
            this.btnKaydet = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnYerlesimiSifirla = new System.Windows.Forms.ToolStripMenuItem();
            this.görünümAyarlarıToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnYedekle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGeriYukle = new System.Windows.Forms.ToolStripMenuItem();
            this.frFaturaDetayBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUrunAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBirim = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMiktar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFiyat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToplam = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKdvliTutar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKdvDahil = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsk1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsk1Tutari = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsk1liTutar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsk2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsk2Tutari = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsk2liTutar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsk3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsk3Tutari = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsk3liTutar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTutar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAciklama = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFaturaId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUrunId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBirimId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDepoId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRafId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSil = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colKdvTutari = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParca = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKdvOran = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlFaturaBaslik.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbDepo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyEkle)).BeginInit();
            this.lyEkle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtParca.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMiktar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTutar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFiyat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbBirim.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbUrun.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpVadeTarihi.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpVadeTarihi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTarih.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTarih.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyCariNot)).BeginInit();
            this.lyCariNot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbCari.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgGirisCikis.Properties)).BeginInit();
            this.pnlFooter.SuspendLayout();
            this.pnlOdeme.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBakiye.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlButonBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            this.gridMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frFaturaDetayBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFaturaBaslik
            // 
            this.pnlFaturaBaslik.BackColor = System.Drawing.Color.FromArgb(38, 53, 71);
            this.pnlFaturaBaslik.Controls.Add(this.cbbDepo);
            this.pnlFaturaBaslik.Controls.Add(this.label8);
            this.pnlFaturaBaslik.Controls.Add(this.dtpVadeTarihi);
            this.pnlFaturaBaslik.Controls.Add(this.label5);
            this.pnlFaturaBaslik.Controls.Add(this.label6);
            this.pnlFaturaBaslik.Controls.Add(this.dtpTarih);
            this.pnlFaturaBaslik.Controls.Add(this.txtSiraNo);
            this.pnlFaturaBaslik.Controls.Add(this.label4);
            this.pnlFaturaBaslik.Controls.Add(this.txtSeriNo);
            this.pnlFaturaBaslik.Controls.Add(this.chbKdvDahil);
            this.pnlFaturaBaslik.Controls.Add(this.label3);
            this.pnlFaturaBaslik.Controls.Add(this.txtAciklama);
            this.pnlFaturaBaslik.Controls.Add(this.lyCariNot);
            this.pnlFaturaBaslik.Controls.Add(this.lyEkle);
            this.pnlFaturaBaslik.Controls.Add(this.rgGirisCikis);
            this.pnlFaturaBaslik.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFaturaBaslik.Location = new System.Drawing.Point(0, 0);
            this.pnlFaturaBaslik.Name = "pnlFaturaBaslik";
            this.pnlFaturaBaslik.Size = new System.Drawing.Size(1082, 100);
            this.pnlFaturaBaslik.TabIndex = 102;
            this.pnlFaturaBaslik.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlFaturaBaslik_Paint);
            // 
            // cbbDepo
            // 
            this.cbbDepo.EditValue = "0";
            this.cbbDepo.Location = new System.Drawing.Point(121, 9);
            this.cbbDepo.Name = "cbbDepo";
            this.cbbDepo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbDepo.Properties.NullText = "";
            this.cbbDepo.Properties.ShowHeader = false;
            this.cbbDepo.Size = new System.Drawing.Size(149, 20);
            this.cbbDepo.StyleController = this.lyEkle;
            this.cbbDepo.TabIndex = 1014;
            // 
            // lyEkle
            // 
            this.lyEkle.BackColor = System.Drawing.Color.FromArgb(38, 53, 71);
            this.lyEkle.Controls.Add(this.txtParca);
            this.lyEkle.Controls.Add(this.txtMiktar);
            this.lyEkle.Controls.Add(this.txtTutar);
            this.lyEkle.Controls.Add(this.txtFiyat);
            this.lyEkle.Controls.Add(this.cbbBirim);
            this.lyEkle.Controls.Add(this.cbbUrun);
            this.lyEkle.ForeColor = System.Drawing.Color.Black;
            this.lyEkle.Location = new System.Drawing.Point(7, 55);
            this.lyEkle.Name = "lyEkle";
            this.lyEkle.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(65, 277, 250, 350);
            this.lyEkle.Root = this.layoutControlGroup5;
            this.lyEkle.Size = new System.Drawing.Size(521, 48);
            this.lyEkle.TabIndex = 119;
            this.lyEkle.Text = "layoutControl1";
            // 
            // txtParca
            // 
            this.txtParca.EditValue = "0";
            this.txtParca.Location = new System.Drawing.Point(325, 20);
            this.txtParca.Name = "txtParca";
            this.txtParca.Size = new System.Drawing.Size(50, 20);
            this.txtParca.StyleController = this.lyEkle;
            this.txtParca.TabIndex = 1002;
            // 
            // txtMiktar
            // 
            this.txtMiktar.EditValue = "0";
            this.txtMiktar.Location = new System.Drawing.Point(257, 20);
            this.txtMiktar.Name = "txtMiktar";
            this.txtMiktar.Size = new System.Drawing.Size(64, 20);
            this.txtMiktar.StyleController = this.lyEkle;
            this.txtMiktar.TabIndex = 1001;
            this.txtMiktar.EditValueChanged += new System.EventHandler(this.txtMiktar_EditValueChanged_1);
            // 
            // txtTutar
            // 
            this.txtTutar.EditValue = "0";
            this.txtTutar.Location = new System.Drawing.Point(440, 20);
            this.txtTutar.Name = "txtTutar";
            this.txtTutar.Properties.ReadOnly = true;
            this.txtTutar.Size = new System.Drawing.Size(77, 20);
            this.txtTutar.StyleController = this.lyEkle;
            this.txtTutar.TabIndex = 118;
            // 
            // txtFiyat
            // 
            this.txtFiyat.EditValue = "0";
            this.txtFiyat.Location = new System.Drawing.Point(379, 20);
            this.txtFiyat.Name = "txtFiyat";
            this.txtFiyat.Size = new System.Drawing.Size(57, 20);
            this.txtFiyat.StyleController = this.lyEkle;
            this.txtFiyat.TabIndex = 12;
            this.txtFiyat.EditValueChanged += new System.EventHandler(this.txtFiyat_EditValueChanged);
            // 
            // cbbBirim
            // 
            this.cbbBirim.EditValue = "";
            this.cbbBirim.Location = new System.Drawing.Point(188, 20);
            this.cbbBirim.Name = "cbbBirim";
            this.cbbBirim.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbBirim.Properties.NullText = "";
            this.cbbBirim.Properties.ShowHeader = false;
            this.cbbBirim.Size = new System.Drawing.Size(65, 20);
            this.cbbBirim.StyleController = this.lyEkle;
            this.cbbBirim.TabIndex = 10;
            this.cbbBirim.EditValueChanged += new System.EventHandler(this.cbbBirim_EditValueChanged);
            // 
            // cbbUrun
            // 
            this.cbbUrun.EditValue = "0";
            this.cbbUrun.Location = new System.Drawing.Point(7, 20);
            this.cbbUrun.Name = "cbbUrun";
            this.cbbUrun.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbUrun.Properties.NullText = "";
            this.cbbUrun.Properties.ShowHeader = false;
            this.cbbUrun.Size = new System.Drawing.Size(177, 20);
            this.cbbUrun.StyleController = this.lyEkle;
            this.cbbUrun.TabIndex = 9;
            this.cbbUrun.EditValueChanged += new System.EventHandler(this.cbbUrun_EditValueChanged);
            this.cbbUrun.DoubleClick += new System.EventHandler(this.cbbUrun_DoubleClick);
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup5.GroupBordersVisible = false;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem15,
            this.layoutControlItem16,
            this.layoutControlItem5,
            this.layoutControlItem4});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup5.Name = "Root";
            this.layoutControlGroup5.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 2, 2);
            this.layoutControlGroup5.Size = new System.Drawing.Size(521, 48);
            this.layoutControlGroup5.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.AppearanceItemCaption.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.layoutControlItem12.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlItem12.Control = this.cbbUrun;
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(181, 44);
            this.layoutControlItem12.Text = "Ürün";
            this.layoutControlItem12.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(29, 13);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.AppearanceItemCaption.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.layoutControlItem13.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlItem13.Control = this.cbbBirim;
            this.layoutControlItem13.Location = new System.Drawing.Point(181, 0);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(69, 44);
            this.layoutControlItem13.Text = "Birim";
            this.layoutControlItem13.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem13.TextSize = new System.Drawing.Size(29, 13);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.AppearanceItemCaption.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.layoutControlItem15.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlItem15.Control = this.txtFiyat;
            this.layoutControlItem15.Location = new System.Drawing.Point(372, 0);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(61, 44);
            this.layoutControlItem15.Text = "Fiyat";
            this.layoutControlItem15.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem15.TextSize = new System.Drawing.Size(29, 13);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.AppearanceItemCaption.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.layoutControlItem16.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlItem16.Control = this.txtTutar;
            this.layoutControlItem16.Location = new System.Drawing.Point(433, 0);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(81, 44);
            this.layoutControlItem16.Text = "Tutar";
            this.layoutControlItem16.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem16.TextSize = new System.Drawing.Size(29, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.AppearanceItemCaption.ForeColor = System.Drawing.Color.White;
            this.layoutControlItem5.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlItem5.Control = this.txtMiktar;
            this.layoutControlItem5.Location = new System.Drawing.Point(250, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(68, 44);
            this.layoutControlItem5.Text = "Miktar";
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(29, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.AppearanceItemCaption.ForeColor = System.Drawing.Color.White;
            this.layoutControlItem4.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlItem4.Control = this.txtParca;
            this.layoutControlItem4.Location = new System.Drawing.Point(318, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(54, 44);
            this.layoutControlItem4.Text = "Parça";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(29, 13);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(577, 12);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(61, 13);
            this.label8.TabIndex = 1013;
            this.label8.Text = "Vade Tarihi";
            // 
            // dtpVadeTarihi
            // 
            this.dtpVadeTarihi.EditValue = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpVadeTarihi.Location = new System.Drawing.Point(644, 8);
            this.dtpVadeTarihi.Name = "dtpVadeTarihi";
            this.dtpVadeTarihi.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpVadeTarihi.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpVadeTarihi.Properties.DisplayFormat.FormatString = "";
            this.dtpVadeTarihi.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtpVadeTarihi.Properties.EditFormat.FormatString = "";
            this.dtpVadeTarihi.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtpVadeTarihi.Properties.Mask.EditMask = "dd.MM.yyyy";
            this.dtpVadeTarihi.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtpVadeTarihi.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtpVadeTarihi.Properties.MaxValue = new System.DateTime(2035, 2, 7, 0, 0, 0, 0);
            this.dtpVadeTarihi.Properties.MinValue = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpVadeTarihi.Size = new System.Drawing.Size(82, 20);
            this.dtpVadeTarihi.TabIndex = 1012;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(418, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 13);
            this.label5.TabIndex = 1011;
            this.label5.Text = "Sıra";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(293, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(31, 13);
            this.label6.TabIndex = 1010;
            this.label6.Text = "Tarih";
            // 
            // dtpTarih
            // 
            this.dtpTarih.EditValue = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpTarih.Location = new System.Drawing.Point(330, 11);
            this.dtpTarih.Name = "dtpTarih";
            this.dtpTarih.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpTarih.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpTarih.Properties.DisplayFormat.FormatString = "";
            this.dtpTarih.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtpTarih.Properties.EditFormat.FormatString = "";
            this.dtpTarih.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtpTarih.Properties.Mask.EditMask = "dd.MM.yyyy";
            this.dtpTarih.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtpTarih.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtpTarih.Properties.MaxValue = new System.DateTime(2035, 2, 7, 0, 0, 0, 0);
            this.dtpTarih.Properties.MinValue = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpTarih.Size = new System.Drawing.Size(82, 20);
            this.dtpTarih.TabIndex = 1009;
            // 
            // txtSiraNo
            // 
            this.txtSiraNo.Location = new System.Drawing.Point(445, 35);
            this.txtSiraNo.Name = "txtSiraNo";
            this.txtSiraNo.Size = new System.Drawing.Size(120, 20);
            this.txtSiraNo.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(418, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 13);
            this.label4.TabIndex = 1005;
            this.label4.Text = "Seri";
            // 
            // txtSeriNo
            // 
            this.txtSeriNo.Location = new System.Drawing.Point(445, 10);
            this.txtSeriNo.Name = "txtSeriNo";
            this.txtSeriNo.Size = new System.Drawing.Size(51, 20);
            this.txtSeriNo.TabIndex = 2;
            // 
            // chbKdvDahil
            // 
            this.chbKdvDahil.AutoSize = true;
            this.chbKdvDahil.ForeColor = System.Drawing.Color.White;
            this.chbKdvDahil.Location = new System.Drawing.Point(502, 10);
            this.chbKdvDahil.Name = "chbKdvDahil";
            this.chbKdvDahil.Size = new System.Drawing.Size(72, 17);
            this.chbKdvDahil.TabIndex = 0;
            this.chbKdvDahil.Text = "Kdv Dahil";
            this.chbKdvDahil.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(577, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 1002;
            this.label3.Text = "Açıklama";
            // 
            // txtAciklama
            // 
            this.txtAciklama.Location = new System.Drawing.Point(580, 51);
            this.txtAciklama.Multiline = true;
            this.txtAciklama.Name = "txtAciklama";
            this.txtAciklama.Size = new System.Drawing.Size(181, 46);
            this.txtAciklama.TabIndex = 4;
            // 
            // lyCariNot
            // 
            this.lyCariNot.Controls.Add(this.cbbCari);
            this.lyCariNot.Location = new System.Drawing.Point(12, 33);
            this.lyCariNot.Name = "lyCariNot";
            this.lyCariNot.Root = this.layoutControlGroup4;
            this.lyCariNot.Size = new System.Drawing.Size(401, 25);
            this.lyCariNot.TabIndex = 117;
            this.lyCariNot.Text = "layoutControl2";
            // 
            // cbbCari
            // 
            this.cbbCari.EditValue = "";
            this.cbbCari.Location = new System.Drawing.Point(24, 2);
            this.cbbCari.Name = "cbbCari";
            this.cbbCari.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbCari.Properties.NullText = "";
            this.cbbCari.Properties.ShowHeader = false;
            this.cbbCari.Size = new System.Drawing.Size(375, 20);
            this.cbbCari.StyleController = this.lyCariNot;
            this.cbbCari.TabIndex = 4;
            this.cbbCari.EditValueChanged += new System.EventHandler(this.cbbCari_EditValueChanged);
            this.cbbCari.DoubleClick += new System.EventHandler(this.cbbCari_DoubleClick);
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup4.GroupBordersVisible = false;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem10});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup4.Name = "Root";
            this.layoutControlGroup4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup4.Size = new System.Drawing.Size(401, 25);
            this.layoutControlGroup4.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.AppearanceItemCaption.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.layoutControlItem10.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlItem10.Control = this.cbbCari;
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(401, 25);
            this.layoutControlItem10.Text = "Cari";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(19, 13);
            // 
            // rgGirisCikis
            // 
            this.rgGirisCikis.Location = new System.Drawing.Point(12, 9);
            this.rgGirisCikis.Name = "rgGirisCikis";
            this.rgGirisCikis.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rgGirisCikis.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.rgGirisCikis.Properties.Appearance.Options.UseBackColor = true;
            this.rgGirisCikis.Properties.Appearance.Options.UseFont = true;
            this.rgGirisCikis.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Alış"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Satış")});
            this.rgGirisCikis.Size = new System.Drawing.Size(94, 18);
            this.rgGirisCikis.TabIndex = 111;
            this.rgGirisCikis.SelectedIndexChanged += new System.EventHandler(this.rgGirisCikis_SelectedIndexChanged);
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(238, 177, 79);
            this.pnlFooter.Controls.Add(this.pnlOdeme);
            this.pnlFooter.Controls.Add(this.panel4);
            this.pnlFooter.Controls.Add(this.panel3);
            this.pnlFooter.Controls.Add(this.panel2);
            this.pnlFooter.Controls.Add(this.panel1);
            this.pnlFooter.Controls.Add(this.pnlButonBack);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 352);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1082, 32);
            this.pnlFooter.TabIndex = 103;
            // 
            // pnlOdeme
            // 
            this.pnlOdeme.Controls.Add(this.cbbOdeme);
            this.pnlOdeme.Controls.Add(this.label7);
            this.pnlOdeme.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlOdeme.Location = new System.Drawing.Point(464, 0);
            this.pnlOdeme.Name = "pnlOdeme";
            this.pnlOdeme.Padding = new System.Windows.Forms.Padding(5);
            this.pnlOdeme.Size = new System.Drawing.Size(224, 32);
            this.pnlOdeme.TabIndex = 126;
            this.pnlOdeme.Visible = false;
            // 
            // cbbOdeme
            // 
            this.cbbOdeme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbOdeme.FormattingEnabled = true;
            this.cbbOdeme.Location = new System.Drawing.Point(55, 6);
            this.cbbOdeme.Name = "cbbOdeme";
            this.cbbOdeme.Size = new System.Drawing.Size(161, 21);
            this.cbbOdeme.TabIndex = 121;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 13);
            this.label7.TabIndex = 120;
            this.label7.Text = "Ödeme";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.chbEFatura);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(898, 0);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(5);
            this.panel4.Size = new System.Drawing.Size(84, 32);
            this.panel4.TabIndex = 125;
            // 
            // chbEFatura
            // 
            this.chbEFatura.AutoSize = true;
            this.chbEFatura.Location = new System.Drawing.Point(8, 11);
            this.chbEFatura.Name = "chbEFatura";
            this.chbEFatura.Size = new System.Drawing.Size(66, 17);
            this.chbEFatura.TabIndex = 120;
            this.chbEFatura.Text = "E-Fatura";
            this.chbEFatura.UseVisualStyleBackColor = true;
            this.chbEFatura.CheckedChanged += new System.EventHandler(this.chbEFatura_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.txtBarkod);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(247, 0);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(5);
            this.panel3.Size = new System.Drawing.Size(217, 32);
            this.panel3.TabIndex = 124;
            // 
            // txtBarkod
            // 
            this.txtBarkod.Location = new System.Drawing.Point(52, 6);
            this.txtBarkod.Name = "txtBarkod";
            this.txtBarkod.Size = new System.Drawing.Size(157, 20);
            this.txtBarkod.TabIndex = 120;
            this.txtBarkod.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarkod_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 119;
            this.label2.Text = "Barkod";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.txtBakiye);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(104, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(143, 32);
            this.panel2.TabIndex = 123;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 13);
            this.label1.TabIndex = 119;
            this.label1.Text = "Bakiye";
            // 
            // txtBakiye
            // 
            this.txtBakiye.EditValue = "0";
            this.txtBakiye.Location = new System.Drawing.Point(53, 6);
            this.txtBakiye.Name = "txtBakiye";
            this.txtBakiye.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtBakiye.Properties.ReadOnly = true;
            this.txtBakiye.Size = new System.Drawing.Size(77, 20);
            this.txtBakiye.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnListFatura);
            this.panel1.Controls.Add(this.simpleButton1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(104, 32);
            this.panel1.TabIndex = 121;
            // 
            // btnListFatura
            // 
            this.btnListFatura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnListFatura.Image = ((System.Drawing.Image)(resources.GetObject("btnListFatura.Image")));
            this.btnListFatura.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnListFatura.Location = new System.Drawing.Point(5, 5);
            this.btnListFatura.Name = "btnListFatura";
            this.btnListFatura.Size = new System.Drawing.Size(94, 22);
            this.btnListFatura.TabIndex = 118;
            this.btnListFatura.Text = "Fatura Listesi";
            this.btnListFatura.Click += new System.EventHandler(this.btnListFatura_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.simpleButton1.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton1.Image")));
            this.simpleButton1.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.simpleButton1.Location = new System.Drawing.Point(5, 5);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(94, 22);
            this.simpleButton1.TabIndex = 117;
            this.simpleButton1.Text = "Fatura Listesi";
            // 
            // pnlButonBack
            // 
            this.pnlButonBack.Controls.Add(this.btnKaydet);
            this.pnlButonBack.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButonBack.Location = new System.Drawing.Point(982, 0);
            this.pnlButonBack.Name = "pnlButonBack";
            this.pnlButonBack.Padding = new System.Windows.Forms.Padding(5);
            this.pnlButonBack.Size = new System.Drawing.Size(100, 32);
            this.pnlButonBack.TabIndex = 118;
            // 
            // btnKaydet
            // 
            this.btnKaydet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnKaydet.Image = ((System.Drawing.Image)(resources.GetObject("btnKaydet.Image")));
            this.btnKaydet.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnKaydet.Location = new System.Drawing.Point(5, 5);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new System.Drawing.Size(90, 22);
            this.btnKaydet.TabIndex = 117;
            this.btnKaydet.Text = "Kaydet F10";
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.gridMenuStrip;
            this.gridControl1.DataSource = this.frFaturaDetayBindingSource;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 100);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1});
            this.gridControl1.Size = new System.Drawing.Size(1082, 252);
            this.gridControl1.TabIndex = 105;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridMenuStrip
            // 
            this.gridMenuStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.gridMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnYerlesimiSifirla,
            this.görünümAyarlarıToolStripMenuItem});
            this.gridMenuStrip.Name = "contextMenuStrip1";
            this.gridMenuStrip.Size = new System.Drawing.Size(177, 64);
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
            // frFaturaDetayBindingSource
            // 
            this.frFaturaDetayBindingSource.DataSource = typeof(Lib.frFaturaDetay);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUrunAdi,
            this.colBirim,
            this.colMiktar,
            this.colFiyat,
            this.colToplam,
            this.colKdvliTutar,
            this.colKdvDahil,
            this.colIsk1,
            this.colIsk1Tutari,
            this.colIsk1liTutar,
            this.colIsk2,
            this.colIsk2Tutari,
            this.colIsk2liTutar,
            this.colIsk3,
            this.colIsk3Tutari,
            this.colIsk3liTutar,
            this.colTutar,
            this.colAciklama,
            this.colFaturaId,
            this.colUrunId,
            this.colBirimId,
            this.colDepoId,
            this.colRafId,
            this.colId,
            this.colSil,
            this.colKdvTutari,
            this.colParca,
            this.colKdvOran});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            // 
            // colUrunAdi
            // 
            this.colUrunAdi.Caption = "Ürün";
            this.colUrunAdi.FieldName = "UrunAdi";
            this.colUrunAdi.Name = "colUrunAdi";
            this.colUrunAdi.OptionsColumn.AllowEdit = false;
            this.colUrunAdi.Visible = true;
            this.colUrunAdi.VisibleIndex = 0;
            // 
            // colBirim
            // 
            this.colBirim.FieldName = "Birim";
            this.colBirim.Name = "colBirim";
            this.colBirim.OptionsColumn.AllowEdit = false;
            this.colBirim.Visible = true;
            this.colBirim.VisibleIndex = 1;
            // 
            // colMiktar
            // 
            this.colMiktar.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.colMiktar.AppearanceCell.Options.UseBackColor = true;
            this.colMiktar.DisplayFormat.FormatString = "n3";
            this.colMiktar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colMiktar.FieldName = "Miktar";
            this.colMiktar.Name = "colMiktar";
            this.colMiktar.Visible = true;
            this.colMiktar.VisibleIndex = 2;
            // 
            // colFiyat
            // 
            this.colFiyat.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.colFiyat.AppearanceCell.Options.UseBackColor = true;
            this.colFiyat.DisplayFormat.FormatString = "n5";
            this.colFiyat.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colFiyat.FieldName = "Fiyat";
            this.colFiyat.Name = "colFiyat";
            this.colFiyat.Visible = true;
            this.colFiyat.VisibleIndex = 3;
            // 
            // colToplam
            // 
            this.colToplam.DisplayFormat.FormatString = "n5";
            this.colToplam.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colToplam.FieldName = "Toplam";
            this.colToplam.Name = "colToplam";
            this.colToplam.OptionsColumn.AllowEdit = false;
            this.colToplam.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Toplam", "{0:n5}")});
            this.colToplam.Visible = true;
            this.colToplam.VisibleIndex = 4;
            // 
            // colKdvliTutar
            // 
            this.colKdvliTutar.DisplayFormat.FormatString = "n5";
            this.colKdvliTutar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colKdvliTutar.FieldName = "KdvliTutar";
            this.colKdvliTutar.Name = "colKdvliTutar";
            this.colKdvliTutar.OptionsColumn.AllowEdit = false;
            this.colKdvliTutar.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "KdvliTutar", "{0:n5}")});
            this.colKdvliTutar.Visible = true;
            this.colKdvliTutar.VisibleIndex = 5;
            // 
            // colKdvDahil
            // 
            this.colKdvDahil.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.colKdvDahil.AppearanceCell.Options.UseBackColor = true;
            this.colKdvDahil.FieldName = "KdvDahil";
            this.colKdvDahil.Name = "colKdvDahil";
            this.colKdvDahil.OptionsColumn.AllowEdit = false;
            // 
            // colIsk1
            // 
            this.colIsk1.Caption = "İskonto";
            this.colIsk1.FieldName = "Isk1";
            this.colIsk1.Name = "colIsk1";
            // 
            // colIsk1Tutari
            // 
            this.colIsk1Tutari.Caption = "İsk1 tutarı";
            this.colIsk1Tutari.FieldName = "Isk1Tutari";
            this.colIsk1Tutari.Name = "colIsk1Tutari";
            this.colIsk1Tutari.OptionsColumn.AllowEdit = false;
            this.colIsk1Tutari.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Isk1Tutari", "{0:n5}")});
            // 
            // colIsk1liTutar
            // 
            this.colIsk1liTutar.Caption = "İsk1li Tutar";
            this.colIsk1liTutar.FieldName = "Isk1liTutar";
            this.colIsk1liTutar.Name = "colIsk1liTutar";
            this.colIsk1liTutar.OptionsColumn.AllowEdit = false;
            this.colIsk1liTutar.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Isk1liTutar", "{0:n5}")});
            // 
            // colIsk2
            // 
            this.colIsk2.Caption = "İsk2";
            this.colIsk2.FieldName = "Isk2";
            this.colIsk2.Name = "colIsk2";
            // 
            // colIsk2Tutari
            // 
            this.colIsk2Tutari.Caption = "İsk2 Tutarı";
            this.colIsk2Tutari.FieldName = "Isk2Tutari";
            this.colIsk2Tutari.Name = "colIsk2Tutari";
            this.colIsk2Tutari.OptionsColumn.AllowEdit = false;
            this.colIsk2Tutari.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Isk2Tutari", "{0:n5}")});
            // 
            // colIsk2liTutar
            // 
            this.colIsk2liTutar.Caption = "İsk2li tutar";
            this.colIsk2liTutar.FieldName = "Isk2liTutar";
            this.colIsk2liTutar.Name = "colIsk2liTutar";
            this.colIsk2liTutar.OptionsColumn.AllowEdit = false;
            this.colIsk2liTutar.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Isk2liTutar", "{0:n5}")});
            // 
            // colIsk3
            // 
            this.colIsk3.Caption = "İsk3";
            this.colIsk3.FieldName = "Isk3";
            this.colIsk3.Name = "colIsk3";
            // 
            // colIsk3Tutari
            // 
            this.colIsk3Tutari.Caption = "İsk3 Tutarı";
            this.colIsk3Tutari.FieldName = "Isk3Tutari";
            this.colIsk3Tutari.Name = "colIsk3Tutari";
            this.colIsk3Tutari.OptionsColumn.AllowEdit = false;
            this.colIsk3Tutari.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Isk3Tutari", "{0:n5}")});
            // 
            // colIsk3liTutar
            // 
            this.colIsk3liTutar.Caption = "İsk3lü Tutar";
            this.colIsk3liTutar.FieldName = "Isk3liTutar";
            this.colIsk3liTutar.Name = "colIsk3liTutar";
            this.colIsk3liTutar.OptionsColumn.AllowEdit = false;
            this.colIsk3liTutar.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Isk3liTutar", "{0:n5}")});
            // 
            // colTutar
            // 
            this.colTutar.AppearanceCell.BackColor = System.Drawing.Color.Gold;
            this.colTutar.AppearanceCell.Options.UseBackColor = true;
            this.colTutar.DisplayFormat.FormatString = "n5";
            this.colTutar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colTutar.FieldName = "Tutar";
            this.colTutar.Name = "colTutar";
            this.colTutar.OptionsColumn.AllowEdit = false;
            this.colTutar.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Tutar", "{0:n5}")});
            // 
            // colAciklama
            // 
            this.colAciklama.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.colAciklama.AppearanceCell.Options.UseBackColor = true;
            this.colAciklama.Caption = "Açıklama";
            this.colAciklama.FieldName = "Aciklama";
            this.colAciklama.Name = "colAciklama";
            // 
            // colFaturaId
            // 
            this.colFaturaId.FieldName = "FaturaId";
            this.colFaturaId.Name = "colFaturaId";
            this.colFaturaId.OptionsColumn.AllowEdit = false;
            // 
            // colUrunId
            // 
            this.colUrunId.FieldName = "UrunId";
            this.colUrunId.Name = "colUrunId";
            this.colUrunId.OptionsColumn.AllowEdit = false;
            // 
            // colBirimId
            // 
            this.colBirimId.FieldName = "BirimId";
            this.colBirimId.Name = "colBirimId";
            this.colBirimId.OptionsColumn.AllowEdit = false;
            // 
            // colDepoId
            // 
            this.colDepoId.FieldName = "DepoId";
            this.colDepoId.Name = "colDepoId";
            this.colDepoId.OptionsColumn.AllowEdit = false;
            // 
            // colRafId
            // 
            this.colRafId.FieldName = "RafId";
            this.colRafId.Name = "colRafId";
            this.colRafId.OptionsColumn.AllowEdit = false;
            // 
            // colId
            // 
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            this.colId.OptionsColumn.AllowEdit = false;
            // 
            // colSil
            // 
            this.colSil.Caption = "Sil";
            this.colSil.ColumnEdit = this.repositoryItemButtonEdit1;
            this.colSil.Name = "colSil";
            this.colSil.Visible = true;
            this.colSil.VisibleIndex = 6;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::DalvoLin.Properties.Resources.icons8_Delete_16px, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEdit1.Click += new System.EventHandler(this.repositoryItemButtonEdit1_Click);
            // 
            // colKdvTutari
            // 
            this.colKdvTutari.Caption = "Kdv Tutarı";
            this.colKdvTutari.DisplayFormat.FormatString = "n5";
            this.colKdvTutari.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colKdvTutari.FieldName = "KdvTutari";
            this.colKdvTutari.Name = "colKdvTutari";
            this.colKdvTutari.OptionsColumn.AllowEdit = false;
            this.colKdvTutari.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "KdvTutari", "{0:n5}")});
            // 
            // colParca
            // 
            this.colParca.FieldName = "Parca";
            this.colParca.Name = "colParca";
            // 
            // colKdvOran
            // 
            this.colKdvOran.FieldName = "KdvOran";
            this.colKdvOran.Name = "colKdvOran";
            // 
            // frmFaturaIrsaliye
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1082, 384);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlFaturaBaslik);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmFaturaIrsaliye";
            this.Text = "Fatura İrsaliye";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmFaturaIrsaliye_FormClosed);
            this.Load += new System.EventHandler(this.frmFaturaIrsaliye_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmFaturaIrsaliye_KeyDown);
            this.pnlFaturaBaslik.ResumeLayout(false);
            this.pnlFaturaBaslik.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbDepo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyEkle)).EndInit();
            this.lyEkle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtParca.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMiktar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTutar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFiyat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbBirim.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbUrun.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpVadeTarihi.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpVadeTarihi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTarih.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTarih.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyCariNot)).EndInit();
            this.lyCariNot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbCari.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgGirisCikis.Properties)).EndInit();
            this.pnlFooter.ResumeLayout(false);
            this.pnlOdeme.ResumeLayout(false);
            this.pnlOdeme.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBakiye.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.pnlButonBack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            this.gridMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.frFaturaDetayBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlFaturaBaslik;
        private DevExpress.XtraEditors.LookUpEdit cbbCari;
        private DevExpress.XtraEditors.RadioGroup rgGirisCikis;
        private System.Windows.Forms.Panel pnlFooter;
        private DevExpress.XtraEditors.SimpleButton btnKaydet;
        private DevExpress.XtraEditors.TextEdit txtTutar;
        private DevExpress.XtraEditors.TextEdit txtFiyat;
        private DevExpress.XtraEditors.LookUpEdit cbbBirim;
        private DevExpress.XtraEditors.LookUpEdit cbbUrun;
        private System.Windows.Forms.Panel pnlButonBack;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraLayout.LayoutControl lyCariNot;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControl lyEkle;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private System.Windows.Forms.ContextMenuStrip gridMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnYerlesimiSifirla;
        private System.Windows.Forms.ToolStripMenuItem görünümAyarlarıToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnYedekle;
        private System.Windows.Forms.ToolStripMenuItem mnGeriYukle;
        private System.Windows.Forms.BindingSource frFaturaDetayBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colUrunAdi;
        private DevExpress.XtraGrid.Columns.GridColumn colBirim;
        private DevExpress.XtraGrid.Columns.GridColumn colMiktar;
        private DevExpress.XtraGrid.Columns.GridColumn colFiyat;
        private DevExpress.XtraGrid.Columns.GridColumn colToplam;
        private DevExpress.XtraGrid.Columns.GridColumn colKdvDahil;
        private DevExpress.XtraGrid.Columns.GridColumn colTutar;
        private DevExpress.XtraGrid.Columns.GridColumn colAciklama;
        private DevExpress.XtraGrid.Columns.GridColumn colFaturaId;
        private DevExpress.XtraGrid.Columns.GridColumn colUrunId;
        private DevExpress.XtraGrid.Columns.GridColumn colBirimId;
        private DevExpress.XtraGrid.Columns.GridColumn colDepoId;
        private DevExpress.XtraGrid.Columns.GridColumn colRafId;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private DevExpress.XtraGrid.Columns.GridColumn colSil;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnListFatura;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit txtBakiye;
        private DevExpress.XtraGrid.Columns.GridColumn colIsk1;
        private DevExpress.XtraGrid.Columns.GridColumn colIsk2;
        private DevExpress.XtraGrid.Columns.GridColumn colIsk3;
        private DevExpress.XtraGrid.Columns.GridColumn colIsk1Tutari;
        private DevExpress.XtraGrid.Columns.GridColumn colIsk1liTutar;
        private DevExpress.XtraGrid.Columns.GridColumn colIsk2Tutari;
        private DevExpress.XtraGrid.Columns.GridColumn colIsk2liTutar;
        private DevExpress.XtraGrid.Columns.GridColumn colIsk3Tutari;
        private DevExpress.XtraGrid.Columns.GridColumn colIsk3liTutar;
        private DevExpress.XtraGrid.Columns.GridColumn colKdvliTutar;
        private DevExpress.XtraGrid.Columns.GridColumn colKdvTutari;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtBarkod;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckBox chbEFatura;
        private DevExpress.XtraEditors.TextEdit txtParca;
        private DevExpress.XtraEditors.TextEdit txtMiktar;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraGrid.Columns.GridColumn colParca;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAciklama;
        private System.Windows.Forms.CheckBox chbKdvDahil;
        private System.Windows.Forms.TextBox txtSiraNo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtSeriNo;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.DateEdit dtpTarih;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraGrid.Columns.GridColumn colKdvOran;
        private System.Windows.Forms.Panel pnlOdeme;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbbOdeme;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.DateEdit dtpVadeTarihi;
        private DevExpress.XtraEditors.LookUpEdit cbbDepo;
    }
}
