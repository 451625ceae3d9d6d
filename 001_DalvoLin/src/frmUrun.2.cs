/*
 * Backs a product edit form: it copies one product record into the form's controls, turns them
 * back into an frUrun for saving, and handles deletion, the product image, the add-on (ilave)
 * grid, recipe rows and a tray barcode label. The urunId field holds the shared state: 0 means a
 * new, unsaved product, and any positive value means a stored one that save, delete and the grid,
 * image and recipe handlers act on. On load, ElementDoldur runs first, then either
 * VeriDoldur(true, …) for a stored product or yeniTikla for a new one. Saving runs through
 * KaydetBas, which writes the new id back into urunId. _SiraNo and basilacakResimYol carry values
 * from loading or image picking through to the save.
 */
using DevExpress.XtraGrid.Columns;
using Lib;
using DalvoLin.Classes;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Windows.Forms;


namespace DalvoLin
{
    public partial class frmUrun : Form
    {
        /// <summary>
        /// Fills the controls from the product urunId when doldur is true, or resets them to blank
        /// and zero defaults when it is false. cbbTemizle matters only in the reset path, where it
        /// also detaches the combo lists and the image. It returns false only when an exception is
        /// caught and logged; a product that is not found still returns true and leaves the
        /// controls unchanged.
        /// </summary>
        private bool VeriDoldur(bool doldur, bool cbbTemizle)
        {
            try
            {
                if (doldur)
                {
                    var urun = Doldur.Urun(urunId);
                    if (urun != null)
                    {
                        txtUrunAdi.Text = urun.UrunAdi;
                        txtUrunAdiEng.Text = urun.UrunAdiEng;
                        txtBesinOgeBaslik.Text = urun.BesinOgeBaslik;
                        txtIcindekiler.Text = urun.Icindekiler;
                        txtAlerjiUyarisi.Text = urun.AlerjiUyarisi;
                        txtDepolamaKosullari.Text = urun.DepolamaKosullari;
                        txtTuketimOnerisi.Text = urun.TuketimOnerisi;
                        txtPer.Text = urun.Per;
                        txtGDAPer.Text = urun.GDAPer;

                        txtUrunKodu.Text = urun.UrunKodu;
                        txtGs1.Text = urun.Gs1;
                        txtTezgahFiyat.Text = urun.TezgahFiyat.ToString();
                        txtMasaFiyat.Text = urun.MasaFiyat.ToString();
                        txtPaketFiyat.Text = urun.PaketFiyat.ToString();
                        txtOzelFiyat1.Text = urun.OzelFiyat1.ToString();
                        txtOzelFiyat2.Text = urun.OzelFiyat2.ToString();
                        txtOzelFiyat3.Text = urun.OzelFiyat3.ToString();
                        txtTeraziGrup.Text = urun.TeraziGrup.ToString();
                        txtPlu.Text = urun.PluNo.ToString();
                        txtRafOmru.Text = urun.RafOmru.ToString();
                        // Drops a trailing three-zero fraction so a whole multiplier shows
                        // plainly: with a comma decimal separator, 2 stored as 2.000 prints as
                        // "2,000" and shows as "2".
                        txtKatSayi.Text = urun.KatSayi.ToString().Replace(",000", "").Replace(".000", "");
                        txtSevkiyatFiyati.Text = urun.SevkiyatFiyati.ToString();
                        txtTarif.Text = urun.Tarif;
                        txtEk1.Text = urun.EkFiyat1.ToString();
                        txtEk2.Text = urun.EkFiyat2.ToString();
                        txtEk3.Text = urun.EkFiyat3.ToString();
                        txtEk4.Text = urun.EkFiyat4.ToString();
                        txtEk5.Text = urun.EkFiyat5.ToString();
                        txtEk6.Text = urun.EkFiyat6.ToString();
                        txtMin.Text = urun.MinSeviye.ToString();
                        txtMax.Text = urun.MaxSeviye.ToString();
                        txtSaklamaDerecesi.Text = urun.SaklamaDerecesi.ToString();
                        txtPisirmeFiresi.Text = urun.PisirmeFiresi.ToString();
                        txtPisirmeFiresiSube.Text = urun.PisirmeFiresiSube.ToString();
                        txtQrAciklama.Text = urun.QRAciklama;
                        chbPos.Checked = urun.Pos;
                        chbIlaveZorunlu.Checked = urun.IlaveZorunlu;
                        chbQRGorunmesin.Checked = urun.QRGorunmesin;
                        chbAramadaGizle.Checked = urun.AramadaGizle;
                        chbBarkoddaGizle.Checked = urun.BarkoddaGizle;
                        chbSevkiyat.Checked = urun.Sevkiyat;
                        chbTartim.Checked = urun.Tartim;
                        chbUretim.Checked = urun.Uretim;
                        chbSatistanUretim.Checked = urun.SatistanUretim;
                        chbSatistaMiktarSor.Checked = urun.SatistaMiktarSor;
                        // Radio group index 0 means active and index 1 means passive; KaydetBas
                        // reads it back the same way.
                        rgAktifPasif.SelectedIndex = urun.Aktif ? 0 : 1;
                        // Type 1 maps to index 0 and every other type to index 1, and KaydetBas
                        // maps back index 0 → 1 and index 1 → 2, so a stored type other than 1 or
                        // 2 comes back as 2 after a save.
                        rgUrunMalzeme.SelectedIndex = urun.Tipi == 1 ? 0 : 1;
                        cbbBirim.SelectedValue = urun.BirimId;
                        cbbSatisDepo.SelectedValue = urun.SatisDepoId;
                        cbbKdv.SelectedValue = urun.KdvId;
                        cbbKateg.SelectedValue = urun.KategoriId;
                        cbbAltKateg.SelectedValue = urun.AltKategoriId;
                        cbbYazici.SelectedValue = urun.YaziciId;
                        cbbHizliMenu.SelectedValue = urun.HizliMenuId;

                        // The stock count for today and this branch is taken from the first row's
                        // EskiMiktar; with a null or empty result the box shows 0.
                        decimal stok = 0;
                        var stokGet = VT.ListStokSay(db.con(), DateTime.Today, urun.Tipi, Ayar.SubeId, urun.Id,0);
                        if (stokGet != null)
                        {
                            if (stokGet.Count > 0)
                            {
                                var stk = stokGet.FirstOrDefault();
                                if (stk != null)
                                {
                                    stok = stk.EskiMiktar;
                                }
                            }
                        }
                        // "n3" gives three decimals with group separators; with a comma decimal
                        // separator 12 formats as "12,000" and shows as "12".
                        txtStok.Text = stok.ToString("n3").Replace(",000", "");
                        // Kept in a field so KaydetBas writes the same order number back, because
                        // no control on the form holds it.
                        _SiraNo = urun.SiraNo;
                        // The picture is shown only when the product has an image id, the bytes
                        // are present and they decode. The Tag keeps the image id that
                        // btnResimTemizle_Click later needs to delete it.
                        if (urun.ResimId > 0)
                        {
                            if (urun.Resim != null)
                            {
                                var image = Genel.ByteToImage(urun.Resim);
                                if (image != null)
                                {
                                    pbUrunResim.Image = image;
                                    pbUrunResim.Tag = urun.ResimId;
                                }
                            }
                        }

                        // Loads the add-on rows for this product into the first grid, the same
                        // query IlaveTetikle runs.
                        var ilaveler = VT.FisIlaveleri(db.con(), urun.Id);
                        gridControl1.DataSource = ilaveler;
                        gridView1.BestFitColumns();

                        OpsiyonlarGetir(urun.Id);
                        // The nutrition data is fetched only with the export module, and the
                        // recipe only with the production module plus cost calculation turned on.
                        if (Modul.Ihracat)
                        {
                            besinOgeCek(urun.Id);
                        }

                        if (Modul.Sevkiyat)
                        {

                        }

                        if (Modul.Uretim)
                        {
                            if (Ayar.MaliyetHesapla)
                            {
                                receteCek(urun.Id);
                            }
                        }

                        #region Barkodlar
                        var barkodlar = barkodCek();


                        #endregion
                    }
                }
                else
                {
                    // Reset path used for a new product: text fields become empty and price or
                    // level fields become "0". This keeps the later decimal.Parse and
                    // Convert.ToInt32 calls in KaydetBas from seeing empty text in these boxes.
                    txtUrunAdi.Text = "";
                    txtUrunAdiEng.Text = "";
                    txtBesinOgeBaslik.Text = "";
                    txtIcindekiler.Text = "";
                    txtAlerjiUyarisi.Text = "";
                    txtDepolamaKosullari.Text = "";
                    txtQrAciklama.Text = "";
                    txtTuketimOnerisi.Text = "";
                    txtPer.Text = "";
                    txtGDAPer.Text = "";


                    txtUrunKodu.Text = "";
                    txtGs1.Text = "";
                    txtTezgahFiyat.Text = "0";
                    txtMasaFiyat.Text = "0";
                    txtPaketFiyat.Text = "0";
                    txtOzelFiyat1.Text = "0";
                    txtOzelFiyat2.Text = "0";
                    txtOzelFiyat3.Text = "0";
                    txtEk1.Text = "0";
                    txtEk2.Text = "0";
                    txtEk3.Text = "0";
                    txtEk4.Text = "0";
                    txtEk5.Text = "0";
                    txtEk6.Text = "0";
                    txtSevkiyatFiyati.Text = "0";
                    txtMin.Text = "0";
                    txtMax.Text = "0";
                    txtSaklamaDerecesi.Text = "0";
                    chbAramadaGizle.Checked = false;
                    chbBarkoddaGizle.Checked = false;
                    rgAktifPasif.SelectedIndex = 0;
                    // The product or material choice follows umTipi rather than a stored record,
                    // because there is none.
                    rgUrunMalzeme.SelectedIndex = umTipi == 1 ? 0 : 1;
                    chbPos.Checked = true;
                    chbIlaveZorunlu.Checked = false;
                    chbQRGorunmesin.Checked = false;
                    // When false, as in yeniTikla, the combos keep their lists and selections,
                    // which lets frmUrun_Load preselect the last used category before it resets
                    // the form.
                    if (cbbTemizle)
                    {
                        cbbBirim.DataSource = null;
                        cbbSatisDepo.DataSource = null;
                        cbbKdv.DataSource = null;
                        cbbKateg.DataSource = null;
                        cbbAltKateg.DataSource = null;
                        cbbYazici.DataSource = null;
                        pbUrunResim.Tag = null;
                        pbUrunResim.Image = null;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged with the class and method name and reported as false; no
                // message is shown to the user.
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }
        private void btnKapat_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Passes every numeric text box through Devex.TxtSifirYap before KaydetBas parses them.
        /// The two code fields are left out because they are saved as strings.
        /// </summary>
        private void TxtDuzelt()
        {
            Devex.TxtSifirYap(txtTezgahFiyat);
            Devex.TxtSifirYap(txtMasaFiyat);
            Devex.TxtSifirYap(txtPaketFiyat);
            Devex.TxtSifirYap(txtOzelFiyat1);
            Devex.TxtSifirYap(txtOzelFiyat2);
            Devex.TxtSifirYap(txtOzelFiyat3);
            Devex.TxtSifirYap(txtMin);
            Devex.TxtSifirYap(txtMax);
            Devex.TxtSifirYap(txtSevkiyatFiyati);
            Devex.TxtSifirYap(txtPisirmeFiresi);
            Devex.TxtSifirYap(txtPisirmeFiresiSube);
            Devex.TxtSifirYap(txtKatSayi);
            Devex.TxtSifirYap(txtRafOmru);
            Devex.TxtSifirYap(txtTeraziGrup);
            Devex.TxtSifirYap(txtPlu);
            Devex.TxtSifirYap(txtSaklamaDerecesi);
            Devex.TxtSifirYap(txtEk1);
            Devex.TxtSifirYap(txtEk2);
            Devex.TxtSifirYap(txtEk3);
            Devex.TxtSifirYap(txtEk4);
            Devex.TxtSifirYap(txtEk5);
            Devex.TxtSifirYap(txtEk6);
        }
        /// <summary>
        /// Validates the form, builds an frUrun from the controls and saves it; when miniBarkod is
        /// true it also prints a mini barcode after a successful save. Returns true on success and
        /// false on a validation stop, a failed save, a failed image upload or any caught
        /// exception.
        /// </summary>
        private bool KaydetBas(bool miniBarkod)
        {
            try
            {
                // Checks for an empty name, a duplicate name and a duplicate code run only for new
                // products; an existing product (urunId > 0) is saved without them.
                if (urunId == 0)
                {
                    if (txtUrunAdi.Text == "")
                    {
                        Msj.UyariGoster(Dil.UrunAdiBosBirakilamaz);
                        return false;
                    }
                    var varMi = VT.UrunBilgi(db.con(), txtUrunAdi.Text.Trim());
                    if (varMi != null)
                    {
                        Msj.UyariGoster(Dil.AyniUrunZatenVar);
                        return false;
                    }

                    // The code is checked only when one was typed, so several products can be
                    // saved with an empty code.
                    if (txtUrunKodu.Text != "")
                    {
                        var varMi2 = VT.UrunBilgiWithKod(db.con(),txtUrunKodu.Text.Trim());
                        if (varMi2 != null)
                        {
                            Msj.UyariGoster("Aynı koda sahip bir ürün var!");
                            return false;
                        }
                    }
                    
                }

                TxtDuzelt();

                // A second duplicate check for new products scans the product list and compares
                // the untrimmed text, and its warning names the product that already uses the
                // code.
                if (txtUrunKodu.Text != "")
                {
                    if(urunId == 0)
                    {
                        var ayniUrunKodu = VT.ListUrun(db.con(), 1, 1).Where(a => a.UrunKodu == txtUrunKodu.Text).FirstOrDefault();
                        if(ayniUrunKodu != null)
                        {
                            Msj.UyariGoster(ayniUrunKodu.UrunAdi + " adlı ürün, aynı ürün kodunu kullanıyor. Lütfen farklı bir ürün kodu giriniz!");
                            return false;
                        }
                    }
                }

                // Numeric fields are parsed directly, so text that still fails to parse throws and
                // ends in the catch with false. Unit and sales depot are cast without a null
                // check, so they must have a selection. Single quotes are stripped from the
                // nutrition and label text fields before saving.
                frUrun urun = new frUrun
                {
                    Id = urunId,
                    Aktif = rgAktifPasif.SelectedIndex == 0 ? true : false,
                    UrunKodu = txtUrunKodu.Text.Trim(),
                    Gs1 = txtGs1.Text.Trim(),
                    Tipi = (rgUrunMalzeme.SelectedIndex == 0 ? 1 : 2),
                    BirimId = (int)cbbBirim.SelectedValue,
                    SatisDepoId = (int)cbbSatisDepo.SelectedValue,
                    MasaFiyat = decimal.Parse(txtMasaFiyat.Text.Trim()),
                    OzelFiyat1 = decimal.Parse(txtOzelFiyat1.Text.Trim()),
                    OzelFiyat2 = decimal.Parse(txtOzelFiyat2.Text.Trim()),
                    OzelFiyat3 = decimal.Parse(txtOzelFiyat3.Text.Trim()),
                    PaketFiyat = decimal.Parse(txtPaketFiyat.Text.Trim()),
                    TezgahFiyat = decimal.Parse(txtTezgahFiyat.Text.Trim()),
                    MinSeviye = Convert.ToInt32(txtMin.Text.Trim()),
                    MaxSeviye = Convert.ToInt32(txtMax.Text.Trim()),
                    SaklamaDerecesi = Convert.ToInt32(txtSaklamaDerecesi.Text.Trim()),
                    Pos = chbPos.Checked,
                    IlaveZorunlu = chbIlaveZorunlu.Checked,
                    QRGorunmesin = chbQRGorunmesin.Checked,
                    AramadaGizle = chbAramadaGizle.Checked,
                    BarkoddaGizle = chbBarkoddaGizle.Checked,
                    UrunAdi = txtUrunAdi.Text.Trim(),
                    UrunAdiEng = txtUrunAdiEng.Text,
                    BesinOgeBaslik = txtBesinOgeBaslik.Text.Replace("'",""),
                    Icindekiler = txtIcindekiler.Text.Replace("'",""),
                    AlerjiUyarisi = txtAlerjiUyarisi.Text.Replace("'",""),
                    DepolamaKosullari = txtDepolamaKosullari.Text.Replace("'", ""),
                    TuketimOnerisi = txtTuketimOnerisi.Text.Replace("'", ""),
                    Per = txtPer.Text.Replace("'", ""),
                    GDAPer = txtGDAPer.Text.Replace("'", ""),

                    Sevkiyat = chbSevkiyat.Checked,
                    Tarif= txtTarif.Text,
                    SevkiyatFiyati = decimal.Parse(txtSevkiyatFiyati.Text.Trim()),
                    Uretim = chbUretim.Checked,
                    SatistanUretim = chbSatistanUretim.Checked,
                    SatistaMiktarSor = chbSatistaMiktarSor.Checked,

                    Tartim = chbTartim.Checked,
                    PluNo = Convert.ToInt32(txtPlu.Text.Trim()),
                    RafOmru = Convert.ToInt32(txtRafOmru.Text.Trim()),
                    KatSayi = decimal.Parse(txtKatSayi.Text.Trim()),
                    PisirmeFiresi = decimal.Parse(txtPisirmeFiresi.Text.Trim()),
                    PisirmeFiresiSube = decimal.Parse(txtPisirmeFiresiSube.Text.Trim()),
                    EkFiyat1 = decimal.Parse(txtEk1.Text.Trim()),
                    EkFiyat2 = decimal.Parse(txtEk2.Text.Trim()),
                    EkFiyat3 = decimal.Parse(txtEk3.Text.Trim()),
                    EkFiyat4 = decimal.Parse(txtEk4.Text.Trim()),
                    EkFiyat5 = decimal.Parse(txtEk5.Text.Trim()),
                    EkFiyat6 = decimal.Parse(txtEk6.Text.Trim()),
                    SiraNo = _SiraNo,
                    
                    QRAciklama = txtQrAciklama.Text.Trim(),

                };
                // Remembers the category and subcategory of this save, or 0 when none is selected,
                // so the next new-product form opens with them preselected in frmUrun_Load.
                Ayar.SonKategId = 0;
                Ayar.SonAltKategId = 0;
                if (cbbKateg.SelectedValue != null)
                {
                    urun.KategoriId = (int)cbbKateg.SelectedValue;
                    Ayar.SonKategId = urun.KategoriId;
                }
                if (cbbAltKateg.SelectedValue != null)
                {
                    urun.AltKategoriId = (int)cbbAltKateg.SelectedValue;
                    Ayar.SonAltKategId = urun.AltKategoriId;
                }
                // VAT, printer and quick menu are optional: with no selection the frUrun keeps its
                // default value for these ids.
                if (cbbKdv.SelectedValue != null)
                    urun.KdvId = (int)cbbKdv.SelectedValue;
                if (cbbYazici.SelectedValue != null)
                    urun.YaziciId = (int)cbbYazici.SelectedValue;
                if (cbbHizliMenu.SelectedValue != null)
                    urun.HizliMenuId = (int)cbbHizliMenu.SelectedValue;
                // A positive result is the product id. It is stored in urunId, so later saves from
                // this form pass that id and skip the new-product checks.
                var cevap = DB.EkleUrun(db.con(), urun);
                if (cevap > 0)
                {
                    urunId = cevap;
                    if (miniBarkod)
                    {
                        miniBarkodBas();
                    }
                    #region Resim Yükleme
                    // An image picked before the product had an id is uploaded now with the new
                    // id. If the upload returns 0 the method returns false with the product
                    // already saved, and the success message and the refreshes are skipped.
                    if (basilacakResimYol != "")
                    {
                        var result = VT.UrunResimEkle(db.con(), basilacakResimYol, cevap);
                        if (result == 0)
                        {
                            return false;
                        }
                    }
                    #endregion
                    Msj.BilgiGoster(Dil.Urun + " " + Dil.BasariylaKaydedildi);

                    Yenile();

                    // Refreshes the product list form if it is open, keeping its focused row.
                    frmListUrun f = (frmListUrun)Application.OpenForms["frmListUrun"];
                    if (f != null)
                        f.Listele(focused);

                    // When ft is set and the invoice form is open, that form receives the new
                    // product id and this form closes.
                    if (ft)
                    {
                        frmFaturaIrsaliye f2 = (frmFaturaIrsaliye)Application.OpenForms["frmFaturaIrsaliye"];
                        if (f2 != null)
                        {
                            f2.urunSecTetikle(cevap);
                            Close();
                        }
                    }
                }
                else
                {
                    Msj.BilgiGoster(Dil.BirSorunOlustu);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }
        /// <summary>
        /// Saves without printing a mini barcode, and ignores the result.
        /// </summary>
        private void btnKaydet_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            KaydetBas(false);
        }
        /// <summary>
        /// Asks for confirmation using the product name and deletes the frUrun row urunId. It
        /// returns true whenever the user confirms, and then runs Yenile and refreshes the product
        /// list even if the delete reports false, in which case only the success message is
        /// skipped.
        /// </summary>
        private bool silTikla()
        {
            try
            {
                var drl = Msj.Sor(urunAdi + Environment.NewLine + Dil.SilmekIstediginizdenEminMisiniz + "?");
                if (drl == DialogResult.Yes)
                {
                    var cevap = DB.SilEntity(db.con(), "frUrun", urunId);
                    if (cevap)
                        Msj.BilgiGoster(Dil.UrunBasariylaSilindi);
                    Yenile();

                    frmListUrun f = (frmListUrun)Application.OpenForms["frmListUrun"];
                    if (f != null)
                        f.Listele(focused);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }
        private void btnSil_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            silTikla();
        }
        /// <summary>
        /// ElementDurum turns on all buttons, so Yeni and Duzenle must be disabled after that call,
        /// not before.
        /// </summary>
        private void btnDuzenle_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ElementDurum(true, true);
            btnYeni.Enabled = false;
            btnDuzenle.Enabled = false;
        }
        /// <summary>
        /// Setting urunId to 0 first makes the next save take the new-product path. The reset keeps
        /// the combo lists, and the five grids are emptied so rows from the previous product are
        /// not shown.
        /// </summary>
        private void yeniTikla()
        {
            urunId = 0;
            VeriDoldur(false, false);
            ElementDurum(true, true);
            btnYeni.Enabled = false;
            btnSil.Enabled = false;
            btnDuzenle.Enabled = false;
            gridControl4.DataSource = null;
            gridControl1.DataSource = null;
            gridControl3.DataSource = null;
            gridControl5.DataSource = null;
            gridControl2.DataSource = null;
            rgUrunMalzeme.SelectedIndex = umTipi == 1 ? 0 : 1;
        }
        private void btnYeni_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            yeniTikla();
        }
        /// <summary>
        /// Toggles the toolbar buttons and the tab pane. With body true it also toggles the direct
        /// children of pnlBody; controls nested inside those children follow their parent's enabled
        /// state in WinForms.
        /// </summary>
        private void ElementDurum(bool enabled, bool body)
        {
            btnYeni.Enabled = enabled;
            btnDuzenle.Enabled = enabled;
            btnSil.Enabled = enabled;
            btnKaydet.Enabled = enabled;
            tabPane1.Enabled = enabled;
            if (body)
            {
                foreach (Control c in pnlBody.Controls)
                {
                    c.Enabled = enabled;
                }
            }
        }
        /// <summary>
        /// Called from outside after a lookup record is added: it reloads the matching combo and
        /// selects the new id. A subcategory list is reloaded only when a category is selected,
        /// because it is filtered by that category's id; other EkstraEkle values do nothing.
        /// </summary>
        public bool EkleTetikle(EkstraEkle tur, int eklenenId)
        {
            try
            {
                switch (tur)
                {
                    case EkstraEkle.Birim:
                        Devex.Combo(cbbBirim, DoldurTipi.Birim);
                        cbbBirim.SelectedValue = eklenenId;
                        break;
                    case EkstraEkle.Kategori:
                        Devex.Combo(cbbKateg, DoldurTipi.Kategori);
                        cbbKateg.SelectedValue = eklenenId;
                        break;
                    case EkstraEkle.AltKategori:
                        if (cbbKateg.SelectedValue != null)
                        {
                            Devex.Combo(cbbAltKateg, DoldurTipi.AltKategori, (int)cbbKateg.SelectedValue);
                            cbbAltKateg.SelectedValue = eklenenId;
                        }
                        break;
                    case EkstraEkle.Kdv:
                        Devex.Combo(cbbKdv, DoldurTipi.Kdv);
                        cbbKdv.SelectedValue = eklenenId;
                        break;
                    case EkstraEkle.Yazici:
                        Devex.Combo(cbbYazici, DoldurTipi.Yazici);
                        cbbYazici.SelectedValue = eklenenId;
                        break;
                    default:
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }
        /// <summary>
        /// Everything starts disabled and the combos are filled before any value is selected in
        /// them.
        /// </summary>
        private void frmUrun_Load(object sender, EventArgs e)
        {

            tabPane1.SelectedPage = tb1;
            ElementDurum(false, true);
            ElementDoldur();
            // For a stored product, the PerformClick on Duzenle enables editing and then disables
            // Yeni and Duzenle again, so the earlier btnYeni.Enabled = true does not last.
            if (urunId > 0)
            {

                btnSil.Enabled = true;
                btnDuzenle.Enabled = true;
                VeriDoldur(true, false);
                btnYeni.Enabled = true;
                btnDuzenle.PerformClick();
            }
            else
            {
                // The subcategory is restored only when a category was restored too. yeniTikla
                // then resets the form without clearing the combos, so these selections remain.
                if (Ayar.SonKategId > 0)
                {
                    cbbKateg.SelectedValue = Ayar.SonKategId;
                    if (Ayar.SonAltKategId > 0)
                    {
                        cbbAltKateg.SelectedValue = Ayar.SonAltKategId;
                    }
                }
                btnYeni.Enabled = false;
                yeniTikla();
            }
            // The add-on delete button is set up only for a stored product, and the export and
            // production tabs follow the module switches.
            IlaveGridHazirla();
            tb8.PageVisible = Modul.Ihracat;
            tb7.PageVisible = Modul.Ihracat;
            tb6.PageVisible = Modul.Uretim;
            tb5.PageVisible = true;
        }

        /// <summary>
        /// Builds the button column for the add-on grid through Devex.GridButton, tags it "Duzenle"
        /// and wires its click to the delete handler. It then loads the rows; for a new product it
        /// does nothing and returns false.
        /// </summary>
        public bool IlaveGridHazirla()
        {
            if (urunId > 0)
            {
                try
                {
                    var sutunlar = Devex.GridButton(ilavesutun, gridView1);
                    ilavesutun = sutunlar.sutun;
                    ilavesutun.Tag = "Duzenle";
                    sutunlar.repo.ButtonClick += RepositoryItemButtonEdit_ButtonClick;
                    gridControl1.RepositoryItems.Add(sutunlar.repo);
                    IlaveTetikle(urunId);
                    return true;
                }
                catch (Exception ex)
                {
                    Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                    return false;
                }
            }
            else return false;
        }

        /// <summary>
        /// Deletes the add-on in the focused row of gridView1 after confirmation, then reloads the
        /// grid from the database instead of removing the row locally.
        /// </summary>
        private void RepositoryItemButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var id = (int)gridView1.GetFocusedRowCellValue(colId);
            var ilaveadi = gridView1.GetFocusedRowCellValue(colIlaveAdi).ToString();
            var drl = Msj.Sor(ilaveadi + Environment.NewLine + Dil.SilmekIstediginizdenEminMisiniz + "?");
            if (drl == DialogResult.Yes)
            {
                var cevap = DB.SilEntity(db.con(), "frIlave", id);
                IlaveTetikle(urunId);
            }
        }

        /// <summary>
        /// Deletes the stored image only for a saved product whose picture Tag holds a positive
        /// image id. The picture is cleared only when the delete succeeds.
        /// </summary>
        private void btnResimTemizle_Click(object sender, EventArgs e)
        {
            if (urunId > 0)
            {
                if (pbUrunResim.Tag != null)
                {
                    if ((int)pbUrunResim.Tag > 0)
                    {
                        var sonuc = VT.UrunResimSil(db.con(), urunId, (int)pbUrunResim.Tag);
                        if (sonuc)
                            pbUrunResim.Image = null;
                    }
                }
            }
        }

        /// <summary>
        /// The urunId parameter hides the field of the same name, so the rows shown belong to
        /// whichever id the caller passes.
        /// </summary>
        public bool IlaveTetikle(int urunId)
        {
            try
            {
                var ilaveler = VT.FisIlaveleri(db.con(), urunId);
                gridControl1.DataSource = ilaveler;
                gridView1.BestFitColumns();
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }
        /// <summary>
        /// Only .jpg and .jpeg files can be picked, and a cancelled dialog leaves FileName empty,
        /// which the check below treats as no choice. A saved product gets the image stored right
        /// away and shown from the stored bytes. A new product only previews the file and keeps its
        /// path in basilacakResimYol for KaydetBas.
        /// </summary>
        private void btnResimYukle_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = Dil.ResimDosyasi + " |*.jpg; *.jpeg";
            ofd.Title = Dil.ResimSeciniz;
            ofd.ShowDialog();
            var yol = ofd.FileName;
            var name = ofd.SafeFileName;
            if (yol != "")
            {
                if (urunId > 0)
                {
                    var cevap = VT.UrunResimEkle(db.con(), yol, urunId);
                    if (cevap > 0)
                    {
                        var urunResim = VT.UrunResimCagir(db.con(), cevap);
                        if (urunResim != null)
                        {
                            var resim = Genel.ByteToImage(urunResim.Resim);
                            if (resim != null)
                            {
                                pbUrunResim.Image = resim;
                                pbUrunResim.Tag = cevap;
                            }
                        }
                    }
                }
                else
                {
                    pbUrunResim.ImageLocation = yol;
                    basilacakResimYol = yol;
                }
            }
        }
        /// <summary>
        /// Add-ons can be added only to a saved product; this handler does not reload the grid
        /// after the dialog closes.
        /// </summary>
        private void btnYeniIlave_Click(object sender, EventArgs e)
        {
            if (urunId > 0)
            {
                frmIlaveEkle f = new frmIlaveEkle(urunId, 0);
                f.ShowDialog();
            }
        }
        private void gridControl1_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes an edited add-on row straight back to the database. The record id comes from the
        /// focused row, while the other values come from the changed row e.RowHandle.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (gridView1.RowCount == 0) return;
            if (urunId > 0)
            {
                var id = (int)gridView1.GetFocusedRowCellValue(colId);
                var fiyat = Convert.ToDecimal(gridView1.GetRowCellValue(e.RowHandle, colFiyat));
                var artikAlma = Convert.ToBoolean(gridView1.GetRowCellValue(e.RowHandle, colArti));
                var eksiktenAlma = Convert.ToBoolean(gridView1.GetRowCellValue(e.RowHandle, colEksi));
                var sabit = Convert.ToBoolean(gridView1.GetRowCellValue(e.RowHandle, colSabit));
                var ilaveAdi = gridView1.GetRowCellValue(e.RowHandle, colIlaveAdi).ToString();

                // Extra (Arti) and missing (Eksi) cannot both be set: if both are checked, both
                // are cleared in the grid and in the saved record.
                if (artikAlma & eksiktenAlma)
                {
                    artikAlma = false;
                    eksiktenAlma = false;
                    gridView1.SetRowCellValue(e.RowHandle, colArti, false);
                    gridView1.SetRowCellValue(e.RowHandle, colEksi, false);
                }
                // The stored add-on is loaded and its fields are overwritten, so fields not shown
                // in the grid keep their stored values; nothing is saved when the id is not found.
                var ilave = VT.IlaveBilgi(db.con(), id);
                if (ilave != null)
                {
                    ilave.Arti = artikAlma;
                    ilave.Eksi = eksiktenAlma;
                    ilave.Sabit = sabit;
                    ilave.Fiyat = fiyat;
                    ilave.IlaveAdi = ilaveAdi;
                    ilave.UrunId = urunId;
                    var cevap = DB.EkleUrunIlave(db.con(), ilave);
                }
            }
        }

        #region Üretim

        /// <summary>
        /// Recipe lines can be added only to a saved product; the editor opens modally.
        /// </summary>
        private void btnReceteEkle_Click(object sender, EventArgs e)
        {
            if (urunId > 0)
            {
                frmRecete f = new frmRecete(urunId);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Deletes the focused recipe detail row of gridView3 after confirmation, then reloads the
        /// recipe through receteCek.
        /// </summary>
        private void rpSil_Click(object sender, EventArgs e)
        {
            if (gridView3.RowCount == 0) return;
            if (urunId > 0)
            {
                var receteDetayId = (int)gridView3.GetFocusedRowCellValue(colId);
                if (receteDetayId > 0)
                {
                    var drl = Msj.Sor("Reçete hareketini silmek istediğinizden emin misiniz?");
                    if (drl == DialogResult.Yes)
                    {
                        var cevap = DB.SilEntity(db.con(), "frReceteDetay", receteDetayId);
                        receteCek(urunId);
                    }
                }
            }
        }
        #endregion

        #region Barkoda Yazdır
        /// <summary>
        /// Opens the tray barcode quantity form for the saved product. The production date is today
        /// and the expiry date is today plus RafOmru days, so RafOmru 5 made on the 10th gives the
        /// 15th. Quantity is asked only when the product is not weighed (Tartim false). The form
        /// opens modeless and the method returns false on every path.
        /// </summary>
        private bool standartBarkodBas()
        {
            try
            {
                if (urunId > 0)
                {
                    var urun = VT.UrunBilgi(db.con(), urunId);
                    if (urun != null)
                    {
                        var birim = VT.BirimBilgi(db.con(), urun.BirimId);
                        if (birim != null)
                        {
                            var t = new TepsiBarkodModel();
                            t.UretimTarihi = DateTime.Today;
                            t.Birim = birim.Birim;
                            t.UrunAdi = urun.UrunAdi;
                            var date = DateTime.Today.AddDays(urun.RafOmru);
                            t.SonKullanimTarihi = date;
                            bool miktarSor = !urun.Tartim;
                            frmBarkodMiktarSor f = new frmBarkodMiktarSor(birim.Birim, t, miktarSor, urun.Id, birim.Id, urun.TezgahFiyat,BarkodTipi.Tepsi);
                            f.Show();
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        #endregion
    }
}
