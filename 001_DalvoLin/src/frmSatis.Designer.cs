namespace DalvoLin
{
    partial class frmSatis
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlfrmBack = new System.Windows.Forms.Panel();
            this.pnlUstBar = new System.Windows.Forms.Panel();
            this.sepMasalarLeft = new System.Windows.Forms.Panel();
            this.btnBack = new DevExpress.XtraEditors.SimpleButton();
            this.sepMasalar = new System.Windows.Forms.Panel();
            this.btnKilitle = new DevExpress.XtraEditors.SimpleButton();
            this.sepKilitle = new System.Windows.Forms.Panel();
            this.btnMenu = new DevExpress.XtraEditors.SimpleButton();
            this.sepMenu = new System.Windows.Forms.Panel();
            this.btnMasaKilitle = new DevExpress.XtraEditors.SimpleButton();
            this.sepMasaKilitle = new System.Windows.Forms.Panel();
            this.sepMenuRight = new System.Windows.Forms.Panel();
            this.btnYazdir = new DevExpress.XtraEditors.SimpleButton();
            this.sepNakit = new System.Windows.Forms.Panel();
            this.btnNakit = new DevExpress.XtraEditors.SimpleButton();
            this.sepHesap = new System.Windows.Forms.Panel();
            this.btnHesap = new DevExpress.XtraEditors.SimpleButton();
            this.sepAra = new System.Windows.Forms.Panel();
            this.btnAra = new DevExpress.XtraEditors.SimpleButton();
            this.sepPaket = new System.Windows.Forms.Panel();
            this.btnPaket = new DevExpress.XtraEditors.SimpleButton();
            this.sepBeklet = new System.Windows.Forms.Panel();
            this.btnBeklet = new DevExpress.XtraEditors.SimpleButton();
            this.panel18 = new System.Windows.Forms.Panel();
            this.lblKullanici = new System.Windows.Forms.Label();
            this.sepTarih = new System.Windows.Forms.Panel();
            this.lblTarih = new System.Windows.Forms.Label();
            this.sepLblSalon = new System.Windows.Forms.Panel();
            this.lblSalon = new System.Windows.Forms.Label();
            this.sepLblMasa = new System.Windows.Forms.Panel();
            this.lblMasa = new System.Windows.Forms.Label();
            this.sepFis = new System.Windows.Forms.Panel();
            this.lblFis = new System.Windows.Forms.Label();
            this.pbMasaustu = new System.Windows.Forms.PictureBox();
            this.panel14 = new System.Windows.Forms.Panel();
            this.pbNetwork = new System.Windows.Forms.PictureBox();
            this.panel15 = new System.Windows.Forms.Panel();
            this.pbHugin = new System.Windows.Forms.PictureBox();
            this.panel29 = new System.Windows.Forms.Panel();
            this.pbTicari1 = new System.Windows.Forms.PictureBox();
            this.pnlSol = new System.Windows.Forms.Panel();
            this.pnlMusteriSec = new System.Windows.Forms.Panel();
            this.btnCariSec = new DevExpress.XtraEditors.SimpleButton();
            this.panel12 = new System.Windows.Forms.Panel();
            this.btnCariTemizle = new DevExpress.XtraEditors.SimpleButton();
            this.panel13 = new System.Windows.Forms.Panel();
            this.lblCariBakiye = new System.Windows.Forms.Label();
            this.lblCari = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pnlSolUstMenu = new System.Windows.Forms.Panel();
            this.btnArttir = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAzalt = new DevExpress.XtraEditors.SimpleButton();
            this.panel20 = new System.Windows.Forms.Panel();
            this.btnMiktar = new DevExpress.XtraEditors.SimpleButton();
            this.panel23 = new System.Windows.Forms.Panel();
            this.btnFiyat = new DevExpress.XtraEditors.SimpleButton();
            this.panel24 = new System.Windows.Forms.Panel();
            this.btnInfo = new DevExpress.XtraEditors.SimpleButton();
            this.pnlGridBack = new System.Windows.Forms.Panel();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.pnlSolAltMenu1 = new System.Windows.Forms.Panel();
            this.btnTemizle = new DevExpress.XtraEditors.SimpleButton();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btnYukari = new DevExpress.XtraEditors.SimpleButton();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btnAsagi = new DevExpress.XtraEditors.SimpleButton();
            this.panel10 = new System.Windows.Forms.Panel();
            this.btnIlave = new DevExpress.XtraEditors.SimpleButton();
            this.panel17 = new System.Windows.Forms.Panel();
            this.pnlSolAltMenu2 = new System.Windows.Forms.Panel();
            this.btnIskonto = new DevExpress.XtraEditors.SimpleButton();
            this.panel27 = new System.Windows.Forms.Panel();
            this.btnTIskonto = new DevExpress.XtraEditors.SimpleButton();
            this.panel28 = new System.Windows.Forms.Panel();
            this.btnIkram = new DevExpress.XtraEditors.SimpleButton();
            this.pnlUretimEkraninaGec = new System.Windows.Forms.Panel();
            this.btnUretimEkraninaGec = new DevExpress.XtraEditors.SimpleButton();
            this.pnlNakitResmi = new System.Windows.Forms.Panel();
            this.panel22 = new System.Windows.Forms.Panel();
            this.chbNakitResmi = new Bunifu.Framework.UI.BunifuiOSSwitch();
            this.pnlTepsiKoli = new System.Windows.Forms.Panel();
            this.lblTplTepsi = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.lblTplKoli = new System.Windows.Forms.Label();
            this.pnlParaUstu = new System.Windows.Forms.Panel();
            this.btnAlinan = new DevExpress.XtraEditors.SimpleButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblAlinan = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.lblParaUstu = new System.Windows.Forms.Label();
            this.pnlTutar = new System.Windows.Forms.Panel();
            this.pnlDigitalBackUst = new System.Windows.Forms.Panel();
            this.lblToplam = new System.Windows.Forms.Label();
            this.lblIskonto = new System.Windows.Forms.Label();
            this.pnlDigitalBackAlt = new System.Windows.Forms.Panel();
            this.lblTutar = new System.Windows.Forms.Label();
            this.txtBarkod = new System.Windows.Forms.TextBox();
            this.pnlSag = new System.Windows.Forms.Panel();
            this.panel19 = new System.Windows.Forms.Panel();
            this.flpKategoriler = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlKategNavi = new System.Windows.Forms.Panel();
            this.btnKategPrev = new DevExpress.XtraEditors.SimpleButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnKategNext = new DevExpress.XtraEditors.SimpleButton();
            this.pnlAltKategFon = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.flpAltKateg = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlAltKategNavi = new System.Windows.Forms.Panel();
            this.btnAltKategPrev = new DevExpress.XtraEditors.SimpleButton();
            this.btnAltKategNext = new DevExpress.XtraEditors.SimpleButton();
            this.pnlOrta = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel25 = new System.Windows.Forms.Panel();
            this.panel26 = new System.Windows.Forms.Panel();
            this.flpUrunler = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlSwipe = new System.Windows.Forms.Panel();
            this.pnlSagSol = new System.Windows.Forms.Panel();
            this.btnSol = new DevExpress.XtraEditors.SimpleButton();
            this.panel21 = new System.Windows.Forms.Panel();
            this.btnSag = new DevExpress.XtraEditors.SimpleButton();
            this.panel16 = new System.Windows.Forms.Panel();
            this.pnlSayfaGecis = new System.Windows.Forms.Panel();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUrunAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMiktar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSatisFiyat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTutar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSaat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIkram = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAlindi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMik = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridView1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bandedGridColumn1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.bbtnKasa = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbtnRezervasyonlar = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbtnAyarlar = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbtnRaporlar = new DevExpress.XtraBars.BarSubItem();
            this.bbtnZRaporu = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbtnSatisFisleri = new DevExpress.XtraBars.BarLargeButtonItem();
            this.lbtnCariEkstre = new DevExpress.XtraBars.BarLargeButtonItem();
            this.lbtnPaketGonderimRaporu = new DevExpress.XtraBars.BarLargeButtonItem();
            this.lbtnStoklar = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbtnIslemListesi = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbtnKasaIslemleri = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbtnGelenTransferler = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbtnCagriListesi = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbtnMasayaTasi = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbtnMusteriSec = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbtnCariyeGonder = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbtnGarsonlar = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.bbtnFireyeAt = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbtnUretimeEkle = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbtnSayimGir = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbtnBarkodBas = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbtnRafEtiketiBas = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbtnCekmeceAc = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnQrListesi = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.btnHuginBelgeIptal = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnHuginBelgeKapat = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnHuginZ = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnHuginX = new DevExpress.XtraBars.BarLargeButtonItem();
            this.radialMenu1 = new DevExpress.XtraBars.Ribbon.RadialMenu(this.components);
            this.tmrSaat = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.pnlfrmBack.SuspendLayout();
            this.pnlUstBar.SuspendLayout();
            this.panel18.SuspendLayout();
            this.pnlSol.SuspendLayout();
            this.pnlMusteriSec.SuspendLayout();
            this.pnlSolUstMenu.SuspendLayout();
            this.pnlGridBack.SuspendLayout();
            this.pnlSolAltMenu1.SuspendLayout();
            this.pnlSolAltMenu2.SuspendLayout();
            this.pnlUretimEkraninaGec.SuspendLayout();
            this.pnlNakitResmi.SuspendLayout();
            this.pnlTepsiKoli.SuspendLayout();
            this.pnlParaUstu.SuspendLayout();
            this.pnlTutar.SuspendLayout();
            this.pnlDigitalBackUst.SuspendLayout();
            this.pnlDigitalBackAlt.SuspendLayout();
            this.pnlSag.SuspendLayout();
            this.pnlKategNavi.SuspendLayout();
            this.pnlAltKategFon.SuspendLayout();
            this.pnlAltKategNavi.SuspendLayout();
            this.pnlOrta.SuspendLayout();
            this.pnlSwipe.SuspendLayout();
            this.pnlSagSol.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlfrmBack
            // 
            this.pnlfrmBack.Controls.Add(this.pnlOrta);
            this.pnlfrmBack.Controls.Add(this.pnlAltKategFon);
            this.pnlfrmBack.Controls.Add(this.pnlSag);
            this.pnlfrmBack.Controls.Add(this.pnlSol);
            this.pnlfrmBack.Controls.Add(this.panel18);
            this.pnlfrmBack.Controls.Add(this.pnlUstBar);
            this.pnlfrmBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlfrmBack.BackColor = System.Drawing.Color.FromArgb(45, 45, 48);
            this.pnlfrmBack.Name = "pnlfrmBack";
            // 
            // pnlUstBar
            // 
            this.pnlUstBar.Controls.Add(this.btnBeklet);
            this.pnlUstBar.Controls.Add(this.sepBeklet);
            this.pnlUstBar.Controls.Add(this.btnPaket);
            this.pnlUstBar.Controls.Add(this.sepPaket);
            this.pnlUstBar.Controls.Add(this.btnAra);
            this.pnlUstBar.Controls.Add(this.sepAra);
            this.pnlUstBar.Controls.Add(this.btnHesap);
            this.pnlUstBar.Controls.Add(this.sepHesap);
            this.pnlUstBar.Controls.Add(this.btnNakit);
            this.pnlUstBar.Controls.Add(this.sepNakit);
            this.pnlUstBar.Controls.Add(this.btnYazdir);
            this.pnlUstBar.Controls.Add(this.sepMenuRight);
            this.pnlUstBar.Controls.Add(this.sepMasaKilitle);
            this.pnlUstBar.Controls.Add(this.btnMasaKilitle);
            this.pnlUstBar.Controls.Add(this.sepMenu);
            this.pnlUstBar.Controls.Add(this.btnMenu);
            this.pnlUstBar.Controls.Add(this.sepKilitle);
            this.pnlUstBar.Controls.Add(this.btnKilitle);
            this.pnlUstBar.Controls.Add(this.sepMasalar);
            this.pnlUstBar.Controls.Add(this.btnBack);
            this.pnlUstBar.Controls.Add(this.sepMasalarLeft);
            this.pnlUstBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUstBar.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.pnlUstBar.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
            this.pnlUstBar.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pnlUstBar.Name = "pnlUstBar";
            this.pnlUstBar.Size = new System.Drawing.Size(1366, 76);
            // 
            // sepMasalarLeft
            // 
            this.sepMasalarLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.sepMasalarLeft.Name = "sepMasalarLeft";
            this.sepMasalarLeft.Size = new System.Drawing.Size(4, 70);
            // 
            // btnBack
            // 
            this.btnBack.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(100, 70);
            this.btnBack.Text = "Masalar";
            // 
            // sepMasalar
            // 
            this.sepMasalar.Dock = System.Windows.Forms.DockStyle.Left;
            this.sepMasalar.Name = "sepMasalar";
            this.sepMasalar.Size = new System.Drawing.Size(4, 70);
            // 
            // btnKilitle
            // 
            this.btnKilitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnKilitle.Name = "btnKilitle";
            this.btnKilitle.Size = new System.Drawing.Size(100, 70);
            this.btnKilitle.Text = "Kilitle";
            // 
            // sepKilitle
            // 
            this.sepKilitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.sepKilitle.Name = "sepKilitle";
            this.sepKilitle.Size = new System.Drawing.Size(4, 70);
            // 
            // btnMenu
            // 
            this.btnMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new System.Drawing.Size(100, 70);
            this.btnMenu.Text = "Menü";
            // 
            // sepMenu
            // 
            this.sepMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.sepMenu.Name = "sepMenu";
            this.sepMenu.Size = new System.Drawing.Size(4, 70);
            // 
            // btnMasaKilitle
            // 
            this.btnMasaKilitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnMasaKilitle.Name = "btnMasaKilitle";
            this.btnMasaKilitle.Size = new System.Drawing.Size(100, 70);
            this.btnMasaKilitle.Text = "Masa Kilitle";
            // 
            // sepMasaKilitle
            // 
            this.sepMasaKilitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.sepMasaKilitle.Name = "sepMasaKilitle";
            this.sepMasaKilitle.Size = new System.Drawing.Size(4, 70);
            // 
            // sepMenuRight
            // 
            this.sepMenuRight.Dock = System.Windows.Forms.DockStyle.Left;
            this.sepMenuRight.Name = "sepMenuRight";
            this.sepMenuRight.Size = new System.Drawing.Size(4, 70);
            // 
            // btnYazdir
            // 
            this.btnYazdir.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnYazdir.Name = "btnYazdir";
            this.btnYazdir.Size = new System.Drawing.Size(100, 70);
            this.btnYazdir.Text = "Yazdır";
            // 
            // sepNakit
            // 
            this.sepNakit.Dock = System.Windows.Forms.DockStyle.Right;
            this.sepNakit.Name = "sepNakit";
            this.sepNakit.Size = new System.Drawing.Size(4, 70);
            // 
            // btnNakit
            // 
            this.btnNakit.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnNakit.Name = "btnNakit";
            this.btnNakit.Size = new System.Drawing.Size(100, 70);
            this.btnNakit.Text = "Nakit";
            // 
            // sepHesap
            // 
            this.sepHesap.Dock = System.Windows.Forms.DockStyle.Right;
            this.sepHesap.Name = "sepHesap";
            this.sepHesap.Size = new System.Drawing.Size(4, 70);
            // 
            // btnHesap
            // 
            this.btnHesap.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnHesap.Name = "btnHesap";
            this.btnHesap.Size = new System.Drawing.Size(100, 70);
            this.btnHesap.Text = "Hesap";
            // 
            // sepAra
            // 
            this.sepAra.Dock = System.Windows.Forms.DockStyle.Right;
            this.sepAra.Name = "sepAra";
            this.sepAra.Size = new System.Drawing.Size(4, 70);
            // 
            // btnAra
            // 
            this.btnAra.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAra.Name = "btnAra";
            this.btnAra.Size = new System.Drawing.Size(100, 70);
            this.btnAra.Text = "Ürün Ara";
            // 
            // sepPaket
            // 
            this.sepPaket.Dock = System.Windows.Forms.DockStyle.Right;
            this.sepPaket.Name = "sepPaket";
            this.sepPaket.Size = new System.Drawing.Size(4, 70);
            // 
            // btnPaket
            // 
            this.btnPaket.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnPaket.Name = "btnPaket";
            this.btnPaket.Size = new System.Drawing.Size(100, 70);
            this.btnPaket.Text = "Paket";
            // 
            // sepBeklet
            // 
            this.sepBeklet.Dock = System.Windows.Forms.DockStyle.Right;
            this.sepBeklet.Name = "sepBeklet";
            this.sepBeklet.Size = new System.Drawing.Size(4, 70);
            // 
            // btnBeklet
            // 
            this.btnBeklet.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnBeklet.Name = "btnBeklet";
            this.btnBeklet.Size = new System.Drawing.Size(100, 70);
            this.btnBeklet.Text = "Beklet";
            // 
            // panel18
            // 
            this.panel18.Controls.Add(this.pbTicari1);
            this.panel18.Controls.Add(this.panel29);
            this.panel18.Controls.Add(this.pbHugin);
            this.panel18.Controls.Add(this.panel15);
            this.panel18.Controls.Add(this.pbNetwork);
            this.panel18.Controls.Add(this.panel14);
            this.panel18.Controls.Add(this.pbMasaustu);
            this.panel18.Controls.Add(this.lblFis);
            this.panel18.Controls.Add(this.sepFis);
            this.panel18.Controls.Add(this.lblMasa);
            this.panel18.Controls.Add(this.sepLblMasa);
            this.panel18.Controls.Add(this.lblSalon);
            this.panel18.Controls.Add(this.sepLblSalon);
            this.panel18.Controls.Add(this.lblTarih);
            this.panel18.Controls.Add(this.sepTarih);
            this.panel18.Controls.Add(this.lblKullanici);
            this.panel18.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel18.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.panel18.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold);
            this.panel18.Padding = new System.Windows.Forms.Padding(4, 6, 4, 0);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(1366, 32);
            // 
            // lblKullanici
            // 
            this.lblKullanici.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblKullanici.AutoSize = true;
            this.lblKullanici.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblKullanici.ForeColor = System.Drawing.Color.White;
            this.lblKullanici.Name = "lblKullanici";
            this.lblKullanici.Text = "-";
            // 
            // sepTarih
            // 
            this.sepTarih.Dock = System.Windows.Forms.DockStyle.Left;
            this.sepTarih.Name = "sepTarih";
            this.sepTarih.Size = new System.Drawing.Size(16, 32);
            // 
            // lblTarih
            // 
            this.lblTarih.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTarih.AutoSize = true;
            this.lblTarih.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTarih.ForeColor = System.Drawing.Color.White;
            this.lblTarih.Name = "lblTarih";
            this.lblTarih.Text = "";
            this.lblTarih.DoubleClick += new System.EventHandler(this.lblTarih_DoubleClick);
            // 
            // sepLblSalon
            // 
            this.sepLblSalon.Dock = System.Windows.Forms.DockStyle.Left;
            this.sepLblSalon.Name = "sepLblSalon";
            this.sepLblSalon.Size = new System.Drawing.Size(16, 32);
            // 
            // lblSalon
            // 
            this.lblSalon.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSalon.AutoSize = true;
            this.lblSalon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSalon.ForeColor = System.Drawing.Color.White;
            this.lblSalon.Name = "lblSalon";
            this.lblSalon.Text = "Masa";
            // 
            // sepLblMasa
            // 
            this.sepLblMasa.Dock = System.Windows.Forms.DockStyle.Left;
            this.sepLblMasa.Name = "sepLblMasa";
            this.sepLblMasa.Size = new System.Drawing.Size(16, 32);
            // 
            // lblMasa
            // 
            this.lblMasa.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMasa.AutoSize = true;
            this.lblMasa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMasa.ForeColor = System.Drawing.Color.White;
            this.lblMasa.Name = "lblMasa";
            this.lblMasa.Text = "Salon";
            // 
            // sepFis
            // 
            this.sepFis.Dock = System.Windows.Forms.DockStyle.Left;
            this.sepFis.Name = "sepFis";
            this.sepFis.Size = new System.Drawing.Size(16, 32);
            // 
            // lblFis
            // 
            this.lblFis.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblFis.AutoSize = true;
            this.lblFis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFis.ForeColor = System.Drawing.Color.White;
            this.lblFis.Name = "lblFis";
            this.lblFis.Text = "Fiş";
            // 
            // pbMasaustu
            // 
            this.pbMasaustu.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbMasaustu.BackColor = System.Drawing.Color.SteelBlue;
            this.pbMasaustu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbMasaustu.Name = "pbMasaustu";
            this.pbMasaustu.Size = new System.Drawing.Size(32, 32);
            this.pbMasaustu.Click += new System.EventHandler(this.pbMasaustu_Click);
            // 
            // panel14
            // 
            this.panel14.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(6, 32);
            // 
            // pbNetwork
            // 
            this.pbNetwork.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbNetwork.BackColor = System.Drawing.Color.DarkRed;
            this.pbNetwork.Name = "pbNetwork";
            this.pbNetwork.Size = new System.Drawing.Size(32, 32);
            // 
            // panel15
            // 
            this.panel15.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(6, 32);
            // 
            // pbHugin
            // 
            this.pbHugin.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbHugin.BackColor = System.Drawing.Color.DarkRed;
            this.pbHugin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbHugin.Name = "pbHugin";
            this.pbHugin.Size = new System.Drawing.Size(32, 32);
            this.pbHugin.Click += new System.EventHandler(this.pbHugin_Click);
            // 
            // panel29
            // 
            this.panel29.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel29.Name = "panel29";
            this.panel29.Size = new System.Drawing.Size(6, 32);
            // 
            // pbTicari1
            // 
            this.pbTicari1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbTicari1.BackColor = System.Drawing.Color.DarkOrange;
            this.pbTicari1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbTicari1.Name = "pbTicari1";
            this.pbTicari1.Size = new System.Drawing.Size(32, 32);
            this.pbTicari1.Click += new System.EventHandler(this.pbTicari1_Click);
            // 
            // pnlSol
            // 
            this.pnlSol.Controls.Add(this.pnlGridBack);
            this.pnlSol.Controls.Add(this.pnlTutar);
            this.pnlSol.Controls.Add(this.pnlParaUstu);
            this.pnlSol.Controls.Add(this.pnlTepsiKoli);
            this.pnlSol.Controls.Add(this.pnlNakitResmi);
            this.pnlSol.Controls.Add(this.pnlUretimEkraninaGec);
            this.pnlSol.Controls.Add(this.pnlSolAltMenu2);
            this.pnlSol.Controls.Add(this.pnlSolAltMenu1);
            this.pnlSol.Controls.Add(this.pnlSolUstMenu);
            this.pnlSol.Controls.Add(this.panel4);
            this.pnlSol.Controls.Add(this.pnlMusteriSec);
            this.pnlSol.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSol.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
            this.pnlSol.Name = "pnlSol";
            this.pnlSol.Size = new System.Drawing.Size(440, 660);
            // 
            // pnlMusteriSec
            // 
            this.pnlMusteriSec.Controls.Add(this.lblCari);
            this.pnlMusteriSec.Controls.Add(this.lblCariBakiye);
            this.pnlMusteriSec.Controls.Add(this.panel13);
            this.pnlMusteriSec.Controls.Add(this.btnCariTemizle);
            this.pnlMusteriSec.Controls.Add(this.panel12);
            this.pnlMusteriSec.Controls.Add(this.btnCariSec);
            this.pnlMusteriSec.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMusteriSec.BackColor = System.Drawing.Color.FromArgb(55, 55, 55);
            this.pnlMusteriSec.Name = "pnlMusteriSec";
            this.pnlMusteriSec.Size = new System.Drawing.Size(440, 44);
            // 
            // btnCariSec
            // 
            this.btnCariSec.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnCariSec.Name = "btnCariSec";
            this.btnCariSec.Size = new System.Drawing.Size(100, 44);
            this.btnCariSec.Text = "Müşteri";
            this.btnCariSec.Click += new System.EventHandler(this.btnCariSec_Click);
            // 
            // panel12
            // 
            this.panel12.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(6, 44);
            // 
            // btnCariTemizle
            // 
            this.btnCariTemizle.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCariTemizle.Name = "btnCariTemizle";
            this.btnCariTemizle.Size = new System.Drawing.Size(44, 44);
            this.btnCariTemizle.Text = "X";
            this.btnCariTemizle.Click += new System.EventHandler(this.btnCariTemizle_Click);
            // 
            // panel13
            // 
            this.panel13.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(6, 44);
            // 
            // lblCariBakiye
            // 
            this.lblCariBakiye.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblCariBakiye.AutoSize = true;
            this.lblCariBakiye.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCariBakiye.ForeColor = System.Drawing.Color.White;
            this.lblCariBakiye.Visible = false;
            this.lblCariBakiye.Name = "lblCariBakiye";
            this.lblCariBakiye.Text = "";
            // 
            // lblCari
            // 
            this.lblCari.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCari.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCari.ForeColor = System.Drawing.Color.White;
            this.lblCari.Name = "lblCari";
            this.lblCari.Text = "PERAKENDE";
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(440, 4);
            // 
            // pnlSolUstMenu
            // 
            this.pnlSolUstMenu.Controls.Add(this.btnInfo);
            this.pnlSolUstMenu.Controls.Add(this.panel24);
            this.pnlSolUstMenu.Controls.Add(this.btnFiyat);
            this.pnlSolUstMenu.Controls.Add(this.panel23);
            this.pnlSolUstMenu.Controls.Add(this.btnMiktar);
            this.pnlSolUstMenu.Controls.Add(this.panel20);
            this.pnlSolUstMenu.Controls.Add(this.btnAzalt);
            this.pnlSolUstMenu.Controls.Add(this.panel1);
            this.pnlSolUstMenu.Controls.Add(this.btnArttir);
            this.pnlSolUstMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSolUstMenu.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.pnlSolUstMenu.Name = "pnlSolUstMenu";
            this.pnlSolUstMenu.Size = new System.Drawing.Size(440, 60);
            // 
            // btnArttir
            // 
            this.btnArttir.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnArttir.Name = "btnArttir";
            this.btnArttir.Size = new System.Drawing.Size(84, 52);
            this.btnArttir.Text = "Ekle";
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(4, 52);
            // 
            // btnAzalt
            // 
            this.btnAzalt.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAzalt.Name = "btnAzalt";
            this.btnAzalt.Size = new System.Drawing.Size(84, 52);
            this.btnAzalt.Text = "Çıkar";
            // 
            // panel20
            // 
            this.panel20.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(4, 52);
            // 
            // btnMiktar
            // 
            this.btnMiktar.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnMiktar.Name = "btnMiktar";
            this.btnMiktar.Size = new System.Drawing.Size(84, 52);
            this.btnMiktar.Text = "Miktar";
            // 
            // panel23
            // 
            this.panel23.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel23.Name = "panel23";
            this.panel23.Size = new System.Drawing.Size(4, 52);
            // 
            // btnFiyat
            // 
            this.btnFiyat.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnFiyat.Name = "btnFiyat";
            this.btnFiyat.Size = new System.Drawing.Size(84, 52);
            this.btnFiyat.Text = "Fiyat";
            // 
            // panel24
            // 
            this.panel24.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel24.Name = "panel24";
            this.panel24.Size = new System.Drawing.Size(4, 52);
            // 
            // btnInfo
            // 
            this.btnInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(84, 52);
            this.btnInfo.Text = "Bilgi";
            // 
            // pnlGridBack
            // 
            this.pnlGridBack.Controls.Add(this.gridControl1);
            this.pnlGridBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGridBack.Name = "pnlGridBack";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.MenuManager = this.barManager1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1,
            this.bandedGridView1});
            this.gridControl1.Click += new System.EventHandler(this.gridControl1_Click);
            // 
            // pnlSolAltMenu1
            // 
            this.pnlSolAltMenu1.Controls.Add(this.panel17);
            this.pnlSolAltMenu1.Controls.Add(this.btnIlave);
            this.pnlSolAltMenu1.Controls.Add(this.panel10);
            this.pnlSolAltMenu1.Controls.Add(this.btnAsagi);
            this.pnlSolAltMenu1.Controls.Add(this.panel8);
            this.pnlSolAltMenu1.Controls.Add(this.btnYukari);
            this.pnlSolAltMenu1.Controls.Add(this.panel7);
            this.pnlSolAltMenu1.Controls.Add(this.btnTemizle);
            this.pnlSolAltMenu1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSolAltMenu1.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.pnlSolAltMenu1.Name = "pnlSolAltMenu1";
            this.pnlSolAltMenu1.Size = new System.Drawing.Size(440, 60);
            // 
            // btnTemizle
            // 
            this.btnTemizle.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnTemizle.Name = "btnTemizle";
            this.btnTemizle.Size = new System.Drawing.Size(84, 52);
            this.btnTemizle.Text = "Temizle";
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(4, 52);
            // 
            // btnYukari
            // 
            this.btnYukari.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnYukari.Name = "btnYukari";
            this.btnYukari.Size = new System.Drawing.Size(84, 52);
            this.btnYukari.Text = "Yukarı";
            // 
            // panel8
            // 
            this.panel8.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(4, 52);
            // 
            // btnAsagi
            // 
            this.btnAsagi.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAsagi.Name = "btnAsagi";
            this.btnAsagi.Size = new System.Drawing.Size(84, 52);
            this.btnAsagi.Text = "Aşağı";
            // 
            // panel10
            // 
            this.panel10.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(4, 52);
            // 
            // btnIlave
            // 
            this.btnIlave.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnIlave.Name = "btnIlave";
            this.btnIlave.Size = new System.Drawing.Size(84, 52);
            this.btnIlave.Text = "İlave";
            // 
            // panel17
            // 
            this.panel17.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(4, 52);
            // 
            // pnlSolAltMenu2
            // 
            this.pnlSolAltMenu2.Controls.Add(this.btnIkram);
            this.pnlSolAltMenu2.Controls.Add(this.panel28);
            this.pnlSolAltMenu2.Controls.Add(this.btnTIskonto);
            this.pnlSolAltMenu2.Controls.Add(this.panel27);
            this.pnlSolAltMenu2.Controls.Add(this.btnIskonto);
            this.pnlSolAltMenu2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSolAltMenu2.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.pnlSolAltMenu2.Name = "pnlSolAltMenu2";
            this.pnlSolAltMenu2.Size = new System.Drawing.Size(440, 60);
            // 
            // btnIskonto
            // 
            this.btnIskonto.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnIskonto.Name = "btnIskonto";
            this.btnIskonto.Size = new System.Drawing.Size(84, 52);
            this.btnIskonto.Text = "İsk";
            // 
            // panel27
            // 
            this.panel27.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel27.Name = "panel27";
            this.panel27.Size = new System.Drawing.Size(4, 52);
            // 
            // btnTIskonto
            // 
            this.btnTIskonto.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnTIskonto.Name = "btnTIskonto";
            this.btnTIskonto.Size = new System.Drawing.Size(84, 52);
            this.btnTIskonto.Text = "İsk";
            // 
            // panel28
            // 
            this.panel28.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel28.Name = "panel28";
            this.panel28.Size = new System.Drawing.Size(4, 52);
            // 
            // btnIkram
            // 
            this.btnIkram.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnIkram.Name = "btnIkram";
            this.btnIkram.Size = new System.Drawing.Size(84, 52);
            this.btnIkram.Text = "İkram";
            // 
            // pnlUretimEkraninaGec
            // 
            this.pnlUretimEkraninaGec.Controls.Add(this.btnUretimEkraninaGec);
            this.pnlUretimEkraninaGec.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlUretimEkraninaGec.Name = "pnlUretimEkraninaGec";
            this.pnlUretimEkraninaGec.Size = new System.Drawing.Size(440, 48);
            // 
            // btnUretimEkraninaGec
            // 
            this.btnUretimEkraninaGec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnUretimEkraninaGec.Name = "btnUretimEkraninaGec";
            this.btnUretimEkraninaGec.Text = "Üretim Ekranına Geç";
            this.btnUretimEkraninaGec.Click += new System.EventHandler(this.btnUretimEkraninaGec_Click);
            // 
            // pnlNakitResmi
            // 
            this.pnlNakitResmi.Controls.Add(this.chbNakitResmi);
            this.pnlNakitResmi.Controls.Add(this.panel22);
            this.pnlNakitResmi.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNakitResmi.Name = "pnlNakitResmi";
            this.pnlNakitResmi.Size = new System.Drawing.Size(440, 34);
            // 
            // panel22
            // 
            this.panel22.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(8, 34);
            // 
            // chbNakitResmi
            // 
            this.chbNakitResmi.Dock = System.Windows.Forms.DockStyle.Left;
            this.chbNakitResmi.Name = "chbNakitResmi";
            this.chbNakitResmi.Size = new System.Drawing.Size(43, 25);
            // 
            // pnlTepsiKoli
            // 
            this.pnlTepsiKoli.Controls.Add(this.lblTplKoli);
            this.pnlTepsiKoli.Controls.Add(this.panel11);
            this.pnlTepsiKoli.Controls.Add(this.lblTplTepsi);
            this.pnlTepsiKoli.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTepsiKoli.BackColor = System.Drawing.Color.FromArgb(55, 55, 55);
            this.pnlTepsiKoli.Name = "pnlTepsiKoli";
            this.pnlTepsiKoli.Size = new System.Drawing.Size(440, 32);
            // 
            // lblTplTepsi
            // 
            this.lblTplTepsi.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTplTepsi.AutoSize = true;
            this.lblTplTepsi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTplTepsi.ForeColor = System.Drawing.Color.White;
            this.lblTplTepsi.Name = "lblTplTepsi";
            this.lblTplTepsi.Text = "0 TEPSİ";
            // 
            // panel11
            // 
            this.panel11.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(20, 32);
            // 
            // lblTplKoli
            // 
            this.lblTplKoli.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTplKoli.AutoSize = true;
            this.lblTplKoli.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTplKoli.ForeColor = System.Drawing.Color.White;
            this.lblTplKoli.Name = "lblTplKoli";
            this.lblTplKoli.Text = "0 KOLİ";
            // 
            // pnlParaUstu
            // 
            this.pnlParaUstu.Controls.Add(this.lblParaUstu);
            this.pnlParaUstu.Controls.Add(this.panel9);
            this.pnlParaUstu.Controls.Add(this.lblAlinan);
            this.pnlParaUstu.Controls.Add(this.panel5);
            this.pnlParaUstu.Controls.Add(this.btnAlinan);
            this.pnlParaUstu.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlParaUstu.BackColor = System.Drawing.Color.FromArgb(55, 55, 55);
            this.pnlParaUstu.Name = "pnlParaUstu";
            this.pnlParaUstu.Size = new System.Drawing.Size(440, 44);
            // 
            // btnAlinan
            // 
            this.btnAlinan.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAlinan.Name = "btnAlinan";
            this.btnAlinan.Size = new System.Drawing.Size(100, 44);
            this.btnAlinan.Text = "Alınan";
            this.btnAlinan.Click += new System.EventHandler(this.btnAlinan_Click);
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(8, 44);
            // 
            // lblAlinan
            // 
            this.lblAlinan.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblAlinan.AutoSize = true;
            this.lblAlinan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAlinan.ForeColor = System.Drawing.Color.White;
            this.lblAlinan.Name = "lblAlinan";
            this.lblAlinan.Text = "";
            // 
            // panel9
            // 
            this.panel9.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(20, 44);
            // 
            // lblParaUstu
            // 
            this.lblParaUstu.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblParaUstu.AutoSize = true;
            this.lblParaUstu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblParaUstu.ForeColor = System.Drawing.Color.White;
            this.lblParaUstu.Name = "lblParaUstu";
            this.lblParaUstu.Text = "";
            // 
            // pnlTutar
            // 
            this.pnlTutar.Controls.Add(this.txtBarkod);
            this.pnlTutar.Controls.Add(this.pnlDigitalBackAlt);
            this.pnlTutar.Controls.Add(this.pnlDigitalBackUst);
            this.pnlTutar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTutar.BackColor = System.Drawing.Color.Black;
            this.pnlTutar.Name = "pnlTutar";
            this.pnlTutar.Size = new System.Drawing.Size(440, 150);
            // 
            // pnlDigitalBackUst
            // 
            this.pnlDigitalBackUst.Controls.Add(this.lblIskonto);
            this.pnlDigitalBackUst.Controls.Add(this.lblToplam);
            this.pnlDigitalBackUst.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDigitalBackUst.Name = "pnlDigitalBackUst";
            this.pnlDigitalBackUst.Size = new System.Drawing.Size(440, 58);
            // 
            // lblToplam
            // 
            this.lblToplam.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblToplam.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblToplam.ForeColor = System.Drawing.Color.Lime;
            this.lblToplam.Name = "lblToplam";
            this.lblToplam.Size = new System.Drawing.Size(440, 28);
            this.lblToplam.Text = "TOPLAM : 0,00";
            this.lblToplam.TextChanged += new System.EventHandler(this.lblToplam_TextChanged);
            // 
            // lblIskonto
            // 
            this.lblIskonto.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblIskonto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblIskonto.ForeColor = System.Drawing.Color.Lime;
            this.lblIskonto.Name = "lblIskonto";
            this.lblIskonto.Size = new System.Drawing.Size(440, 28);
            this.lblIskonto.Text = "İND : 0,00";
            this.lblIskonto.TextChanged += new System.EventHandler(this.lblIskonto_TextChanged);
            // 
            // pnlDigitalBackAlt
            // 
            this.pnlDigitalBackAlt.Controls.Add(this.lblTutar);
            this.pnlDigitalBackAlt.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDigitalBackAlt.Name = "pnlDigitalBackAlt";
            this.pnlDigitalBackAlt.Size = new System.Drawing.Size(440, 52);
            // 
            // lblTutar
            // 
            this.lblTutar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTutar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTutar.Font = new System.Drawing.Font("Calibri", 24F, System.Drawing.FontStyle.Bold);
            this.lblTutar.ForeColor = System.Drawing.Color.Lime;
            this.lblTutar.Name = "lblTutar";
            this.lblTutar.Text = "TUTAR : 0,00";
            this.lblTutar.TextChanged += new System.EventHandler(this.lblTutar_TextChanged);
            // 
            // txtBarkod
            // 
            this.txtBarkod.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBarkod.Font = new System.Drawing.Font("Calibri", 15.75F, System.Drawing.FontStyle.Bold);
            this.txtBarkod.Name = "txtBarkod";
            this.txtBarkod.Size = new System.Drawing.Size(440, 34);
            this.txtBarkod.TextChanged += new System.EventHandler(this.txtBarkod_TextChanged);
            // 
            // pnlSag
            // 
            this.pnlSag.Controls.Add(this.flpKategoriler);
            this.pnlSag.Controls.Add(this.pnlKategNavi);
            this.pnlSag.Controls.Add(this.panel19);
            this.pnlSag.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSag.Name = "pnlSag";
            this.pnlSag.Size = new System.Drawing.Size(112, 660);
            // 
            // panel19
            // 
            this.panel19.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(112, 4);
            // 
            // flpKategoriler
            // 
            this.flpKategoriler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpKategoriler.Name = "flpKategoriler";
            // 
            // pnlKategNavi
            // 
            this.pnlKategNavi.Controls.Add(this.btnKategNext);
            this.pnlKategNavi.Controls.Add(this.panel6);
            this.pnlKategNavi.Controls.Add(this.btnKategPrev);
            this.pnlKategNavi.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlKategNavi.Name = "pnlKategNavi";
            this.pnlKategNavi.Size = new System.Drawing.Size(112, 52);
            // 
            // btnKategPrev
            // 
            this.btnKategPrev.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnKategPrev.Name = "btnKategPrev";
            this.btnKategPrev.Size = new System.Drawing.Size(52, 52);
            this.btnKategPrev.Text = "▲";
            // 
            // panel6
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(4, 52);
            // 
            // btnKategNext
            // 
            this.btnKategNext.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnKategNext.Name = "btnKategNext";
            this.btnKategNext.Size = new System.Drawing.Size(52, 52);
            this.btnKategNext.Text = "▼";
            // 
            // pnlAltKategFon
            // 
            this.pnlAltKategFon.Controls.Add(this.flpAltKateg);
            this.pnlAltKategFon.Controls.Add(this.pnlAltKategNavi);
            this.pnlAltKategFon.Controls.Add(this.panel2);
            this.pnlAltKategFon.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlAltKategFon.Name = "pnlAltKategFon";
            this.pnlAltKategFon.Size = new System.Drawing.Size(112, 660);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(112, 4);
            // 
            // flpAltKateg
            // 
            this.flpAltKateg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpAltKateg.Name = "flpAltKateg";
            // 
            // pnlAltKategNavi
            // 
            this.pnlAltKategNavi.Controls.Add(this.btnAltKategNext);
            this.pnlAltKategNavi.Controls.Add(this.btnAltKategPrev);
            this.pnlAltKategNavi.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAltKategNavi.Name = "pnlAltKategNavi";
            this.pnlAltKategNavi.Size = new System.Drawing.Size(112, 52);
            // 
            // btnAltKategPrev
            // 
            this.btnAltKategPrev.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAltKategPrev.Name = "btnAltKategPrev";
            this.btnAltKategPrev.Size = new System.Drawing.Size(52, 52);
            this.btnAltKategPrev.Text = "▲";
            // 
            // btnAltKategNext
            // 
            this.btnAltKategNext.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAltKategNext.Name = "btnAltKategNext";
            this.btnAltKategNext.Size = new System.Drawing.Size(52, 52);
            this.btnAltKategNext.Text = "▼";
            // 
            // pnlOrta
            // 
            this.pnlOrta.Controls.Add(this.flpUrunler);
            this.pnlOrta.Controls.Add(this.pnlSwipe);
            this.pnlOrta.Controls.Add(this.panel26);
            this.pnlOrta.Controls.Add(this.panel25);
            this.pnlOrta.Controls.Add(this.panel3);
            this.pnlOrta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOrta.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlOrta.Name = "pnlOrta";
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(702, 4);
            // 
            // panel25
            // 
            this.panel25.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel25.Name = "panel25";
            this.panel25.Size = new System.Drawing.Size(4, 656);
            // 
            // panel26
            // 
            this.panel26.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel26.Name = "panel26";
            this.panel26.Size = new System.Drawing.Size(4, 656);
            // 
            // flpUrunler
            // 
            this.flpUrunler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpUrunler.AutoScroll = true;
            this.flpUrunler.Name = "flpUrunler";
            // 
            // pnlSwipe
            // 
            this.pnlSwipe.Controls.Add(this.pnlSagSol);
            this.pnlSwipe.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSwipe.Visible = false;
            this.pnlSwipe.Name = "pnlSwipe";
            this.pnlSwipe.Size = new System.Drawing.Size(600, 52);
            // 
            // pnlSagSol
            // 
            this.pnlSagSol.Controls.Add(this.pnlSayfaGecis);
            this.pnlSagSol.Controls.Add(this.panel16);
            this.pnlSagSol.Controls.Add(this.btnSag);
            this.pnlSagSol.Controls.Add(this.panel21);
            this.pnlSagSol.Controls.Add(this.btnSol);
            this.pnlSagSol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSagSol.Name = "pnlSagSol";
            // 
            // btnSol
            // 
            this.btnSol.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSol.Name = "btnSol";
            this.btnSol.Size = new System.Drawing.Size(100, 52);
            this.btnSol.Text = "◀";
            this.btnSol.Click += new System.EventHandler(this.btnSol_Click);
            // 
            // panel21
            // 
            this.panel21.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(4, 52);
            // 
            // btnSag
            // 
            this.btnSag.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSag.Name = "btnSag";
            this.btnSag.Size = new System.Drawing.Size(100, 52);
            this.btnSag.Text = "▶";
            this.btnSag.Click += new System.EventHandler(this.btnSag_Click);
            // 
            // panel16
            // 
            this.panel16.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(4, 52);
            // 
            // pnlSayfaGecis
            // 
            this.pnlSayfaGecis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSayfaGecis.Name = "pnlSayfaGecis";
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colId,
            this.colUrunAdi,
            this.colMiktar,
            this.colSatisFiyat,
            this.colTutar,
            this.colSaat,
            this.colIkram,
            this.colAlindi,
            this.colMik});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.Appearance.Row.Font = new System.Drawing.Font("Calibri", 12F);
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridView1_RowCellClick);
            this.gridView1.Click += new System.EventHandler(this.gridView1_Click);
            // 
            // colId
            // 
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            // 
            // colUrunAdi
            // 
            this.colUrunAdi.Caption = "Ürün";
            this.colUrunAdi.FieldName = "UrunAdi";
            this.colUrunAdi.Name = "colUrunAdi";
            this.colUrunAdi.Visible = true;
            this.colUrunAdi.VisibleIndex = 0;
            this.colUrunAdi.Width = 200;
            // 
            // colMiktar
            // 
            this.colMiktar.Caption = "Miktar";
            this.colMiktar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colMiktar.DisplayFormat.FormatString = "0.###";
            this.colMiktar.FieldName = "Miktar";
            this.colMiktar.Name = "colMiktar";
            this.colMiktar.Visible = true;
            this.colMiktar.VisibleIndex = 1;
            this.colMiktar.Width = 60;
            // 
            // colSatisFiyat
            // 
            this.colSatisFiyat.Caption = "Fiyat";
            this.colSatisFiyat.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colSatisFiyat.DisplayFormat.FormatString = "n2";
            this.colSatisFiyat.FieldName = "SatisFiyat";
            this.colSatisFiyat.Name = "colSatisFiyat";
            this.colSatisFiyat.Visible = true;
            this.colSatisFiyat.VisibleIndex = 2;
            this.colSatisFiyat.Width = 70;
            // 
            // colTutar
            // 
            this.colTutar.Caption = "Tutar";
            this.colTutar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colTutar.DisplayFormat.FormatString = "n2";
            this.colTutar.FieldName = "Tutar";
            this.colTutar.Name = "colTutar";
            this.colTutar.Visible = true;
            this.colTutar.VisibleIndex = 3;
            this.colTutar.Width = 80;
            // 
            // colSaat
            // 
            this.colSaat.Caption = "Saat";
            this.colSaat.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colSaat.DisplayFormat.FormatString = "HH:mm";
            this.colSaat.FieldName = "Tarih";
            this.colSaat.Name = "colSaat";
            this.colSaat.Visible = true;
            this.colSaat.VisibleIndex = 4;
            this.colSaat.Width = 50;
            // 
            // colIkram
            // 
            this.colIkram.FieldName = "Ikram";
            this.colIkram.Name = "colIkram";
            // 
            // colAlindi
            // 
            this.colAlindi.FieldName = "Alindi";
            this.colAlindi.Name = "colAlindi";
            // 
            // colMik
            // 
            this.colMik.FieldName = "MiktarStr";
            this.colMik.Name = "colMik";
            // 
            // bandedGridView1
            // 
            this.bandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
            this.bandedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.bandedGridColumn1});
            this.bandedGridView1.GridControl = this.gridControl1;
            this.bandedGridView1.Name = "bandedGridView1";
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "gridBand1";
            this.gridBand1.Columns.Add(this.bandedGridColumn1);
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.VisibleIndex = 0;
            // 
            // bandedGridColumn1
            // 
            this.bandedGridColumn1.Caption = "bandedGridColumn1";
            this.bandedGridColumn1.Name = "bandedGridColumn1";
            this.bandedGridColumn1.Visible = true;
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbtnKasa,
            this.bbtnRezervasyonlar,
            this.bbtnAyarlar,
            this.bbtnRaporlar,
            this.bbtnZRaporu,
            this.bbtnSatisFisleri,
            this.lbtnCariEkstre,
            this.lbtnPaketGonderimRaporu,
            this.lbtnStoklar,
            this.bbtnIslemListesi,
            this.bbtnKasaIslemleri,
            this.bbtnGelenTransferler,
            this.bbtnCagriListesi,
            this.bbtnMasayaTasi,
            this.bbtnMusteriSec,
            this.bbtnCariyeGonder,
            this.bbtnGarsonlar,
            this.barSubItem1,
            this.bbtnFireyeAt,
            this.bbtnUretimeEkle,
            this.bbtnSayimGir,
            this.bbtnBarkodBas,
            this.bbtnRafEtiketiBas,
            this.bbtnCekmeceAc,
            this.btnQrListesi,
            this.barSubItem2,
            this.btnHuginBelgeIptal,
            this.btnHuginBelgeKapat,
            this.btnHuginZ,
            this.btnHuginX});
            this.barManager1.MaxItemId = 30;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1366, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 768);
            this.barDockControlBottom.Size = new System.Drawing.Size(1366, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 768);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1366, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 768);
            // 
            // bbtnKasa
            // 
            this.bbtnKasa.Caption = "Kasa";
            this.bbtnKasa.Id = 0;
            this.bbtnKasa.Name = "bbtnKasa";
            this.bbtnKasa.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnKasa_ItemClick);
            // 
            // bbtnRezervasyonlar
            // 
            this.bbtnRezervasyonlar.Caption = "Rezervasyonlar";
            this.bbtnRezervasyonlar.Id = 1;
            this.bbtnRezervasyonlar.Name = "bbtnRezervasyonlar";
            this.bbtnRezervasyonlar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnRezervasyonlar_ItemClick);
            // 
            // bbtnAyarlar
            // 
            this.bbtnAyarlar.Caption = "Ayarlar";
            this.bbtnAyarlar.Id = 2;
            this.bbtnAyarlar.Name = "bbtnAyarlar";
            this.bbtnAyarlar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnAyarlar_ItemClick);
            // 
            // bbtnRaporlar
            // 
            this.bbtnRaporlar.Caption = "Raporlar";
            this.bbtnRaporlar.Id = 3;
            this.bbtnRaporlar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbtnZRaporu),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbtnSatisFisleri),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbtnCariEkstre),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbtnPaketGonderimRaporu),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbtnStoklar),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbtnIslemListesi),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbtnKasaIslemleri),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbtnGelenTransferler)});
            this.bbtnRaporlar.Name = "bbtnRaporlar";
            // 
            // bbtnZRaporu
            // 
            this.bbtnZRaporu.Caption = "Z Raporu";
            this.bbtnZRaporu.Id = 4;
            this.bbtnZRaporu.Name = "bbtnZRaporu";
            this.bbtnZRaporu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnZRaporu_ItemClick);
            // 
            // bbtnSatisFisleri
            // 
            this.bbtnSatisFisleri.Caption = "Satış Fişleri";
            this.bbtnSatisFisleri.Id = 5;
            this.bbtnSatisFisleri.Name = "bbtnSatisFisleri";
            this.bbtnSatisFisleri.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnSatisFisleri_ItemClick);
            // 
            // lbtnCariEkstre
            // 
            this.lbtnCariEkstre.Caption = "Cari Ekstre";
            this.lbtnCariEkstre.Id = 6;
            this.lbtnCariEkstre.Name = "lbtnCariEkstre";
            this.lbtnCariEkstre.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.lbtnCariEkstre_ItemClick);
            // 
            // lbtnPaketGonderimRaporu
            // 
            this.lbtnPaketGonderimRaporu.Caption = "Paket Gönderim Raporu";
            this.lbtnPaketGonderimRaporu.Id = 7;
            this.lbtnPaketGonderimRaporu.Name = "lbtnPaketGonderimRaporu";
            this.lbtnPaketGonderimRaporu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.lbtnPaketGonderimRaporu_ItemClick);
            // 
            // lbtnStoklar
            // 
            this.lbtnStoklar.Caption = "Stoklar";
            this.lbtnStoklar.Id = 8;
            this.lbtnStoklar.Name = "lbtnStoklar";
            this.lbtnStoklar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.lbtnStoklar_ItemClick);
            // 
            // bbtnIslemListesi
            // 
            this.bbtnIslemListesi.Caption = "POS İşlem Listesi";
            this.bbtnIslemListesi.Id = 9;
            this.bbtnIslemListesi.Name = "bbtnIslemListesi";
            this.bbtnIslemListesi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnIslemListesi_ItemClick);
            // 
            // bbtnKasaIslemleri
            // 
            this.bbtnKasaIslemleri.Caption = "POS Kasa İşlemleri";
            this.bbtnKasaIslemleri.Id = 10;
            this.bbtnKasaIslemleri.Name = "bbtnKasaIslemleri";
            this.bbtnKasaIslemleri.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnKasaIslemleri_ItemClick);
            // 
            // bbtnGelenTransferler
            // 
            this.bbtnGelenTransferler.Caption = "Gelen Transferler";
            this.bbtnGelenTransferler.Id = 11;
            this.bbtnGelenTransferler.Name = "bbtnGelenTransferler";
            this.bbtnGelenTransferler.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnGelenTransferler_ItemClick);
            // 
            // bbtnCagriListesi
            // 
            this.bbtnCagriListesi.Caption = "Çağrı Listesi";
            this.bbtnCagriListesi.Id = 12;
            this.bbtnCagriListesi.Name = "bbtnCagriListesi";
            this.bbtnCagriListesi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnCagriListesi_ItemClick);
            // 
            // bbtnMasayaTasi
            // 
            this.bbtnMasayaTasi.Caption = "Masaya Taşı";
            this.bbtnMasayaTasi.Id = 13;
            this.bbtnMasayaTasi.Name = "bbtnMasayaTasi";
            this.bbtnMasayaTasi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnMasayaTasi_ItemClick);
            // 
            // bbtnMusteriSec
            // 
            this.bbtnMusteriSec.Caption = "Müşteri Seç";
            this.bbtnMusteriSec.Id = 14;
            this.bbtnMusteriSec.Name = "bbtnMusteriSec";
            this.bbtnMusteriSec.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnMusteriSec_ItemClick);
            // 
            // bbtnCariyeGonder
            // 
            this.bbtnCariyeGonder.Caption = "Cariye Gönder";
            this.bbtnCariyeGonder.Id = 15;
            this.bbtnCariyeGonder.Name = "bbtnCariyeGonder";
            this.bbtnCariyeGonder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnCariyeGonder_ItemClick);
            // 
            // bbtnGarsonlar
            // 
            this.bbtnGarsonlar.Caption = "Garsonlar";
            this.bbtnGarsonlar.Id = 16;
            this.bbtnGarsonlar.Name = "bbtnGarsonlar";
            this.bbtnGarsonlar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnUretim_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Stok İşlemleri";
            this.barSubItem1.Id = 17;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbtnFireyeAt),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbtnUretimeEkle),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbtnSayimGir),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbtnBarkodBas),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbtnRafEtiketiBas)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // bbtnFireyeAt
            // 
            this.bbtnFireyeAt.Caption = "Fireye At";
            this.bbtnFireyeAt.Id = 18;
            this.bbtnFireyeAt.Name = "bbtnFireyeAt";
            this.bbtnFireyeAt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnFireyeAt_ItemClick);
            // 
            // bbtnUretimeEkle
            // 
            this.bbtnUretimeEkle.Caption = "Üretime Ekle";
            this.bbtnUretimeEkle.Id = 19;
            this.bbtnUretimeEkle.Name = "bbtnUretimeEkle";
            this.bbtnUretimeEkle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnUretimeEkle_ItemClick);
            // 
            // bbtnSayimGir
            // 
            this.bbtnSayimGir.Caption = "Sayım Gir";
            this.bbtnSayimGir.Id = 20;
            this.bbtnSayimGir.Name = "bbtnSayimGir";
            this.bbtnSayimGir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnSayimGir_ItemClick);
            // 
            // bbtnBarkodBas
            // 
            this.bbtnBarkodBas.Caption = "Barkod Bas";
            this.bbtnBarkodBas.Id = 21;
            this.bbtnBarkodBas.Name = "bbtnBarkodBas";
            this.bbtnBarkodBas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnBarkodBas_ItemClick);
            // 
            // bbtnRafEtiketiBas
            // 
            this.bbtnRafEtiketiBas.Caption = "Raf Etiketi Bas";
            this.bbtnRafEtiketiBas.Id = 22;
            this.bbtnRafEtiketiBas.Name = "bbtnRafEtiketiBas";
            this.bbtnRafEtiketiBas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnRafEtiketiBas_ItemClick);
            // 
            // bbtnCekmeceAc
            // 
            this.bbtnCekmeceAc.Caption = "Çekmece Aç";
            this.bbtnCekmeceAc.Id = 23;
            this.bbtnCekmeceAc.Name = "bbtnCekmeceAc";
            this.bbtnCekmeceAc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnCekmeceAc_ItemClick);
            // 
            // btnQrListesi
            // 
            this.btnQrListesi.Caption = "QR Menü Güncelle";
            this.btnQrListesi.Id = 24;
            this.btnQrListesi.Name = "btnQrListesi";
            this.btnQrListesi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnQrListesi_ItemClick);
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Yazarkasa";
            this.barSubItem2.Id = 25;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHuginBelgeIptal),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHuginBelgeKapat),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHuginZ),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHuginX)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // btnHuginBelgeIptal
            // 
            this.btnHuginBelgeIptal.Caption = "Belge İptal";
            this.btnHuginBelgeIptal.Id = 26;
            this.btnHuginBelgeIptal.Name = "btnHuginBelgeIptal";
            this.btnHuginBelgeIptal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHuginBelgeIptal_ItemClick);
            // 
            // btnHuginBelgeKapat
            // 
            this.btnHuginBelgeKapat.Caption = "Belge Kapat";
            this.btnHuginBelgeKapat.Id = 27;
            this.btnHuginBelgeKapat.Name = "btnHuginBelgeKapat";
            this.btnHuginBelgeKapat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHuginBelgeKapat_ItemClick);
            // 
            // btnHuginZ
            // 
            this.btnHuginZ.Caption = "Z Raporu";
            this.btnHuginZ.Id = 28;
            this.btnHuginZ.Name = "btnHuginZ";
            this.btnHuginZ.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHuginZ_ItemClick);
            // 
            // btnHuginX
            // 
            this.btnHuginX.Caption = "X Raporu";
            this.btnHuginX.Id = 29;
            this.btnHuginX.Name = "btnHuginX";
            this.btnHuginX.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHuginX_ItemClick);
            // 
            // radialMenu1
            // 
            this.radialMenu1.AddItems(new DevExpress.XtraBars.BarItem[] {
            this.bbtnKasa,
            this.bbtnRezervasyonlar,
            this.bbtnAyarlar,
            this.bbtnRaporlar,
            this.bbtnCagriListesi,
            this.bbtnMasayaTasi,
            this.bbtnMusteriSec,
            this.bbtnCariyeGonder,
            this.bbtnGarsonlar,
            this.barSubItem1,
            this.bbtnCekmeceAc,
            this.btnQrListesi,
            this.barSubItem2});
            this.radialMenu1.Manager = this.barManager1;
            // 
            // tmrSaat
            // 
            this.tmrSaat.Interval = 1000;
            this.tmrSaat.Tick += new System.EventHandler(this.tmrSaat_Tick);
            // 
            // frmSatis
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1366, 768);
            this.Controls.Add(this.pnlfrmBack);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSatis";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Satış";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSatis_FormClosing);
            this.Load += new System.EventHandler(this.frmSatis_Load);
            this.Shown += new System.EventHandler(this.frmSatis_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.pnlfrmBack.ResumeLayout(false);
            this.pnlfrmBack.PerformLayout();
            this.pnlUstBar.ResumeLayout(false);
            this.pnlUstBar.PerformLayout();
            this.panel18.ResumeLayout(false);
            this.panel18.PerformLayout();
            this.pnlSol.ResumeLayout(false);
            this.pnlSol.PerformLayout();
            this.pnlMusteriSec.ResumeLayout(false);
            this.pnlMusteriSec.PerformLayout();
            this.pnlSolUstMenu.ResumeLayout(false);
            this.pnlSolUstMenu.PerformLayout();
            this.pnlGridBack.ResumeLayout(false);
            this.pnlGridBack.PerformLayout();
            this.pnlSolAltMenu1.ResumeLayout(false);
            this.pnlSolAltMenu1.PerformLayout();
            this.pnlSolAltMenu2.ResumeLayout(false);
            this.pnlSolAltMenu2.PerformLayout();
            this.pnlUretimEkraninaGec.ResumeLayout(false);
            this.pnlUretimEkraninaGec.PerformLayout();
            this.pnlNakitResmi.ResumeLayout(false);
            this.pnlNakitResmi.PerformLayout();
            this.pnlTepsiKoli.ResumeLayout(false);
            this.pnlTepsiKoli.PerformLayout();
            this.pnlParaUstu.ResumeLayout(false);
            this.pnlParaUstu.PerformLayout();
            this.pnlTutar.ResumeLayout(false);
            this.pnlTutar.PerformLayout();
            this.pnlDigitalBackUst.ResumeLayout(false);
            this.pnlDigitalBackUst.PerformLayout();
            this.pnlDigitalBackAlt.ResumeLayout(false);
            this.pnlDigitalBackAlt.PerformLayout();
            this.pnlSag.ResumeLayout(false);
            this.pnlSag.PerformLayout();
            this.pnlKategNavi.ResumeLayout(false);
            this.pnlKategNavi.PerformLayout();
            this.pnlAltKategFon.ResumeLayout(false);
            this.pnlAltKategFon.PerformLayout();
            this.pnlAltKategNavi.ResumeLayout(false);
            this.pnlAltKategNavi.PerformLayout();
            this.pnlOrta.ResumeLayout(false);
            this.pnlOrta.PerformLayout();
            this.pnlSwipe.ResumeLayout(false);
            this.pnlSwipe.PerformLayout();
            this.pnlSagSol.ResumeLayout(false);
            this.pnlSagSol.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
