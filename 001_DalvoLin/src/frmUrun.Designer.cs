using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DalvoLin
{
    partial class frmUrun
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUrun));
            this.barManager1 = new BarManager(this.components);
            this.bar2 = new Bar();
            this.btnYeni = new BarLargeButtonItem { Caption = "Yeni", Name = "btnYeni" };
            this.btnDuzenle = new BarLargeButtonItem { Caption = "Düzenle", Name = "btnDuzenle" };
            this.btnSil = new BarLargeButtonItem { Caption = "Sil", Name = "btnSil" };
            this.btnKaydet = new BarLargeButtonItem { Caption = "Kaydet", Name = "btnKaydet" };
            this.bbtnBarkodBas = new BarLargeButtonItem { Caption = "Barkod Bas", Name = "bbtnBarkodBas" };
            this.btnKapat = new BarLargeButtonItem { Caption = "Kapat", Name = "btnKapat" };
            this.barDockControlTop = new BarDockControl { Dock = DockStyle.Top };
            this.barDockControlBottom = new BarDockControl { Dock = DockStyle.Bottom };
            this.barDockControlLeft = new BarDockControl { Dock = DockStyle.Left };
            this.barDockControlRight = new BarDockControl { Dock = DockStyle.Right };
            this.pnlBody = new Panel { Dock = DockStyle.Fill };
            this.tabPane1 = new TabPane { Dock = DockStyle.Fill };
            this.tb1 = new TabNavigationPage { Caption = "Genel", Name = "tb1" };
            this.tb2 = new TabNavigationPage { Caption = "Fiyatlar", Name = "tb2" };
            this.tb3 = new TabNavigationPage { Caption = "Satış / Üretim", Name = "tb3" };
            this.tb4 = new TabNavigationPage { Caption = "Barkodlar", Name = "tb4" };
            this.tb5 = new TabNavigationPage { Caption = "İlaveler", Name = "tb5" };
            this.tb6 = new TabNavigationPage { Caption = "Reçete", Name = "tb6" };
            this.tb7 = new TabNavigationPage { Caption = "Etiket Bilgileri", Name = "tb7" };
            this.tb8 = new TabNavigationPage { Caption = "Besin Öğeleri", Name = "tb8" };
            this.tbQR = new TabNavigationPage { Caption = "QR Menü / Resim", Name = "tbQR" };
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1: the toolbar
            // 
            this.barManager1.Bars.AddRange(new Bar[] { this.bar2 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] { this.btnYeni, this.btnDuzenle, this.btnSil, this.btnKaydet, this.bbtnBarkodBas, this.btnKapat });
            this.barManager1.MainMenu = this.bar2;
            this.bar2.BarName = "Main menu";
            this.bar2.Text = "Main menu";
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.btnYeni), new LinkPersistInfo(this.btnDuzenle), new LinkPersistInfo(this.btnSil),
                new LinkPersistInfo(this.btnKaydet), new LinkPersistInfo(this.bbtnBarkodBas, true), new LinkPersistInfo(this.btnKapat, true) });
            this.bbtnBarkodBas.ItemClick += new ItemClickEventHandler(this.bbtnBarkodBas_ItemClick);
            // 
            // tb1: general
            // 
            Sayfa(tb1, 10);
            this.txtUrunAdi = Satir(new TextBox(), this.lblUrunAdi = new Label(), "Ürün Adı", 300);
            this.txtUrunAdi.TextChanged += new System.EventHandler(this.txtUrunAdi_TextChanged);
            this.txtUrunKodu = Satir(new TextBox(), this.label1 = new Label(), "Ürün Kodu");
            this.rgAktifPasif = Satir(Secenek("Aktif", "Pasif"), new Label(), "Durum");
            this.rgUrunMalzeme = Satir(Secenek("Ürün", "Malzeme"), new Label(), "Tipi");
            this.cbbBirim = Satir(Secim(), this.lblBirim = new Label(), "Birim");
            this.btnEkleBirim = EkleDugmesi(this.cbbBirim);
            this.cbbKdv = Satir(Secim(), this.lblKdv = new Label(), "KDV");
            this.btnEkleKdv = EkleDugmesi(this.cbbKdv);
            this.cbbKateg = Satir(Secim(), this.lblKategori = new Label(), "Kategori");
            this.btnEkleKateg = EkleDugmesi(this.cbbKateg);
            this.cbbAltKateg = Satir(Secim(), this.lblAltKategori = new Label(), "Alt Kategori");
            this.btnEkleAltKateg = EkleDugmesi(this.cbbAltKateg);
            this.cbbSatisDepo = Satir(Secim(), this.label34 = new Label(), "Satış Deposu");
            this.txtStok = Satir(new TextBox { ReadOnly = true }, this.label20 = new Label(), "Stok");
            this.txtMin = Satir(new TextBox(), this.lblMin = new Label(), "Min. Seviye");
            this.txtMax = Satir(new TextBox(), this.lblMax = new Label(), "Max. Seviye");
            // 
            // tb2: prices, extra prices and the customer prices
            // 
            Sayfa(tb2, 10);
            this.txtTezgahFiyat = Satir(new TextBox(), this.lblTezgahFiyat = new Label(), "Tezgah Fiyatı");
            this.txtMasaFiyat = Satir(new TextBox(), this.label2 = new Label(), "Masa Fiyatı");
            this.txtPaketFiyat = Satir(new TextBox(), this.label3 = new Label(), "Paket Fiyatı");
            this.txtOzelFiyat1 = Satir(new TextBox(), this.label4 = new Label(), "Özel Fiyat 1");
            this.txtOzelFiyat2 = Satir(new TextBox(), this.label5 = new Label(), "Özel Fiyat 2");
            this.txtOzelFiyat3 = Satir(new TextBox(), this.label6 = new Label(), "Özel Fiyat 3");
            this.txtSevkiyatFiyati = Satir(new TextBox(), this.lblSevkiyatFiyati = new Label(), "Sevkiyat Fiyatı");
            Sayfa(tb2, 420);
            this.separatorControl1 = Ayrac();
            this.txtEk1 = Satir(new TextBox(), this.label14 = new Label(), "Ek Fiyat 1");
            this.txtEk2 = Satir(new TextBox(), this.label15 = new Label(), "Ek Fiyat 2");
            this.txtEk3 = Satir(new TextBox(), this.label16 = new Label(), "Ek Fiyat 3");
            this.separatorControl2 = Ayrac();
            this.txtEk4 = Satir(new TextBox(), this.label19 = new Label(), "Ek Fiyat 4");
            this.txtEk5 = Satir(new TextBox(), this.label18 = new Label(), "Ek Fiyat 5");
            this.txtEk6 = Satir(new TextBox(), this.label17 = new Label(), "Ek Fiyat 6");
            this.gridControl2 = Izgara(this.gridView2 = new GridView(), null, out _,
                this.colAd = Sutun("Ad", "Cari"), this.colUnvan = Sutun("Unvan", "Ünvan"),
                this.colFiyat1 = Sutun("Fiyat", "Fiyat"), this.colKdvDahil = Sutun("KdvDahil", "KDV Dahil"),
                this.colCariId = Sutun("CariId", null), this.colUrunId1 = Sutun("UrunId", null), this.colId1 = Sutun("Id", null));
            this.colKdvDahil.ColumnEdit = this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            this.gridControl2.Dock = DockStyle.None;
            this.gridControl2.Bounds = new Rectangle(10, 230, 380, 230);
            this.gridControl2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom;
            this.tb2.Controls.Add(this.gridControl2);
            // 
            // tb3: sales screen, printer, scale and production
            // 
            Sayfa(tb3, 10);
            this.cbbYazici = Satir(Secim(), this.lblYazici = new Label(), "Yazıcı");
            this.btnEkleYazici = EkleDugmesi(this.cbbYazici);
            this.cbbHizliMenu = Satir(Secim(), this.label9 = new Label(), "Hızlı Menü");
            this.chbPos = Kutu("Satış ekranında görünsün");
            this.chbSatistaMiktarSor = Kutu("Satışta miktar sor");
            this.chbAramadaGizle = Kutu("Aramada gizle");
            this.chbBarkoddaGizle = Kutu("Barkodda gizle");
            this.chbSevkiyat = Kutu("Sevkiyat ürünü");
            this.chbTartim = Kutu("Tartılarak satılır");
            this.txtPlu = Satir(new TextBox(), this.label8 = new Label(), "PLU No");
            this.txtTeraziGrup = Satir(new TextBox(), this.label7 = new Label(), "Terazi Grubu");
            Sayfa(tb3, 420);
            this.chbUretim = Kutu("Üretim ürünü");
            this.chbSatistanUretim = Kutu("Satıştan üretim");
            this.txtRafOmru = Satir(new TextBox(), this.label10 = new Label(), "Raf Ömrü (gün)");
            this.txtKatSayi = Satir(new TextBox(), this.label12 = new Label(), "Kat Sayı");
            this.txtPisirmeFiresi = Satir(new TextBox(), this.label13 = new Label(), "Pişirme Firesi");
            this.txtPisirmeFiresiSube = Satir(new TextBox(), this.label21 = new Label(), "Pişirme Firesi (Şube)");
            this.txtSaklamaDerecesi = Satir(new TextBox(), this.label22 = new Label(), "Saklama Derecesi");
            // 
            // tb4: barcodes
            // 
            this.gridControl4 = Izgara(this.gridView4 = new GridView(), this.panel4 = new Panel(), out this.btnEkleBarkod,
                this.colBarkod = Sutun("Barkod", "Barkod"), this.colIdBarkod = Sutun("Id", null),
                this.colSilBarkod = SilSutun(this.rpSilBarkod = new RepositoryItemButtonEdit()));
            this.btnEkleBarkod.Text = "Barkod Ekle";
            this.rpSilBarkod.Click += new System.EventHandler(this.rpSilBarkod_Click);
            this.gridView4.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView4_CellValueChanged);
            this.tb4.Controls.AddRange(new Control[] { this.gridControl4, this.panel4 });
            // 
            // tb5: extras (add-ons)
            // 
            this.gridControl1 = Izgara(this.gridView1 = new GridView(), this.panel1 = new Panel(), out this.btnYeniIlave,
                this.colIlaveAdi = Sutun("IlaveAdi", "İlave"), this.colFiyat = Sutun("Fiyat", "Fiyat"),
                this.colSabit = Sutun("Sabit", "Sabit"), this.colArti = Sutun("Arti", "Artı"), this.colEksi = Sutun("Eksi", "Eksi"),
                this.colyazici = Sutun("YaziciAdi", "Yazıcı", false), this.colIlaveUrun = Sutun("IlaveUrun", "İlave Ürün", false),
                this.colUrunId = Sutun("UrunId", null), this.colId = Sutun("Id", null));
            foreach (var c in new[] { this.colSabit, this.colArti, this.colEksi }) c.ColumnEdit = new RepositoryItemCheckEdit();
            this.btnYeniIlave.Text = "Yeni İlave";
            this.btnYeniIlave.Click += new System.EventHandler(this.btnYeniIlave_Click);
            this.chbIlaveZorunlu = new CheckEdit { Text = "İlave seçimi zorunlu", Location = new Point(130, 10), AutoSize = true };
            this.panel1.Controls.Add(this.chbIlaveZorunlu);
            this.gridControl1.DoubleClick += new System.EventHandler(this.gridControl1_DoubleClick);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            this.tb5.Controls.AddRange(new Control[] { this.gridControl1, this.panel1 });
            // 
            // tb6: recipe
            // 
            this.gridControl3 = Izgara(this.gridView3 = new GridView(), this.panel2 = new Panel(), out this.btnReceteEkle,
                this.colOrjMiktar = Sutun("OrjMiktar", "Miktar"), this.colOrjBirim = Sutun("OrjBirim", "Birim"), this.colOrjUrun = Sutun("OrjUrun", "Ürün"),
                this.colKullanilanMiktar = Sutun("KullanilanMiktar", "Kullanılan"), this.colBirimRecete = Sutun("Birim", "Birim"),
                this.colMalzeme = Sutun("Malzeme", "Malzeme"), this.colSonAlis = Sutun("SonAlis", "Son Alış"),
                this.colBirimMaliyet = Sutun("BirimMaliyet", "Maliyet"), this.colSil = SilSutun(this.rpSil = new RepositoryItemButtonEdit()),
                this.colKullanilanUrunId = Sutun("KullanilanUrunId", null), this.colKullanilanBirimId = Sutun("KullanilanBirimId", null),
                this.colIdRecete = Sutun("Id", null));
            this.gridView3.OptionsBehavior.Editable = false;
            this.colBirimMaliyet.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colBirimMaliyet.DisplayFormat.FormatString = "n2";
            this.btnReceteEkle.Text = "Reçete Ekle";
            this.btnReceteEkle.Click += new System.EventHandler(this.btnReceteEkle_Click);
            this.rpSil.Click += new System.EventHandler(this.rpSil_Click);
            this.tb6.Controls.AddRange(new Control[] { this.gridControl3, this.panel2 });
            // 
            // tb7: label and export texts
            // 
            Sayfa(tb7, 10);
            this.txtUrunAdiEng = Satir(new TextBox(), this.label11 = new Label(), "Ürün Adı (İng.)", 300);
            this.txtGs1 = Satir(new TextBox(), this.label23 = new Label(), "GS1", 300);
            this.txtIcindekiler = Satir(Cok(), this.label24 = new Label(), "İçindekiler", 600);
            this.txtAlerjiUyarisi = Satir(Cok(), this.label25 = new Label(), "Alerji Uyarısı", 600);
            this.txtDepolamaKosullari = Satir(Cok(), this.label26 = new Label(), "Depolama Koşulları", 600);
            this.txtTuketimOnerisi = Satir(Cok(), this.label27 = new Label(), "Tüketim Önerisi", 600);
            this.txtTarif = Satir(Cok(), this.label31 = new Label(), "Tarif", 600);
            // 
            // tb8: nutrition table
            // 
            this.gridControl5 = Izgara(this.gridView5 = new GridView(), this.panel3 = new Panel(), out this.btnBesinOgeEkle,
                this.colCinsi = Sutun("Cinsi", "Cinsi"), this.colPer100g = Sutun("Per100g", "100 g"), this.colYuzde = Sutun("Yuzde", "%"),
                this.gridColumn10 = SilSutun(this.rpSilBesinOge = new RepositoryItemButtonEdit()),
                this.colUrunIdBesinOge = Sutun("UrunId", null), this.colIdBesinOge = Sutun("Id", null));
            this.gridView5.OptionsBehavior.Editable = false;
            this.btnBesinOgeEkle.Text = "Besin Öğesi Ekle";
            this.btnBesinOgeEkle.Click += new System.EventHandler(this.btnBesinOgeEkle_Click);
            this.rpSilBesinOge.Click += new System.EventHandler(this.rpSilBesinOge_Click);
            this.panel3.Height = 100;
            Sayfa(panel3, 130);
            this.txtBesinOgeBaslik = Satir(new TextBox(), this.label30 = new Label(), "Başlık", 300);
            this.txtPer = Satir(new TextBox(), this.label28 = new Label(), "Birim (Per)");
            this.txtGDAPer = Satir(new TextBox(), this.label29 = new Label(), "GDA (Per)");
            this.tb8.Controls.AddRange(new Control[] { this.gridControl5, this.panel3 });
            // 
            // tbQR: QR menu text and options, the picture
            // 
            this.panel5 = new Panel { Dock = DockStyle.Left, Width = 280 };
            this.lblResim = new Label { Text = "Resim", Location = new Point(10, 10), AutoSize = true };
            this.pbUrunResim = new PictureBox { Location = new Point(10, 32), Size = new Size(250, 250), BorderStyle = BorderStyle.FixedSingle, SizeMode = PictureBoxSizeMode.Zoom };
            this.btnResimYukle = new SimpleButton { Text = "Yükle", Location = new Point(10, 290), Size = new Size(120, 28) };
            this.btnResimTemizle = new SimpleButton { Text = "Temizle", Location = new Point(140, 290), Size = new Size(120, 28) };
            this.btnResimYukle.Click += new System.EventHandler(this.btnResimYukle_Click);
            this.btnResimTemizle.Click += new System.EventHandler(this.btnResimTemizle_Click);
            this.panel5.Controls.AddRange(new Control[] { this.lblResim, this.pbUrunResim, this.btnResimYukle, this.btnResimTemizle });
            this.gcOpsiyon = Izgara(this.gvOpsiyon = new GridView(), this.panel7 = new Panel(), out this.btnOpsiyonEkle,
                this.colOpsiyonAdi = Sutun("OpsiyonAdi", "Opsiyon"), this.colFiyatOpsiyon = Sutun("Fiyat", "Fiyat"),
                this.colSiraNoOpsiyon = Sutun("SiraNo", "Sıra"), this.colSilOpsiyon = SilSutun(this.rpSilOpsiyon = new RepositoryItemButtonEdit()),
                this.colUrunIdOpsiyon = Sutun("UrunId", null), this.colIdOpsiyon = Sutun("Id", null));
            this.btnOpsiyonEkle.Text = "Opsiyon Ekle";
            this.btnOpsiyonEkle.Click += new System.EventHandler(this.btnOpsiyonEkle_Click);
            this.rpSilOpsiyon.Click += new System.EventHandler(this.rpSilOpsiyon_Click);
            this.gvOpsiyon.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvOpsiyon_CellValueChanged);
            this.panel7.Height = 120;
            this.label33 = new Label { Text = "QR menü opsiyonları", Location = new Point(10, 95), AutoSize = true };
            Sayfa(panel7, 130);
            this.txtQrAciklama = Satir(Cok(), this.label32 = new Label(), "QR Açıklama", 320);
            this.txtQrAciklama.Height = 44;
            this.chbQRGorunmesin = Kutu("QR menüde görünmesin");
            this.panel7.Controls.Add(this.label33);
            this.panel6 = new Panel { Dock = DockStyle.Fill };
            this.panel6.Controls.AddRange(new Control[] { this.gcOpsiyon, this.panel7 });
            this.tbQR.Controls.AddRange(new Control[] { this.panel6, this.panel5 });
            // 
            // tabPane1
            // 
            this.tabPane1.Pages.AddRange(new NavigationPageBase[] { this.tb1, this.tb2, this.tb3, this.tb4, this.tb5, this.tb6, this.tb7, this.tb8, this.tbQR });
            this.pnlBody.Controls.Add(this.tabPane1);
            // 
            // frmUrun
            // 
            this.ClientSize = new Size(900, 600);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmUrun";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Ürün";
            this.Load += new System.EventHandler(this.frmUrun_Load);
            this.KeyDown += new KeyEventHandler(this.frmUrun_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // Layout helpers: rows of caption and editor going down a page from the column Sayfa sets.
        Control sayfa;
        int satirX, satirY;

        void Sayfa(Control s, int x)
        {
            sayfa = s;
            satirX = x;
            satirY = 12;
        }

        T Satir<T>(T editor, Label baslik, string metin, int genislik = 200) where T : Control
        {
            baslik.Text = metin;
            baslik.Location = new Point(satirX, satirY + 4);
            baslik.Size = new Size(125, 20);
            editor.Location = new Point(satirX + 130, satirY);
            editor.Width = genislik;
            sayfa.Controls.Add(baslik);
            sayfa.Controls.Add(editor);
            satirY += editor.Height + 6;
            return editor;
        }

        CheckEdit Kutu(string metin)
        {
            var k = new CheckEdit { Text = metin, Location = new Point(satirX + 130, satirY), AutoSize = true };
            sayfa.Controls.Add(k);
            satirY += 26;
            return k;
        }

        SeparatorControl Ayrac()
        {
            var a = new SeparatorControl { Location = new Point(satirX, satirY), Width = 330 };
            sayfa.Controls.Add(a);
            satirY += a.Height + 2;
            return a;
        }

        // The "+" button beside a combo: adds a new entry of its kind (frmEkstraEkle).
        SimpleButton EkleDugmesi(Control yaninda)
        {
            var b = new SimpleButton { Text = "+", Location = new Point(yaninda.Right + 4, yaninda.Top - 1), Size = new Size(26, 23) };
            sayfa.Controls.Add(b);
            return b;
        }

        static ComboBox Secim() => new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        static TextBox Cok() => new TextBox { Multiline = true, Height = 50, ScrollBars = ScrollBars.Vertical };

        static RadioGroup Secenek(params string[] secenekler)
        {
            var r = new RadioGroup { Height = 24 };
            r.Properties.ItemsLayout = RadioGroupItemsLayout.Flow;
            for (int i = 0; i < secenekler.Length; i++) r.Properties.Items.Add(new RadioGroupItem(i, secenekler[i]));
            return r;
        }

        // A column bound to a field; a null caption keeps it hidden (ids).
        static GridColumn Sutun(string alan, string baslik, bool gorunur = true)
        {
            var c = new GridColumn { FieldName = alan, Name = "col" + alan, Caption = baslik ?? alan };
            c.Visible = baslik != null && gorunur;
            if (alan == "Id" || alan.EndsWith("Id")) c.OptionsColumn.AllowEdit = false;
            return c;
        }

        static GridColumn SilSutun(RepositoryItemButtonEdit repo)
        {
            repo.TextEditStyle = TextEditStyles.HideTextEditor;
            repo.Buttons.Add(new EditorButton(ButtonPredefines.Delete) { Caption = "Sil" });
            return new GridColumn { Name = "colSil", Caption = " ", ColumnEdit = repo, Visible = true, Width = 50 };
        }

        // A grid filling its page, with a top panel holding its add button (when a panel is given).
        static GridControl Izgara(GridView view, Panel ust, out SimpleButton ekle, params GridColumn[] sutunlar)
        {
            var g = new GridControl { Dock = DockStyle.Fill };
            g.MainView = view;
            view.Columns.AddRange(sutunlar);
            ekle = null;
            if (ust != null)
            {
                ust.Dock = DockStyle.Top;
                ust.Height = 40;
                ekle = new SimpleButton { Location = new Point(10, 6), Size = new Size(110, 28) };
                ust.Controls.Add(ekle);
            }
            return g;
        }
    }
}
