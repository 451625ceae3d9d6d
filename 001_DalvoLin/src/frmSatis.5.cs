/*
 * Handles the checkout side of the sales form. It turns barcodes and keyboard shortcuts into
 * receipt lines, closes the open receipt as a cash, account or card payment, and resets the screen
 * afterward. Input arrives through txtBarkod_KeyDown, the buttons, or the public Tetikle/Yakala
 * methods called from other forms. It ends up in UrunSat or in direct database updates, and
 * SatisListele redraws the grid. nakitBas and kkSat work out what is still owed from the stored
 * lines, the discount and earlier payments, record the payment, write the e-Adisyon and finish
 * with Yenilen. The fields fisNo, cariId, masaId, tepsiMik and koliMik are shared across these
 * methods, and fisNo above zero together with grid rows is the test for an open sale throughout.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System;
using DalvoLin.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DalvoLin
{
    public partial class frmSatis : Form
    {
        /// <summary>
        /// Returns the form to an empty retail sale. It zeroes the receipt number and the three
        /// totals, redraws their labels, detaches the grid and empties the customer-display list
        /// before calling MusteriEkranTetikle(0). It then clears the account and the tray and
        /// parcel counters. The last step depends on MasaKapanistaTezgah: when set, the form stays
        /// on the counter by zeroing masaId; otherwise BackTikla runs. Returns true, or false after
        /// logging if any step throws.
        /// </summary>
        public bool Yenilen()
        {
            try
            {
                fisNo = 0;
                tpl = 0;
                isk = 0;
                tt = 0;
                // Each label is its language prefix plus the value formatted with n2; yuvarlaIsk
                // later reads the amount back out of lblTutar.Text, so this format matters there.
                lblToplam.Text = (Lib.Dil.Toplam + " : ") + tpl.ToString("n2");
                lblIskonto.Text = (Lib.Dil.Ind + " : ") + isk.ToString("n2");
                lblTutar.Text = (Lib.Dil.Tutar + " : ") + tt.ToString("n2");
                gridControl1.DataSource = null;
                // Replaces the list of lines kept for the customer display with an empty one
                // before that display is triggered with 0.
                Lib.Genel.MusteriEkraniList = new List<Lib.frFis>();
                btnBack.Text = Lib.Dil.Masalar;
                LabelTazele();
                MusteriEkranTetikle(0);
                cariId = 0;
                lblCari.Text = "PERAKENDE";
                lblCariBakiye.Visible = false;
                lblCari.BackColor = System.Drawing.Color.Transparent;
                tepsiMik = 0;
                koliMik = 0;
                if (cariId == 0)
                {
                    btnNakit.Image = global::DalvoLin.Properties.Resources.btnNakit;
                }
                else
                {
                    btnNakit.Image = global::DalvoLin.Properties.Resources.btnGonder;
                }
                // The tray and parcel totals are redrawn as zero only when TepsiKoliGoster is on;
                // otherwise those labels keep whatever they showed.
                if (Lib.Ayar.TepsiKoliGoster)
                {
                    lblTplTepsi.Text = tepsiMik.ToString() + " TEPSİ";
                    lblTplKoli.Text = koliMik.ToString() + " KOLİ";
                }
                // With MasaKapanistaTezgah the form stays on the counter for the next sale;
                // without it BackTikla runs.
                if (Lib.Ayar.MasaKapanistaTezgah)
                {
                    masaId = 0;
                }
                else
                {
                    BackTikla();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Logs the exception with the class and method names taken from reflection,
                // against the current connection.
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }
        /// <summary>
        /// Opens the cash drawer only when OtoCekmece is on. The port value "YZC" uses the overload
        /// taking the startup path, and only when PosYazici is non-empty; a port starting with
        /// "COM" uses the parameterless overload. Any other port value, or OtoCekmece off, returns
        /// false without opening. Errors go to the text log instead of the database log and also
        /// return false.
        /// </summary>
        bool CekmeceTetikle()
        {
            try
            {
                // The inner if/else-if has no braces but sits wholly under this check, so with
                // OtoCekmece off control falls straight to return false.
                if (Lib.Ayar.OtoCekmece)
                    if (Lib.Ayar.CekmecePort == "YZC" && Lib.Ayar.PosYazici != "")
                    {
                        bool cmc = Lib.Cekmece.Ac(Application.StartupPath);
                        return cmc;
                    }
                    else if (Lib.Ayar.CekmecePort.StartsWith("COM"))
                    {
                        bool cm = Lib.Cekmece.Ac();
                        return cm;
                    }
                return false;
            }
            catch (Exception ex)
            {
                Lib.Log.YazTxt(ex.Message.ToString());
                return false;
            }
        }
        /// <summary>
        /// Closes the open receipt as cash, or posts it to a customer account when cariId is set.
        /// It re-reads the lines from the database, asks for confirmation on account sales, moves
        /// the receipt to the account, then records payment of whatever is still owed and runs the
        /// follow-up steps. With no receipt or no grid rows it only triggers the drawer. Returns
        /// true unless an exception was logged, and false when the account confirmation is
        /// declined. btnNakit is re-enabled here only at the end of the payment branch, so callers
        /// re-enable it themselves.
        /// </summary>
        bool nakitBas()
        {
            bool jsd;
            try
            {
                txtBarkod.Focus();
                if (fisNo > 0 && gridView1.RowCount > 0)
                {
                    btnNakit.Enabled = false;
                    // The lines are fetched from the database, not read from the grid, so the
                    // totals below match what is stored.
                    List<Lib.frFis> fisList2 = Lib.VT.SatisBilgi(db.con(), fisNo, cariId, Lib.Ayar.SubeId, false);
                    if (fisList2 != null)
                    {
                        if (fisList2.Count > 0)
                        {
                            if (cariId > 0)
                            {
                                Lib.frCari carim = Lib.VT.CariBilgi(db.con(), cariId);
                                if (carim != null)
                                {
                                    // Declining returns before anything is written, leaving the
                                    // receipt open and the button disabled until the caller
                                    // re-enables it.
                                    bool a = Msj.Soru(carim.Ad + " Cari hesabına borç işlenecektir. Onaylıyor musunuz?");
                                    if (!a) return false;
                                }
                            }
                            if (cariId > 0 && fisNo > 0)
                            {
                                // The CariId update runs with trigger trg_ListCari_frFis_Update
                                // switched off, and the trigger is switched back on afterward. The
                                // account's list row is then rebuilt by hand from the detailed
                                // balance. Only the numeric fields cariId, SubeId and fisNo are
                                // formatted into the SQL text.
                                Lib.VT.Exec(db.con(), "ALTER TABLE frFis DISABLE TRIGGER trg_ListCari_frFis_Update");
                                Lib.VT.Exec(db.con(), string.Format("update frFis set CariId = {0} where SubeId = {1} and FisNo = {2}", cariId, Lib.Ayar.SubeId, fisNo));
                                Lib.VT.Exec(db.con(), "ALTER TABLE frFis ENABLE TRIGGER trg_ListCari_frFis_Update");
                                // The balance covers everything from Lib.Tarih.Ezel() up to two
                                // days past now.
                                Lib.frCari cbd = Lib.VT.CariBilgiBakiyeliDetayli(db.con(), cariId, Lib.Tarih.Ezel(), DateTime.Now.AddDays(2));
                                Lib.frListCari fld = Lib.VT.CariForBakiye(db.con(), cariId, Lib.Ayar.SubeId);
                                if (fld != null)
                                {
                                    // Only the three balance fields are copied onto the list row
                                    // before EkleListCari saves it back.
                                    fld.BorcBakiye = cbd.BorcBakiye;
                                    fld.AlacakBakiye = cbd.AlacakBakiye;
                                    fld.Bakiye = cbd.Bakiye;
                                    Lib.DB.EkleListCari(db.con(), fld);
                                }
                                // The transfer slip is printed only for account sales with
                                // TransferFisiOtomatik on, and before the payment is recorded.
                                if (Lib.Ayar.TransferFisiOtomatik)
                                {
                                    Loader.Ac("Transfer Fişi", "Basılıyor...");
                                    Yazdir.TransferFisi(fisNo, cariId);
                                    Loader.Kapat();
                                }
                            }
                            // The amount owed is the sum of the line totals, minus Odenen read
                            // from the first line, minus the receipt discount. For example, lines
                            // of 60 and 40 with Odenen 20 and a discount of 5 give ta = 100 - 20 -
                            // 5 = 75.
                            decimal tu = fisList2.Sum(u => u.Tutar);
                            decimal od = 0;
                            if (fisList2 != null)
                            {
                                if (fisList2.Count > 0)
                                {
                                    od = fisList2.FirstOrDefault().Odenen;
                                }
                            }
                            decimal ta = tu - od;
                            decimal jB = Lib.VT.IskontoSor(db.con(), fisNo, Lib.Ayar.SubeId);
                            ta -= jB;
                            // For databases whose name starts with TEYZEM, a negative balance is
                            // replaced by the amount already paid, so the payment below still
                            // runs. Elsewhere a negative ta skips the payment and everything after
                            // it.
                            if (db.con().Database.StartsWith("TEYZEM"))
                            {
                                if (ta < 0)
                                {
                                    ta = od;
                                }
                            }
                            // At ta = 0, OdemeAl is still called with a zero amount.
                            if (ta >= 0)
                            {
                                // The last argument comes from chbNakitResmi.Value; kkSat passes
                                // true in that slot, and null is passed as the id list here.
                                bool OrS = Lib.VT.OdemeAl(db.con(), fisNo, 0, 1, kuver, ta, cariId, null, Lib.Ayar.SubeId, chbNakitResmi.Value);
                                if (OrS)
                                {
                                    Loader.Ac("e-Adisyon", "Yazılıyor..");
                                    // In the cash path the amount goes in the second-to-last
                                    // argument and zero in the last; kkSat swaps these slots.
                                    string eId = Ticari.EAdisyon(db.con(), fisList2, true, jB, "", ta, 0);
                                    Loader.Kapat();
                                    // Automatic printing applies to retail sales only; the third
                                    // argument is whether masaId is zero.
                                    if (Lib.Ayar.SatisOtomatikYazdir && cariId == 0)
                                    {
                                        Yazdir.Adisyon(fisNo, false, masaId == 0, masaId);
                                    }
                                    if (cariId == 0)
                                    {
                                        // The Pavo check gets the owed amount recomputed as tu -
                                        // od - jB. This differs from ta only when the TEYZEM
                                        // override above replaced a negative value.
                                        Lib.Log.YazPavo("PavoKontrol giriliyor..");
                                        PavoKontrol.Bak(db.con(), fisNo, fisList2, tu - od - jB, 0, jB);
                                    }
                                    // The drawer trigger runs for both retail and account sales,
                                    // subject to CekmeceTetikle's settings.
                                    CekmeceTetikle();
                                    if (cariId > 0)
                                    {
                                        // The balance is reloaded after the payment so the
                                        // messages below show the new figure, and the list row is
                                        // refreshed the same way as before the payment.
                                        Lib.frCari cD = Lib.VT.CariBilgiBakiyeliDetayli(db.con(), cariId, Lib.Tarih.Ezel(), DateTime.Now.AddDays(2));
                                        Lib.frListCari cC = Lib.VT.CariForBakiye(db.con(), cariId, Lib.Ayar.SubeId);
                                        if (cC!=null)
                                        {
                                            cC.BorcBakiye = cD.BorcBakiye;
                                            cC.AlacakBakiye = cD.AlacakBakiye;
                                            cC.Bakiye = cD.Bakiye;
                                            Lib.DB.EkleListCari(db.con(), cC);
                                        }
                                        // A RiskLimiti of zero or less skips the check. The
                                        // warning appears only when the new balance is strictly
                                        // above a positive limit, for example a limit of 1000 and
                                        // a balance of 1000.01.
                                        if (cD.RiskLimiti > 0)
                                        {
                                            if (cD.Bakiye > cD.RiskLimiti)
                                            {
                                                Msj.BilgiGoster("Bilgi : Cari risk limiti olan " + cD.RiskLimiti.ToString("n2") + "TL tutarı aşıldı.");
                                            }
                                        }
                                        if (cD.Bakiye != 0)
                                        {
                                            Msj.BilgiGoster(cD.Ad + " yeni bakiyesi : " + cD.Bakiye.ToString("n2") + "TL");
                                        }
                                        else
                                        {
                                            Msj.BilgiGoster(cD.Ad + " borç/alacak bakiyesi yoktur.");
                                        }
                                    }
                                    // Yenilen zeroes fisNo and cariId, so after a successful
                                    // payment the cariId block below finds nothing to reset.
                                    Yenilen();
                                }
                                // These steps run whether or not OdemeAl succeeded, as long as ta
                                // was not negative. After a failed payment they detach the
                                // account, refresh its list row and reload the grid with fisNo
                                // unchanged.
                                tepsiMik = 0;
                                koliMik = 0;
                                if (cariId > 0)
                                {
                                    Lib.VT.CariListYenileTek(db.con(), cariId);
                                    cariId = 0;
                                    lblCari.Text = "PERAKENDE";
                                    lblCariBakiye.Text = "";
                                    lblCari.BackColor = System.Drawing.Color.Transparent;
                                }
                                SatisListele(0);
                                btnBack.Text = Lib.Dil.Masalar;
                                btnNakit.Enabled = true;
                            }
                        }
                    }
                }
                else
                {
                    // With no open sale that has rows, the cash action only opens the drawer under
                    // CekmeceTetikle's settings.
                    CekmeceTetikle();
                }
                jsd = true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                jsd = false;
            }
            return jsd;
        }

        /// <summary>
        /// Cash button handler. Receipts tied to a package (paketFisId or paketciId nonzero) are
        /// refused with a warning. With an open sale it optionally asks for confirmation, then runs
        /// nakitBas between the loader and button toggles. Without a sale it opens the drawer
        /// directly, without the OtoCekmece check that CekmeceTetikle makes.
        /// </summary>
        private void btnNakit_Click(object sender, EventArgs e)
        {
            if (paketFisId + paketciId > 0)
            {
                Msj.UyariGoster("Tahsilatı paket ekranından yapabilirsiniz!");
            }
            else if (fisNo > 0 && gridView1.RowCount > 0)
            {
                if (Lib.Ayar.OdemeTipindeOnayAl)
                {
                    bool a = Msj.Soru("Nakit olarak kapatılacak. Emin misiniz?");
                    if (a)
                    {
                        Loader.Ac("Satış yapılıyor..", "Bekleyiniz..");
                        // Disabling the button blocks a second click while the sale runs;
                        // re-enabling it afterward also undoes the disabled state that nakitBas
                        // leaves on early returns.
                        btnNakit.Enabled = false;
                        nakitBas();
                        btnNakit.Enabled = true;
                        Loader.Kapat();
                    }
                }
                else
                {
                    Loader.Ac("Satış yapılıyor..", "Bekleyiniz..");
                    btnNakit.Enabled = false;
                    nakitBas();
                    btnNakit.Enabled = true;
                    Loader.Kapat();
                }
            }
            else
            {
                if (Lib.Ayar.CekmecePort == "YZC")
                    Lib.Cekmece.Ac(Application.StartupPath);
                else if (Lib.Ayar.CekmecePort.StartsWith("COM"))
                    Lib.Cekmece.Ac();
            }
        }
        /// <summary>
        /// Opens frmHesapAl modally for the current receipt, passing fisNo, masaId, kuver and
        /// cariId, unless the receipt belongs to a package. Returns true even when no receipt is
        /// open and no dialog is shown.
        /// </summary>
        bool HesapTikla()
        {
            if (paketFisId + paketciId > 0)
            {
                Msj.UyariGoster("Tahsilatı paket ekranından yapabilirsiniz!");
                return false;
            }
            try
            {
                txtBarkod.Focus();
                if (fisNo > 0)
                {
                    frmHesapAl frm = new frmHesapAl(fisNo, masaId, kuver, cariId, false);
                    frm.ShowDialog();
                }
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }
        private void btnHesap_Click(object sender, EventArgs e)
        {
            HesapTikla();
        }
        /// <summary>
        /// Entry point for other forms to add a product line; exceptions from UrunSat are logged
        /// and turned into false.
        /// </summary>
        public bool TemTetikle(int urunId, string urunAd, decimal fyt, bool ekle, decimal mik)
        {
            try
            {
                UrunSat(urunId, urunAd, fyt, ekle, mik);
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }
        /// <summary>
        /// Marks the given line as complimentary. It stores the text as its note, sets Ikram and a
        /// zero sale price, saves the line with EkleFis and reloads the grid from row 0. The object
        /// passed in is changed in place.
        /// </summary>
        public bool IkramAciklamaTetikle(string gelen, Lib.frFis gf)
        {
            try
            {
                gf.Aciklama = gelen;
                gf.Ikram = true;
                gf.SatisFiyat = 0;
                int rId = Lib.DB.EkleFis(db.con(), gf);
                SatisListele(0);
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }
        /// <summary>
        /// Applies text typed on the on-screen keyboard according to tip. Not and Ikram act on the
        /// focused grid row, so they need at least one row; Urun treats the text as a product id
        /// and sells it. The grid is reloaded only when the action reports success. It keeps the
        /// same focused row, except after a product, which refocuses row 0.
        /// </summary>
        public bool KlavyeTetikle(string gelen, Lib.Klavye tip)
        {
            try
            {
                if (tip != Lib.Klavye.Urun && gridView1.RowCount == 0) return false;
                bool tM = false;
                int fSec = gridView1.FocusedRowHandle;
                int rowid = 0;
                if (tip != Lib.Klavye.Urun)
                    rowid = (int)gridView1.GetFocusedRowCellValue(colId);
                switch (tip)
                {
                    case Lib.Klavye.Not:
                        tM = Lib.VT.FiseNotEkle(db.con(), rowid, gelen);
                        if (tM)
                        {
                            // The kitchen copy of the note is updated only after the note has been
                            // stored.
                            MutfakFisNotGuncelle(rowid, gelen);
                        }
                        break;
                    case Lib.Klavye.Ikram:
                        // Single quotes in the note are doubled, so it's becomes it''s inside the
                        // SQL literal, and a null note is written as an empty string.
                        tM = Lib.VT.Exec(db.con(), string.Format("update frFis set SatisFiyat = 0, Ikram = 1, Aciklama = '{0}' where Id = {1} and SubeId = {2}", (gelen ?? "").Replace("'", "''"), rowid, Lib.Ayar.SubeId));
                        break;
                    case Lib.Klavye.Urun:
                        // Non-numeric text makes Convert.ToInt32 throw, which is logged and
                        // returns false. An id of zero or less adds nothing but still reloads the
                        // grid.
                        int uId = Convert.ToInt32(gelen);
                        if (uId > 0)
                        {
                            Lib.frUrun fu = Lib.VT.UrunBilgi(db.con(), uId);
                            if (fu != null)
                            {
                                decimal fytSec = UrunFiyatSec(fu);
                                // Products flagged SatistaMiktarSor open the quantity dialog with
                                // the product id instead of being sold directly; the price chosen
                                // above is used only on the direct path.
                                if (fu.SatistaMiktarSor)
                                {
                                    frmNumerik frm = new frmNumerik(Lib.Numerik.Miktar, 1, Convert.ToInt32(gelen));
                                    frm.ShowDialog();
                                }
                                else
                                {
                                    UrunSat(Convert.ToInt32(gelen), "", fytSec, false, 1);
                                }
                            }
                        }
                        fSec = 0;
                        tM = true;
                        break;
                }
                if (tM) SatisListele(fSec);
                txtBarkod.Focus();
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }
        /// <summary>
        /// With TepsiKoli mode off, every change in row count refits the columns and refreshes the
        /// total labels.
        /// </summary>
        private void gridView1_RowCountChanged(object sender, EventArgs e)
        {
            if (!Lib.Ayar.TepsiKoli)
            {
                gridView1.BestFitColumns();
                LabelTazele();
            }
        }
        /// <summary>
        /// Adds a product chosen on the kiosk screen with quantity 1 and returns UrunSat's result
        /// directly.
        /// </summary>
        public bool KioskUrunYakala(int urunId, string urunAdi, decimal fyt, string barkod)
        {
            try
            {
                bool urnS = UrunSat(urunId, urunAdi, fyt, true, 1, false, true, false, barkod, 0);
                return urnS;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }
        /// <summary>
        /// Turns a scanned code into receipt lines. With TepsiKoli off it looks up a product. A
        /// zero TezgahFiyat or an unknown code can open frmKioskUrun when
        /// BarkodBulunamadigindaKayit is on, closing any open copy first. With TepsiKoli on, codes
        /// starting with 66 are looked up as trays, codes starting with 77 as parcels, and other
        /// codes as products. The grid is then reloaded and the scan sound may play; refused trays
        /// and parcels return false before that.
        /// </summary>
        public bool BarkodYakala(string barkod)
        {
            try
            {
                if (!Lib.Ayar.TepsiKoli)
                {
                    Lib.frUrun urn = Lib.VT.BarkodCek(db.con(), barkod);
                    if (urn != null)
                    {
                        if (urn.TezgahFiyat == 0 && Lib.Ayar.BarkodBulunamadigindaKayit)
                        {
                            txtBarkod.Text = "";
                            Msj.BilgiGoster("Bu üründe fiyat tanımlanmamış. Fiyat ekranına yönlendiriyorum!");
                            frmKioskUrun fr = (frmKioskUrun)Application.OpenForms["frmKioskUrun"];
                            if (fr != null)
                                fr.Close();
                            frmKioskUrun frm = new frmKioskUrun(urn.Id, barkod);
                            frm.ShowDialog();
                        }
                        else
                        {
                            // trzMiktar is the quantity when it is positive, otherwise 1, and
                            // Tartim is passed along with it.
                            bool rU = UrunSat(urn.Id, urn.UrunAdi, UrunFiyatSec(urn), true, urn.trzMiktar > 0 ? urn.trzMiktar : 1, urn.Tartim, true, false, barkod);
                        }
                    }
                    else
                    {
                        if (!Lib.Ayar.BarkodBulunamadigindaKayit)
                        {
                            // The not-found text stays in the box until txtBarkod_KeyDown clears
                            // it on the next key other than End.
                            txtBarkod.Text = Lib.Dil.UrunBulunamadi;
                        }
                        else
                        {
                            bool prSor = Msj.Soru("Ürün bulunamadı, kaydetmek ister misiniz?");
                            if (prSor)
                            {
                                txtBarkod.Text = "";
                                frmKioskUrun fr = (frmKioskUrun)Application.OpenForms["frmKioskUrun"];
                                if (fr != null)
                                    fr.Close();
                                frmKioskUrun frm = new frmKioskUrun(0, barkod);
                                frm.ShowDialog();
                            }
                            txtBarkod.Text = "";
                        }
                    }
                }
                else
                {
                    if (barkod.StartsWith("66") && Lib.Ayar.TepsiKoli)
                    {
                        // Codes longer than 12 characters lose their last character, so a
                        // 13-character scan 6612345678901 is looked up as 661234567890.
                        if (barkod.Length > 12) barkod = barkod.Substring(0, barkod.Length - 1);
                        Lib.frTepsi tpsi = Lib.VT.BarkodCekTepsi(db.con(), barkod);
                        if (tpsi != null)
                        {
                            // A tray whose Koli is non-empty is refused: the box is cleared and
                            // false is returned before the grid reload.
                            if (tpsi.Koli != "")
                            {
                                Msj.UyariGoster("Bu tepsi " + tpsi.Koli + " barkod numarasıyla kolilenmiştir. Satışı yapılamaz!");
                                txtBarkod.Clear();
                                return false;
                            }
                            // The tray is sold at its own TezgahFiyat and Miktar, with its barcode
                            // as scanned after trimming.
                            bool rU = UrunSat(tpsi.UrunId, tpsi.UrunAdi, tpsi.TezgahFiyat, false, tpsi.Miktar, false, true, false, barkod);
                        }
                        else
                        {
                            txtBarkod.Text = Lib.Dil.UrunBulunamadi;
                        }
                    }
                    else if (barkod.StartsWith("77") && Lib.Ayar.TepsiKoli)
                    {
                        if (barkod.Length > 12) barkod = barkod.Substring(0, barkod.Length - 1);
                        // Only the first record is checked. A positive FisNo there means the
                        // parcel was already sold, and the sale is refused showing that receipt
                        // number and date.
                        List<Lib.frKoli> kolim = Lib.VT.KoliIcerikSatildiMiList(db.con(), barkod);
                        if (kolim.Count > 0)
                        {
                            Lib.frKoli tk2 = kolim.FirstOrDefault();
                            if (tk2 != null)
                            {
                                if (tk2.FisNo > 0)
                                {
                                    Msj.UyariGoster("Bu koli " + tk2.FisNo + " numaralı fiş ile " + tk2.Tarih.ToString("dd.MM.yyyy") + " tarihinde satılmıştır. Tekrar satışı yapılamaz!");
                                    txtBarkod.Clear();
                                    return false;
                                }
                            }
                        }
                        List<Lib.frTepsi> tpsi = Lib.VT.ListKoliDetay(db.con(), barkod);
                        if (tpsi.Count > 0)
                        {
                            // Each tray in the parcel becomes its own line, carrying the tray's
                            // barcode and its Id as the last argument.
                            foreach (var ds in tpsi)
                            {
                                bool rU = UrunSat(ds.UrunId, ds.UrunAdi, ds.TezgahFiyat, false, ds.Miktar, false, true, false, ds.Barkod, ds.Id);
                            }
                        }
                        else
                        {
                            txtBarkod.Text = Lib.Dil.UrunBulunamadi;
                        }
                    }
                    else
                    {
                        Lib.frUrun urn = Lib.VT.BarkodCek(db.con(), barkod);
                        if (urn != null)
                        {
                            bool rU = UrunSat(urn.Id, urn.UrunAdi, UrunFiyatSec(urn), true, urn.trzMiktar > 0 ? urn.trzMiktar : 1, urn.Tartim, true, false, barkod);
                        }
                        else
                        {
                            txtBarkod.Text = Lib.Dil.UrunBulunamadi;
                        }
                    }
                }
                // Runs after every path that did not return early, including the not-found ones,
                // so the grid is reloaded after each handled scan.
                SatisListele(0);
                if (Lib.Ayar.BarkodSes) Yazdir.SesCal();
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }
        /// <summary>
        /// Closes the open receipt by card, using the first payment type returned by OdemeTipleri.
        /// With none defined it returns false and does nothing. Unlike nakitBas, it asks for no
        /// confirmation and takes earlier payments from OdemeBilgi instead of Odenen. Returns
        /// OdemeAl's result.
        /// </summary>
        bool kkSat()
        {
            try
            {
                List<Lib.frCari> odeT = Lib.VT.OdemeTipleri(db.con());
                if (odeT.Count > 0)
                {
                    Loader.Ac("Kredi Kartı ile", "Satılıyor..");
                    btnNakit.Enabled = false;
                    Lib.frCari odem = odeT.FirstOrDefault();
                    List<Lib.frFis> fisList2 = Lib.VT.SatisBilgi(db.con(), fisNo, cariId, Lib.Ayar.SubeId, false);
                    decimal jB = Lib.VT.IskontoSor(db.con(), fisNo, Lib.Ayar.SubeId);
                    List<Lib.frOdeme> odemeList = Lib.VT.OdemeBilgi(db.con(), fisNo, Lib.Ayar.SubeId);
                    decimal tu = fisList2.Sum(u => u.Tutar);
                    // The amount owed is line totals minus the discount minus all recorded
                    // payments, for example 100 - 5 - 20 = 75. A negative result is passed on
                    // unchanged.
                    decimal ta = fisList2.Sum(a => a.Tutar) - jB - odemeList.Sum(u => u.Tutar);
                    // An empty id list is passed where nakitBas passes null, and the final flag is
                    // true.
                    bool OrS = Lib.VT.OdemeAl(db.con(), fisNo, odem.Id, 1, kuver, ta, cariId, new List<int>(), Lib.Ayar.SubeId, true);
                    if (OrS)
                    {
                        Loader.Ac("e-Adisyon", "Yazılıyor..");
                        // Ticari1OkcNo is sent and the amount goes in the last slot, the reverse
                        // of the cash path.
                        string eId = Ticari.EAdisyon(db.con(), fisList2, false, jB, Lib.Ayar.Ticari1OkcNo, 0, ta);
                        Loader.Kapat();
                        if (cariId == 0)
                        {
                            PavoKontrol.Bak(db.con(), fisNo, fisList2, 0, ta, jB, odem.Id);
                        }
                        // Yenilen has already zeroed cariId, so the cariId block below matters
                        // only if Yenilen threw before reaching that step.
                        Yenilen();
                        tepsiMik = 0;
                        koliMik = 0;
                        if (cariId > 0)
                        {
                            cariId = 0;
                            SatisListele(0);
                        }
                        btnBack.Text = Lib.Dil.Masalar;
                    }
                    // The button and loader are reset whether or not the payment was recorded.
                    btnNakit.Enabled = true;
                    Loader.Kapat();
                    return OrS;
                }
                return false;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }
        /// <summary>
        /// Keyboard shortcuts for the barcode box, handled only when Klavyesiz is off. Each key is
        /// tested by its own if, so one press can trigger more than one action; K, for example,
        /// opens the drawer and, with an open sale, also pays by card.
        /// </summary>
        private void txtBarkod_KeyDown(object sender, KeyEventArgs e)
        {
            if (!Lib.Ayar.Klavyesiz)
            {
                // Any key except End clears the not-found message left by BarkodYakala so scanning
                // can resume.
                if (txtBarkod.Text == Lib.Dil.UrunBulunamadi && e.KeyCode != Keys.End)
                {
                    txtBarkod.Clear();
                }
                if (e.KeyCode == Keys.Enter && txtBarkod.Text != "")
                {
                    // Enter with non-empty text sends the trimmed text as a barcode.
                    BarkodYakala(txtBarkod.Text.Trim());
                }
                if (e.KeyCode == Keys.Add)
                {
                    GridTetikle(Lib.GridIslemTipi.MiktarArttir);
                }
                if (e.KeyCode == Keys.Right)
                {
                    GridTetikle(Lib.GridIslemTipi.MiktarArttir);
                }
                if (e.KeyCode == Keys.K)
                {
                    if (Lib.Ayar.CekmecePort == "YZC")
                        Lib.Cekmece.Ac(Application.StartupPath);
                    else if (Lib.Ayar.CekmecePort.StartsWith("COM"))
                        Lib.Cekmece.Ac();
                }
                if (e.KeyCode == Keys.Decimal)
                {
                    if (Lib.Ayar.CekmecePort == "YZC")
                        Lib.Cekmece.Ac(Application.StartupPath);
                    else if (Lib.Ayar.CekmecePort.StartsWith("COM"))
                        Lib.Cekmece.Ac();
                }
                if (e.KeyCode == Keys.Subtract)
                {
                    // Minus is ignored for databases whose name starts with ANTIKDEPO; the Left
                    // arrow still decreases the quantity there.
                    if (!db.con().Database.StartsWith("ANTIKDEPO"))
                    {
                        // klavyeden is true only for the duration of this GridTetikle call and is
                        // reset right after.
                        klavyeden = true;
                        GridTetikle(Lib.GridIslemTipi.MiktarAzalt);
                        klavyeden = false;
                    }
                }
                if (e.KeyCode == Keys.Left)
                {
                    klavyeden = true;
                    GridTetikle(Lib.GridIslemTipi.MiktarAzalt);
                    klavyeden = false;
                }
                if (e.KeyCode == Keys.F)
                {
                    GridTetikle(Lib.GridIslemTipi.UrunAciklama);
                }
                if (e.KeyCode == Keys.A)
                {
                    AlinanSec();
                }
                if (e.KeyCode == Keys.Z)
                {
                    ZRapor();
                }
                if (e.KeyCode == Keys.Y)
                {
                    ZRapor();
                }
                if (e.KeyCode == Keys.T)
                {
                    if (Lib.Yetki.YazdirilanUrunuSilme)
                    {
                        GridTetikle(Lib.GridIslemTipi.YazdirilanSil);
                    }
                }
                if (e.KeyCode == Keys.C)
                {
                    frmCariAra frm = new frmCariAra(false);
                    frm.ShowDialog();
                }
                if (e.KeyCode == Keys.Delete)
                {
                    GridTetikle(Lib.GridIslemTipi.Sil);
                }
                if (e.KeyCode == Keys.B)
                {
                    btnBack.Enabled = false;
                    BackTikla();
                    btnBack.Enabled = true;
                }
                if (e.KeyCode == Keys.M)
                {
                    GridTetikle(Lib.GridIslemTipi.Mesaj);
                }
                if (e.KeyCode == Keys.Home)
                {
                    WindowState = FormWindowState.Minimized;
                }
                if (e.KeyCode == Keys.H)
                {
                    HesapTikla();
                }
                if (e.KeyCode == Keys.Up)
                {
                    GridTetikle(Lib.GridIslemTipi.FocusYukari);
                }
                if (e.KeyCode == Keys.Down)
                {
                    GridTetikle(Lib.GridIslemTipi.FocusAsagi);
                }
                // Space with no receipt opens the drawer under CekmeceTetikle's settings; with a
                // receipt and rows it closes the sale as cash.
                if (e.KeyCode == Keys.Space && fisNo == 0)
                {
                    CekmeceTetikle();
                }
                if (e.KeyCode == Keys.Space && gridView1.RowCount > 0 && fisNo > 0)
                {
                    Loader.Ac("Satış yapılıyor..", "Bekleyiniz..");
                    btnNakit.Enabled = false;
                    nakitBas();
                    btnNakit.Enabled = true;
                    Loader.Kapat();
                    // If the receipt is still open with rows after nakitBas, the back button
                    // switches to Beklet.
                    if (fisNo > 0 && gridView1.RowCount > 0)
                    {
                        btnBack.Text = Lib.Dil.Beklet;
                    }
                }
                // K and F12 pay by card only with an open receipt that has rows.
                if (e.KeyCode == Keys.K && gridView1.RowCount > 0 && fisNo > 0)
                {
                    kkSat();
                }
                if (e.KeyCode == Keys.F12 && gridView1.RowCount > 0 && fisNo > 0)
                {
                    kkSat();
                }
                // F7 and F8 call BarkodBas with false and true respectively, again only with an
                // open receipt that has rows.
                if (e.KeyCode == Keys.F7 && gridView1.RowCount > 0 && fisNo > 0)
                {
                    bool bss = BarkodBas(false);
                }
                if (e.KeyCode == Keys.F8 && gridView1.RowCount > 0 && fisNo > 0)
                {
                    bool bss = BarkodBas(true);
                }
            }
        }

        private void btnArttir_Click(object sender, EventArgs e)
        {
            GridTetikle(Lib.GridIslemTipi.MiktarArttir);
        }

        private void btnAzalt_Click(object sender, EventArgs e)
        {
            GridTetikle(Lib.GridIslemTipi.MiktarAzalt);
        }

        /// <summary>
        /// Rounds the payable amount down to a half unit through a discount, only when the receipt
        /// has no discount record yet. It strips "Tutar : " from lblTutar.Text and splits at the
        /// comma; the part after the comma decides. Above 50 it targets whole,50, so 123,75 becomes
        /// 123,50. From 1 to 49 it targets whole,00, so 123,20 becomes 123,00. Exactly 50 or 00, no
        /// comma, or a target of zero returns false unchanged. The target goes to NumerikTetikle as
        /// YuvarlaIskonto.
        /// </summary>
        bool yuvarlaIsk()
        {
            try
            {
                if (gridView1.RowCount == 0) return false;
                if (fisNo > 0)
                {
                    Lib.frFisIskonto fiIsk = Lib.VT.FisIskontoBilgi(db.con(), fisNo, false, Lib.Ayar.SubeId);
                    if (fiIsk == null)
                    {
                        string sonuc = lblTutar.Text.Replace("Tutar : ", "");
                        if (sonuc.Contains(","))
                        {
                            string[] sp2 = sonuc.Split(',');
                            string sonrs2 = sp2[1];
                            if (sonrs2 != "50")
                            {
                                int iSon2 = 0;
                                // The part after the comma comes from n2 formatting, so a leading
                                // zero such as 05 parses to 5 and rounds to ,00.
                                bool ivir = int.TryParse(sonrs2, out iSon2);
                                if (ivir)
                                {
                                    if (iSon2 > 0)
                                    {
                                        if (iSon2 > 50)
                                        {
                                            decimal ilk = 0;
                                            // The rebuilt text is parsed with the current culture,
                                            // so the comma is read as a decimal separator only
                                            // under a culture that uses one.
                                            bool iv = decimal.TryParse(sp2[0] + ",50", out ilk);
                                            if (iv)
                                            {
                                                if (ilk > 0)
                                                {
                                                    bool sn = NumerikTetikle(Lib.NumerikTetik.YuvarlaIskonto, ilk);
                                                    return sn;
                                                }
                                            }
                                        }
                                        if (iSon2 < 50)
                                        {
                                            decimal ilk = 0;
                                            bool iv = decimal.TryParse(sp2[0] + ",00", out ilk);
                                            if (iv)
                                            {
                                                if (ilk > 0)
                                                {
                                                    bool sn = NumerikTetikle(Lib.NumerikTetik.YuvarlaIskonto, ilk);
                                                    return sn;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return false;

            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }
    }
}
