/*
 * An on-screen number pad that collects one value and hands it to whichever open form asked for
 * it. The caller picks a Numerik mode through a constructor, along with the previous value and any
 * product, payment-type or selection ids. On load, SetResimVeAciklama sets the icon, prompt and
 * allowed keys for that mode, and the previous value is shown as the starting text. Digit, comma
 * and clear buttons edit txtSonuc, and Temizle wipes the preloaded value on the first press. OK or
 * Enter runs okeyle, which checks and converts the text, finds the target forms by name among the
 * open forms, calls the handler for the mode and closes the pad; a rejected entry returns false
 * and leaves the pad open.
 */
using Lib;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// State is set once by a constructor and then read by the load handler and okeyle; nothing
    /// here resets it, so each instance serves a single entry.
    /// </summary>
    public class frmNumerik : Form
    {
        #region Degiskenler
        /// <summary>
        /// con() on this helper supplies the connection for the payment-type lookup and for both
        /// error logs.
        /// </summary>
        dbHelper db = new dbHelper();   //DATABASE Connectionu için.
        /// <summary>
        /// Chooses the icon, prompt and disabled keys in SetResimVeAciklama and the receiving
        /// handler in okeyle; the parameterless constructor leaves it at the enum's default value.
        /// </summary>
        Numerik tip;    //Numerik numpad şu an hangi işleme bağlı çalışmal.
        /// <summary>
        /// Zero makes the Hesap mode show a currency icon picked by dovizTipi; any other value is
        /// looked up with VT.OdemeTipiBilgi, and that type's name becomes the prompt.
        /// </summary>
        int odemeTipiId;    //Ödeme tipi Id.
        DovizTipi dovizTipi;    //Döviz Tipi.
        /// <summary>
        /// Shown as the starting text in every mode but Barkod, and also the upper limit that an
        /// AllowanceMiktar entry may not exceed.
        /// </summary>
        private decimal _eskiDegerim;   //Önceki değer.
        /// <summary>
        /// When non-empty, the load handler disables every editing key, so OK sends the previous
        /// value unchanged to OdemeTetikle together with these ids.
        /// </summary>
        private List<int> secilenIdler;
        /// <summary>
        /// Set in the Kuver branch of okeyle when the sales form's KuverYakala accepts the count.
        /// </summary>
        private bool kuverVerildi = false;
        /// <summary>
        /// Passed with the entered value to the sales form in the aUrunSepetMiktar, KuyrukMiktar
        /// and Tutar modes; stays zero when a constructor without it is used.
        /// </summary>
        private int urunId = 0;  //Ürün Id.
        /// <summary>
        /// True until the first on-screen key runs Temizle; it marks that txtSonuc still holds the
        /// preloaded value rather than user input.
        /// </summary>
        bool loaddanGeldim = true;
        #endregion

        #region Kontroller
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTipi;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnCikis;
        private DevExpress.XtraEditors.SimpleButton btnEnter;
        private DevExpress.XtraEditors.SimpleButton btn9;
        private DevExpress.XtraEditors.SimpleButton btn6;
        private DevExpress.XtraEditors.SimpleButton btnSil;
        private DevExpress.XtraEditors.SimpleButton btn3;
        private DevExpress.XtraEditors.SimpleButton btn8;
        private DevExpress.XtraEditors.SimpleButton btn5;
        private DevExpress.XtraEditors.SimpleButton btn2;
        private DevExpress.XtraEditors.SimpleButton btnVirgul;
        private DevExpress.XtraEditors.SimpleButton btn0;
        private DevExpress.XtraEditors.SimpleButton btn7;
        private DevExpress.XtraEditors.SimpleButton btn4;
        private DevExpress.XtraEditors.SimpleButton btn1;
        /// <summary>
        /// Holds the entry being built; okeyle sends it as text in the two barcode modes and
        /// converts it to decimal in all others.
        /// </summary>
        public System.Windows.Forms.TextBox txtSonuc;
        #endregion

        /// <summary>
        /// Only this constructor calls DilKontrol. The others keep the designer's OK text and leave
        /// AcceptButton and CancelButton unset, so Enter and Escape are then handled only by
        /// txtSonuc_KeyDown while the box has focus.
        /// </summary>
        public frmNumerik()
        {
            InitializeComponent();
            this.DilKontrol();
        }

        /// <summary>
        /// General entry: the mode plus the value to show first.
        /// </summary>
        public frmNumerik(Numerik geldigimYer, decimal eskiDegerim)
        {
            InitializeComponent();
            tip = geldigimYer;
            _eskiDegerim = eskiDegerim;
        }

        /// <summary>
        /// Adds the product id that okeyle forwards in the per-product quantity and amount modes.
        /// </summary>
        public frmNumerik(Numerik geldigimYer, decimal eskiDegerim, int _urunId)    //Satış !
        {
            InitializeComponent();
            tip = geldigimYer;
            _eskiDegerim = eskiDegerim;
            urunId = _urunId;
        }

        /// <summary>
        /// Adds the payment type and currency that pick the Hesap mode's icon and prompt; the
        /// payment type is also passed to OdemeTetikle.
        /// </summary>
        public frmNumerik(Numerik geldigimYer, decimal eskiDegerim, int _odemeTipiId, DovizTipi _dovizTipi)
        {
            InitializeComponent();
            tip = geldigimYer;
            _eskiDegerim = eskiDegerim;
            odemeTipiId = _odemeTipiId;
            dovizTipi = _dovizTipi;
        }

        /// <summary>
        /// Also takes the selected ids; a non-empty list locks the keypad at load, and the list is
        /// passed unchanged to OdemeTetikle.
        /// </summary>
        public frmNumerik(Numerik geldigimYer, decimal eskiDegerim, int _odemeTipiId, DovizTipi _dovizTipi, List<int> _secilenIdler)  //HesapAl da Ödeme Yaparken...
        {
            InitializeComponent();
            tip = geldigimYer;
            _eskiDegerim = eskiDegerim;
            odemeTipiId = _odemeTipiId;
            dovizTipi = _dovizTipi;
            secilenIdler = _secilenIdler;
        }

        /// <summary>
        /// OK butonunun metnini dile göre ayarlar, kabul ve iptal butonlarını atar.
        /// </summary>
        void DilKontrol()
        {
            btnEnter.Text = Dil.Ok.ToUpper();
            this.AcceptButton = btnEnter;
            this.CancelButton = btnCikis;
        }

        #region Form
        /// <summary>
        /// Order matters here. The prompt and key states are set before the previous value is
        /// written; the two password modes then blank and mask the box; and the selection lock runs
        /// last, so it disables keys regardless of what SetResimVeAciklama allowed. The true/false
        /// result of SetResimVeAciklama is not checked.
        /// </summary>
        private void frmNumerik_Load(object sender, EventArgs e)
        {
            Loader.Kapat();
            SetResimVeAciklama();

            // With "n2" in a culture whose decimal separator is a comma, 5 becomes "5,00" and then
            // "5", while 12.5 stays "12,50"; Barkod instead starts from the empty designer text.
            if (tip != Numerik.Barkod)
                txtSonuc.Text = _eskiDegerim.ToString("n2").Replace(",000", "").Replace(",00", ""); 

            // Password modes discard the previous value and mask the digits; loaddanGeldim stays
            // true, which changes nothing because the box is already empty.
            if (tip == Numerik.xZ)
            {
                txtSonuc.UseSystemPasswordChar = true;
                txtSonuc.Text = "";
            }
            else if (tip == Numerik.SatisFisSifre)
            {
                txtSonuc.UseSystemPasswordChar = true;
                txtSonuc.Text = "";
            }

            txtSonuc.Focus();

            // A non-empty selection leaves only OK and X usable on screen, so the previous value
            // shown is what gets submitted; the text box itself is not locked.
            if (secilenIdler != null)
            {
                if (secilenIdler.Count > 0)
                {
                    btn0.Enabled = false;
                    btn1.Enabled = false;
                    btn2.Enabled = false;
                    btn3.Enabled = false;
                    btn4.Enabled = false;
                    btn5.Enabled = false;
                    btn6.Enabled = false;
                    btn7.Enabled = false;
                    btn8.Enabled = false;
                    btn9.Enabled = false;
                    btnSil.Enabled = false;
                    btnVirgul.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Maps the mode to an icon and a prompt, and disables the comma key for modes that take
        /// whole numbers or codes: tray quantity, barcode, cover count, waiter password and both
        /// report-password modes. If anything throws, such as the payment-type lookup, it logs the
        /// exception and returns false.
        /// </summary>
        private bool SetResimVeAciklama()
        {
            try
            {
                switch (tip)
                {
                    case Numerik.Miktar:
                        pbLogo.Image = Properties.Resources.miktar;
                        lblTipi.Text = Dil.LutfenMiktarGiriniz;
                        break;
                    case Numerik.KuyrukMiktar:
                        pbLogo.Image = Properties.Resources.miktar;
                        lblTipi.Text = Dil.LutfenMiktarGiriniz;
                        break;
                    case Numerik.aUrunSepetMiktar:
                        pbLogo.Image = Properties.Resources.miktar;
                        lblTipi.Text = Dil.LutfenMiktarGiriniz;
                        break;
                    case Numerik.TepsiMiktar:
                        pbLogo.Image = Properties.Resources.miktar;
                        lblTipi.Text = Dil.LutfenMiktarGiriniz;
                        btnVirgul.Enabled = false;
                        break;
                    case Numerik.Tartim:
                        pbLogo.Image = Properties.Resources.miktar;
                        lblTipi.Text = Dil.LutfenMiktarGiriniz;
                        break;
                    case Numerik.IskontoTutar:
                        pbLogo.Image = Properties.Resources.tutIskonto;
                        lblTipi.Text = Dil.LutfenTutarIskontoGiriniz;
                        break;
                    case Numerik.IskontoYuzde:
                        pbLogo.Image = Properties.Resources.iskYuzde;
                        lblTipi.Text = Dil.LutfenYuzdeIskontoGiriniz;
                        break;
                    case Numerik.AllowanceMiktar:
                        pbLogo.Image = Properties.Resources.miktar;
                        lblTipi.Text = "İkram edilecek miktarı giriniz!";
                        break;
                    case Numerik.Fiyat:
                        pbLogo.Image = Properties.Resources.fiyat;
                        lblTipi.Text = Dil.LutfenYeniFiyatGiriniz;
                        break;
                    case Numerik.Bozum:
                        pbLogo.Image = Properties.Resources.fiyat;
                        lblTipi.Text = "Aldığınız Parayı Giriniz!";
                        break;
                    case Numerik.iKioskFiyat:
                        pbLogo.Image = Properties.Resources.fiyat;
                        lblTipi.Text = Dil.LutfenYeniFiyatGiriniz;
                        break;
                    case Numerik.iKioskMasaFiyat:
                        pbLogo.Image = Properties.Resources.fiyat;
                        lblTipi.Text = Dil.LutfenYeniFiyatGiriniz;
                        break;
                    case Numerik.iKioskUrunKodu:
                        pbLogo.Image = Properties.Resources.miktar;
                        lblTipi.Text = "Ürün Kodu Giriniz";
                        break;
                    case Numerik.iKioskAlisFiyat:
                        pbLogo.Image = Properties.Resources.fiyat;
                        lblTipi.Text = "Alış Fiyatı Giriniz!";
                        break;
                    case Numerik.Tutar:
                        pbLogo.Image = Properties.Resources.fiyat;
                        lblTipi.Text = "Lütfen tutar giriniz!";
                        break;
                    // The generic payment prompt is set first so that a nonzero payment type can
                    // overwrite it with that type's name; an unlisted currency keeps the
                    // designer's icon.
                    case Numerik.Hesap:
                        lblTipi.Text = Dil.LutfenOdemeMiktariGiriniz;
                        if (odemeTipiId == 0)
                        {
                            switch (dovizTipi)
                            {
                                case DovizTipi.TL:
                                    pbLogo.Image = Properties.Resources.tl;
                                    break;
                                case DovizTipi.USD:
                                    pbLogo.Image = Properties.Resources.usd;
                                    break;
                                case DovizTipi.EURO:
                                    pbLogo.Image = Properties.Resources.euro;
                                    break;
                                case DovizTipi.GBP:
                                    pbLogo.Image = Properties.Resources.gbp;
                                    break;
                                case DovizTipi.SAR:
                                    pbLogo.Image = Properties.Resources.sar;
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            frCari ds = VT.OdemeTipiBilgi(db.con(), this.odemeTipiId);
                            lblTipi.Text = ds.Ad;
                            pbLogo.Image = Properties.Resources.creditCard;
                        }
                        break;
                    case Numerik.Barkod:
                        pbLogo.Image = Properties.Resources.barkod;
                        lblTipi.Text = Dil.LutfenBarkodGiriniz;
                        btnVirgul.Enabled = false;
                        break;
                    case Numerik.Kuver:
                        pbLogo.Image = Properties.Resources.qwer;
                        lblTipi.Text = Dil.LutfenKuverGiriniz;
                        btnVirgul.Enabled = false;
                        break;
                    case Numerik.GarsonParola:
                        pbLogo.Image = Properties.Resources.qwer;
                        lblTipi.Text = "Garson Parolası Giriniz";
                        btnVirgul.Enabled = false;
                        break;
                    case Numerik.xZ:
                        pbLogo.Image = Properties.Resources.qwer;
                        lblTipi.Text = "Rapor Şifresi Giriniz";
                        btnVirgul.Enabled = false;
                        break;
                    case Numerik.SatisFisSifre:
                        pbLogo.Image = Properties.Resources.qwer;
                        lblTipi.Text = "Rapor Şifresi Giriniz";
                        btnVirgul.Enabled = false;
                        break;
                    // Modes without a case of their own, such as KolileBarkod and KasiyerKasa, get
                    // the discount icon with the quantity prompt.
                    default:
                        pbLogo.Image = Properties.Resources.tutIskonto;
                        this.lblTipi.Text = Dil.LutfenMiktarGiriniz;
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Logs under this class and method name, both read through reflection.
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }
        #endregion

        #region Click

        /// <summary>
        /// Clears the preloaded value once, so the first key replaces it instead of appending: with
        /// "5" shown, pressing 3 gives "3", and a second 3 gives "33". Keyboard typing does not
        /// pass through here, so the flag stays set until the first on-screen key.
        /// </summary>
        void Temizle()
        {
            if(loaddanGeldim)
            {
                txtSonuc.Clear();
                loaddanGeldim = false;
            }
        }

        /// <summary>
        /// Every digit handler follows this pattern. MaxLength on the box limits only keyboard
        /// input, not text appended in code, so length is checked only in okeyle.
        /// </summary>
        private void btn1_Click(object sender, EventArgs e)
        {
            Temizle();
            txtSonuc.Text += "1";
        }

        private void btn2_Click(object sender, EventArgs e)
        {
            Temizle();
            txtSonuc.Text += "2";
        }

        private void btn3_Click(object sender, EventArgs e)
        {
            Temizle();
            txtSonuc.Text += "3";
        }

        private void btn4_Click(object sender, EventArgs e)
        {
            Temizle();
            txtSonuc.Text += "4";
        }

        private void btn5_Click(object sender, EventArgs e)
        {
            Temizle();
            txtSonuc.Text += "5";
        }

        private void btn6_Click(object sender, EventArgs e)
        {
            Temizle();
            txtSonuc.Text += "6";
        }

        private void btn7_Click(object sender, EventArgs e)
        {
            Temizle();
            txtSonuc.Text += "7";
        }

        private void btn8_Click(object sender, EventArgs e)
        {
            Temizle();
            txtSonuc.Text += "8";
        }

        private void btn9_Click(object sender, EventArgs e)
        {
            Temizle();
            txtSonuc.Text += "9";
        }

        private void btn0_Click(object sender, EventArgs e)
        {
            Temizle();
            txtSonuc.Text += "0";
        }

        /// <summary>
        /// Empties the box and returns focus to it, except in KolileBarkod mode. It does not stop
        /// okeyle: the caller carries on, the emptied text then fails decimal conversion, and
        /// okeyle returns false with the pad still open.
        /// </summary>
        private void Yapma()
        {
            if (tip != Numerik.KolileBarkod)
            {
                txtSonuc.Clear();
                txtSonuc.Focus();
            }
        }

        /// <summary>
        /// Checks, converts and dispatches the entry, then closes the pad; every early return of
        /// false leaves it open for another try. The checks at the top only clear the box, and the
        /// decimal conversion below is what actually rejects the entry.
        /// </summary>
        private bool okeyle()
        {
            try
            {

                if (tip != Numerik.Barkod)
                {
                    if (txtSonuc.Text == "")
                        Yapma();
                }
                // More than 8 characters is rejected. This caps the integer modes at 99,999,999,
                // so the later Convert.ToInt32 calls stay within int range (2,147,483,647).
                if (txtSonuc.Text.Length > 8 && tip != Numerik.Barkod)
                    Yapma();

                // A percent discount must be at most 99: entering 100 shows a warning and clears
                // the box.
                if (tip == Numerik.IskontoYuzde && Convert.ToDecimal(txtSonuc.Text) > 99)
                {
                    Msj.UyariGoster(Dil.FisinTamaminaIskontoUygulayamazsiniz);
                    Yapma();
                }

                // Cover counts of three or more characters that are below 1, such as "000", are
                // cleared; a short "0" passes this check and is rejected by the Kuver case
                // instead.
                if (txtSonuc.Text.Length > 2 && tip == Numerik.Kuver)
                {
                    if (Convert.ToInt32(txtSonuc.Text) < 1)
                        Yapma();
                }


                // -1 marks "no value". Barkod skips conversion and uses 0, so it passes the check
                // below, and the raw text is sent instead of the number.
                decimal turet = -1;
                if (tip != Numerik.Barkod)
                {
                    try
                    {
                        // In quantity mode a dot typed from a keyboard is turned into a comma, the
                        // same separator the comma key enters, before the culture-based
                        // conversion.
                        if (tip == Numerik.Miktar && txtSonuc.Text.Contains("."))
                        {
                            txtSonuc.Text = txtSonuc.Text.Replace(".", ",");
                        }
                    
                            turet = Convert.ToDecimal(txtSonuc.Text.Trim());

                    }
                    catch (Exception)
                    {
                        // Unparsable or empty text ends here: nothing is sent and the pad stays
                        // open.
                        return false;
                    }
                }
                else
                {
                    turet = 0;
                }

                // A negative entry skips every handler but still reaches Close below.
                if (turet > -1)
                {
                    // Targets are found by form name among the open forms; any form that is not
                    // open comes back null, and its cases send nothing before the pad closes.
                    frmSatis satisForm = (frmSatis)Application.OpenForms["frmSatis"];
                    frmHesapAl hesapForm = (frmHesapAl)Application.OpenForms["frmHesapAl"];
                    frmKasiyerKasa kasiyerKasaForm = (frmKasiyerKasa)Application.OpenForms["frmKasiyerKasa"];

                    frmUretimBarkod frmUretimForm = (frmUretimBarkod)Application.OpenForms["frmUretimBarkod"];
                    frmKolile frmKolileForm = (frmKolile)Application.OpenForms["frmKolile"];
                    frmKioskUrun frmKiosk = (frmKioskUrun)Application.OpenForms["frmKioskUrun"];
                    frmGarson frmGarson = (frmGarson)Application.OpenForms["frmGarson"];
                    
                    // The product code goes through the decimal's text. 42 becomes "42" and
                    // parses, while an entry like 42,0 keeps its fraction digit in the text, fails
                    // TryParse and sends 0.
                    int kioskUrunKodu = 0;
                    if (tip == Numerik.iKioskUrunKodu)
                    {
                        Int32.TryParse(turet.ToString(), out kioskUrunKodu);
                    }
                    
                    switch (tip)
                    {
                        case Numerik.Miktar:
                            if (satisForm != null)
                                satisForm.NumerikTetikle(NumerikTetik.Miktar, turet);
                            break;
                        // Password modes pass the entry as an int, so leading zeros are lost:
                        // "0042" arrives as 42.
                        case Numerik.xZ:
                            if(satisForm != null)
                            {
                                satisForm.RaporSifreTetikle(Convert.ToInt32(turet));
                            }
                            break;
                        case Numerik.SatisFisSifre:
                            if (satisForm != null)
                                satisForm.SatisFisSifreTetikle(Convert.ToInt32(turet));
                            break;
                        case Numerik.GarsonParola:
                            if (frmGarson != null)
                                frmGarson.GarsonParolaTetikle(Convert.ToInt32(turet));
                            break;
                        case Numerik.aUrunSepetMiktar:
                            if (satisForm != null)
                                satisForm.UrunMiktarTetikle(urunId, turet);
                            break;
                        case Numerik.KuyrukMiktar:
                            if (satisForm != null)
                                satisForm.UrunAraMiktarTetikle(urunId, turet);
                            break;
                        // A zero price is refused with an error message and the pad stays open.
                        case Numerik.Fiyat:
                            if (turet == 0)
                            {
                                Msj.HataGoster("Fiyat 0 olamaz");
                                return false;
                            }
                            else
                            {
                                if (satisForm != null)
                                    satisForm.NumerikTetikle(NumerikTetik.Fiyat, turet);
                            }
                            break;
                        case Numerik.Bozum:
                            if (satisForm != null)
                                satisForm.NumerikTetikle(NumerikTetik.Bozum, turet);
                            break;
                        case Numerik.iKioskFiyat:
                            if (frmKiosk != null)
                                frmKiosk.fytYakala(turet);
                            break;
                        case Numerik.iKioskMasaFiyat:
                            if (frmKiosk != null)
                                frmKiosk.fytYakalaMasa(turet);
                            break;
                        case Numerik.iKioskUrunKodu:
                            if (frmKiosk != null)
                                frmKiosk.kodYakala(kioskUrunKodu);
                            break;
                        case Numerik.iKioskAlisFiyat:
                            if (frmKiosk != null)
                                frmKiosk.fytYakalaForAlis(turet);
                            break;
                        case Numerik.Tartim:
                            if (frmUretimForm != null)
                                frmUretimForm.TartimYakala(turet);
                            break;
                        case Numerik.TepsiMiktar:
                            if (frmUretimForm != null)
                                frmUretimForm.TepsiMiktarYakala(turet);
                            break;

                        case Numerik.KolileBarkod:
                            if (frmKolileForm != null)
                                frmKolileForm.BarkodYakala(txtSonuc.Text.Trim());
                            break;
                        case Numerik.Tutar:
                            if (satisForm != null)
                                satisForm.TartimTutarTetikle(urunId, turet);
                            break;
                        case Numerik.Hesap:
                            if (hesapForm != null)
                                hesapForm.OdemeTetikle(turet, odemeTipiId, secilenIdler);
                            break;
                        // Zero is refused with a warning. A nonzero discount goes to both the
                        // sales form and the payment form when they are open; the percent case
                        // below does the same.
                        case Numerik.IskontoTutar:
                            if (turet == 0)
                            {
                                Msj.UyariGoster("Fişin tamamını tutar iskonto yapamazsınız!");
                                return false;
                            }
                            else
                            {
                                if (satisForm != null)
                                    satisForm.NumerikTetikle(NumerikTetik.IskontoTutar, turet);
                                if (hesapForm != null)
                                    hesapForm.NumerikTetikle(NumerikTetik.IskontoTutar, turet);
                            }
                            break;
                        case Numerik.IskontoYuzde:
                            if (satisForm != null)
                                satisForm.NumerikTetikle(NumerikTetik.IskontoYuzde, turet);
                            if (hesapForm != null)
                                hesapForm.NumerikTetikle(NumerikTetik.IskontoYuzde, turet);
                            break;
                        // The barcode modes send the trimmed text rather than the number, which
                        // keeps leading zeros.
                        case Numerik.Barkod:
                            if (satisForm != null)
                                satisForm.BarkodYakala(txtSonuc.Text.Trim());
                            break;
                        // Zero or less returns false and keeps the pad open. kuverVerildi is set
                        // only when KuverYakala reports success, but for any positive count the
                        // pad closes either way.
                        case Numerik.Kuver:
                            int kuver = Convert.ToInt32(turet);
                            if (kuver > 0)
                            {
                                if (satisForm != null)
                                {
                                    if (satisForm.KuverYakala(kuver))
                                    {
                                        kuverVerildi = true;
                                    }
                                }
                            }
                            else
                                return false;
                            break;
                        // The gift quantity cannot exceed the previous value: with 3 passed in, 4
                        // is refused and 3 is accepted.
                        case Numerik.AllowanceMiktar:
                            if (_eskiDegerim < turet)
                            {
                                Msj.UyariGoster("Ürün miktarından fazla ikram yapılamaz!");
                                return false;
                            }
                            if (satisForm != null)
                                satisForm.NumerikTetikle(NumerikTetik.Allowance, turet);
                            break;
                        case Numerik.KasiyerKasa:
                            if (kasiyerKasaForm != null)
                                kasiyerKasaForm.TutarYakala(turet);
                            break;
                        default:
                            break;
                    }
                }

                // Reached after every accepted entry, and also after a negative one.
                this.Close();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception inside okeyle lands here: it is logged, false is returned and the
                // pad stays open.
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }
        #endregion
        /// <summary>
        /// okeyle's result is not used; on success okeyle closes the form itself.
        /// </summary>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            okeyle();
        }

        /// <summary>
        /// Clears the whole entry rather than one character.
        /// </summary>
        private void btnSil_Click(object sender, EventArgs e)
        {
            Temizle();
            if (txtSonuc.Text.Length > 0) txtSonuc.Clear();
        }

        /// <summary>
        /// Adds a single comma, and only after at least one digit. A comma as the very first press
        /// does nothing, because Temizle has just emptied the preloaded value.
        /// </summary>
        private void btnVirgul_Click(object sender, EventArgs e)
        {
            Temizle();
            if (txtSonuc.Text.Length > 0) { if (!txtSonuc.Text.Contains(",")) { this.txtSonuc.Text += ","; } }
        }

        /// <summary>
        /// Closes without sending anything to another form.
        /// </summary>
        private void btnCikis_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enter submits and Escape closes while the text box has focus; the buttons are set not to
        /// take focus, so the box normally keeps it.
        /// </summary>
        private void txtSonuc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                okeyle();
            }
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void frmNumerik_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        private void frmNumerik_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }

        #region Tasarım
        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a blue header holding the icon and prompt, the right-aligned entry box
        /// limited to 30 typed characters, the digit grid with comma and X, then C and OK. Every
        /// button has AllowFocus false so focus stays in txtSonuc, and btnCikis carries
        /// DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNumerik));
            this.lblTipi = new System.Windows.Forms.Label();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCikis = new DevExpress.XtraEditors.SimpleButton();
            this.btnEnter = new DevExpress.XtraEditors.SimpleButton();
            this.btn9 = new DevExpress.XtraEditors.SimpleButton();
            this.btn6 = new DevExpress.XtraEditors.SimpleButton();
            this.btnSil = new DevExpress.XtraEditors.SimpleButton();
            this.btn3 = new DevExpress.XtraEditors.SimpleButton();
            this.btn8 = new DevExpress.XtraEditors.SimpleButton();
            this.btn5 = new DevExpress.XtraEditors.SimpleButton();
            this.btn2 = new DevExpress.XtraEditors.SimpleButton();
            this.btnVirgul = new DevExpress.XtraEditors.SimpleButton();
            this.btn0 = new DevExpress.XtraEditors.SimpleButton();
            this.btn7 = new DevExpress.XtraEditors.SimpleButton();
            this.btn4 = new DevExpress.XtraEditors.SimpleButton();
            this.btn1 = new DevExpress.XtraEditors.SimpleButton();
            this.txtSonuc = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTipi
            // 
            this.lblTipi.AutoSize = true;
            this.lblTipi.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblTipi.Font = new System.Drawing.Font("Calibri", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblTipi.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblTipi.Location = new System.Drawing.Point(93, 0);
            this.lblTipi.Name = "lblTipi";
            this.lblTipi.Padding = new System.Windows.Forms.Padding(0, 20, 8, 0);
            this.lblTipi.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblTipi.Size = new System.Drawing.Size(266, 46);
            this.lblTipi.TabIndex = 18;
            this.lblTipi.Text = "Lütfen Ödeme Miktarı Giriniz";
            this.lblTipi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.Image = global::DalvoLin.Properties.Resources.iskYuzde;
            this.pbLogo.Location = new System.Drawing.Point(12, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(50, 50);
            this.pbLogo.TabIndex = 16;
            this.pbLogo.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(166)))), ((int)(((byte)(226)))));
            this.panel1.Controls.Add(this.lblTipi);
            this.panel1.Controls.Add(this.pbLogo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(359, 58);
            this.panel1.TabIndex = 33;
            // 
            // btnCikis
            // 
            this.btnCikis.AllowFocus = false;
            this.btnCikis.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.btnCikis.Appearance.Font = new System.Drawing.Font("Calibri", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnCikis.Appearance.ForeColor = System.Drawing.Color.Firebrick;
            this.btnCikis.Appearance.Options.UseBackColor = true;
            this.btnCikis.Appearance.Options.UseFont = true;
            this.btnCikis.Appearance.Options.UseForeColor = true;
            this.btnCikis.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCikis.Location = new System.Drawing.Point(240, 353);
            this.btnCikis.Name = "btnCikis";
            this.btnCikis.Size = new System.Drawing.Size(105, 66);
            this.btnCikis.TabIndex = 32;
            this.btnCikis.Text = "X";
            this.btnCikis.Click += new System.EventHandler(this.btnCikis_Click);
            // 
            // btnEnter
            // 
            this.btnEnter.AllowFocus = false;
            this.btnEnter.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnEnter.Appearance.Font = new System.Drawing.Font("Calibri", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnEnter.Appearance.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnEnter.Appearance.Options.UseBackColor = true;
            this.btnEnter.Appearance.Options.UseFont = true;
            this.btnEnter.Appearance.Options.UseForeColor = true;
            this.btnEnter.Appearance.Options.UseTextOptions = true;
            this.btnEnter.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.btnEnter.BackgroundImage = global::DalvoLin.Properties.Resources.ovalMaviYatay;
            this.btnEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEnter.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnEnter.Location = new System.Drawing.Point(127, 426);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(218, 66);
            this.btnEnter.TabIndex = 31;
            this.btnEnter.Text = "OK ";
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btn9
            // 
            this.btn9.AllowFocus = false;
            this.btn9.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.btn9.Appearance.Font = new System.Drawing.Font("Calibri", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btn9.Appearance.Options.UseBackColor = true;
            this.btn9.Appearance.Options.UseFont = true;
            this.btn9.Location = new System.Drawing.Point(240, 133);
            this.btn9.Name = "btn9";
            this.btn9.Size = new System.Drawing.Size(105, 66);
            this.btn9.TabIndex = 28;
            this.btn9.Text = "9";
            this.btn9.Click += new System.EventHandler(this.btn9_Click);
            // 
            // btn6
            // 
            this.btn6.AllowFocus = false;
            this.btn6.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.btn6.Appearance.Font = new System.Drawing.Font("Calibri", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btn6.Appearance.Options.UseBackColor = true;
            this.btn6.Appearance.Options.UseFont = true;
            this.btn6.Location = new System.Drawing.Point(240, 208);
            this.btn6.Name = "btn6";
            this.btn6.Size = new System.Drawing.Size(105, 66);
            this.btn6.TabIndex = 25;
            this.btn6.Text = "6";
            this.btn6.Click += new System.EventHandler(this.btn6_Click);
            // 
            // btnSil
            // 
            this.btnSil.AllowFocus = false;
            this.btnSil.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.btnSil.Appearance.Font = new System.Drawing.Font("Calibri", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnSil.Appearance.ForeColor = System.Drawing.Color.DarkOrange;
            this.btnSil.Appearance.Options.UseBackColor = true;
            this.btnSil.Appearance.Options.UseFont = true;
            this.btnSil.Appearance.Options.UseForeColor = true;
            this.btnSil.Location = new System.Drawing.Point(14, 426);
            this.btnSil.Name = "btnSil";
            this.btnSil.Size = new System.Drawing.Size(105, 66);
            this.btnSil.TabIndex = 21;
            this.btnSil.Text = "C";
            this.btnSil.Click += new System.EventHandler(this.btnSil_Click);
            // 
            // btn3
            // 
            this.btn3.AllowFocus = false;
            this.btn3.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.btn3.Appearance.Font = new System.Drawing.Font("Calibri", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btn3.Appearance.Options.UseBackColor = true;
            this.btn3.Appearance.Options.UseFont = true;
            this.btn3.Location = new System.Drawing.Point(240, 280);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(105, 66);
            this.btn3.TabIndex = 22;
            this.btn3.Text = "3";
            this.btn3.Click += new System.EventHandler(this.btn3_Click);
            // 
            // btn8
            // 
            this.btn8.AllowFocus = false;
            this.btn8.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.btn8.Appearance.Font = new System.Drawing.Font("Calibri", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btn8.Appearance.Options.UseBackColor = true;
            this.btn8.Appearance.Options.UseFont = true;
            this.btn8.Location = new System.Drawing.Point(127, 133);
            this.btn8.Name = "btn8";
            this.btn8.Size = new System.Drawing.Size(105, 66);
            this.btn8.TabIndex = 27;
            this.btn8.Text = "8";
            this.btn8.Click += new System.EventHandler(this.btn8_Click);
            // 
            // btn5
            // 
            this.btn5.AllowFocus = false;
            this.btn5.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.btn5.Appearance.Font = new System.Drawing.Font("Calibri", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btn5.Appearance.Options.UseBackColor = true;
            this.btn5.Appearance.Options.UseFont = true;
            this.btn5.Location = new System.Drawing.Point(127, 208);
            this.btn5.Name = "btn5";
            this.btn5.Size = new System.Drawing.Size(105, 66);
            this.btn5.TabIndex = 24;
            this.btn5.Text = "5";
            this.btn5.Click += new System.EventHandler(this.btn5_Click);
            // 
            // btn2
            // 
            this.btn2.AllowFocus = false;
            this.btn2.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.btn2.Appearance.Font = new System.Drawing.Font("Calibri", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btn2.Appearance.Options.UseBackColor = true;
            this.btn2.Appearance.Options.UseFont = true;
            this.btn2.Location = new System.Drawing.Point(127, 280);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(105, 66);
            this.btn2.TabIndex = 20;
            this.btn2.Text = "2";
            this.btn2.Click += new System.EventHandler(this.btn2_Click);
            // 
            // btnVirgul
            // 
            this.btnVirgul.AllowFocus = false;
            this.btnVirgul.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.btnVirgul.Appearance.Font = new System.Drawing.Font("Calibri", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnVirgul.Appearance.Options.UseBackColor = true;
            this.btnVirgul.Appearance.Options.UseFont = true;
            this.btnVirgul.Location = new System.Drawing.Point(127, 353);
            this.btnVirgul.Name = "btnVirgul";
            this.btnVirgul.Size = new System.Drawing.Size(105, 66);
            this.btnVirgul.TabIndex = 30;
            this.btnVirgul.Text = ",";
            this.btnVirgul.Click += new System.EventHandler(this.btnVirgul_Click);
            // 
            // btn0
            // 
            this.btn0.AllowFocus = false;
            this.btn0.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.btn0.Appearance.Font = new System.Drawing.Font("Calibri", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btn0.Appearance.Options.UseBackColor = true;
            this.btn0.Appearance.Options.UseFont = true;
            this.btn0.Location = new System.Drawing.Point(14, 353);
            this.btn0.Name = "btn0";
            this.btn0.Size = new System.Drawing.Size(105, 66);
            this.btn0.TabIndex = 29;
            this.btn0.Text = "0";
            this.btn0.Click += new System.EventHandler(this.btn0_Click);
            // 
            // btn7
            // 
            this.btn7.AllowFocus = false;
            this.btn7.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.btn7.Appearance.Font = new System.Drawing.Font("Calibri", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btn7.Appearance.Options.UseBackColor = true;
            this.btn7.Appearance.Options.UseFont = true;
            this.btn7.Location = new System.Drawing.Point(14, 133);
            this.btn7.Name = "btn7";
            this.btn7.Size = new System.Drawing.Size(105, 66);
            this.btn7.TabIndex = 26;
            this.btn7.Text = "7";
            this.btn7.Click += new System.EventHandler(this.btn7_Click);
            // 
            // btn4
            // 
            this.btn4.AllowFocus = false;
            this.btn4.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.btn4.Appearance.Font = new System.Drawing.Font("Calibri", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btn4.Appearance.Options.UseBackColor = true;
            this.btn4.Appearance.Options.UseFont = true;
            this.btn4.Location = new System.Drawing.Point(14, 208);
            this.btn4.Name = "btn4";
            this.btn4.Size = new System.Drawing.Size(105, 66);
            this.btn4.TabIndex = 23;
            this.btn4.Text = "4";
            this.btn4.Click += new System.EventHandler(this.btn4_Click);
            // 
            // btn1
            // 
            this.btn1.AllowFocus = false;
            this.btn1.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.btn1.Appearance.Font = new System.Drawing.Font("Calibri", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btn1.Appearance.Options.UseBackColor = true;
            this.btn1.Appearance.Options.UseFont = true;
            this.btn1.Location = new System.Drawing.Point(14, 280);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(105, 66);
            this.btn1.TabIndex = 19;
            this.btn1.Text = "1";
            this.btn1.Click += new System.EventHandler(this.btn1_Click);
            // 
            // txtSonuc
            // 
            this.txtSonuc.Font = new System.Drawing.Font("Calibri", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.txtSonuc.Location = new System.Drawing.Point(14, 74);
            this.txtSonuc.MaxLength = 30;
            this.txtSonuc.Name = "txtSonuc";
            this.txtSonuc.Size = new System.Drawing.Size(331, 53);
            this.txtSonuc.TabIndex = 18;
            this.txtSonuc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSonuc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSonuc_KeyDown);
            // 
            // frmNumerik
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(359, 498);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCikis);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.btn9);
            this.Controls.Add(this.btn6);
            this.Controls.Add(this.btnSil);
            this.Controls.Add(this.btn3);
            this.Controls.Add(this.btn8);
            this.Controls.Add(this.btn5);
            this.Controls.Add(this.btn2);
            this.Controls.Add(this.btnVirgul);
            this.Controls.Add(this.btn0);
            this.Controls.Add(this.btn7);
            this.Controls.Add(this.btn4);
            this.Controls.Add(this.btn1);
            this.Controls.Add(this.txtSonuc);
            this.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmNumerik";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Giriniz..";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmNumerik_FormClosing);
            this.Load += new System.EventHandler(this.frmNumerik_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmNumerik_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
