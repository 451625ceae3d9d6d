/*
 * Builds and edits a purchase or sale invoice. The header holds the counterparty, dates, serial
 * and sequence, and the VAT-inclusive, e-invoice and payment choices. Line items live in the
 * shared `satirlar` list, which is rebound to the grid after every change. Picking a product runs
 * UrunBilgiCek and then Hesapla to fill the entry panel. Enter, Insert, F2 or a scanned barcode
 * sends those values through EkleKontrol into SatirEkle, and BakiyeHesapla then refreshes the
 * projected balance. Saving runs FaturaEkleKontrol and then FaturaKaydet, which writes the invoice
 * and may add a payment record, a printed slip and an SMS before resetting and closing the form.
 * When `ftId` is above zero, Load loads that invoice, and each grid edit or deletion is written to
 * the database at once.
 */
namespace DalvoLin
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using Lib;

    public partial class frmFaturaIrsaliye : Form
    {
        /// <summary>
        /// Every VT, DB and Log call in this form gets its connection from db.con().
        /// </summary>
        private dbHelper db = new dbHelper();
        /// <summary>
        /// Chooses the starting radio index in SecimKontrol: true selects 0 (Alış), false selects 1
        /// (Satış).
        /// </summary>
        private bool isGiris = true;
        private int evrakTipi = 1;
        /// <summary>
        /// When true, SecimKontrol disables the VAT-inclusive checkbox.
        /// </summary>
        private bool iade = false;
        /// <summary>
        /// Id of the invoice being edited, or 0 for a new one. It decides whether lookups are
        /// filled for a new invoice, whether Load reads stored data, whether payment and slip
        /// printing run, and whether the SMS is marked as a correction. It is reset to 0 after
        /// saving, and also when the last stored line is deleted.
        /// </summary>
        int ftId = 0;
        /// <summary>
        /// Counterparty balance read when an existing invoice is loaded. smsSor uses it as the old
        /// balance in place of the value FaturaKaydet computed.
        /// </summary>
        decimal _eskiBky = 0;
        /// <summary>
        /// Invoice lines shown in the grid. Lines with Id 0 are not yet stored, lines with Id above
        /// 0 exist in frFaturaDetay. BakiyeHesapla and satirSil rely on that split.
        /// </summary>
        List<frFaturaDetay> satirlar = new List<frFaturaDetay>();
        /// <summary>
        /// Purchase invoice id and quantity passed in through FaturaSecTetikle. SatirEkle uses them
        /// to link a sale line to a purchase invoice.
        /// </summary>
        int secilenGelenFat = 0;
        decimal secilenGelenFatMiktar = 0;

        #region open
        /// <summary>
        /// Takes the purchase/sale choice, document type, return flag and invoice id to edit (0 for
        /// new). It then wires the grid layout menus and, for the listed inputs, calls Devex.TxtSec
        /// on each click.
        /// </summary>
        public frmFaturaIrsaliye(bool _isGiris, int _evrakTipi, bool _iade, int _ftId)
        {
            InitializeComponent();
            // The layout key "FaturaGirisi" is shared by this reset, the save on close below and
            // the load in frmFaturaIrsaliye_Load, so it must match in all three places.
            mnYerlesimiSifirla.Click += (sender2, e2) => Devex.DevexYerlesimiSifirla(gridView1, "FaturaGirisi");
            mnYedekle.Click += (sender2, e2) => Devex.DevexYedekle(gridView1);
            mnGeriYukle.Click += (sender2, e2) => Devex.DevexGeriYukle(gridView1);
            // This lambda saves the grid layout on close. The designer-wired
            // frmFaturaIrsaliye_FormClosed handler is empty.
            this.FormClosed += (sender2, e2) => Devex.DevexDuzenKaydet(gridView1, "FaturaGirisi");
            this.ftId = _ftId;
            this.isGiris = _isGiris;
            this.evrakTipi = _evrakTipi;
            this.iade = _iade;
            txtFiyat.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtFiyat);
            txtMiktar.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtMiktar);
            txtAciklama.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtAciklama);
            txtSeriNo.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtSeriNo);
            txtSiraNo.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtSiraNo);
        }

        /// <summary>
        /// Public entry that stores a selected purchase invoice id and quantity. SatirEkle zeroes
        /// both before opening frmFaturaSec, so if nothing is passed in during that dialog the line
        /// gets no link.
        /// </summary>
        public bool FaturaSecTetikle(int id, decimal miktar)
        {
            try
            {
                secilenGelenFat = id;
                secilenGelenFatMiktar = miktar;
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }
        }
        #endregion


        #region Secimler Kontrol
        /// <summary>
        /// Sets the starting date, applies the return flag, chooses purchase or sale, and prepares
        /// the serial box. Load calls it before the lookups are filled.
        /// </summary>
        private void SecimKontrol()
        {
            // The date is written here as a "dd.MM.yyyy" string. Load writes DateTime.Today
            // afterwards, and FaturaEkleKontrol's (DateTime) cast depends on that later value.
            dtpTarih.EditValue = DateTime.Today.ToString("dd.MM.yyyy");
            if (this.iade)
            {
                chbKdvDahil.Enabled = false;
                rgGirisCikis.SelectedIndex = 0;
            }
            // This runs after the return branch, so isGiris decides the final selection. A change
            // of index raises rgGirisCikis_SelectedIndexChanged, and because efElleme is still
            // false that calls efSeriSiraCek.
            rgGirisCikis.SelectedIndex = isGiris ? 0 : 1;
            // For a new invoice this enables and clears the serial box. efSeriSiraCek, called
            // later in Load, fills it again.
            EvrakTipiKontrol();
        }
        #endregion

        #region Veri Al
        /// <summary>
        /// Fills the product, unit and warehouse lookups. For a new invoice it also fills the
        /// counterparty list by name, shows the payment panel, selects payment value 9999 and picks
        /// the lowest warehouse Id. FaturaKaydet treats 9999 as "no payment entry".
        /// </summary>
        private bool VeriDoldur()
        {
            try
            {
                Devex.ComboEdit(cbbUrun, DoldurTipi.Urunler);
                Devex.ComboEdit(cbbBirim, DoldurTipi.Birimler);
                Devex.ComboEdit(cbbDepo, DoldurTipi.Depolar);
                if (ftId == 0)
                {
                    // For an existing invoice the counterparty lookup is filled in Load instead,
                    // restricted to the stored CariId.
                    Devex.ComboEdit(cbbCari, DoldurTipi.CariAd);
                    pnlOdeme.Visible = true;
                    Devex.Combo(cbbOdeme, DoldurTipi.Odeme);
                    cbbOdeme.SelectedValue = 9999;
                    cbbDepo.EditValue = VT.ExecInt(db.con(), "select min(Id) from frDepo");
                }
                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged with this class and method name and the method returns false.
                // Load goes on regardless of the result.
                Lib.Log.Yzdb(db.con(), ex, (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name), (System.Reflection.MethodBase.GetCurrentMethod().Name));
                return false;
            }
        }

        /// <summary>
        /// The order matters: grid layout first, then SecimKontrol, then the lookups, then the
        /// defaults. The stored invoice data is applied last so it overrides all the defaults.
        /// </summary>
        private void frmFaturaIrsaliye_Load(object sender, EventArgs e)
        {
            Devex.DevexDuzenYukle(gridView1, "FaturaGirisi");
            SecimKontrol();
            VeriDoldur();
            dtpTarih.EditValue = DateTime.Today;
            // 2100-01-01 means "no due date". smsSor appends a due-date sentence only when the
            // picker holds another value, and Tazele resets to the same value.
            dtpVadeTarihi.EditValue = new DateTime(2100, 1, 1);
            chbKdvDahil.Checked = Lib.Ayar.FaturadaVarsayilanKdvDahil;
            // efElleme is true while chbEFatura is set, so CheckedChanged does not call
            // efSeriSiraCek halfway through setup. The call follows once, explicitly, after the
            // flag is cleared.
            efElleme = true;
            chbEFatura.Visible = Modul.EDonusum;
            if (Modul.EDonusum)
            {
                chbEFatura.Checked = Ayar.eFatura;
            }
            efElleme = false;
            // Fills serial and sequence for the current e-invoice and purchase/sale state. When
            // editing, the stored SeriNo and SiraNo set just below replace them.
            efSeriSiraCek();
            if (ftId > 0)
            {
                var lst = Lib.VT.FaturaDuzenle(db.con(), ftId);
                if (lst != null)
                {
                    satirlar = lst.FaturaDetayList;
                    // Clearing DataSource before assigning the same list forces the grid to
                    // rebind. List<T> raises no change notifications of its own.
                    gridControl1.DataSource = null;
                    gridControl1.DataSource = satirlar;
                    txtSeriNo.Text = lst.Fatura.SeriNo;
                    txtSiraNo.Text = lst.Fatura.SiraNo;
                    chbKdvDahil.Checked = lst.Fatura.KdvDahil;
                    // Fills the lookup with only this invoice's counterparty, selects it, and
                    // disables the control so an existing invoice keeps its counterparty.
                    Devex.ComboEdit(cbbCari, DoldurTipi.CariId, lst.Fatura.CariId);
                    cbbCari.EditValue = lst.Fatura.CariId;
                    cbbCari.Enabled = false;
                    dtpTarih.EditValue = lst.Fatura.Tarih;
                    // Tip is stored 1-based: Tip 1 selects index 0 (Alış) and Tip 2 selects index
                    // 1 (Satış). FaturaKaydet writes SelectedIndex + 1 back.
                    rgGirisCikis.SelectedIndex = lst.Fatura.Tip - 1;
                    txtAciklama.Text = lst.Fatura.Aciklama;

                    chbEFatura.Checked = lst.Fatura.Elektronik;
                    pnlOdeme.Visible = false;
                    // A stored due date earlier than 1900-01-01 is ignored, so the picker keeps
                    // the 2100-01-01 "no due date" value set above.
                    if (lst.Fatura.VadeTarihi >= new DateTime(1900, 1, 1))
                    {
                        dtpVadeTarihi.EditValue = lst.Fatura.VadeTarihi;
                    }
                    // This balance is read only when editing. smsSor later uses it as the "old
                    // balance" in the correction SMS.
                    var cari = Lib.VT.CariBilgiBakiyeli(db.con(), lst.Fatura.CariId, Lib.Tarih.Ezel(), DateTime.Now);
                    if (cari != null)
                    {
                        _eskiBky = cari.Bakiye;
                    }
                }
            }
            // Runs for both new and edited invoices, so the balance box matches the selected
            // counterparty once Load ends.
            BakiyeHesapla();
        }
        #endregion

        #region Kaydet
        /// <summary>
        /// Builds one line from the product record and the entry panel and appends it to
        /// `satirlar`. Toplam and Tutar both come from txtTutar, which Hesapla filled with price ×
        /// quantity. All discount fields start at 0. It returns false when the product record is
        /// not found or an exception is logged.
        /// </summary>
        private bool SatirEkle(int uid, int birimId, string birimAdi, decimal fyt, decimal mik, int parca)
        {
            try
            {
                var u = VT.UrunBilgi(db.con(), uid);
                if (u != null)
                {
                    // An empty warehouse value becomes 0. Any other value goes through
                    // Convert.ToInt32, and a non-numeric value throws into the catch.
                    int depoId = cbbDepo.EditValue.ToString() == "" ? 0 : Convert.ToInt32(cbbDepo.EditValue);

                    // A barcode starting with "66" is stored as TepsiBarkod and one starting with
                    // "77" as KoliBarkod. These are the same prefixes BarkodYakala branches on.
                    frFaturaDetay faturaDetay = new frFaturaDetay()
                    {
                        Birim = birimAdi,
                        Fiyat = fyt,
                        BirimId = birimId,
                        Kdv = u.KdvOran,
                        KdvOran = u.KdvOran,
                        KdvDahil = chbKdvDahil.Checked ? true : false,
                        Miktar = mik,
                        Toplam = Convert.ToDecimal(txtTutar.Text),
                        Tutar = Convert.ToDecimal(txtTutar.Text),
                        UrunAdi = u.UrunAdi,
                        UrunId = u.Id,
                        Isk1 = 0,
                        Isk2 = 0,
                        Isk3 = 0,
                        Isk1liTutar = 0,
                        Isk1Tutari = 0,
                        Isk2liTutar = 0,
                        Isk3liTutar = 0,
                        Isk2Tutari = 0,
                        Isk3Tutari = 0,
                        Parca = parca,
                        TepsiBarkod = txtBarkod.Text.StartsWith("66") ? txtBarkod.Text : "",
                        KoliBarkod = txtBarkod.Text.StartsWith("77") ? txtBarkod.Text : "",
                        DepoId = depoId,
                    };
                    // Applies only to a sale when both Ayar.eFatura and Ayar.SatistaMustahsilSor
                    // are on. The old selection is cleared first, then frmFaturaSec opens modally,
                    // and a choice arrives through FaturaSecTetikle while the dialog is open.
                    if (rgGirisCikis.SelectedIndex == 1 && Ayar.eFatura && Ayar.SatistaMustahsilSor)
                    {
                        secilenGelenFat = 0;
                        secilenGelenFatMiktar = 0;
                        Msj.BilgiGoster("Lütfen alış faturasını seçiniz");
                        frmFaturaSec f = new frmFaturaSec();
                        f.ShowDialog();
                    }
                    // A positive selected quantity replaces the entered Miktar. For example, an
                    // entered 5 with a selected 3.5 gives a line with Miktar 3.5.
                    if (secilenGelenFat > 0)
                    {
                        faturaDetay.AlisFatId = secilenGelenFat;
                        if (secilenGelenFatMiktar > 0) faturaDetay.Miktar = secilenGelenFatMiktar;
                    }
                    satirlar.Add(faturaDetay);
                    // Clears the piece count so the next line does not reuse it.
                    txtParca.Text = "";
                    // Recomputes the discount amounts on the new line before the grid is rebound
                    // below.
                    Lib.Genel.IskHesapla(faturaDetay);
                    gridControl1.DataSource = null;
                    gridControl1.DataSource = satirlar;
                    BakiyeHesapla();
                    return true;
                }
                else return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name), (System.Reflection.MethodBase.GetCurrentMethod().Name));
                return false;
            }
        }

        /// <summary>
        /// KeyPreview is on in the designer, so this handler sees keys before the focused control
        /// does. Insert, F2, the tilde key and Return all add a line. They do nothing while the
        /// barcode box has focus, because its own KeyDown handles Return there.
        /// </summary>
        private void frmFaturaIrsaliye_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert || e.KeyCode == Keys.F2 || e.KeyCode == Keys.Oemtilde)
            {
                if (!txtBarkod.Focused)
                {
                    decimal mik = Cevir.StringToDecimal(txtMiktar.Text);
                    // Only a quantity above zero adds a line, and the focus then returns to the
                    // product lookup for the next entry. With zero or less, the quantity box gets
                    // focus with its text selected so it can be retyped.
                    if (mik > 0)
                    {
                        EkleKontrol();
                        cbbUrun.Focus();
                    }
                    else
                    {
                        txtMiktar.Focus();
                        txtMiktar.SelectAll();

                    }
                }
            }
            // PerformClick goes through btnKaydet_Click, so F10 also does nothing when the grid
            // has no rows.
            if (e.KeyCode == Keys.F10) btnKaydet.PerformClick();
            if (e.KeyCode == Keys.Return)
            {
                if (!txtBarkod.Focused)
                {
                    decimal mik = Cevir.StringToDecimal(txtMiktar.Text);
                    if (mik > 0)
                    {
                        EkleKontrol();
                        cbbUrun.Focus();
                    }
                    else
                    {
                        txtMiktar.Focus();
                        txtMiktar.SelectAll();
                    }
                }
            }
        }
        #endregion

        #region Barkod
        /// <summary>
        /// Handles scanning: Return with text looks up the barcode, fills the entry panel and adds
        /// a line.
        /// </summary>
        private void txtBarkod_KeyDown(object sender, KeyEventArgs e)
        {
            // If the box still shows the "product not found" text, any key except End clears it
            // first, so new typing does not append to the message.
            if (txtBarkod.Text == Dil.UrunBulunamadi && e.KeyCode != Keys.End) txtBarkod.Clear();
            if (e.KeyCode == Keys.Return && txtBarkod.Text != "")
            {
                bool bulundu = BarkodYakala(txtBarkod.Text.Trim());
                if (bulundu)
                {
                    bool eklendi = EkleKontrol();
                    // The box is cleared only after a line was actually added. A barcode that
                    // fails validation stays visible so it can be corrected.
                    if (eklendi)
                    {
                        txtBarkod.Clear();
                        txtBarkod.Focus();
                    }
                }
            }
        }

        #endregion

        #region Ekle
        /// <summary>
        /// Fills the product, unit, quantity and sometimes price controls from a barcode, choosing
        /// the path by prefix: "66" for tray, "77" for box, the configured special prefix, or a
        /// plain lookup. It returns true only when the controls were filled. Barcodes of two
        /// characters or fewer are ignored.
        /// </summary>
        private bool BarkodYakala(string barkod)
        {
            try
            {
                bool sonuc = false;
                if (barkod != "")
                {
                    if (barkod.Length > 2)
                    {
                        // The tray path runs only when both the Ayar.TepsiKoli setting and the
                        // Modul.Uretim module are on. Otherwise a "66" barcode drops through to
                        // the later branches.
                        if (barkod.StartsWith("66") && Lib.Ayar.TepsiKoli && Lib.Modul.Uretim)
                        {

                            var tepsi = VT.BarkodCekTepsi(db.con(), barkod);
                            if (tepsi != null)
                            {
                                // A tray whose Koli field is not empty already belongs to a box,
                                // so it is refused with a warning and the box is cleared.
                                if (tepsi.Koli != "")
                                {
                                    Msj.UyariGoster("Bu tepsi " + tepsi.Koli + " barkod numarasıyla kolilenmiştir. Kolide bulunan bir tepsiyi satışa sunamazsınız!");

                                    txtBarkod.Clear();
                                    return false;
                                }
                                else
                                {
                                    // The product is set before quantity and unit because changing
                                    // the product runs UrunBilgiCek, which resets unit, price and
                                    // quantity.
                                    cbbUrun.EditValue = tepsi.UrunId;
                                    txtMiktar.Text = tepsi.Miktar.ToString("n3");
                                    cbbBirim.EditValue = tepsi.BirimId;
                                    sonuc = true;
                                }
                            }


                        }
                        else if (barkod.StartsWith("77") && Lib.Ayar.TepsiKoli && Lib.Modul.Uretim)
                        {
                            // Lists boxes from Tarih.Ezel() to tomorrow and takes the first one
                            // whose Barkod matches exactly. A box with no match leaves sonuc
                            // false.
                            var koli = VT.ListKoli(db.con(), Tarih.Ezel(), DateTime.Today.AddDays(1)).Where((Lib.frTepsi u) => u.Barkod == barkod).FirstOrDefault();
                            if (koli != null)
                            {
                                cbbUrun.EditValue = koli.UrunId;
                                cbbBirim.EditValue = koli.BirimId;
                                txtMiktar.Text = koli.Miktar.ToString("n3");
                                sonuc = true;
                            }
                        }
                        else if (barkod.StartsWith(Lib.Ayar.OzelBarkodBaslangic))
                        {
                            var urn = VT.BarkodCek(db.con(), barkod);
                            if (urn != null)
                            {
                                decimal mik = 1;
                                // A 13-character barcode carries a quantity in characters 7 to 11.
                                // For units other than "kg" the five digits are read as a whole
                                // number, for example "00015" becomes 15. The last character is
                                // not read.
                                if (barkod.Length == 13)
                                {
                                    if (urn.Birim.ToLower() != "kg")
                                    {
                                        string sMik = barkod.Substring(7, 5);
                                        var miktar = decimal.TryParse(sMik, out mik);
                                        if (miktar)
                                        {
                                            txtMiktar.Text = mik.ToString("n3");
                                        }
                                    }
                                    else
                                    {
                                        // For "kg", characters 7-8 give the whole part and 9-11
                                        // the fraction, joined with a comma. For example "01" and
                                        // "250" give "01,250", which is 1.25 when the current
                                        // culture uses a comma as decimal separator. If TryParse
                                        // fails, txtMiktar is left as it was.
                                        string sTamMik = barkod.Substring(7, 2);
                                        string sOndalikMik = barkod.Substring(9, 3);
                                        string sMik = sTamMik + "," + sOndalikMik;
                                        var miktar = decimal.TryParse(sMik, out mik);
                                        if (miktar)
                                        {
                                            txtMiktar.Text = mik.ToString("n3");
                                        }
                                    }
                                }
                                cbbUrun.EditValue = urn.Id;
                                cbbBirim.EditValue = urn.BirimId;
                                // A purchase (index 0) takes OzelFiyat1 and a sale takes
                                // TezgahFiyat. The same rule is used in the plain-barcode branch
                                // below.
                                decimal fiyat = rgGirisCikis.SelectedIndex == 0 ? urn.OzelFiyat1 : urn.TezgahFiyat;
                                txtFiyat.Text = fiyat.ToString("n2");
                                sonuc = true;
                            }
                        }
                        else
                        {
                            var urun = VT.BarkodCek(db.con(), barkod);
                            if (urun != null)
                            {
                                decimal fiyat = rgGirisCikis.SelectedIndex == 0 ? urun.OzelFiyat1 : urun.TezgahFiyat;
                                cbbUrun.EditValue = urun.Id;
                                cbbBirim.EditValue = urun.BirimId;
                                txtFiyat.Text = fiyat.ToString("n2");
                                sonuc = true;
                            }
                        }
                    }
                }
                return sonuc;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name), (System.Reflection.MethodBase.GetCurrentMethod().Name));
                return false;
            }
        }

        /// <summary>
        /// Checks the entry panel and passes it to SatirEkle. Product, unit and warehouse must all
        /// be above 0, the price may be 0 but not negative, and the quantity must be above 0. Any
        /// other case returns false without adding a line.
        /// </summary>
        private bool EkleKontrol()
        {
            try
            {
                // An empty EditValue becomes 0. A null EditValue throws on ToString and the catch
                // returns false.
                int depo = cbbDepo.EditValue.ToString() == "" ? 0 : Convert.ToInt32(cbbDepo.EditValue);
                int birim = cbbBirim.EditValue.ToString() == "" ? 0 : Convert.ToInt32(cbbBirim.EditValue);
                int uid = cbbUrun.EditValue.ToString() == "" ? 0 : Convert.ToInt32(cbbUrun.EditValue);
                // The checks run in order, so only the first missing item (product, then unit,
                // then warehouse) is reported.
                if (uid == 0) Msj.UyariGoster("Ürün seçiniz...");
                else if (birim == 0) Msj.UyariGoster("Birim seçiniz...");
                else if (depo == 0) Msj.UyariGoster("Depo seçiniz...");
                if (uid > 0 && birim > 0 && depo > 0)
                {
                    string birimAdi = cbbBirim.Text;
                    decimal fiyat = Cevir.StringToDecimal(txtFiyat.Text);
                    if (fiyat >= 0)
                    {
                        decimal mik = Cevir.StringToDecimal(txtMiktar.Text);
                        int parca = Cevir.StringToInt(txtParca.Text);
                        if (mik > 0)
                            return SatirEkle(uid, birim, birimAdi, fiyat, mik, parca);
                    }


                }
                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name), (System.Reflection.MethodBase.GetCurrentMethod().Name));
                return false;
            }
        }
        #endregion

        #region Kayit
        /// <summary>
        /// Saving with an empty grid does nothing.
        /// </summary>
        private void btnKaydet_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount > 0) FaturaEkleKontrol();
        }

        /// <summary>
        /// Public save entry. It requires a counterparty and enforces the e-invoice rules when the
        /// EDonusum module is on. It asks for confirmation on old dates, then saves, and on success
        /// refreshes an open invoice list or else the main form's list.
        /// </summary>
        public bool FaturaEkleKontrol()
        {
            try
            {
                int cariId = cbbCari.EditValue.ToString() == "" ? 0 : Convert.ToInt32(cbbCari.EditValue);
                if (cariId == 0)
                {
                    Msj.UyariGoster("Cari seçiniz...");
                    return false;
                }
                if (Modul.EDonusum)
                {
                    // With the EDonusum module on, an existing invoice cannot be saved while
                    // chbEFatura is checked.
                    if (ftId > 0 && chbEFatura.Checked)
                    {
                        Msj.UyariGoster("E-Faturada Geçmiş/Gelecek Tarihli Fatura Kesilemez!");
                        return false;
                    }
                    if (chbEFatura.Checked)
                    {
                        // A checked e-invoice must not be VAT-inclusive. efSeriSiraCek clears the
                        // VAT-inclusive box when the e-invoice box is ticked, and this check
                        // catches a later re-tick.
                        if (chbKdvDahil.Checked)
                        {
                            Msj.UyariGoster("E-Fatura KdvHariç olmalıdır!");
                            return false;
                        }
                    }
                }
                bool uyarikaydet = true;
                // The direct cast works because Load stores a DateTime in dtpTarih. A string value
                // would throw, and the catch would then return false.
                DateTime tarih = (DateTime)dtpTarih.EditValue;
                DateTime tarihAD = System.DateTime.Today;
                tarihAD = tarihAD.AddYears(-1);
                // Asks for confirmation only when the date is more than one year and ten days
                // before today. Answering no cancels the save.
                if (tarih < tarihAD.AddDays(-10))
                {
                    uyarikaydet = Msj.Soru("Fatura tarihiniz çok eski. Yine de onaylıyor musunuz?");
                }
                if (uyarikaydet)
                {
                    var kaydet = FaturaKaydet(cariId);
                    if (kaydet)
                    {
                        // FaturaKaydet has already called this.Close() by this point, so the
                        // refresh below runs after this form is closed.
                        frmListFatura f = (frmListFatura)Application.OpenForms["frmListFatura"];
                        if (f != null)
                        {
                            Loader.Ac("Listeleniyor..", "Bekleyiniz..");
                            f.Doldur();
                            Loader.Kapat();
                        }
                        else
                        {
                            frmBackMain b = (frmBackMain)Application.OpenForms["frmBackMain"];
                            if (b != null)
                            {
                                Loader.Ac("Listeleniyor..", "Bekleyiniz..");
                                b.FaturaListesi();
                                Loader.Kapat();
                            }
                        }

                        return kaydet;
                    }
                    else return false;
                }
                else return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name), (System.Reflection.MethodBase.GetCurrentMethod().Name));
                return false;
            }
        }



        /// <summary>
        /// Saves the header and lines through Lib.DB.EkleFatura. For a new invoice it may then add
        /// a cash, bank or offset movement, and it may print a slip. With the SMS module on it
        /// offers an SMS. Finally it resets the form state and closes. The returned id replaces
        /// frFaturam.Id and is used by every later step.
        /// </summary>
        private bool FaturaKaydet(int cariId)
        {
            try
            {
                DateTime btrh = new DateTime(2100, 1, 1);

                decimal eskiBakiye = 0;
                string tempDetay = "";

                #region Eski Bakiyeyi Çek
                // The balance and detail text are read before saving, so the SMS can show the
                // balance as it was before this invoice.
                if (Modul.Sms)
                {
                    eskiBakiye = Lib.VT.CariBilgiBakiyeli(db.con(), cariId, Lib.Tarih.Ezel(), DateTime.Now).Bakiye;
                    foreach (var item in satirlar)
                    {
                        // Each line gives text such as "price TL x quantity unit ".
                        // Replace(",000", "") drops a zero fraction when the culture uses a comma:
                        // 3 formats as "3,000" and is shortened to "3", while 2.5 stays "2,500".
                        tempDetay += item.Fiyat.ToString("n2") + " TL x " + item.Miktar.ToString("n3").Replace(",000", "") + " " + item.Birim + " ";
                        if (item.Parca > 0)
                        {
                            tempDetay += "(" + item.Parca.ToString() + " Parça) ";
                        }
                        tempDetay += item.UrunAdi + " " + item.Isk3liTutar.ToString("n2") + " TL, ";
                    }
                }
                #endregion

                // EvrakTipi is written as 3 and Iade as false. Tip is SelectedIndex + 1, matching
                // how Load reads it back. Gon is true only when editing (ftId > 0), and single
                // quotes are removed from Aciklama.
                frFatura frFaturam = new frFatura()
                {
                    SeriNo = txtSeriNo.Text,
                    SiraNo = txtSiraNo.Text,
                    CariId = cariId,
                    GecikmeIslet = false,
                    KdvDahil = chbKdvDahil.Checked,
                    OlusturanId = Lib.Login.KullaniciId,
                    Tarih = Lib.Tarih.Simdi(Convert.ToDateTime(dtpTarih.EditValue)),
                    Tip = rgGirisCikis.SelectedIndex + 1,
                    EvrakTipi = 3,
                    Iade = false,
                    Id = ftId,
                    Sevk = false,
                    DipIsk = 0,
                    SubeId = Lib.Ayar.SubeId,
                    Aciklama = txtAciklama.Text.Replace("'", ""),
                    FaturaText = "",
                    Gon = this.ftId > 0 ? true : false,
                    VadeTarihi = Convert.ToDateTime(dtpVadeTarihi.EditValue)

                };

                // The header total is the sum of line Tutar values. FaturaKaydet never adds the
                // VAT-inclusive KdvliTutar to it.
                frFaturam.ToplamTutar = satirlar.Sum(u => u.Tutar);

                frFaturam.Id = Lib.DB.EkleFatura(db.con(), frFaturam, satirlar);

                // Repeats select-all and delete until the grid reports no rows.
                while (gridView1.RowCount != 0)
                {
                    gridView1.SelectAll();
                    gridView1.DeleteSelectedRows();
                }


                Msj.BilgiGoster(Dil.FaturaKaydedildi);
                // A payment is recorded only for a new invoice when the selected value is not
                // 9999. The amount is the VAT-inclusive total of the lines read back from the
                // database, and only a positive amount is used.
                if (cbbOdeme.SelectedValue != null)
                {
                    if ((int)cbbOdeme.SelectedValue != 9999 && ftId == 0)
                    {
                        var ftr = Lib.VT.FaturaDuzenle(db.con(), frFaturam.Id);
                        if (ftr != null)
                        {
                            decimal odenecek = ftr.FaturaDetayList.Sum(u => u.KdvliTutar);
                            if (odenecek > 0)
                            {
                                // Payment value 0 records a cash movement dated one minute after
                                // the invoice time. IsGiris is true for a sale and false for a
                                // purchase.
                                if ((int)cbbOdeme.SelectedValue == 0)
                                {

                                    frKasaHareket frKasaH = new frKasaHareket();
                                    frKasaH.Tarih = Lib.Tarih.Simdi(Convert.ToDateTime(dtpTarih.EditValue)).AddMinutes(1);
                                    frKasaH.KullaniciId = Login.KullaniciId;
                                    frKasaH.Tutar = odenecek;
                                    frKasaH.SubeId = Ayar.Subem.Id;
                                    frKasaH.KaynakId = cariId;
                                    frKasaH.Aciklama = txtSeriNo.Text + " " + txtSiraNo.Text + " Fatura Ödeme";
                                    frKasaH.IsGiris = rgGirisCikis.SelectedIndex == 0 ? false : true;
                                    frKasaH.FisTipiId = 2;
                                    frKasaH.OdemeTipiId = 0;

                                    Int32 kasaHareketId = DB.EkleKasaHareket(db.con(), frKasaH);
                                    if (kasaHareketId > 0)
                                    {
                                        Msj.BilgiGoster("Kasa Hareketi İşlendi");
                                    }
                                }
                                if ((int)cbbOdeme.SelectedValue > 0)
                                {
                                    // Value 9998 means offset: frmCariSec opens modally and
                                    // mahsupCariId must be set through cariSectim while it is
                                    // open. If it stays 0, the offset is cancelled with a warning.
                                    if ((int)cbbOdeme.SelectedValue == 9998)
                                    {
                                        Msj.BilgiGoster("Mahsup edilecek cariyi seçiniz!");
                                        frmCariSec f = new frmCariSec();
                                        f.ShowDialog();
                                        if (mahsupCariId > 0)
                                        {


                                            var hedefCari = Lib.VT.CariBilgi(db.con(), mahsupCariId);
                                            var odeyenCari = Lib.VT.CariBilgi(db.con(), cariId);
                                            frBankaHareket frBankaHareket = new frBankaHareket
                                            {
                                                Id =0,
                                                Aciklama = txtSeriNo.Text + " " + txtSiraNo.Text + " Fatura " + odeyenCari.Ad + "/" + hedefCari.Ad + " -  Mahsup",
                                                Tarih = Lib.Tarih.Simdi(Convert.ToDateTime(dtpTarih.EditValue)).AddMinutes(1),
                                                KullaniciId = Login.KullaniciId,
                                                Tutar = odenecek,
                                                SubeId = Ayar.SubeId,
                                                KaynakId = cariId,
                                                HedefId=mahsupCariId,
                                                Masraf=false
                                            };
                                          
                                            int bankaHareketId = DB.EkleBankaHareket(db.con(), frBankaHareket);
                                            if (bankaHareketId > 0)
                                            {
                                                Msj.BilgiGoster("Mahsup Hareketi İşlendi");
                                            }
                                        }
                                        else
                                        {
                                            Msj.UyariGoster("Mahsup işleminden vazgeçildi!");
                                        }
                                    }
                                    else
                                    {
                                        // Any other positive value is treated as a counterparty id
                                        // for the payment account, and its name goes into the
                                        // description.
                                        var krBnk = Lib.VT.CariBilgi(db.con(), (int)cbbOdeme.SelectedValue);
                                        frBankaHareket frBankaHareket = new frBankaHareket
                                        {
                                            Id= 0,
                                            Aciklama = txtSeriNo.Text + " " + txtSiraNo.Text + " Fatura " + krBnk.Ad + " - Ödeme",
                                            Tarih = Lib.Tarih.Simdi(Convert.ToDateTime(dtpTarih.EditValue)).AddMinutes(1),
                                            KullaniciId = Login.KullaniciId,
                                            Tutar = odenecek,
                                            SubeId = Ayar.SubeId,
                                            KaynakId = cariId,
                                            HedefId = (int)cbbOdeme.SelectedValue,
                                            Masraf=false
                                        };
                                        // The source and target from the initializer are replaced
                                        // here. A purchase moves from the selected account to the
                                        // invoice counterparty, and a sale moves the other way.
                                        if (rgGirisCikis.SelectedIndex == 0)
                                        {
                                            frBankaHareket.KaynakId = (int)cbbOdeme.SelectedValue;
                                            frBankaHareket.HedefId = cariId;
                                        }
                                        else
                                        {
                                            frBankaHareket.KaynakId = cariId;
                                            frBankaHareket.HedefId = (int)cbbOdeme.SelectedValue;
                                        }
                                        int bankaHareketId = DB.EkleBankaHareket(db.con(), frBankaHareket);
                                        if (bankaHareketId > 0)
                                        {
                                            Msj.BilgiGoster("Banka Hareketi İşlendi");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The slip prompt appears only for new invoices and only when
                // Ayar.FaturadaKantarFisi is on.
                if (ftId == 0)
                {
                    if (Ayar.FaturadaKantarFisi)
                    {
                        bool onay = Msj.Soru("Bilgi fişi yazayım mı?");
                        if (onay)
                        {
                            Loader.Ac("Kantar fişi", "Basılıyor...");
                            Yazdir.KantarFisi(frFaturam.Id);
                            Loader.Kapat();
                        }
                    }
                }

                if (Modul.Sms)
                {
                    var ftr = Lib.VT.FaturaDuzenle(db.con(), frFaturam.Id);

                    if (ftr != null)
                    {
                        // Sums the three discount amounts over the stored lines. ToplamTutar plus
                        // this sum is the pre-discount total. For example, ToplamTutar 900 with
                        // 100 of discounts gives 1000 and 100, and smsSor then picks the
                        // discounted template.
                        var iskTop = ftr.FaturaDetayList.Sum(u => u.Isk1Tutari) + ftr.FaturaDetayList.Sum(u => u.Isk2Tutari) + ftr.FaturaDetayList.Sum(u => u.Isk3Tutari);

                        // Runs before ftId and _eskiBky are reset below, because smsSor reads both
                        // to choose the old balance and the correction prefix.
                        bool sms = smsSor(cariId, tempDetay, eskiBakiye, ftId, frFaturam.ToplamTutar + iskTop, iskTop);

                    }

                }

                // Resets the state so that a reopened or reused form starts as a new invoice, then
                // refreshes the inputs and closes.
                ftId = 0;
                _eskiBky = 0;
                satirlar = new List<frFaturaDetay>();

                cbbCari.Enabled = true;
                Devex.ComboEdit(cbbCari, DoldurTipi.CariId);
                Tazele();
                this.Close();

                return true;

            }

            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name), (System.Reflection.MethodBase.GetCurrentMethod().Name));
                return false;
            }

        }

        /// <summary>
        /// Public entry that receives a counterparty id for an offset. After the user confirms, it
        /// stores the id in mahsupCariId, which FaturaKaydet checks once frmCariSec closes. An id
        /// of 0 or below, a missing record or a "no" answer returns false and leaves the field
        /// unchanged.
        /// </summary>
        public bool cariSectim(int cariId)
        {
            try
            {
                if (cariId > 0)
                {
                    var cari = VT.CariBilgi(db.con(), cariId);
                    if (cari!=null)
                    {
                        bool eminmisiniz = Msj.Soru("Fatura " + cari.Ad + " ile mahsuplaştırılacaktır. Onaylıyor musunuz?");
                        if (eminmisiniz)
                        {
                            mahsupCariId = cariId;
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name), (System.Reflection.MethodBase.GetCurrentMethod().Name));
                return false;
            }
        }

        /// <summary>
        /// Fills the SMS template and opens the preview dialog when conditions allow. The ftId
        /// parameter hides the field of the same name, and FaturaKaydet passes the field's value
        /// before resetting it. The balance is read up to tomorrow, so records dated today are
        /// included.
        /// </summary>
        private bool smsSor(int cariId, string tempDetay, decimal eskiBakiye, int ftId, decimal toplamTutar,decimal  iskonto)
        {
            try
            {
                var c = Lib.VT.CariBilgiBakiyeli(db.con(), cariId, Lib.Tarih.Ezel(), DateTime.Today.AddDays(1));
                string sablon = Ayar.SmsFaturaSablon;

                // Any discount above zero switches to the discounted template, which can use the
                // #iskonto# placeholder.
                if (iskonto>0)
                {
                    sablon = Ayar.SmsFaturaSablonIskontolu;
                }


                if (ftId>0)
                {
                    eskiBakiye = _eskiBky;
                }

                sablon = sablon.Replace("#Cari#", c.Ad).Replace("#eskibakiye#", eskiBakiye.ToString("n2") + "TL").Replace("#toplam#", toplamTutar.ToString("n2")).Replace("#iskonto#",iskonto.ToString("n2")).Replace("#aciklama#", txtAciklama.Text);
                // A positive balance adds the "borcunuz" text and a negative one the "alacağınız"
                // text. A zero balance adds nothing after the amount.
                string bkymsj = c.Bakiye != 0 ? c.Bakiye > 0 ? " borcunuz bulunmaktadır." : " alacağınız bulunmaktadır." : "";
                sablon = sablon.Replace("#sonbakiye#", c.Bakiye.ToString("n2") + "TL " + bkymsj);
                sablon = sablon.Replace("#detay#", tempDetay);

                if (cbbOdeme.SelectedValue != null)
                {
                    // The cash-closed sentence is added only for a new invoice paid with value 0.
                    if ((int)cbbOdeme.SelectedValue == 0 && ftId == 0)
                    {
                        sablon += " Nakit olarak kapanmıştır.";
                    }
                }
                DateTime dt = new DateTime(2100, 1, 1);
                DateTime dtDt = Convert.ToDateTime(dtpVadeTarihi.EditValue);
                // Any value other than the 2100-01-01 "no due date" value adds a due sentence. The
                // day name comes from tr-TR DayNames indexed by DayOfWeek, where Sunday is 0. A
                // purchase says "Ödemesi" and a sale "Tahsilatı".
                if (dtDt != dt)
                {
                    string dayName = System.Globalization.CultureInfo.GetCultureInfo("tr-TR").DateTimeFormat.DayNames[(int)dtDt.DayOfWeek];
                    if (rgGirisCikis.SelectedIndex == 0)
                    {
                        sablon += " Ödemesi " + Convert.ToDateTime(dtpVadeTarihi.EditValue).ToString("dd.MM.yyyy") + " " + dayName + ".";
                    }
                    else
                    {
                        sablon += " Tahsilatı " + Convert.ToDateTime(dtpVadeTarihi.EditValue).ToString("dd.MM.yyyy") + " " + dayName + ".";
                    }
                }
                if (ftId > 0)
                {
                    sablon = "Düzeltme : " + sablon;
                }

                // The detail text is filled only when the SMS module built it in FaturaKaydet. An
                // empty text or one containing '#' stops the send entirely.
                if (tempDetay != "")
                {
                    if (!tempDetay.Contains("#"))
                    {
                        if (Ayar.SmsVatan)
                        {
                            // Only non-empty GSM numbers are offered. With none, no question is
                            // asked and no preview opens.
                            List<string> gsm = new List<string>();
                            if (c.Gsm1 != "") gsm.Add(c.Gsm1);
                            if (c.Gsm2 != "") gsm.Add(c.Gsm2);
                            if (c.Gsm3 != "") gsm.Add(c.Gsm3);
                            if (gsm.Count > 0)
                            {
                                bool sor = Msj.Soru("Sms göndermek ister misiniz?");
                                if (sor)
                                {
                                    frmSmsOnizle f = new frmSmsOnizle(SmsTipi.FatSms, sablon, cariId, gsm,c, toplamTutar,txtAciklama.Text);
                                    f.ShowDialog();
                                }
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name), (System.Reflection.MethodBase.GetCurrentMethod().Name));
                return false;
            }
        }

        /// <summary>
        /// Clears the entry panel and description and resets the due date to the 2100-01-01 "no due
        /// date" value. Setting txtMiktar to "0" already triggers Hesapla through its handler, so
        /// price × 0 gives a zero amount.
        /// </summary>
        private bool Tazele()
        {
            try
            {
                txtAciklama.Text = "";
                txtMiktar.Text = "0";
                txtTutar.Text = "0";
                txtBakiye.Text = "0";
                dtpVadeTarihi.EditValue = new DateTime(2100, 1, 1);
                Hesapla();
                BakiyeHesapla();
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name), (System.Reflection.MethodBase.GetCurrentMethod().Name));
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Deletes the focused line. A stored line (Id &gt; 0) is removed from frFaturaDetay at
        /// once. If it was the last row, its invoice header is deleted from frFatura too, and ftId
        /// returns to 0. A line not yet stored is found in `satirlar` by Id 0 together with the
        /// same quantity, price and product, and the first match is removed.
        /// </summary>
        private bool satirSil()
        {
            try
            {
                int fdId = Convert.ToInt32(gridView1.GetFocusedRowCellValue(colId));
                if (fdId > 0)
                {
                    VT.Exec(db.con(), string.Format("delete from frFaturaDetay where Id = {0}", fdId));
                    if (gridView1.RowCount == 1)
                    {
                        // This local ftId hides the field. The field itself is reset through
                        // this.ftId just below.
                        int ftId = Convert.ToInt32(gridView1.GetFocusedRowCellValue(colFaturaId));
                        VT.Exec(db.con(), string.Format("delete from frFatura where Id = {0}", ftId));
                        this.ftId = 0;
                    }
                    var silinen = satirlar.Where(u => u.Id == fdId).FirstOrDefault();
                    if (silinen != null) satirlar.Remove(silinen);
                    gridControl1.DataSource = null;
                    gridControl1.DataSource = satirlar;
                    BakiyeHesapla();
                    Hesapla();
                }
                else
                {
                    decimal mik = Convert.ToDecimal(gridView1.GetFocusedRowCellValue(colMiktar));
                    decimal fyt = Convert.ToDecimal(gridView1.GetFocusedRowCellValue(colFiyat));
                    int uId = Convert.ToInt32(gridView1.GetFocusedRowCellValue(colUrunId));
                    // Identical unsaved lines cannot be told apart, so the first one that matches
                    // is taken.
                    var faturaDetay = satirlar.Where(u => u.Id == 0 && u.Miktar == mik && u.Fiyat == fyt && u.UrunId == uId).FirstOrDefault();

                    gridView1.DeleteRow(gridView1.FocusedRowHandle);
                    if (faturaDetay != null) satirlar.Remove(faturaDetay);
                    BakiyeHesapla();
                    Hesapla();
                }


                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name), (System.Reflection.MethodBase.GetCurrentMethod().Name));
                return false;
            }
        }

        #region Div Events
        /// <summary>
        /// Grid delete button. After removing the line it resets the quantity and returns focus to
        /// product entry.
        /// </summary>
        private void repositoryItemButtonEdit1_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount == 0) return;
            satirSil();
            txtMiktar.Text = "0";
            cbbUrun.Focus();
        }
        #endregion

        #region Hesaplama
        /// <summary>
        /// Runs when the product lookup changes. It reloads units, selects the product's unit, sets
        /// price and quantity 1, and then uses Hesapla for the amount. Empty, zero or unknown
        /// products return false without changing anything.
        /// </summary>
        private bool UrunBilgiCek()
        {
            try
            {
                if (cbbUrun.EditValue.ToString() != "")
                {
                    int uid = Convert.ToInt32(cbbUrun.EditValue);
                    if (uid > 0)
                    {
                        var _urun = VT.UrunBilgi(db.con(), uid);

                        if (_urun != null)
                        {
                            Devex.ComboEdit(cbbBirim, DoldurTipi.Birimler);
                            cbbBirim.EditValue = _urun.BirimId;
                            // A purchase shows OzelFiyat1 with five decimals and a sale shows
                            // TezgahFiyat with two, the same split BarkodYakala uses.
                            txtFiyat.Text = rgGirisCikis.SelectedIndex == 0 ? _urun.OzelFiyat1.ToString("n5") : _urun.TezgahFiyat.ToString("n2");
                            txtMiktar.Text = "1";
                            txtTutar.Text = _urun.TezgahFiyat.ToString("N2");
                            if (rgGirisCikis.SelectedIndex > 0) // Satış 
                            {
                                int cariIdCek = cbbCari.EditValue.ToString() == "" ? 0 : Convert.ToInt32(cbbCari.EditValue);
                                if (cariIdCek > 0)
                                {
                                    var car = VT.CariBilgi(db.con(), cariIdCek);
                                    if (car != null)
                                    {
                                        // For a sale to a counterparty with EkFiyatTipi 1 to 6,
                                        // the matching EkFiyat replaces the price, but only if it
                                        // is above 0. For example, type 3 with EkFiyat3 = 4.2 sets
                                        // the price to 4.20000, while other types keep the default
                                        // price.
                                        if (car.EkFiyatTipi > 0)
                                        {
                                            decimal ekFiyat = 0;
                                            if (car.EkFiyatTipi == 1) ekFiyat = _urun.EkFiyat1;
                                            if (car.EkFiyatTipi == 2) ekFiyat = _urun.EkFiyat2;
                                            if (car.EkFiyatTipi == 3) ekFiyat = _urun.EkFiyat3;
                                            if (car.EkFiyatTipi == 4) ekFiyat = _urun.EkFiyat4;
                                            if (car.EkFiyatTipi == 5) ekFiyat = _urun.EkFiyat5;
                                            if (car.EkFiyatTipi == 6) ekFiyat = _urun.EkFiyat6;

                                            if (ekFiyat > 0)
                                            {
                                                txtFiyat.Text = ekFiyat.ToString("n5");
                                                txtTutar.Text = ekFiyat.ToString("n5");
                                            }

                                        }

                                    }
                                }
                            }
                            return Hesapla();
                        }

                        return false;
                    }
                    else return false;
                }
                else return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name), (System.Reflection.MethodBase.GetCurrentMethod().Name));
                return false;
            }

        }


        /// <summary>
        /// Public. It puts the entered price × quantity into txtTutar with five decimals, for
        /// example 2.5 × 4 = 10. Nothing changes unless the unit and product are set, both ids are
        /// above 0 and the product record exists. The price, unit and quantity edit handlers call
        /// it, and so do UrunBilgiCek, Tazele and the grid handler.
        /// </summary>
        public bool Hesapla()
        {
            try
            {
                if (cbbBirim.EditValue != null)
                {
                    if (cbbUrun.EditValue != null)
                    {
                        int bid = cbbBirim.EditValue.ToString() == "" ? 0 : Convert.ToInt32(cbbBirim.EditValue);
                        int uid = cbbUrun.EditValue.ToString() == "" ? 0 : Convert.ToInt32(cbbUrun.EditValue);
                        if (uid > 0 && bid > 0)
                        {
                            var _urun = VT.UrunBilgi(db.con(), uid);


                            if (_urun != null)
                            {
                                decimal f = Cevir.StringToDecimal(txtFiyat.Text);
                                decimal m = Cevir.StringToDecimal(txtMiktar.Text);
                                decimal kdvsiz = f * m;
                                txtTutar.Text = kdvsiz.ToString("n5");
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name), (System.Reflection.MethodBase.GetCurrentMethod().Name));
                return false;
            }
        }



        #endregion


        #region SelectedIndexChange


        private void txtMiktar_EditValueChanged(object sender, EventArgs e)
        {
            Hesapla();
        }

        private void txtFiyat_EditValueChanged(object sender, EventArgs e)
        {
            Hesapla();
        }

        private void cbbBirim_EditValueChanged(object sender, EventArgs e)
        {
            Hesapla();
        }

        /// <summary>
        /// Changing the product reloads its unit and price, which in turn cause more Hesapla calls
        /// through the other handlers.
        /// </summary>
        private void cbbUrun_EditValueChanged(object sender, EventArgs e)
        {
            UrunBilgiCek();
        }

        #endregion

        #region Grid Cell
        /// <summary>
        /// Re-entry guard. SetRowCellValue raises CellValueChanged again, so the handler ignores
        /// events while this is true.
        /// </summary>
        bool elleme = false;
        /// <summary>
        /// Recomputes the edited grid row. Null cells become 0 through Convert. For a stored line
        /// it also updates the matching object in `satirlar` and writes it through EkleFaturaDetay.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (!elleme)
            {
                try
                {
                    decimal miktar = Convert.ToDecimal(gridView1.GetRowCellValue(e.RowHandle, colMiktar));
                    decimal fiyat = Convert.ToDecimal(gridView1.GetRowCellValue(e.RowHandle, colFiyat));
                    string aciklama = Convert.ToString(gridView1.GetRowCellValue(e.RowHandle, colAciklama));
                    decimal isk1 = Convert.ToDecimal(gridView1.GetRowCellValue(e.RowHandle, colIsk1));
                    decimal isk2 = Convert.ToDecimal(gridView1.GetRowCellValue(e.RowHandle, colIsk2));
                    decimal isk3 = Convert.ToDecimal(gridView1.GetRowCellValue(e.RowHandle, colIsk3));
                    int urunid = Convert.ToInt32(gridView1.GetRowCellValue(e.RowHandle, colUrunId));
                    int kdv = Convert.ToInt32(gridView1.GetRowCellValue(e.RowHandle, colKdvOran));
                    var urunBul = VT.UrunBilgi(db.con(), urunid);
                    if (urunBul != null)
                    {
                        // Editing KdvOran can change the product record itself. If the typed rate
                        // matches a VAT entry whose rate differs from the product's current one,
                        // the product's KdvId is switched and saved. For example, a product at 20
                        // with the row set to 10 is moved to the 10 entry when one exists.
                        var oKdv = VT.KdvBilgi(db.con(), urunBul.KdvId);
                        var nKdv = VT.ListKdv(db.con()).Where(u => u.Oran == kdv).FirstOrDefault();
                        if (nKdv != null)
                        {
                            if (nKdv.Oran != oKdv.Oran)
                            {
                                urunBul.KdvId = nKdv.Id;
                                DB.EkleUrun(db.con(), urunBul);
                            }
                        }
                    }

                    int parca = Convert.ToInt32(gridView1.GetRowCellValue(e.RowHandle, colParca));
                    int fdId = Convert.ToInt32(gridView1.GetRowCellValue(e.RowHandle, colId));
                    if (fdId > 0)
                    {
                        var Fd = satirlar.Where(u => u.Id == fdId).FirstOrDefault();
                        if (Fd != null)
                        {
                            Fd.Miktar = miktar;
                            Fd.Fiyat = fiyat;
                            Fd.Aciklama = aciklama;
                            Fd.KdvDahil = chbKdvDahil.Checked;
                            Fd.KdvOran = kdv;
                            Fd.Parca = parca;
                            Fd.Isk1 = isk1;
                            Fd.Isk2 = isk2;
                            Fd.Isk3 = isk3;
                            Fd = Lib.Genel.IskHesapla(Fd);

                            Fd = Lib.Genel.IskHesapla(Fd);
                            // The calculated columns are written while elleme is true, so these
                            // writes do not start the handler again.
                            elleme = true;
                            gridView1.SetRowCellValue(e.RowHandle, colKdvTutari, Fd.KdvTutari);
                            gridView1.SetRowCellValue(e.RowHandle, colTutar, Fd.Isk3liTutar);
                            gridView1.SetRowCellValue(e.RowHandle, colKdvliTutar, Fd.KdvliTutar);
                            gridView1.SetRowCellValue(e.RowHandle, colToplam, (miktar * fiyat));
                            elleme = false;
                            int basarili = DB.EkleFaturaDetay(db.con(), Fd);
                            if (basarili > 0) Hesapla();
                            BakiyeHesapla();
                        }

                    }
                    else
                    {
                        // For an unsaved line a temporary object is used only for the calculation.
                        // The results reach the row's list object through the grid's bound cells.
                        frFaturaDetay Fd = new frFaturaDetay();
                        Fd.Miktar = miktar;
                        Fd.Fiyat = fiyat;
                        Fd.Aciklama = aciklama;
                        Fd.KdvDahil = chbKdvDahil.Checked;
                        Fd.Toplam = Fd.Miktar * Fd.Fiyat;
                        Fd.Parca = parca;
                        Fd.KdvOran = kdv;
                        #region Iskonto
                        Fd.Isk1 = isk1;
                        Fd.Isk2 = isk2;
                        Fd.Isk3 = isk3;
                        Fd = Lib.Genel.IskHesapla(Fd);
                        #endregion
                        BakiyeHesapla();
                        elleme = true;
                        gridView1.SetRowCellValue(e.RowHandle, colKdvTutari, Fd.KdvTutari);
                        gridView1.SetRowCellValue(e.RowHandle, colTutar, Fd.Isk3liTutar);
                        gridView1.SetRowCellValue(e.RowHandle, colKdvliTutar, Fd.KdvliTutar);
                        gridView1.SetRowCellValue(e.RowHandle, colToplam, (miktar * fiyat));
                        elleme = false;

                        // The first BakiyeHesapla above runs before the cells are written. This
                        // second call sees the updated KdvliTutar.
                        BakiyeHesapla();
                    }


                }
                catch (Exception ex)
                {
                    Log.Yzdb(db.con(), ex, (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name), (System.Reflection.MethodBase.GetCurrentMethod().Name));
                }
            }
        }

        #endregion

        #region Aciklamalar

        /// <summary>
        /// For a new invoice it enables and clears the serial box and returns true. For an existing
        /// invoice it returns false and changes nothing.
        /// </summary>
        private bool EvrakTipiKontrol()
        {
            if (ftId == 0)
            {
                try
                {

                    txtSeriNo.Enabled = true;
                    txtSeriNo.Text = "";


                }
                catch (Exception ex)
                {
                    Lib.Log.YazTxt("FaturaIrsaliye EvrakTipiKontrol - " + ex.Message.ToString());
                    return false;
                }
                return true;
            }
            else return false;
        }

        private void rgEvrakTipi_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void frmFaturaIrsaliye_FormClosed(object sender, FormClosedEventArgs e)
        {

        }


        #endregion

        /// <summary>
        /// Opens the invoice list through the main form, and only if that form is open.
        /// </summary>
        private void btnListFatura_Click(object sender, EventArgs e)
        {
            frmBackMain f = (frmBackMain)Application.OpenForms["frmBackMain"];
            if (f != null) f.FaturaListesi();
        }

        private void cbbDepo_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// The designer connects this handler to the quantity box, so every quantity change
        /// recomputes the amount.
        /// </summary>
        private void txtMiktar_EditValueChanged_1(object sender, EventArgs e)
        {
            Hesapla();
        }

        #region Bakiye Hesapla

        /// <summary>
        /// Shows the counterparty's current balance adjusted by the VAT-inclusive total of lines
        /// not yet stored (Id 0). A purchase subtracts it and a sale adds it. For example, a
        /// balance of 1000 with 250 of new lines gives 750 on a purchase and 1250 on a sale. Stored
        /// lines are left out.
        /// </summary>
        private bool BakiyeHesapla()
        {
            try
            {
                int cariId = cbbCari.EditValue.ToString() == "" ? 0 : Convert.ToInt32(cbbCari.EditValue);
                if (cariId > 0)
                {
                    decimal bky = 0;

                    var cari = Lib.VT.CariBilgiBakiyeli(db.con(), cariId, Lib.Tarih.Ezel(), DateTime.Now);

                    // If CariBilgiBakiyeli returns null, this line throws and the catch logs it,
                    // leaving txtBakiye unchanged.
                    bky = cari.Bakiye;

                    var kayit = satirlar.Where(u => u.Id == 0).Sum(u => u.KdvliTutar);

                    if (rgGirisCikis.SelectedIndex == 0)
                    {
                        bky -= kayit;
                    }
                    else
                    {
                        bky += kayit;
                    }

                    txtBakiye.Text = bky.ToString("n2");

                    //Mevcut Satılan kadar sınırı aşıp aşmadığı kontrolü
                    if (ftId == 0)
                    {
                        // The risk-limit notice appears only for new invoices with a positive
                        // limit. It shows on every recompute, so adding several lines can show it
                        // several times.
                        if (cari.RiskLimiti > 0)
                        {
                            if (bky > cari.RiskLimiti)
                            {
                                Msj.BilgiGoster("Bilgi : Cari risk limiti olan " + cari.RiskLimiti.ToString("n2") + "TL tutarı aşılıyor.");
                            }


                        }
                    }

                    // With Ayar.eFatura on, every recompute clears the description, and for a sale
                    // it puts in the counterparty's Plaka if that is not empty. A typed
                    // description is therefore replaced whenever lines or the counterparty change.
                    if (Lib.Ayar.eFatura)
                    {
                        txtAciklama.Text = "";
                        if (rgGirisCikis.SelectedIndex == 1)//Satış
                        {
                            if (cari.Plaka != "")
                            {
                                txtAciklama.Text = cari.Plaka;
                            }
                        }
                    }
                }
                else
                {
                    // No counterparty selected shows a zero balance.
                    txtBakiye.Text = "0,00";
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name), (System.Reflection.MethodBase.GetCurrentMethod().Name));
                return false;
            }

        }

        /// <summary>
        /// The balance is recomputed on counterparty change unless the configured firm name
        /// contains the literal checked here.
        /// </summary>
        private void cbbCari_EditValueChanged(object sender, EventArgs e)
        {
            if (!Lib.Ayar.Firma.Contains("ORNEKFIRMA"))
            {
                BakiyeHesapla();
            }
        }
        #endregion

        private void pnlFaturaBaslik_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Set by cariSectim and read by the offset branch in FaturaKaydet.
        /// </summary>
        int mahsupCariId = 0;
        /// <summary>
        /// True only during Load's e-invoice setup, to keep the checkbox and radio handlers from
        /// refilling serial and sequence.
        /// </summary>
        bool efElleme = false;
        #region efatura
        /// <summary>
        /// Chooses serial and sequence numbers. With an e-invoice under the EDonusum module, a
        /// purchase takes the e-Müstahsil series and a sale the e-Fatura series, the checkbox
        /// caption changes to match, and VAT-inclusive is cleared. In every other case it takes the
        /// branch's last serial and number from VT.
        /// </summary>
        private bool efSeriSiraCek()
        {
            try
            {
                if (chbEFatura.Checked && Modul.EDonusum)
                {
                    if (rgGirisCikis.SelectedIndex == 0)
                    {
                        txtSeriNo.Text = Genel.EMSeri();
                        txtSiraNo.Text = Genel.EMSira().ToString();
                        chbEFatura.Text = "e-Müstahsil";

                    }
                    else
                    {
                        txtSeriNo.Text = Genel.EFSeri();
                        txtSiraNo.Text = Genel.EFSira().ToString();
                        chbEFatura.Text = "e-Fatura";
                    }
                    chbKdvDahil.Checked = false;
                }
                else
                {
                    txtSeriNo.Text = VT.SonFatSeri(db.con(), Lib.Ayar.SubeId);
                    txtSiraNo.Text = VT.SonFatNo(db.con(), Lib.Ayar.SubeId).ToString();
                }
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name), (System.Reflection.MethodBase.GetCurrentMethod().Name));
                return false;
            }
        }

        /// <summary>
        /// Ticking or clearing e-invoice refetches serial and sequence unless efElleme is set.
        /// </summary>
        private void chbEFatura_CheckedChanged(object sender, EventArgs e)
        {
            if (!efElleme) efSeriSiraCek();
        }
        #endregion

        /// <summary>
        /// Switching between purchase and sale refetches serial and sequence, because the
        /// e-Müstahsil and e-Fatura series differ.
        /// </summary>
        private void rgGirisCikis_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!efElleme) efSeriSiraCek();
        }

        /// <summary>
        /// Only a new invoice can change its counterparty here. An open frmCari is closed first,
        /// then a new one opens modally.
        /// </summary>
        private void cbbCari_DoubleClick(object sender, EventArgs e)
        {
            if (ftId == 0)
            {
                frmCari kapat = (frmCari)Application.OpenForms["frmCari"];
                if (kapat != null) kapat.Close();
                frmCari f = new frmCari(0, "", 4, true, false);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Public entry that reloads the counterparty list by name and selects the given id. The
        /// change raises cbbCari_EditValueChanged and so refreshes the balance.
        /// </summary>
        public void cariSecTetikle(int cariId)
        {
            Devex.ComboEdit(cbbCari, DoldurTipi.CariAd);
            cbbCari.EditValue = cariId;
        }

        /// <summary>
        /// Closes any open frmUrun and opens a new one modally.
        /// </summary>
        private void cbbUrun_DoubleClick(object sender, EventArgs e)
        {
            frmUrun kapat = (frmUrun)Application.OpenForms["frmUrun"];
            if (kapat != null) kapat.Close();
            frmUrun f = new frmUrun(0, "", 1, true, 0);
            f.ShowDialog();
        }


        /// <summary>
        /// Public entry that reloads products and selects the given id. The change raises
        /// UrunBilgiCek, which fills unit, price and quantity.
        /// </summary>
        public void urunSecTetikle(int urunId)
        {
            Devex.ComboEdit(cbbUrun, DoldurTipi.Urunler);
            cbbUrun.EditValue = urunId;
        }
    }
}
