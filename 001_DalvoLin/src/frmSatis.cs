/*
 * Runs the sales screen of a point-of-sale form: it shows the lines of the current receipt,
 * category buttons and totals, and prints or sends the receipt. The constructors only record which
 * receipt, customer or package the form works on. The Load event then calls LoadCek, which applies
 * the Ayar settings to the panels, wires every handler through Eventler, fills categories, lists
 * the receipt and, for a table, shows pending QR orders. The fields fisNo, cariId and masaId are
 * shared by LoadCek, YazdirBas and FisCagirKarsila, and decide what gets listed and which slip is
 * printed. The cash-register indicator pbHugin is set first by HuginBaglan and then by PavoBaglan.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lib;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using DevExpress.XtraEditors;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using System.ComponentModel;
using DevExpress.XtraBars;
using System.Threading;
using DevExpress.XtraGrid.Views.Grid;
using System.Reflection;
using Dapper;

namespace DalvoLin
{
    public partial class frmSatis : Form
    {
        /// <summary>
        /// One instance is reused for every con() call in this form: in LoadCek, in PavoBaglan and
        /// in all of the error logging.
        /// </summary>
        dbHelper db = new dbHelper();
        /// <summary>
        /// Public, and no constructor sets it, so any value other than 0 must come from outside. A
        /// value above 0 makes LoadCek check the table's payment request and QR orders, and makes
        /// YazdirBas pass the table to the adisyon printout.
        /// </summary>
        public int masaId = 0;
        /// <summary>
        /// 0 means no receipt is open. YazdirBas prints only when it is above 0, and
        /// FisCagirKarsila accepts a recalled receipt only while it is still 0.
        /// </summary>
        public int fisNo = 0;
        /// <summary>
        /// Above 0, YazdirBas prints a transfer slip instead of an adisyon, or opens the mini
        /// statement preview when no receipt is open.
        /// </summary>
        int cariId = 0;
        /// <summary>
        /// When true, LoadCek copies paketFisId into fisNo, so the screen opens on the existing
        /// package receipt.
        /// </summary>
        bool paketDuzenle = false;

        public bool TouchKontrol = false;

        int paketFisId = 0;
        int paketciId = 0;

        private SimpleButton syfGelen;

        /// <summary>
        /// Default screen with no receipt, customer or package set, so fisNo and cariId stay 0.
        /// </summary>
        public frmSatis()
        {
            InitializeComponent();
            DilKontrol();
            // This property is static, so turning the check off affects every control in the
            // application, not just this form.
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        /// <summary>
        /// Opens a held receipt for a given customer. Setting fisNo here makes LoadCek list that
        /// receipt's lines, and setting cariId makes YazdirBas print a transfer slip for it.
        /// </summary>
        public frmSatis(int bekletFisNo, int _cariId, bool paket)
        {
            InitializeComponent();
            DilKontrol();
            fisNo = bekletFisNo;
            Control.CheckForIllegalCrossThreadCalls = false;
            cariId = _cariId;
        }


        /// <summary>
        /// Package mode: stores the package receipt and the courier ids. fisNo stays 0 because
        /// paketDuzenle is false.
        /// </summary>
        public frmSatis(int _paketFisId, int _paketciId)
        {
            InitializeComponent();
            DilKontrol();
            paketFisId = _paketFisId;
            paketciId = _paketciId;
            btnBack.Text = Dil.Paket;
            Control.CheckForIllegalCrossThreadCalls = false;
            //buıda sınıf değişkenlerini constructorda tanımlıyoruz diğer forma göndermek için
        }

        /// <summary>
        /// Package edit mode: paketDuzenle is set, so LoadCek later loads paketFisId as fisNo and
        /// the existing lines are shown.
        /// </summary>
        public frmSatis(bool _paketDuzenle, int _paketFisId, int _paketciId)
        {
            InitializeComponent();
            DilKontrol();
            paketFisId = _paketFisId;
            paketciId = _paketciId;
            btnBack.Text = Dil.Onayla;
            paketDuzenle = _paketDuzenle;
            Control.CheckForIllegalCrossThreadCalls = false;
            //buıda sınıf değişkenlerini constructorda tanımlıyoruz diğer forma göndermek için
        }
        /// <summary>
        /// Called by every constructor right after InitializeComponent, so the controls already
        /// exist when their captions are set. The starting totals use a comma as the decimal
        /// separator. NetworkBak sets the indicator for the current state, and the subscription
        /// keeps it updated on later changes.
        /// </summary>
        private void DilKontrol()
        {
            this.Text = Dil.Satis + " | " + Devex.ProgramAdi;
            lblIskonto.Text = Dil.Ind.ToUpper() + " : " + "0,00";
            lblToplam.Text = Dil.Toplam.ToUpper() + " : " + "0,00";
            lblTutar.Text = Dil.Tutar.ToUpper() + " : " + "0,00";
            colUrunAdi.Caption = Dil.Urun;
            colSatisFiyat.Caption = Dil.Fiyat;
            colMiktar.Caption = Dil.Miktar;
            colTutar.Caption = Dil.Tutar;

            NetworkBak();
            iTuner.NetworkStatus.AvailabilityChanged += NetworkDurum;
        }

        /// <summary>
        /// Paging state for the category buttons. LoadCek sets kategSayisi from the panel height
        /// and tplKateg from the total count, then passes kategSayisi and kategBaslangic (still 0)
        /// to KategDoldur.
        /// </summary>
        int kategStep = 1;
        int kategSayisi = 0;
        int kategBaslangic = 0;
        int tplKateg = 0;
        int sonSeciliKateg = 0;

        /// <summary>
        /// The same paging state, kept separately for the subcategory panel flpAltKateg.
        /// </summary>
        int altKategStep = 1;
        int altKategSayisi = 0;
        int altKategBaslangic = 0;
        int tplAltKateg = 0;
        int sonSeciliAltKateg = 0;

        int kuver = 0;
        decimal tpl = 0;
        decimal isk = 0;
        decimal tt = 0;

        decimal alinanForParaustu = 0;

        /// <summary>
        /// Kitchen tickets waiting to be printed. YazdirBas sends the whole list and then empties
        /// it.
        /// </summary>
        List<MutfakFisModel> mutfakFisler = new List<MutfakFisModel>();
        int gerekenUrunSayisi = 0;

        int syfKtgId = 0;
        bool syfHizli = false;
        bool syf2 = false;

        /// <summary>
        /// Tray and crate counts, set back to 0 on every LoadCek.
        /// </summary>
        int tepsiMik = 0;
        int koliMik = 0;

        bool klavyeden = false;

        bool closing = false;
        uint timeout = 5000;

        int carpan = 1000;

        /// <summary>
        /// satirSayisi holds gridView1.RowCount as it was right after LoadCek listed the receipt.
        /// </summary>
        int satirSayisi = 0; int indirimorani = 0; decimal indirimTutari = 0;

        private void NetworkDurum(object sender, iTuner.NetworkStatusChangedArgs e)
        {
            NetworkBak();
        }

        /// <summary>
        /// Green when the network is available, dark red when it is not. Both the constructor path
        /// and the availability event use this.
        /// </summary>
        private void NetworkBak()
        {
            if (iTuner.NetworkStatus.IsAvailable)
            {
                pbNetwork.BackColor = Color.Green;
            }
            else
            {
                pbNetwork.BackColor = Color.DarkRed;
            }
        }

        /// <summary>
        /// Runs inside LoadCek, so each LoadCek call adds one more subscription to every handler
        /// below. Calling LoadCek twice on one form would run each click handler twice.
        /// </summary>
        private void Eventler()
        {
            // The large bottom buttons get their text through Genel.Satirla with 7. The smaller
            // buttons below take the plain Dil text.
            btnBack.Text = Genel.Satirla(Dil.Masalar, 7);
            btnNakit.Text = Genel.Satirla(Dil.Nakit, 7);
            btnHesap.Text = Genel.Satirla(Dil.Hesap, 7);
            btnAra.Text = Genel.Satirla(Dil.UrunAra, 7);
            btnPaket.Text = Genel.Satirla(Dil.Paket, 7);
            btnBeklet.Text = Genel.Satirla(Dil.Beklet, 7);
            btnMenu.Text = Dil.Menu;
            btnIskonto.Text = Dil.Isk;
            btnTIskonto.Text = Dil.Isk;
            btnIkram.Text = Dil.Ikram;
            btnIlave.Text = Dil.Ilave;
            btnArttir.Text = Dil.Ekle;
            btnAzalt.Text = Dil.Cikar;
            btnMiktar.Text = Dil.Miktar;
            btnFiyat.Text = Dil.Fiyat;
            btnTemizle.Text = Dil.Temizle;
            btnInfo.Text = Dil.Bilgi;
            // Devex.MenuFont gets the button's final text, so these lines must stay after the text
            // assignments above.
            btnNakit.Font = Devex.MenuFont(btnNakit.Text);
            btnHesap.Font = Devex.MenuFont(btnHesap.Text);
            btnAra.Font = Devex.MenuFont(btnAra.Text);
            btnBack.Font = Devex.MenuFont(btnBack.Text);
            btnPaket.Font = Devex.MenuFont(btnPaket.Text);
            btnBeklet.Font = Devex.MenuFont(btnBeklet.Text);
            btnYazdir.Font = Devex.MenuFont(btnYazdir.Text);

            // Each of these handlers runs on every click.
            btnBack.Click += btnBack_Click;
            btnNakit.Click += btnNakit_Click;
            btnHesap.Click += btnHesap_Click;
            btnAra.Click += btnAra_Click;
            btnPaket.Click += btnPaket_Click;
            btnBeklet.Click += btnBeklet_Click;
            btnMenu.Click += btnMenu_Click;
            btnKilitle.Click += btnKilitle_Click;
            btnYazdir.Click += btnYazdir_Click;
            btnIskonto.Click += btnIskonto_Click;
            btnTIskonto.Click += btnTIskonto_Click;
            btnIkram.Click += btnIkram_Click;
            btnIlave.Click += btnIlave_Click;
            btnArttir.Click += btnArttir_Click;
            btnAzalt.Click += btnAzalt_Click;
            btnMiktar.Click += btnMiktar_Click;
            btnFiyat.Click += btnFiyat_Click;
            btnTemizle.Click += btnTemizle_Click;
            btnInfo.Click += btnInfo_Click;

            // btnYukari is the up button. Its image is replaced by a card-payment icon when
            // Ayar.YonTuslariYerineIskontoVeKK is set.
            btnYukari.Click += btnYukari_Click;
            btnAsagi.Click += btnAsagi_Click;
            txtBarkod.Click += txtBarkod_Click;
            txtBarkod.KeyDown += txtBarkod_KeyDown;

            // The grid handlers react to double-clicks, row-count changes and per-cell styling of
            // the receipt lines.
            gridView1.DoubleClick += gridView1_DoubleClick;
            gridView1.RowCountChanged += gridView1_RowCountChanged;
            gridView1.RowCellStyle += gridView1_RowCellStyle;

            // These step through the category and subcategory pages that KategDoldur fills.
            btnKategNext.Click += btnKategNext_Click;
            btnKategPrev.Click += btnKategPrev_Click;
            btnAltKategNext.Click += btnAltKategNext_Click;
            btnAltKategPrev.Click += btnAltKategPrev_Click;
        }

        /// <summary>
        /// Returns true when the print or preview finished, and false when an exception was logged.
        /// With an open receipt, any queued kitchen tickets go first, then one slip.
        /// </summary>
        private bool YazdirBas()
        {
            try
            {
                if (fisNo > 0)
                {
                    // The button is disabled while printing so a second click cannot start a
                    // parallel print. It is enabled again only once all printing has finished.
                    btnYazdir.Enabled = false;

                    if (mutfakFisler.Count > 0)
                    {
                        Loader.Ac("Mutfağa gönderiliyor..", "Bekleyin..");
                        bool r = Yazdir.Mutfak(mutfakFisler);
                        // Clearing the list after sending keeps the same tickets from being sent
                        // again on the next print.
                        mutfakFisler.Clear();
                        Loader.Kapat();
                    }

                    if (cariId > 0)
                    {
                        Loader.Ac("Transfer Fişi", "Basılıyor...");
                        Yazdir.TransferFisi(fisNo, cariId);
                        Loader.Kapat();
                    }
                    else
                    {
                        Loader.Ac("Adisyon Basılıyor...", "Lütfen Bekleyin...");
                        // The third argument is true only when no table is set. Example: masaId 0
                        // passes true, masaId 12 passes false.
                        Yazdir.Adisyon(fisNo, false, masaId > 0 ? false : true, masaId);
                        Loader.Kapat();
                    }

                    btnYazdir.Enabled = true;
                }
                else
                {
                    if (cariId > 0)
                    {
                        // Any preview that is already open is closed first, so only one mini
                        // statement for the current customer stays on screen.
                        frmMiniEkstreOnizle a = (frmMiniEkstreOnizle)Application.OpenForms["frmMiniEkstreOnizle"];
                        if (a != null)
                            a.Close();
                        frmMiniEkstreOnizle f = new frmMiniEkstreOnizle(cariId);
                        f.Show();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Errors go to the log with this class and method name, and the caller gets false.
                Lib.Log.Yzdb(db.con(), ex, MethodInfo.GetCurrentMethod().DeclaringType.Name,
                    MethodInfo.GetCurrentMethod().Name);
                return false;
            }
        }
        private void btnYazdir_Click(object sender, EventArgs e)
        {
            YazdirBas();
        }

        /// <summary>
        /// Encodes the bitmap as PNG into a memory stream and returns the bytes. The stream is
        /// disposed when the using block ends.
        /// </summary>
        private static byte[] BitmapToBytes(Bitmap img)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// All screen setup happens here, through LoadCek, not in the constructors.
        /// </summary>
        private void frmSatis_Load(object sender, EventArgs e)
        {
            LoadCek();
        }

        /// <summary>
        /// Returns true only when the Hugin register is enabled, configured and connected. The
        /// indicator is shown only if Hugin is enabled, and it starts dark red.
        /// </summary>
        private bool HuginBaglan()
        {
            try
            {
                pbHugin.Visible = Ayar.Hugin;

                pbHugin.BackColor = Color.DarkRed;

                if (Ayar.Hugin)
                {
                    // A usable setup needs an IP address containing a dot and a serial number that
                    // is not empty. If either is missing, the method returns false without any
                    // message.
                    if (Ayar.HuginIpNumarasi.Contains(".") && Ayar.HuginSeriNo != "")
                    {
                        // If Hugin.Bagli is already true, no new connection is made and the method
                        // returns true.
                        if (!Hugin.Bagli)
                        {
                            // An empty port is replaced with 4444 in Ayar itself, so the value
                            // stays set after this call.
                            if (Ayar.HuginTcpPort == "")
                                Ayar.HuginTcpPort = "4444";

                            Loader.Ac("Yazarkasa", "Bağlanıyor..");
                            bool r = Hugin.Baglan();
                            Loader.Kapat();
                            if (!r)
                            {
                                Msj.UyariGoster("Hugin yazarkasa bağlantı hatası!");
                                return false;
                            }
                        }
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                // Closing the loader here keeps the wait dialog from staying open when
                // Hugin.Baglan throws.
                Loader.Kapat();
                Msj.UyariGoster("Bağlantı hatası!" + Environment.NewLine + ex.Message.ToString());
                Log.YazHg(ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Sets up the whole screen once the form has loaded. The steps depend on each other: fisNo
        /// must be final before SatisListele runs, handlers must be wired before the user can
        /// click, and PavoBaglan must run after HuginBaglan. Returns false when an exception was
        /// logged.
        /// </summary>
        private bool LoadCek()
        {
            try
            {
                // When waiters are chosen on hold, the waiter menu item is captioned
                // "Tezgahtarlar" instead.
                if (Ayar.BeklettePlasiyerSec)
                    bbtnGarsonlar.Caption = "Tezgahtarlar";
                // Clears the shared sales list so lines from an earlier screen are not carried
                // over.
                Genel.SatisList = null;
                if (paketDuzenle)
                {
                    // In package edit mode the package receipt becomes the working receipt before
                    // anything is listed.
                    fisNo = paketFisId;
                }
                lblTarih.Text = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
                if (Ayar.Subem == null)
                {
                    Msj.UyariGoster("Şube seçimi yapmalısınız!");
                    Application.Exit();
                }
                // Only a branch of type 7 is accepted. Any other type shows the same warning as a
                // missing branch and exits.
                if (Ayar.Subem.Tip != 7)
                {
                    Msj.UyariGoster("Şube seçimi yapmalısınız!");
                    Application.Exit();
                }
                // The LED display starts at 0.00, to match the zero totals set in DilKontrol.
                Led.Yaz("0.00");
                Eventler();
                // Each optional panel or column appears only when its setting or module flag is
                // on.
                pnlMusteriSec.Visible = Ayar.SatistaMusteriSec;
                pbMasaustu.Visible = true;
                pnlUretimEkraninaGec.Visible = Ayar.SatistaUretimEkrani;
                pnlTepsiKoli.Visible = Ayar.TepsiKoliGoster;
                pnlParaUstu.Visible = Ayar.ParaUstu;
                sepPaket.Visible = Modul.Paket;
                btnPaket.Visible = Modul.Paket;
                pnlNakitResmi.Visible = Ayar.RaporV2;
                colSaat.Visible = Ayar.SatisEkranindaSaat;
                pbTicari1.Visible = Ayar.eFaturaTicari1;

                // Tray/crate mode hides the second menu row, the upper digital panel and the bill
                // button, and disables adding extras and changing prices.
                if (Ayar.TepsiKoli)
                {
                    pnlSolAltMenu2.Visible = false;
                    btnIlave.Enabled = false;
                    btnFiyat.Enabled = false;
                    pnlDigitalBackUst.Visible = false;
                    btnHesap.Visible = false;
                    sepHesap.Visible = false;
                }

                // How many category buttons fit depends on the panel height and the configured
                // button height. That count is the page size KategDoldur uses, starting at
                // kategBaslangic.
                kategSayisi = Genel.KacKateg(flpKategoriler.Height, Ayar.KategoriYukseklik);

                tplKateg = VT.ToplamKateg(db.con());

                KategDoldur(kategSayisi, kategBaslangic);
                // Lists the receipt's lines into the grid. With fisNo 0 this is the empty starting
                // receipt.
                SatisListele(fisNo);
                satirSayisi = gridView1.RowCount;
                LabelTazele();
                YetkiKontrol();

                // Only for permission level 4 and a new receipt: KuverKontrol runs for the current
                // table.
                if (Devex.Yetki == 4)
                {
                    if (fisNo == 0)
                    {
                        Devex.KuverKontrol(masaId);
                    }
                }

                //Menu
                if (Ayar.MenuFirmaId > 0)
                {
                    if (masaId > 0)
                    {
                        frMasa m = Bilgi.Masa(db.con(), masaId);
                        if (m != null)
                        {
                            // A Genislik above 0 is read as a customer's payment request: 1 shows
                            // the cash message, and any other positive value shows the card
                            // message.
                            if (m.Genislik > 0)
                            {
                                if (m.Genislik == 1)
                                {
                                    Msj.BilgiGoster("Müşteri hesap istedi -- NAKİT");
                                }
                                else
                                {
                                    Msj.BilgiGoster("Müşteri hesap istedi -- KREDİ KARTI");
                                }

                                // Setting Genislik back to 0 means the same request is shown only
                                // once, not again the next time the table is opened.
                                VT.Exec(db.con(), string.Format("update frMasa set Genislik = 0 where Id = {0}",
                                    m.Id));
                            }

                            // Each pending QR order item gets its price from UrunFiyatSec for its
                            // product. An item whose product is not found keeps the price it came
                            // with. The dialog is modal, so loading continues only after it
                            // closes.
                            List<frQRSiparis> qrs = Liste.QRSiparis(db.con(), masaId);
                            if (qrs != null)
                            {
                                if (qrs.Count > 0)
                                {
                                    foreach (var item in qrs)
                                    {
                                        frUrun u = VT.UrunBilgi(db.con(), item.UrunId);
                                        if (u != null)
                                        {
                                            item.Fiyat = UrunFiyatSec(u);
                                        }
                                    }
                                    frmQRSiparis f = new frmQRSiparis(qrs, masaId, fisNo);
                                    f.ShowDialog();

                                }
                            }
                        }
                    }
                }

                //scrolll
                btnAltKategPrev.Visible = false;
                // The first page is showing, so both "previous" buttons start hidden.
                btnKategPrev.Visible = false;

                var th = new TouchScrollHelper(gridView1, this);

                tepsiMik = 0;
                koliMik = 0;

                // Applies the customer passed to the constructor, or 0 when none was given, with
                // false as the second argument.
                CariSecTetikle(cariId, false);

                if (Ayar.YonTuslariYerineIskontoVeKK)
                {
                    btnYukari.Image = Properties.Resources.icons8_card_payment_24px;
                }
                else
                {
                    btnYukari.Image = Properties.Resources.icons8_Chevron_Up_24px;
                }

                // Starts the clock timer only after the first timestamp has been written to
                // lblTarih above.
                tmrSaat.Enabled = true;
                tmrSaat.Start();

                // PavoBaglan runs second, so when a Pavo device is found its visibility and color
                // for pbHugin replace what HuginBaglan set.
                HuginBaglan();
                PavoBaglan();

                Devex.MusteriEkrani();

                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, MethodInfo.GetCurrentMethod().DeclaringType.Name,
                    MethodInfo.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Works only when Ayar.Pavo is set and at least one device has an IpNo containing a colon
        /// and a serial number that is not empty. In that case the indicator is orange while
        /// Hugin.Sahte is true (set from Ayar.PavoKapaliBasla) and green otherwise.
        /// </summary>
        private bool PavoBaglan()
        {
            try
            {
                if (Ayar.Pavo)
                {
                    var pvo = Liste.Pavo(db.con()).Where(u => u.IpNo.Contains(":") && u.SeriNo != "").ToList();
                    if (pvo.Count > 0)
                    {
                        pbHugin.Visible = true;
                        pbHugin.BackColor = Color.DarkOrange;

                        Hugin.Sahte = false;
                        if (Ayar.PavoKapaliBasla)
                        {
                            Hugin.Sahte = true;
                        }

                        if (Hugin.Sahte)
                        {
                            pbHugin.BackColor = Color.DarkOrange;
                        }
                        else
                        {
                            pbHugin.BackColor = Color.Green;
                        }
                    }
                }
                return true;

            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, MethodInfo.GetCurrentMethod().DeclaringType.Name,
                    MethodInfo.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Lists a recalled receipt only while no receipt is open. If fisNo is above 0, the user
        /// gets a warning and the method returns false.
        /// </summary>
        public bool FisCagirKarsila(int _fis)
        {
            try
            {
                if (fisNo == 0)
                {
                    SatisListele(_fis);
                    return true;
                }
                else
                {
                    Msj.UyariGoster("Satış işlemine devam ederken fiş çağıramazsınız!");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, MethodInfo.GetCurrentMethod().DeclaringType.Name,
                    MethodInfo.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// The designer's component container; the form's controls and components are declared
        /// below.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flpKategoriler;
        private System.Windows.Forms.TextBox txtBarkod;
        private System.Windows.Forms.Label lblIskonto;
        private System.Windows.Forms.Label lblToplam;
        private System.Windows.Forms.Panel pnlDigitalBackUst;
        private System.Windows.Forms.Label lblTutar;
        private System.Windows.Forms.Panel pnlDigitalBackAlt;
        private System.Windows.Forms.Panel pnlTutar;
        private DevExpress.XtraEditors.SimpleButton btnMiktar;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnFiyat;
        private System.Windows.Forms.Panel panel20;
        private DevExpress.XtraEditors.SimpleButton btnAzalt;
        private System.Windows.Forms.Panel panel23;
        private DevExpress.XtraEditors.SimpleButton btnArttir;
        private System.Windows.Forms.Panel panel24;
        private System.Windows.Forms.Panel pnlSolUstMenu;
        private DevExpress.XtraEditors.SimpleButton btnInfo;
        private DevExpress.XtraEditors.SimpleButton btnTIskonto;
        private DevExpress.XtraEditors.SimpleButton btnIskonto;
        private System.Windows.Forms.Panel pnlSag;
        private System.Windows.Forms.Panel pnlKategNavi;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel19;
        private DevExpress.XtraEditors.SimpleButton btnKategNext;
        private DevExpress.XtraEditors.SimpleButton btnKategPrev;
        private DevExpress.XtraEditors.SimpleButton btnBack;
        private System.Windows.Forms.Panel sepKilitle;
        private DevExpress.XtraEditors.SimpleButton btnKilitle;
        private System.Windows.Forms.Panel sepMenu;
        private DevExpress.XtraEditors.SimpleButton btnMenu;
        private System.Windows.Forms.Panel sepMenuRight;
        private System.Windows.Forms.Panel sepNakit;
        private DevExpress.XtraEditors.SimpleButton btnNakit;
        private System.Windows.Forms.Panel sepMasalar;
        private System.Windows.Forms.Panel sepMasalarLeft;
        private System.Windows.Forms.Panel pnlSayfaGecis;
        private System.Windows.Forms.Panel panel25;
        private DevExpress.XtraEditors.SimpleButton btnIkram;
        private System.Windows.Forms.Panel panel26;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.Label lblKullanici;
        private System.Windows.Forms.Panel sepTarih;
        private System.Windows.Forms.Panel sepLblSalon;
        private System.Windows.Forms.Label lblMasa;
        private System.Windows.Forms.Panel sepLblMasa;
        private System.Windows.Forms.Label lblSalon;
        private System.Windows.Forms.Panel sepFis;
        private System.Windows.Forms.Label lblFis;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.FlowLayoutPanel flpAltKateg;
        private System.Windows.Forms.Panel pnlAltKategNavi;
        private DevExpress.XtraEditors.SimpleButton btnAltKategNext;
        private DevExpress.XtraEditors.SimpleButton btnAltKategPrev;
        private System.Windows.Forms.Panel pnlAltKategFon;
        private System.Windows.Forms.Panel pnlOrta;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblTarih;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn1;
        private System.Windows.Forms.Panel pnlfrmBack;
        private System.Windows.Forms.Panel pnlSol;
        private System.Windows.Forms.Panel pnlGridBack;
        /// <summary>
        /// The receipt grid. Its view gridView1 is the one whose double-click, row-count and
        /// cell-style events Eventler wires.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private DevExpress.XtraGrid.Columns.GridColumn colUrunAdi;
        private DevExpress.XtraGrid.Columns.GridColumn colSatisFiyat;
        private DevExpress.XtraGrid.Columns.GridColumn colTutar;
        private DevExpress.XtraGrid.Columns.GridColumn colMiktar;
        private DevExpress.XtraGrid.Columns.GridColumn colIkram;
        private System.Windows.Forms.Panel pnlSolAltMenu1;
        private System.Windows.Forms.Panel panel7;
        private DevExpress.XtraEditors.SimpleButton btnTemizle;
        private System.Windows.Forms.Panel panel8;
        private DevExpress.XtraEditors.SimpleButton btnYukari;
        private System.Windows.Forms.Panel panel10;
        private DevExpress.XtraEditors.SimpleButton btnAsagi;
        private System.Windows.Forms.Panel panel17;
        private DevExpress.XtraEditors.SimpleButton btnIlave;
        private System.Windows.Forms.Panel pnlSolAltMenu2;
        private System.Windows.Forms.Panel panel27;
        private System.Windows.Forms.Panel panel28;
        private System.Windows.Forms.Panel pnlUstBar;
        private DevExpress.XtraEditors.SimpleButton btnYazdir;
        /// <summary>
        /// Holds the large-button menu items such as reports, settings, waiters and the Hugin X/Z
        /// and document actions.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RadialMenu radialMenu1;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnKasa;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnRezervasyonlar;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnAyarlar;
        private DevExpress.XtraBars.BarSubItem bbtnRaporlar;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnZRaporu;
        private DevExpress.XtraBars.BarLargeButtonItem lbtnCariEkstre;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnCagriListesi;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnSatisFisleri;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnMasayaTasi;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnMusteriSec;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel pnlMusteriSec;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel panel13;
        private DevExpress.XtraEditors.SimpleButton btnCariSec;
        private System.Windows.Forms.Label lblCari;
        private DevExpress.XtraEditors.SimpleButton btnCariTemizle;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnGarsonlar;
        private System.Windows.Forms.Panel pnlTepsiKoli;
        private System.Windows.Forms.Label lblTplKoli;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Label lblTplTepsi;
        private System.Windows.Forms.Panel pnlUretimEkraninaGec;
        private DevExpress.XtraEditors.SimpleButton btnUretimEkraninaGec;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnFireyeAt;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnUretimeEkle;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnSayimGir;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnCariyeGonder;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnIslemListesi;
        /// <summary>
        /// Network indicator, colored by NetworkBak.
        /// </summary>
        private System.Windows.Forms.PictureBox pbNetwork;
        private System.Windows.Forms.Label lblCariBakiye;
        private System.Windows.Forms.Panel pnlParaUstu;
        private System.Windows.Forms.Label lblAlinan;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label lblParaUstu;
        private System.Windows.Forms.Panel panel9;
        private DevExpress.XtraEditors.SimpleButton btnAlinan;
        private System.Windows.Forms.PictureBox pbMasaustu;
        private System.Windows.Forms.Panel panel14;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnCekmeceAc;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnKasaIslemleri;
        private DevExpress.XtraGrid.Columns.GridColumn colAlindi;
        /// <summary>
        /// Enabled and started at the end of LoadCek.
        /// </summary>
        private System.Windows.Forms.Timer tmrSaat;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnGelenTransferler;
        private DevExpress.XtraGrid.Columns.GridColumn colMik;
        private DevExpress.XtraGrid.Columns.GridColumn colSaat;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnBarkodBas;
        private DevExpress.XtraBars.BarLargeButtonItem bbtnRafEtiketiBas;
        private System.Windows.Forms.FlowLayoutPanel flpUrunler;
        private System.Windows.Forms.Panel pnlSwipe;
        private System.Windows.Forms.Panel pnlSagSol;
        private System.Windows.Forms.Panel panel21;
        private DevExpress.XtraEditors.SimpleButton btnSol;
        private System.Windows.Forms.Panel panel16;
        private DevExpress.XtraEditors.SimpleButton btnSag;
        private DevExpress.XtraBars.BarLargeButtonItem lbtnPaketGonderimRaporu;
        private DevExpress.XtraBars.BarLargeButtonItem lbtnStoklar;
        /// <summary>
        /// Shared cash-register indicator: HuginBaglan and PavoBaglan both change its visibility
        /// and color.
        /// </summary>
        private System.Windows.Forms.PictureBox pbHugin;
        private System.Windows.Forms.Panel panel15;
        private DevExpress.XtraBars.BarLargeButtonItem btnQrListesi;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarLargeButtonItem btnHuginBelgeIptal;
        private DevExpress.XtraBars.BarLargeButtonItem btnHuginBelgeKapat;
        private DevExpress.XtraBars.BarLargeButtonItem btnHuginZ;
        private DevExpress.XtraBars.BarLargeButtonItem btnHuginX;
        private DevExpress.XtraEditors.SimpleButton btnMasaKilitle;
        private System.Windows.Forms.Panel sepMasaKilitle;
        private DevExpress.XtraEditors.SimpleButton btnBeklet;
        private System.Windows.Forms.Panel sepBeklet;
        private System.Windows.Forms.Panel sepPaket;
        private DevExpress.XtraEditors.SimpleButton btnPaket;
        private System.Windows.Forms.Panel sepAra;
        private DevExpress.XtraEditors.SimpleButton btnAra;
        private System.Windows.Forms.Panel sepHesap;
        private DevExpress.XtraEditors.SimpleButton btnHesap;
        /// <summary>
        /// Visible only when Ayar.RaporV2 is set. chbNakitResmi sits inside it.
        /// </summary>
        private System.Windows.Forms.Panel pnlNakitResmi;
        private Bunifu.Framework.UI.BunifuiOSSwitch chbNakitResmi;
        private System.Windows.Forms.Panel panel22;
        private System.Windows.Forms.PictureBox pbTicari1;
        private System.Windows.Forms.Panel panel29;
    }
}
