/*
 * Runs a borderless kiosk dialog that creates or edits one product record and can link a scanned
 * barcode to it. The constructors store the product id and optional barcode, and Load fills the
 * lookup combos and then either loads the existing product or preselects the last used categories.
 * On touch-screen setups, clicking a box opens an on-screen keyboard or numeric pad, and that
 * pad's value is written back through the public setter methods. Saving goes through button1_Click
 * for validation and then kaydetBas, which writes the product and barcode, notifies an open sales
 * form and closes this dialog.
 */
using Lib;
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    public partial class frmKioskUrun : Form
    {
        /// <summary>
        /// Helper whose con() supplies the connection passed to every database call in this form.
        /// </summary>
        dbHelper db = new dbHelper();
        /// <summary>
        /// Barcode given by the caller; left empty when the form is opened from the single-argument
        /// constructor, which turns off the barcode linking in kaydetBas.
        /// </summary>
        string barkod = "";
        /// <summary>
        /// Id of the product being edited; 0 means a new product, and the same test decides edit
        /// versus insert, delete visibility and SiraNo.
        /// </summary>
        int urunId = 0;
        /// <summary>
        /// Price and name shown at load time, kept only to build the audit text written when an
        /// edit is saved.
        /// </summary>
        string eskiFiyat = "";
        string eskiUrunAdi = "";

        /// <summary>
        /// Used when a barcode is in hand: the price box accepts only decimal keystrokes and the
        /// code box only integer keystrokes.
        /// </summary>
        public frmKioskUrun(int _urunId, string _barkod)
        {
            InitializeComponent();
            txtTezgahFiyat.KeyPress += Devex.Dec_KeyPress;
            txtUrunKod.KeyPress += Devex.Int_KeyPress;
            barkod = _barkod;
            urunId = _urunId;
        }

        /// <summary>
        /// Without a barcode; only the price box gets the decimal key filter, and barkod stays
        /// empty.
        /// </summary>
        public frmKioskUrun(int _urunId)
        {
            InitializeComponent();
            txtTezgahFiyat.KeyPress += Devex.Dec_KeyPress;
            urunId = _urunId;
        }

        /// <summary>
        /// Places the form horizontally centred on the display that holds the empty rectangle at
        /// the origin, 30 pixels from the top. Example: a 1920-wide screen and a 512-wide form give
        /// X = (1920 - 512) / 2 = 704. Returns false and logs the message if anything throws.
        /// </summary>
        bool Konumla()
        {
            try
            {
                int ekranGenislik = 0;
                int ekranYukseklik = 0;

                Rectangle ekranBoyut = new Rectangle();
                ekranBoyut = Screen.GetBounds(ekranBoyut);

                ekranGenislik = ekranBoyut.Width;
                ekranYukseklik = ekranBoyut.Height;

                int frmGenislik = this.Width;
                int frmYukseklik = this.Height;
                decimal Y1 = Convert.ToDecimal(frmGenislik);

                int xx = Convert.ToInt32(ekranGenislik - Math.Ceiling(Y1));
                int XdenemeEndex = (xx / 2);

                int X = XdenemeEndex;
                int Y = 30;

                this.Location = new System.Drawing.Point(X, Y);

                return true;
            }
            catch (Exception Hata)
            {
                Log.YazTxt("frmKioskUrun Konumla - " + Hata.Message.ToString());
                return false;
            }
        }
        /// <summary>
        /// Closes any open frmKioskBilgi window before this dialog takes the screen.
        /// </summary>
        private void frmKioskUrun_Load(object sender, EventArgs e)
        {
            frmKioskBilgi frm = (frmKioskBilgi)Application.OpenForms["frmKioskBilgi"];
            if (frm != null)
                frm.Close();

            Konumla();

            // The delete button starts hidden in the designer and appears only for an existing
            // product when the user has the permission.
            if (urunId > 0)
            {
                btnSil.Visible = Yetki.SatisEkranindaUrunSil;
            }

            // Read before the combos are filled so the last used category pair can be restored for
            // a new product.
            int sonKategori = Ayar.SonKategId;
            int sonAltKategori = Ayar.SonAltKategId;

            Devex.Combo(cbbKateg, DoldurTipi.Kategori);
            Devex.Combo(cbbBirim, DoldurTipi.Birim);
            Devex.Combo(cbbKdv, DoldurTipi.Kdv);
            Devex.Combo(cbbYazici, DoldurTipi.Yazici);

            // The sub-category list depends on the chosen category, so it can only be filled once
            // cbbKateg has a selection.
            if (cbbKateg.SelectedValue != null)
                Devex.Combo(cbbAltKateg, DoldurTipi.AltKategori, (int)cbbKateg.SelectedValue);

            chbDokunmatik.Checked = false;

            if (urunId > 0)
            {
                var urun = VT.UrunBilgi(db.con(), urunId);
                if (urun != null)
                {
                    txtUrunAdi.Text = urun.UrunAdi;
                    txtTezgahFiyat.Text = urun.TezgahFiyat.ToString("n2");
                    eskiFiyat = txtTezgahFiyat.Text;
                    eskiUrunAdi = txtUrunAdi.Text;
                    txtMasaFiyat.Text = urun.MasaFiyat.ToString("n2");
                    ActiveControl = txtTezgahFiyat;
                    chbDokunmatik.Checked = urun.Pos;
                    chbTartim.Checked = urun.Tartim;
                    // Setting the category raises SelectedIndexChanged, which refills cbbAltKateg
                    // for that category; the sub-category must be set after this line or its value
                    // would be lost in the refill.
                    cbbKateg.SelectedValue = urun.KategoriId;
                    cbbAltKateg.SelectedValue = urun.AltKategoriId;
                    txtAlisFiyat.Text = urun.OzelFiyat1.ToString("n2");
                    txtUrunKod.Text = urun.UrunKodu;
                    // When purchase prices are shown with KDV, the stored net price is grossed up
                    // for display: 100.00 at a rate of 18 becomes 100 * 1.18 = 118.00. Zero prices
                    // or zero rates keep the raw value.
                    if (Ayar.AlisFiyatiKdvli)
                    {
                        if (urun.OzelFiyat1 > 0)
                        {
                            if (urun.KdvOran > 0)
                            {
                                decimal kdvOran = Convert.ToDecimal(urun.KdvOran);
                                decimal kdvCarpan = 1m + (kdvOran / 100m);
                                decimal hesaplananFiyatHemKdv = urun.OzelFiyat1 * kdvCarpan;

                                txtAlisFiyat.Text = hesaplananFiyatHemKdv.ToString("n2");
                            }
                        }
                    }
                    cbbBirim.SelectedValue = urun.BirimId;
                    cbbKdv.SelectedValue = urun.KdvId;
                    cbbYazici.SelectedValue = urun.YaziciId;
                }
            }
            else
            {
                if (sonKategori > 0)
                {
                    cbbKateg.SelectedValue = sonKategori;
                    if (sonAltKategori > 0)
                    {
                        cbbAltKateg.SelectedValue = sonAltKategori;
                    }
                }

                // A new product without a barcode is marked for the touch menu by default.
                if (barkod == "")
                {
                    chbDokunmatik.Checked = true;
                }
            }

            // The table price box and its label are hidden in the designer and shown only when
            // counter pricing is turned off.
            if (!Ayar.TezgahFiyatKullan)
            {
                lblMasaFiyat.Visible = true;
                txtMasaFiyat.Visible = true;
            }
        }

        /// <summary>
        /// Writes the product and, for a barcode, links it and notifies the sales screen. It
        /// returns false on every path; the form closes itself after the save attempt, including
        /// when EkleUrun returns 0, and exceptions are logged to the database with class and method
        /// name.
        /// </summary>
        bool kaydetBas(decimal fyt, decimal masaFyt, string uAd)
        {
            try
            {
                bool edit = false;
                string loglanacak = "";

                decimal ozelFiyat = 0;
                // The purchase price is stored exactly as parsed from the box, with no KDV taken
                // off; an unparsable value leaves it at 0.
                bool uz = Decimal.TryParse(txtAlisFiyat.Text.Trim(), out ozelFiyat);

                // Defaults for a new product: active, type 1, unit 1, KDV id 2; the combos below
                // override unit and KDV when they have a selection.
                frUrun frUrun = new frUrun
                {
                    Id = urunId,
                    Aktif = true,
                    Tipi = 1,
                    BirimId = 1,
                    KdvId = 2,
                    TezgahFiyat = fyt,
                    MasaFiyat = masaFyt,
                    UrunAdi = uAd,
                    Pos = chbDokunmatik.Checked,
                    Tartim = chbTartim.Checked,
                    OzelFiyat1 = ozelFiyat

                };
                var urun = frUrun;
                // An edit reloads the full record and overwrites only the fields this form
                // manages, so other stored columns keep their values.
                if (urunId > 0)
                {
                    edit = true;
                    urun = Bilgi.Urun(db.con(), urunId);
                    urun.Pos = chbDokunmatik.Checked;
                    urun.Tartim = chbTartim.Checked;
                    urun.OzelFiyat1 = ozelFiyat;
                    urun.TezgahFiyat = fyt;
                    urun.MasaFiyat = masaFyt;
                    urun.Aktif = true;
                    urun.UrunAdi = uAd;

                    loglanacak += "EskiFiyat : " + eskiFiyat + " YeniFiyat : " + fyt.ToString("n2")
                        + " UrunAdi : " + eskiUrunAdi + " YeniUrunAdi : " + uAd;
                }
                if (cbbKateg.SelectedValue != null)
                {
                    urun.KategoriId = (int)cbbKateg.SelectedValue;
                    // Remembering the chosen categories lets the next new product start with the
                    // same selection in Load.
                    Ayar.SonKategId = urun.KategoriId;
                }
                if (cbbAltKateg.SelectedValue != null)
                {
                    urun.AltKategoriId = (int)cbbAltKateg.SelectedValue;
                    Ayar.SonAltKategId = urun.AltKategoriId;
                }
                if (cbbBirim.SelectedValue != null)
                {
                    urun.BirimId = (int)cbbBirim.SelectedValue;
                }
                if (cbbKdv.SelectedValue != null)
                {
                    urun.KdvId = (int)cbbKdv.SelectedValue;
                }
                if (cbbYazici.SelectedValue != null)
                {
                    urun.YaziciId = (int)cbbYazici.SelectedValue;
                }

                // Code uniqueness is checked only when codes are mandatory and the box is not
                // empty; a match on a different product id blocks the save, while a match on this
                // same product is allowed.
                if (Ayar.UrunKoduZorunlu)
                {
                    if (!string.IsNullOrEmpty(txtUrunKod.Text))
                    {
                        var kontrol = VT.UrunBilgiWithKod(db.con(), txtUrunKod.Text.Trim());
                        if (kontrol != null)
                        {
                            if (kontrol.Id != urunId)
                            {
                                Msj.UyariGoster(txtUrunKod.Text + " kodlu ürün " + kontrol.UrunAdi + " adlı üründe zaten kullanılmış, lütfen merkezden gelen ürün kodunu giriniz!");
                                return false;
                            }
                        }
                    }
                }

                // New products are given sort number 99.
                if (urunId == 0)
                    urun.SiraNo = 99;

                // The returned id is used for the barcode link and the sales form, so a new
                // product's barcode points to the freshly inserted row.
                int frUrunId = DB.EkleUrun(db.con(), urun);
                if (frUrunId > 0)
                {
                    if (edit)
                    {
                        Lib.Ekle.KullaniciLog(db.con(), Islem.Duzenleme, "frUrun " + loglanacak, urunId);
                    }

                    if (barkod != "")
                    {
                        // Existing barcodes are looked up by urunId, and the scanned barcode is
                        // added only when it is not already among them; an empty list always gets
                        // the new link.
                        var list = VT.ListBarkod(db.con(), urunId);
                        if (list.Count > 0)
                        {
                            var barkodVar = list.Where(u => u.Barkod == barkod).FirstOrDefault();
                            if (barkodVar == null)
                            {
                                frBarkod frbarkod = new frBarkod
                                {
                                    Barkod = barkod,
                                    UrunId = frUrunId,

                                };
                                var id = frbarkod;

                                var barkodId = DB.EkleBarkod(db.con(), id);
                            }
                        }
                        else
                        {
                            frBarkod frbarkod = new frBarkod
                            {
                                Barkod = barkod,
                                UrunId = frUrunId,

                            };
                            var id = frbarkod;

                            var barkodId = DB.EkleBarkod(db.con(), id);
                        }

                        // Hands the saved product to an open sales form; the price is re-parsed
                        // from the box, which button1_Click has already checked.
                        frmSatis frm = (frmSatis)Application.OpenForms["frmSatis"];
                        if (frm != null)
                            frm.KioskUrunYakala(frUrunId, txtUrunAdi.Text, Decimal.Parse(txtTezgahFiyat.Text.Trim()), barkod);
                    }
                }

                // The on-screen keyboard is closed before the dialog so it does not stay on screen
                // alone.
                frmKlavye frm1 = (frmKlavye)Application.OpenForms["frmKlavye"];
                if (frm1 != null)
                    frm1.Close();

                Close();

                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }
        /// <summary>
        /// Checks the name, parses the counter price and rejects zero; an unparsable price ends the
        /// handler with no message.
        /// </summary>
        private void btnKaydet_Click(object sender, EventArgs e)
        {
            if (txtUrunAdi.Text.Trim() == "")
            {
                Msj.UyariGoster("Ürün adı girmelisiniz!");
                return;
            }

            decimal yeniFiyat = 0;
            decimal yeniMasaFiyat = 0;

            bool ok = Decimal.TryParse(txtTezgahFiyat.Text.Trim(), out yeniFiyat);

            if (ok)
            {
                bool ok2 = Decimal.TryParse(txtMasaFiyat.Text.Trim(), out yeniMasaFiyat);

                if (yeniFiyat == 0)
                {
                    Msj.UyariGoster("Fiyat girmelisiniz!");
                    return;
                }

                kaydetBas(yeniFiyat, yeniMasaFiyat, txtUrunAdi.Text.Trim());
            }
        }

        /// <summary>
        /// Public entry point for another form to write text into any box of this dialog.
        /// </summary>
        public void AciklamaTetikle(TextBox txt, string str)
        {
            txt.Text = str;
        }

        /// <summary>
        /// Only on touch setups: any open keyboard is closed first so just one is bound to a box,
        /// Genel.KioskUrun is cleared, and a new keyboard is opened on the product name with its
        /// current text.
        /// </summary>
        private void txtUrunAdi_Click(object sender, EventArgs e)
        {
            if (Ayar.Dokunmatik)
            {
                frmKlavye frmylk = (frmKlavye)Application.OpenForms["frmKlavye"];
                if (frmylk != null)
                    frmylk.Close();

                Genel.KioskUrun = "";
                frmKlavye frm = new frmKlavye(Klavye.Urunadi, txtUrunAdi, txtUrunAdi.Text);
                frm.Show();
            }
        }

        /// <summary>
        /// Opens the numeric pad modally for one price box after closing any open keyboard or pad.
        /// masa selects the table price and starts from its current value; otherwise alis chooses
        /// purchase or counter mode, and both start from the counter price box. The entered value
        /// comes back through the fyt setters below.
        /// </summary>
        bool fytPencere(bool alis, bool masa)
        {
            try
            {
                frmKlavye frm = (frmKlavye)Application.OpenForms["frmKlavye"];
                if (frm != null)
                    frm.Close();


                decimal fiyatValue = 0;

                bool numericOk = Decimal.TryParse(txtTezgahFiyat.Text.Trim(), out fiyatValue);


                frmNumerik frm1 = (frmNumerik)Application.OpenForms["frmNumerik"];
                if (frm1 != null)
                    frm1.Close();

                if (masa)
                {
                    decimal numericValMasa = 0;
                    bool ok2 = decimal.TryParse(txtMasaFiyat.Text.Trim(), out numericValMasa);

                    frmNumerik frm2 = new frmNumerik(Numerik.MasaFiyat, numericValMasa);
                    frm2.ShowDialog();
                }
                else
                {
                    if (!alis)
                    {
                        frmNumerik frm2 = new frmNumerik(Numerik.UrunFiyat, fiyatValue);
                        frm2.ShowDialog();
                    }
                    else
                    {
                        frmNumerik frm2 = new frmNumerik(Numerik.AlisFiyat, fiyatValue);
                        frm2.ShowDialog();
                    }
                }

                return false;
            }
            catch (Exception Hata)
            {
                Log.Yzdb(db.con(), Hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Same pad handling as fytPencere, but in product-code mode starting at 0; the parsed
        /// price is not passed on.
        /// </summary>
        bool kodPencere()
        {
            try
            {
                frmKlavye frm = (frmKlavye)Application.OpenForms["frmKlavye"];
                if (frm != null)
                    frm.Close();

                decimal fiyatValue = 0;

                bool numericOk = Decimal.TryParse(txtTezgahFiyat.Text.Trim(), out fiyatValue);

                frmNumerik frm1 = (frmNumerik)Application.OpenForms["frmNumerik"];
                if (frm1 != null)
                    frm1.Close();

                frmNumerik frm2 = new frmNumerik(Numerik.UrunKodu, 0);
                frm2.ShowDialog();

                return false;
            }
            catch (Exception Hata)
            {
                Log.Yzdb(db.con(), Hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Writes a value into the counter price box with two decimals in the current culture, e.g.
        /// 12.5 shows as 12.50 with the culture's separator.
        /// </summary>
        public bool fytYakala(decimal gelen)
        {

            try
            {
                txtTezgahFiyat.Text = gelen.ToString("n2");



                return false;
            }
            catch (Exception Hata)
            {
                Log.Yzdb(db.con(), Hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        public bool fytYakalaMasa(decimal gelen)
        {

            try
            {
                txtMasaFiyat.Text = gelen.ToString("n2");



                return false;
            }
            catch (Exception Hata)
            {
                Log.Yzdb(db.con(), Hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// The code is written as a plain integer, so a value of 42 shows as "42" and leading zeros
        /// cannot appear.
        /// </summary>
        public bool kodYakala(int gelen)
        {

            try
            {
                txtUrunKod.Text = gelen.ToString();



                return false;
            }
            catch (Exception Hata)
            {
                Log.Yzdb(db.con(), Hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        public bool fytYakalaForAlis(decimal gelen)
        {

            try
            {
                txtAlisFiyat.Text = gelen.ToString("n2");



                return false;
            }
            catch (Exception Hata)
            {
                Log.Yzdb(db.con(), Hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        private void txtTezgahFiyat_Click(object sender, EventArgs e)
        {
            if (Ayar.Dokunmatik)
            {
                fytPencere(false, false);
            }
        }

        /// <summary>
        /// Also fires when Load or the user changes the category, so the sub-category list always
        /// matches the selected category.
        /// </summary>
        private void cbbKateg_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbbKateg.SelectedValue != null)
            {
                Devex.Combo(cbbAltKateg, DoldurTipi.AltKategori, (int)cbbKateg.SelectedValue);
            }
        }

        /// <summary>
        /// Wired to the Kaydet button and to Enter through AcceptButton. Checks run in order: name,
        /// empty price, price text over 8 characters, parse, zero price, required code; the length
        /// test counts separators too, so "10000.00" passes and "100000.00" is rejected. An
        /// unparsable price ends the handler silently, and an unparsable table price is saved as 0.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (txtUrunAdi.Text.Trim() == "")
            {
                Msj.UyariGoster("Ürün adı girmelisiniz!");
                return;
            }
            if (txtTezgahFiyat.Text == "")
            {
                Msj.UyariGoster("Fiyat girmelisiniz!");
                return;
            }

            if (txtTezgahFiyat.Text.Length > 8)
            {
                Msj.UyariGoster("Fiyat hatalı!");
                return;
            }

            decimal yeniFiyat = 0;

            bool ok = Decimal.TryParse(txtTezgahFiyat.Text.Trim(), out yeniFiyat);

            if (ok)
            {
                if (yeniFiyat == 0)
                {
                    Msj.UyariGoster("Fiyat girmelisiniz!");
                    return;
                }
                if (Ayar.UrunKoduZorunlu && txtUrunKod.Text == "")
                {
                    Msj.UyariGoster("Lütfen merkezden gelen ürün kodunu giriniz!");
                    return;
                }

                decimal yeniMasaFiyat = 0;

                bool ok2 = Decimal.TryParse(txtMasaFiyat.Text.Trim(), out yeniMasaFiyat);

                kaydetBas(yeniFiyat, yeniMasaFiyat, txtUrunAdi.Text.Trim());
            }
        }

        /// <summary>
        /// Also triggered by Escape through CancelButton; closes any open keyboard before the form.
        /// </summary>
        private void btnVazgec_Click_2(object sender, EventArgs e)
        {
            frmKlavye frm = (frmKlavye)Application.OpenForms["frmKlavye"];
            if (frm != null)
                frm.Close();

            Close();
        }

        private void cbbAltKateg_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Handler of the purchase price box; opens the pad in purchase mode.
        /// </summary>
        private void textBox1_Click(object sender, EventArgs e)
        {
            if (Ayar.Dokunmatik)
            {
                fytPencere(true,false);
            }
        }

        private void txtUrunKod_Click(object sender, EventArgs e)
        {
            if (Ayar.Dokunmatik)
            {
                kodPencere();
            }
        }

        /// <summary>
        /// Deletes only an existing product, after a yes answer; the frUrun row is removed by id, a
        /// confirmation is shown, and the keyboard and form are closed.
        /// </summary>
        private void btnSil_Click(object sender, EventArgs e)
        {
            if (urunId > 0)
            {
                var sor = Msj.Soru("Ürünü silmek istediğinizden emin misiniz?");

                if (sor)
                {
                    var sil = DB.SilEntity(db.con(), "frUrun", urunId);

                    Msj.BilgiGoster("Ürün başarıyla silindi!");
                    frmKlavye frm = (frmKlavye)Application.OpenForms["frmKlavye"];
                    if (frm != null)
                        frm.Close();

                    Close();
                }
            }
        }

        /// <summary>
        /// Handler of the table price box, which is visible only when counter pricing is off.
        /// </summary>
        private void txtMasaFiyat_Click(object sender, EventArgs e)
        {
            if (Ayar.Dokunmatik)
            {
                fytPencere(false, true);
            }
        }
    }
}
