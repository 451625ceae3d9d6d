namespace DalvoLin {
    partial class frmGelenEFAT {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGelenEFAT));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnYerlesimiSifirla = new System.Windows.Forms.ToolStripMenuItem();
            this.görünümAyarlarıToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnYedekle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGeriYukle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnYazdir = new System.Windows.Forms.ToolStripMenuItem();
            this.xmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pdfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uBLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reddetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.işlendiOlarakİşaretleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.frGelenEfatBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTarih = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCari = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFatNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTutar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGuidNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDurumAciklama = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDurumKodu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPk = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKaynakVN = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHedefVN = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPDF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnGetPDF = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colXml = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnGetXml = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            this.gridMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frGelenEfatBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGetPDF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGetXml)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.gridMenuStrip;
            this.gridControl1.DataSource = this.frGelenEfatBindingSource;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.btnGetPDF,
            this.btnGetXml});
            this.gridControl1.Size = new System.Drawing.Size(797, 245);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridMenuStrip
            // 
            this.gridMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnYerlesimiSifirla,
            this.görünümAyarlarıToolStripMenuItem,
            this.mnYazdir,
            this.reddetToolStripMenuItem,
            this.işlendiOlarakİşaretleToolStripMenuItem});
            this.gridMenuStrip.Name = "contextMenuStrip1";
            this.gridMenuStrip.Size = new System.Drawing.Size(184, 114);
            // 
            // mnYerlesimiSifirla
            // 
            this.mnYerlesimiSifirla.Image = global::DalvoLin.Properties.Resources.miniTemizle1;
            this.mnYerlesimiSifirla.Name = "mnYerlesimiSifirla";
            this.mnYerlesimiSifirla.Size = new System.Drawing.Size(183, 22);
            this.mnYerlesimiSifirla.Text = "Yerleşimi Sıfırla";
            // 
            // görünümAyarlarıToolStripMenuItem
            // 
            this.görünümAyarlarıToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnYedekle,
            this.mnGeriYukle});
            this.görünümAyarlarıToolStripMenuItem.Image = global::DalvoLin.Properties.Resources.gorunumAyarlari;
            this.görünümAyarlarıToolStripMenuItem.Name = "görünümAyarlarıToolStripMenuItem";
            this.görünümAyarlarıToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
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
            this.mnYazdir.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xmlToolStripMenuItem,
            this.pdfToolStripMenuItem,
            this.uBLToolStripMenuItem});
            this.mnYazdir.Image = global::DalvoLin.Properties.Resources.asagi;
            this.mnYazdir.Name = "mnYazdir";
            this.mnYazdir.Size = new System.Drawing.Size(183, 22);
            this.mnYazdir.Text = "İndir";
            // 
            // xmlToolStripMenuItem
            // 
            this.xmlToolStripMenuItem.Image = global::DalvoLin.Properties.Resources.icons8_xml_20px_1;
            this.xmlToolStripMenuItem.Name = "xmlToolStripMenuItem";
            this.xmlToolStripMenuItem.Size = new System.Drawing.Size(95, 22);
            this.xmlToolStripMenuItem.Text = "Xml";
            this.xmlToolStripMenuItem.Click += new System.EventHandler(this.xmlToolStripMenuItem_Click);
            // 
            // pdfToolStripMenuItem
            // 
            this.pdfToolStripMenuItem.Image = global::DalvoLin.Properties.Resources.icons8_PDF_16px;
            this.pdfToolStripMenuItem.Name = "pdfToolStripMenuItem";
            this.pdfToolStripMenuItem.Size = new System.Drawing.Size(95, 22);
            this.pdfToolStripMenuItem.Text = "Pdf";
            this.pdfToolStripMenuItem.Click += new System.EventHandler(this.pdfToolStripMenuItem_Click);
            // 
            // uBLToolStripMenuItem
            // 
            this.uBLToolStripMenuItem.Image = global::DalvoLin.Properties.Resources.icons8_Page_50px;
            this.uBLToolStripMenuItem.Name = "uBLToolStripMenuItem";
            this.uBLToolStripMenuItem.Size = new System.Drawing.Size(95, 22);
            this.uBLToolStripMenuItem.Text = "UBL";
            this.uBLToolStripMenuItem.Click += new System.EventHandler(this.uBLToolStripMenuItem_Click);
            // 
            // reddetToolStripMenuItem
            // 
            this.reddetToolStripMenuItem.Image = global::DalvoLin.Properties.Resources.error2;
            this.reddetToolStripMenuItem.Name = "reddetToolStripMenuItem";
            this.reddetToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.reddetToolStripMenuItem.Text = "Faturayı Reddet";
            this.reddetToolStripMenuItem.Click += new System.EventHandler(this.reddetToolStripMenuItem_Click);
            // 
            // işlendiOlarakİşaretleToolStripMenuItem
            // 
            this.işlendiOlarakİşaretleToolStripMenuItem.Image = global::DalvoLin.Properties.Resources.checked30;
            this.işlendiOlarakİşaretleToolStripMenuItem.Name = "işlendiOlarakİşaretleToolStripMenuItem";
            this.işlendiOlarakİşaretleToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.işlendiOlarakİşaretleToolStripMenuItem.Text = "İşlendi olarak işaretle";
            this.işlendiOlarakİşaretleToolStripMenuItem.Click += new System.EventHandler(this.işlendiOlarakİşaretleToolStripMenuItem_Click);
            // 
            // frGelenEfatBindingSource
            // 
            this.frGelenEfatBindingSource.DataSource = typeof(Lib.frGelenEfat);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTarih,
            this.colCari,
            this.colFatNo,
            this.colTutar,
            this.colGuidNo,
            this.colDurumAciklama,
            this.colDurumKodu,
            this.colPk,
            this.colKaynakVN,
            this.colHedefVN,
            this.colId,
            this.colPDF,
            this.colXml});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colTarih
            // 
            this.colTarih.FieldName = "Tarih";
            this.colTarih.Name = "colTarih";
            this.colTarih.OptionsColumn.AllowEdit = false;
            this.colTarih.Visible = true;
            this.colTarih.VisibleIndex = 0;
            // 
            // colCari
            // 
            this.colCari.FieldName = "Cari";
            this.colCari.Name = "colCari";
            this.colCari.OptionsColumn.AllowEdit = false;
            this.colCari.Visible = true;
            this.colCari.VisibleIndex = 1;
            // 
            // colFatNo
            // 
            this.colFatNo.FieldName = "FatNo";
            this.colFatNo.Name = "colFatNo";
            this.colFatNo.OptionsColumn.AllowEdit = false;
            this.colFatNo.Visible = true;
            this.colFatNo.VisibleIndex = 2;
            // 
            // colTutar
            // 
            this.colTutar.FieldName = "Tutar";
            this.colTutar.Name = "colTutar";
            this.colTutar.OptionsColumn.AllowEdit = false;
            this.colTutar.Visible = true;
            this.colTutar.VisibleIndex = 3;
            // 
            // colGuidNo
            // 
            this.colGuidNo.FieldName = "GuidNo";
            this.colGuidNo.Name = "colGuidNo";
            this.colGuidNo.OptionsColumn.AllowEdit = false;
            this.colGuidNo.Visible = true;
            this.colGuidNo.VisibleIndex = 4;
            // 
            // colDurumAciklama
            // 
            this.colDurumAciklama.FieldName = "DurumAciklama";
            this.colDurumAciklama.Name = "colDurumAciklama";
            this.colDurumAciklama.OptionsColumn.AllowEdit = false;
            this.colDurumAciklama.Visible = true;
            this.colDurumAciklama.VisibleIndex = 5;
            // 
            // colDurumKodu
            // 
            this.colDurumKodu.FieldName = "DurumKodu";
            this.colDurumKodu.Name = "colDurumKodu";
            this.colDurumKodu.OptionsColumn.AllowEdit = false;
            this.colDurumKodu.Visible = true;
            this.colDurumKodu.VisibleIndex = 6;
            // 
            // colPk
            // 
            this.colPk.FieldName = "Pk";
            this.colPk.Name = "colPk";
            this.colPk.OptionsColumn.AllowEdit = false;
            this.colPk.Visible = true;
            this.colPk.VisibleIndex = 7;
            // 
            // colKaynakVN
            // 
            this.colKaynakVN.FieldName = "KaynakVN";
            this.colKaynakVN.Name = "colKaynakVN";
            this.colKaynakVN.OptionsColumn.AllowEdit = false;
            this.colKaynakVN.Visible = true;
            this.colKaynakVN.VisibleIndex = 8;
            // 
            // colHedefVN
            // 
            this.colHedefVN.FieldName = "HedefVN";
            this.colHedefVN.Name = "colHedefVN";
            this.colHedefVN.OptionsColumn.AllowEdit = false;
            this.colHedefVN.Visible = true;
            this.colHedefVN.VisibleIndex = 9;
            // 
            // colId
            // 
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            this.colId.OptionsColumn.AllowEdit = false;
            // 
            // colPDF
            // 
            this.colPDF.Caption = "PDF";
            this.colPDF.ColumnEdit = this.btnGetPDF;
            this.colPDF.Name = "colPDF";
            // 
            // btnGetPDF
            // 
            this.btnGetPDF.AutoHeight = false;
            this.btnGetPDF.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("btnGetPDF.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.btnGetPDF.Name = "btnGetPDF";
            this.btnGetPDF.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.btnGetPDF.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnGetPDF_ButtonClick);
            // 
            // colXml
            // 
            this.colXml.Caption = "XML";
            this.colXml.ColumnEdit = this.btnGetXml;
            this.colXml.Name = "colXml";
            // 
            // btnGetXml
            // 
            this.btnGetXml.AutoHeight = false;
            this.btnGetXml.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("btnGetXml.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
            this.btnGetXml.Name = "btnGetXml";
            this.btnGetXml.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // frmGelenEFAT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(797, 245);
            this.Controls.Add(this.gridControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmGelenEFAT";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gelen e-Faturalar";
            this.Load += new System.EventHandler(this.frmGelenEFAT_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            this.gridMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.frGelenEfatBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGetPDF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGetXml)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.BindingSource frGelenEfatBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colTarih;
        private DevExpress.XtraGrid.Columns.GridColumn colCari;
        private DevExpress.XtraGrid.Columns.GridColumn colFatNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTutar;
        private DevExpress.XtraGrid.Columns.GridColumn colGuidNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDurumAciklama;
        private DevExpress.XtraGrid.Columns.GridColumn colDurumKodu;
        private DevExpress.XtraGrid.Columns.GridColumn colPk;
        private DevExpress.XtraGrid.Columns.GridColumn colKaynakVN;
        private DevExpress.XtraGrid.Columns.GridColumn colHedefVN;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private DevExpress.XtraGrid.Columns.GridColumn colPDF;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnGetPDF;
        private DevExpress.XtraGrid.Columns.GridColumn colXml;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnGetXml;
        private System.Windows.Forms.ContextMenuStrip gridMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnYerlesimiSifirla;
        private System.Windows.Forms.ToolStripMenuItem görünümAyarlarıToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnYedekle;
        private System.Windows.Forms.ToolStripMenuItem mnGeriYukle;
        private System.Windows.Forms.ToolStripMenuItem mnYazdir;
        private System.Windows.Forms.ToolStripMenuItem xmlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pdfToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uBLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reddetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem işlendiOlarakİşaretleToolStripMenuItem;
    }
}
