/*
 * Edits one product record in a tabbed Windows Forms dialog: general data, prices, printing,
 * extras, recipe, barcodes, nutrition values and options. Both constructors build the designer
 * controls, and the second also stores the product id, name and three flags before DilKontrol sets
 * the captions and attaches every event handler. The urunId field is the shared state: zero means
 * an unsaved product, and several handlers do nothing until it is positive. The loader methods
 * fill combo boxes or bind grids from Lib queries. Each one catches its own exceptions, logs them
 * through Lib.Log.Yzdb with the class and method name, and returns a bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using DalvoLin.Classes;
using Lib;

namespace DalvoLin
{
    public partial class frmUrun : Form
    {
        /// <summary>
        /// Designer-created controls, assigned in InitializeComponent. The grids that show child
        /// rows (extras, customer prices, recipe, barcodes, nutrition values, options) each have a
        /// matching BindingSource field, and the grid columns are named after the properties they
        /// display.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn ilavesutun;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarLargeButtonItem btnYeni;
        private DevExpress.XtraBars.BarLargeButtonItem btnDuzenle;
        private DevExpress.XtraBars.BarLargeButtonItem btnSil;
        private DevExpress.XtraBars.BarLargeButtonItem btnKaydet;
        private DevExpress.XtraBars.BarLargeButtonItem btnKapat;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.Panel pnlBody;
        private DevExpress.XtraBars.Navigation.TabPane tabPane1;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tb1;
        private System.Windows.Forms.Label lblAltKategori;
        private System.Windows.Forms.Label lblKategori;
        private System.Windows.Forms.Label lblKdv;
        private System.Windows.Forms.Label lblBirim;
        private System.Windows.Forms.ComboBox cbbKdv;
        private System.Windows.Forms.ComboBox cbbBirim;
        private System.Windows.Forms.ComboBox cbbAltKateg;
        private DevExpress.XtraEditors.RadioGroup rgAktifPasif;
        private System.Windows.Forms.ComboBox cbbKateg;
        private System.Windows.Forms.Label lblUrunAdi;
        private System.Windows.Forms.TextBox txtUrunAdi;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tb2;
        private System.Windows.Forms.TextBox txtOzelFiyat3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtOzelFiyat2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtOzelFiyat1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPaketFiyat;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtMasaFiyat;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtTezgahFiyat;
        private System.Windows.Forms.Label lblTezgahFiyat;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tb3;
        private DevExpress.XtraEditors.CheckEdit chbPos;
        private System.Windows.Forms.ComboBox cbbYazici;
        private System.Windows.Forms.Label lblYazici;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tb4;
        private DevExpress.XtraEditors.RadioGroup rgUrunMalzeme;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtUrunKodu;
        private DevExpress.XtraEditors.SimpleButton btnEkleKdv;
        private DevExpress.XtraEditors.SimpleButton btnEkleAltKateg;
        private DevExpress.XtraEditors.SimpleButton btnEkleKateg;
        private DevExpress.XtraEditors.SimpleButton btnEkleBirim;
        private DevExpress.XtraEditors.SimpleButton btnEkleYazici;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tb5;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SimpleButton btnYeniIlave;
        private System.Windows.Forms.BindingSource frIlaveBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colUrunId;
        private DevExpress.XtraGrid.Columns.GridColumn colIlaveAdi;
        private DevExpress.XtraGrid.Columns.GridColumn colFiyat;
        private DevExpress.XtraGrid.Columns.GridColumn colSabit;
        private DevExpress.XtraGrid.Columns.GridColumn colArti;
        private DevExpress.XtraGrid.Columns.GridColumn colEksi;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private System.Windows.Forms.TextBox txtMax;
        private System.Windows.Forms.TextBox txtMin;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.Label lblMin;
        private DevExpress.XtraEditors.CheckEdit chbTartim;
        private System.Windows.Forms.TextBox txtPlu;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtTeraziGrup;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtSevkiyatFiyati;
        private System.Windows.Forms.Label lblSevkiyatFiyati;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private System.Windows.Forms.BindingSource frCariFiyatBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colAd;
        private DevExpress.XtraGrid.Columns.GridColumn colFiyat1;
        private DevExpress.XtraGrid.Columns.GridColumn colBirim;
        private DevExpress.XtraGrid.Columns.GridColumn colUnvan;
        private DevExpress.XtraGrid.Columns.GridColumn colKategori;
        private DevExpress.XtraGrid.Columns.GridColumn colUrunAdi;
        private DevExpress.XtraGrid.Columns.GridColumn colTezgahFiyat;
        private DevExpress.XtraGrid.Columns.GridColumn colMasaFiyat;
        private DevExpress.XtraGrid.Columns.GridColumn colPaketFiyat;
        private DevExpress.XtraGrid.Columns.GridColumn colAlisFiyati;
        private DevExpress.XtraGrid.Columns.GridColumn colCariId;
        private DevExpress.XtraGrid.Columns.GridColumn colUrunId1;
        private DevExpress.XtraGrid.Columns.GridColumn colId1;
        private DevExpress.XtraGrid.Columns.GridColumn colKdvDahil;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.CheckEdit chbUretim;
        private System.Windows.Forms.ComboBox cbbHizliMenu;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tb6;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btnReceteEkle;
        private DevExpress.XtraGrid.GridControl gridControl3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Columns.GridColumn colKullanilanMiktar;
        private DevExpress.XtraGrid.Columns.GridColumn colBirimRecete;
        private DevExpress.XtraGrid.Columns.GridColumn colMalzeme;
        private DevExpress.XtraGrid.Columns.GridColumn colSil;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit rpSil;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn colKullanilanUrunId;
        private DevExpress.XtraGrid.Columns.GridColumn colKullanilanBirimId;
        private DevExpress.XtraGrid.Columns.GridColumn colIdRecete;
        private System.Windows.Forms.BindingSource frReceteDetayBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colOrjMiktar;
        private DevExpress.XtraGrid.Columns.GridColumn colOrjBirim;
        private DevExpress.XtraGrid.Columns.GridColumn colOrjUrun;
        private System.Windows.Forms.TextBox txtRafOmru;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtKatSayi;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtPisirmeFiresi;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraEditors.CheckEdit chbSevkiyat;
        private DevExpress.XtraEditors.SeparatorControl separatorControl2;
        private System.Windows.Forms.TextBox txtEk6;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtEk5;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtEk4;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtEk3;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtEk2;
        private System.Windows.Forms.Label label15;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private System.Windows.Forms.TextBox txtEk1;
        private System.Windows.Forms.Label label14;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnBarkodBas;
        private DevExpress.XtraEditors.CheckEdit chbSatistaMiktarSor;
        private DevExpress.XtraGrid.Columns.GridColumn colBirimMaliyet;
        private System.Windows.Forms.Panel panel4;
        private DevExpress.XtraEditors.SimpleButton btnEkleBarkod;
        private DevExpress.XtraGrid.GridControl gridControl4;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private System.Windows.Forms.BindingSource frBarkodBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colBarkod;
        private DevExpress.XtraGrid.Columns.GridColumn colIdBarkod;
        private DevExpress.XtraGrid.Columns.GridColumn colSilBarkod;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit rpSilBarkod;
        private DevExpress.XtraGrid.Columns.GridColumn colSonAlis;
        private System.Windows.Forms.TextBox txtStok;
        private System.Windows.Forms.Label label20;
        private DevExpress.XtraEditors.CheckEdit chbAramadaGizle;
        private System.Windows.Forms.TextBox txtPisirmeFiresiSube;
        private System.Windows.Forms.Label label21;
        private DevExpress.XtraEditors.CheckEdit chbSatistanUretim;
        private DevExpress.XtraEditors.CheckEdit chbBarkoddaGizle;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tb7;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtGs1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtUrunAdiEng;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtIcindekiler;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtAlerjiUyarisi;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtTuketimOnerisi;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtDepolamaKosullari;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tb8;
        private DevExpress.XtraGrid.GridControl gridControl5;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit rpSilBesinOge;
        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraEditors.SimpleButton btnBesinOgeEkle;
        private System.Windows.Forms.BindingSource frBesinOgeTablosuBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colCinsi;
        private DevExpress.XtraGrid.Columns.GridColumn colPer100g;
        private DevExpress.XtraGrid.Columns.GridColumn colYuzde;
        private DevExpress.XtraGrid.Columns.GridColumn colUrunIdBesinOge;
        private DevExpress.XtraGrid.Columns.GridColumn colIdBesinOge;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtGDAPer;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtPer;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtBesinOgeBaslik;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtTarif;
        private DevExpress.XtraEditors.CheckEdit chbIlaveZorunlu;
        private DevExpress.XtraGrid.Columns.GridColumn colyazici;
        private DevExpress.XtraGrid.Columns.GridColumn colIlaveUrun;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tbQR;
        private DevExpress.XtraEditors.SimpleButton btnResimTemizle;
        private DevExpress.XtraEditors.SimpleButton btnResimYukle;
        private System.Windows.Forms.PictureBox pbUrunResim;
        private System.Windows.Forms.Label lblResim;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtQrAciklama;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private DevExpress.XtraGrid.GridControl gcOpsiyon;
        private DevExpress.XtraGrid.Views.Grid.GridView gvOpsiyon;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label33;
        private DevExpress.XtraEditors.SimpleButton btnOpsiyonEkle;
        private System.Windows.Forms.BindingSource frOpsiyonBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colUrunIdOpsiyon;
        private DevExpress.XtraGrid.Columns.GridColumn colOpsiyonAdi;
        private DevExpress.XtraGrid.Columns.GridColumn colFiyatOpsiyon;
        private DevExpress.XtraGrid.Columns.GridColumn colSiraNoOpsiyon;
        private DevExpress.XtraGrid.Columns.GridColumn colIdOpsiyon;
        private System.Windows.Forms.TextBox txtSaklamaDerecesi;
        private System.Windows.Forms.Label label22;
        private DevExpress.XtraEditors.CheckEdit chbQRGorunmesin;
        private DevExpress.XtraGrid.Columns.GridColumn colSilOpsiyon;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit rpSilOpsiyon;
        private System.Windows.Forms.ComboBox cbbSatisDepo;
        private System.Windows.Forms.Label label34;

        /// <summary>
        /// Helper whose con() supplies the connection for every query and every log call in this
        /// form; a new connection object is requested at each use rather than kept in a field.
        /// </summary>
        dbHelper db = new dbHelper();

        int urunId = 0; // 0 ise yeni ürün
        /// <summary>
        /// Set only by the second constructor.
        /// </summary>
        int umTipi = 0;
        string urunAdi = "";
        /// <summary>
        /// Cleared whenever the form is reset for a new product.
        /// </summary>
        string basilacakResimYol = "";
        /// <summary>
        /// ft, focused and _SiraNo keep their constructor values or defaults; none of the code
        /// shown here reads them.
        /// </summary>
        bool ft = false;
        int focused = 0;
        int _SiraNo = 0;

        /// <summary>
        /// Designer container for components that need disposing with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Opens the form with urunId left at 0, so the caption falls back to the generic product
        /// title and the barcode and customer-price handlers stay inactive.
        /// </summary>
        public frmUrun()
        {
            InitializeComponent();
            DilKontrol();
        }

        /// <summary>
        /// Opens the form for an existing product. The fields are assigned before DilKontrol runs
        /// because that method reads urunAdi to choose the window title.
        /// </summary>
        public frmUrun(int _urunId, string _urunAd, int _umTip, bool _ft, int _focused)
        {
            InitializeComponent();
            // A positive id enables the handlers that write child rows for this product, such as
            // barcodes and customer prices.
            urunId = _urunId;
            urunAdi = _urunAd;
            umTipi = _umTip;
            ft = _ft;
            focused = _focused;
            // Must run once, after InitializeComponent: it subscribes the handlers, so a second
            // call would attach each one twice and every click would run twice.
            DilKontrol();
        }

        /// <summary>
        /// Applies localized captions from Lib.Dil and wires all events, so a control added to the
        /// form gets no input filter, click-select behaviour or handler unless it is listed here.
        /// </summary>
        void DilKontrol()
        {
            // An empty product name (new product or the parameterless constructor) shows the
            // generic product caption; otherwise the product name becomes the title.
            this.Text = urunAdi == "" ? Lib.Dil.Urun : urunAdi;
            btnYeni.Caption = Lib.Dil.Yeni;
            btnDuzenle.Caption = Lib.Dil.Duzenle;
            btnSil.Caption = Lib.Dil.Sil;
            btnKaydet.Caption = Lib.Dil.Kaydet;
            btnKapat.Caption = Lib.Dil.Kapat;

            btnYeni.ItemClick += btnYeni_Click;
            btnDuzenle.ItemClick += btnDuzenle_Click;
            btnSil.ItemClick += btnSil_Click;
            btnKaydet.ItemClick += btnKaydet_Click;
            btnKapat.ItemClick += btnKapat_Click;

            // The six price boxes and the six Ek boxes share one keypress handler from Devex,
            // while the count-like boxes below share Devex.Int_KeyPress.
            txtTezgahFiyat.KeyPress += Devex.Dec_KeyPress;
            txtMasaFiyat.KeyPress += Devex.Dec_KeyPress;
            txtPaketFiyat.KeyPress += Devex.Dec_KeyPress;
            txtOzelFiyat1.KeyPress += Devex.Dec_KeyPress;
            txtOzelFiyat2.KeyPress += Devex.Dec_KeyPress;
            txtOzelFiyat3.KeyPress += Devex.Dec_KeyPress;

            txtEk1.KeyPress += Devex.Dec_KeyPress;
            txtEk2.KeyPress += Devex.Dec_KeyPress;
            txtEk3.KeyPress += Devex.Dec_KeyPress;
            txtEk4.KeyPress += Devex.Dec_KeyPress;
            txtEk5.KeyPress += Devex.Dec_KeyPress;
            txtEk6.KeyPress += Devex.Dec_KeyPress;

            txtMin.KeyPress += Devex.Int_KeyPress;
            txtMax.KeyPress += Devex.Int_KeyPress;
            txtPlu.KeyPress += Devex.Int_KeyPress;
            txtRafOmru.KeyPress += Devex.Int_KeyPress;
            txtTeraziGrup.KeyPress += Devex.Int_KeyPress;
            txtKatSayi.KeyPress += Devex.Int_KeyPress;
            txtSaklamaDerecesi.KeyPress += Devex.Int_KeyPress;

            // Each lambda captures its own text box and passes it as the third argument, so one
            // shared Devex.TxtSec routine can act on the box that was clicked.
            txtTezgahFiyat.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtTezgahFiyat);
            txtMasaFiyat.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtMasaFiyat);
            txtPaketFiyat.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtPaketFiyat);
            txtOzelFiyat1.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtOzelFiyat1);
            txtOzelFiyat2.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtOzelFiyat2);
            txtOzelFiyat3.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtOzelFiyat3);
            txtSevkiyatFiyati.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtSevkiyatFiyati);
            txtEk1.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtEk1);
            txtEk2.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtEk2);
            txtEk3.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtEk3);
            txtEk4.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtEk4);
            txtEk5.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtEk5);
            txtEk6.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtEk6);
            txtMin.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtMin);
            txtMax.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtMax);
            txtPisirmeFiresi.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtPisirmeFiresi);
            txtPisirmeFiresiSube.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtPisirmeFiresiSube);

            btnEkleBirim.Click += btnEkleBirim_Click;
            btnEkleKdv.Click += btnEkleKdv_Click;
            btnEkleKateg.Click += btnEkleKateg_Click;
            btnEkleAltKateg.Click += btnEkleAltKateg_Click;
            btnEkleYazici.Click += btnEkleYazici_Click;
            btnEkleBarkod.Click += btnEkleBarkod_Click;
            // Keeps the sub-category list in step with the chosen category after every selection
            // change.
            cbbKateg.SelectedIndexChanged += cbbKateg_SelectedIndexChanged;
            // Customer-specific prices are saved one cell at a time as they are edited, not on the
            // main save.
            gridView2.CellValueChanged += gridView2_CellValueChanged;
        }

        /// <summary>
        /// Writes the edited customer-price row straight to the database. It reads the customer id,
        /// price and VAT-included flag from the changed row, pairs them with the current product id
        /// and passes them to Lib.DB.EkleCariFiyat.
        /// </summary>
        private void gridView2_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // A new product has no id to link the price to, so edits made before the first save
            // are not written.
            if (urunId > 0)
            {
                int cariId = Convert.ToInt32(gridView2.GetRowCellValue(e.RowHandle, colCariId));
                decimal fiyat = Convert.ToDecimal(gridView2.GetRowCellValue(e.RowHandle, colFiyat1));
                bool kdv = Convert.ToBoolean(gridView2.GetRowCellValue(e.RowHandle, colKdvDahil));
                Lib.frCariFiyat cdk = new Lib.frCariFiyat
                {
                    CariId = cariId,
                    UrunId = urunId,
                    Fiyat = fiyat,
                    KdvDahil = kdv
                };
                // The returned value is not examined, and the grid is not reloaded afterwards.
                int rst = Lib.DB.EkleCariFiyat(db.con(), cdk);
            }
        }

        /// <summary>
        /// Opens the shared add-item dialog in printer mode. ShowDialog blocks until it closes; the
        /// printer combo is not refilled by this handler.
        /// </summary>
        void btnEkleYazici_Click(object sender, EventArgs e)
        {
            frmEkstraEkle frm = new frmEkstraEkle(Lib.EkstraEkle.Baski, 0);
            frm.ShowDialog();
        }

        /// <summary>
        /// Barcodes belong to a stored product, so the dialog opens only after the product has an
        /// id, and that id goes as its second argument.
        /// </summary>
        void btnEkleBarkod_Click(object sender, EventArgs e)
        {
            if (urunId > 0)
            {
                frmEkstraEkle frm = new frmEkstraEkle(Lib.EkstraEkle.Barkod, urunId);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// SelectedValue can be null while the combo is being bound or has no items; the null check
        /// skips that state. The cast requires the category combo to hold int values.
        /// </summary>
        void cbbKateg_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbbKateg.SelectedValue != null)
            {
                // The selected category id filters the sub-category list.
                Devex.Combo(cbbAltKateg, Lib.DoldurTipi.AltKategori, (int)cbbKateg.SelectedValue);
            }
        }

        /// <summary>
        /// A sub-category needs a parent, so the dialog opens only when a category is selected and
        /// receives that category's id.
        /// </summary>
        void btnEkleAltKateg_Click(object sender, EventArgs e)
        {
            if (cbbKateg.SelectedValue != null)
            {
                frmEkstraEkle frm = new frmEkstraEkle(Lib.EkstraEkle.AltKategori, (int)cbbKateg.SelectedValue);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// The add-item dialogs for category, VAT rate and unit open in their own modes with 0 as
        /// the second argument, since these items have no parent.
        /// </summary>
        void btnEkleKateg_Click(object sender, EventArgs e)
        {
            frmEkstraEkle frm = new frmEkstraEkle(Lib.EkstraEkle.Kategori, 0);
            frm.ShowDialog();
        }

        void btnEkleKdv_Click(object sender, EventArgs e)
        {
            frmEkstraEkle frm = new frmEkstraEkle(Lib.EkstraEkle.Kdv, 0);
            frm.ShowDialog();
        }

        void btnEkleBirim_Click(object sender, EventArgs e)
        {
            frmEkstraEkle frm = new frmEkstraEkle(Lib.EkstraEkle.Birim, 0);
            frm.ShowDialog();
        }

        /// <summary>
        /// Puts the form back into new-product mode. The id is zeroed before VeriDoldur so that the
        /// reload sees a new product, and the image path is cleared only after that reload has
        /// succeeded. Returns false after logging if any step throws.
        /// </summary>
        bool Yenile()
        {
            try
            {
                ElementDurum(false, true);
                urunId = 0;
                btnYeni.Enabled = true;
                VeriDoldur(false, false);
                basilacakResimYol = "";
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Fills every lookup combo from its Lib.DoldurTipi source. Returns false after logging if
        /// any fill throws, and the fills after that point are then skipped.
        /// </summary>
        bool ElementDoldur()
        {
            try
            {
                Devex.Combo(cbbBirim, Lib.DoldurTipi.Birimler, 0);
                Devex.Combo(cbbSatisDepo, Lib.DoldurTipi.Depolar, 0);
                Devex.Combo(cbbKdv, Lib.DoldurTipi.Kdv, 0);
                // Categories are loaded before sub-categories because the sub-category query needs
                // the selected category id.
                Devex.Combo(cbbKateg, Lib.DoldurTipi.Kategori, 0);
                // The sub-category list is loaded here directly, for the category selected once
                // the category fill finishes, rather than waiting for the selection-change
                // handler.
                if (cbbKateg.SelectedValue != null) Devex.Combo(cbbAltKateg, Lib.DoldurTipi.AltKategori, (int)cbbKateg.SelectedValue);                
                Devex.Combo(cbbYazici, Lib.DoldurTipi.Yazici, 0);
                Devex.Combo(cbbHizliMenu, Lib.DoldurTipi.HizliMenu, 0);
                // After filling, the quick-menu combo is set to the entry whose value is 0.
                cbbHizliMenu.SelectedValue = 0;
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Binds the nutrition-value grid to the list for the given id and sizes its columns to the
        /// content. The parameter hides the field of the same name, so the caller decides which
        /// product is shown.
        /// </summary>
        public bool besinOgeCek(int urunId)
        {
            try
            {
                var liste = Lib.VT.BesinOgeleri(db.con(), urunId);
                gridControl5.DataSource = liste;
                gridView5.BestFitColumns();
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Loads the recipe lines for the given product and binds them to the recipe grid. The
        /// query uses the current branch (Lib.Ayar.SubeId) and today's date. In multi-warehouse
        /// mode, zero-cost lines get a cost worked out from transfer and recipe data, and extra
        /// cost rows are appended before binding.
        /// </summary>
        public bool receteCek(int urunId)
        {
            try
            {
                var getir = Lib.VT.ListReceteDetay(db.con(), Lib.Ayar.SubeId, urunId, DateTime.Today);

                // cokludepoda çoklu seçim hiyerarşisi olduğu için ek recete maliyeti
                if (Lib.Modul.CokluDepo)
                {
                    // Only ingredients whose loaded cost is exactly 0 are recalculated; lines that
                    // already carry a cost keep it.
                    foreach (var item in getir)
                    {
                        if (item.BirimMaliyet == 0)
                        {
                            // Counts transfers of this ingredient that have Maliyet > 0, Donusum =
                            // 1 and Miktar > 0. A new cost is computed only when at least one such
                            // transfer exists; otherwise the line stays at 0.
                            int ms = Lib.VT.ExecInt(db.con(), @"select count(Id) from frDepoTransfer 
                                                            where Maliyet > 0 and Donusum = 1 
                                                            and Miktar > 0 and UrunId = " + item.KullanilanUrunId);
                            if (ms > 0)
                            {
                                // The ingredient's own cost rows are loaded. A row whose Malzeme
                                // contains "ORTALAMA" (case-sensitive) takes priority over the
                                // total of all rows.
                                var giX = Lib.VT.ListReceteCl(db.con(), item.KullanilanUrunId);
                                if (giX.Where(u => u.Malzeme.Contains("ORTALAMA")).Count() > 0)
                                {
                                    // The last matching row wins. Example: matching rows costing 3
                                    // and then 5, with 0.2 used, give 5 × 0.2 = 1.0.
                                    item.BirimMaliyet = giX.Where(u => u.Malzeme.Contains("ORTALAMA")).LastOrDefault().BirimMaliyet * item.KullanilanMiktar;
                                }
                                else
                                {
                                    // Without a matching row, every cost row is added up. Example:
                                    // rows costing 2.5 and 1.5, with 0.2 used, give (2.5 + 1.5) ×
                                    // 0.2 = 0.8.
                                    item.BirimMaliyet = giX.Sum(u => u.BirimMaliyet) * item.KullanilanMiktar;
                                }
                            }
                        }
                    }

                    // The product's own cost rows are appended after the loop, so they are never
                    // recalculated, but they still receive the text suffix below.
                    var mly = Lib.VT.ListReceteCl(db.con(), urunId);
                    getir.AddRange(mly);
                }

                // Every row, including the appended cost rows, gets " için" added to its OrjUrun
                // text, so the grid shows which product each line is used for.
                foreach (var item in getir)
                {
                    item.OrjUrun += " için";
                }

                // The grid is bound directly to the list, so the cost and text changes above
                // appear in the grid.
                gridControl3.DataSource = getir;
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Binds the barcode grid only for a saved product; with urunId at 0 the grid keeps
        /// whatever data source it already had. Errors are logged.
        /// </summary>
        public bool barkodCek()
        {
            try
            {
                if (urunId > 0)
                {
                    var getir = Lib.VT.ListBarkod(db.con(), urunId);
                    gridControl4.DataSource = getir;
                }                
                return false;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Binds the option grid to the options of the product id passed in and fits its columns to
        /// their content. It reads the parameter, not the urunId field.
        /// </summary>
        public bool OpsiyonlarGetir(int _urunId)
        {
            try
            {
                var liste = Lib.Liste.Opsiyon(db.con(), _urunId);
                gcOpsiyon.DataSource = liste;
                gvOpsiyon.BestFitColumns();
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }
    }
}
