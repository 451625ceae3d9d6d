/*
 * Runs the sales screen's receipt workflow. UrunSat adds a product line to the current receipt
 * (fisNo), reusing the open table's receipt or creating a new one, and SatisListeleBakem reloads
 * the grid, totals and button captions from the database. When TepsiKoli is off, added lines are
 * queued in mutfakFisler. BackTikla later prints that queue and then, depending on whether the
 * form serves a table, a package order or a plain sale, opens the table or package screen or puts
 * the receipt on hold. The fields fisNo, masaId, paketFisId, paketciId and cariId are shared state
 * that these methods both read and change, so UrunSat's assignments affect every later call.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lib;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace DalvoLin {
    public partial class frmSatis : Form {

        /// <summary>
        /// Rebuilds the sales view for the current receipt and returns false only when an exception
        /// was logged. The optional focused argument is a grid row handle to reselect after
        /// rebinding; 0 or less leaves focus where the grid puts it.
        /// </summary>
        public bool SatisListeleBakem(int focused) {
            try {
                // The hold count is refreshed even when there is no receipt yet, so the counter
                // stays current on an empty screen.
                BekletSay();
                if (fisNo > 0) {
                    List<frFis> fisler = VT.SatisBilgi(db.con(), fisNo, cariId, Ayar.SubeId, false);
                    // Genel.SatisList keeps the full list, including KUVER rows, while the grid
                    // binds a filtered copy. Row counts taken from gridView1 therefore exclude
                    // KUVER lines.
                    Genel.SatisList = fisler;
                    gridControl1.DataSource = fisler.Where(u => u.UrunAdi != "KUVER").ToList();

                    // Tray and box totals are read from the first row only, so every row is
                    // expected to carry the same receipt-level TepsiSay and KoliSay values.
                    if (Ayar.TepsiKoli) {
                        if (fisler != null) {
                            if (fisler.Count > 0) {
                                if (fisler.FirstOrDefault() != null) {
                                    lblTplTepsi.Text = fisler.FirstOrDefault().TepsiSay.ToString() + " TEPSİ";
                                    lblTplKoli.Text = fisler.FirstOrDefault().KoliSay.ToString() + " KOLİ";
                                }
                            }
                        }
                    }
                    MusteriEkranTetikle(fisNo);

                    if (focused > 0)
                        gridView1.FocusedRowHandle = focused;

                    // satirSayisi holds an earlier row count. When the grid now shows a different
                    // number of rows, the back button switches from its Masalar look to Onayla or
                    // Beklet.
                    if (satirSayisi != gridView1.RowCount) BackMasalar(false);
                }
                // The steps from here on run even when fisNo is 0, so captions and images reset
                // for an empty screen as well.
                btnNakit.Text = cariId > 0 ? "Gönder" : Dil.Nakit;

                if (gridView1.RowCount == 0) btnBack.Text = Dil.Masalar;


                if (fisNo > 0 && gridView1.RowCount > 0) {
                    // The sum of masaId and paketFisId is tested, so either one being positive
                    // selects Onayla. For example, masaId 0 and paketFisId 5 gives 5 > 0, which
                    // selects Onayla. This overrides the Masalar caption set just above whenever
                    // rows exist.
                    btnBack.Text = masaId + paketFisId > 0 ? Dil.Onayla : Dil.Beklet;
                }

                btnNakit.Image = cariId > 0 ? Properties.Resources.btnGonder : Properties.Resources.btnNakit;
                LabelTazele();

                return true;
            } catch (Exception ex) {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Sets Enabled on each direct child of the form. In WinForms, the children of a disabled
        /// container also become unusable.
        /// </summary>
        bool ElementDurum(bool durum) {
            try {
                foreach (Control con in this.Controls) {
                    con.Enabled = durum;
                }
                return true;
            } catch (Exception ex) {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }
        /// <summary>
        /// Picks a price type by precedence: a package receipt (3) wins over a table (2), and
        /// anything else is 1. For example, paketFisId 4 with masaId 7 still gives 3.
        /// </summary>
        int FiyatTipiNe() {
            if (paketFisId > 0) {
                return 3;
            }
            else if (masaId > 0) {
                return 2;
            }
            else {
                return 1;
            }
        }

        /// <summary>
        /// Adds one product line to the current receipt and returns true when the flow completed,
        /// even if a dialog branch recorded nothing here. It returns false for product id 0, a
        /// blocked retail sale, an unknown product or a logged exception. The mik argument may be
        /// overridden by a quantity read from a special barcode.
        /// </summary>
        public bool UrunSat(int urunid, string urunAdi, decimal urunfiyat, bool ustuneEkle, decimal mik, bool kg = false, bool barkoddan = false, bool mikSor = false, string tkbarkod = "", int tepsiIdForKoli = 0) {
            try {
                if (urunid == 0) {
                    return false;
                }

                // cariId 0 means no customer account is selected, so the sale counts as retail and
                // the PerakendeSatisaIzinVerme setting can block it.
                if (cariId == 0 && Ayar.PerakendeSatisaIzinVerme) {
                    Msj.UyariGoster("Perakende satış yetkiniz yok!");
                    return false;
                }

                // For a table, the sale continues on the table's existing receipt when that
                // receipt has a positive total and number. Tables in a salon of Tip 2 are
                // excluded, so they keep the current fisNo.
                if (masaId > 0) {
                    bool paketFis = false;
                    frMasa masa = Bilgi.Masa(db.con(), masaId);
                    if (masa != null) {
                        if (masa.Salon != null) {
                            if (masa.Salon.Tip == 2) {
                                paketFis = true;
                            }
                        }
                    }
                    List<frMasa> masalar = VT.Masalar(db.con(), Ayar.SubeId, masa.SalonId);
                    frMasa openMasa = masalar.Where(u => u.Id == masaId).FirstOrDefault();
                    if (openMasa != null) {
                        if (paketFis == false) {
                            if (openMasa.FisTutar > 0 && openMasa.FisNo > 0) {
                                fisNo = openMasa.FisNo;
                            }
                        }
                    }
                }


                // Only when no receipt was found or already open is a new receipt number
                // requested. Later calls then reuse this fisNo.
                if (fisNo == 0) fisNo = VT.YeniFis(db.con());

                // For a package receipt, masaId is overwritten with paketciId. This persists in
                // the form field, so later masaId checks here and in BackTikla see the paketci id.
                if (paketFisId > 0) masaId = paketciId;

                int fisIcerikId = 0;
                // In the three dialog branches (quantity prompt, scale weighing, amount entry),
                // this method writes no line itself and returns true right after the dialog
                // closes.
                if (mikSor) {
                    frmNumerik frm = new frmNumerik(Numerik.Genel, 1, urunid);
                    frm.ShowDialog();
                }
                else {
                    // The scale form is used only for kg products when the configured scale port
                    // starts with "COM" and the product did not come from a barcode.
                    if (kg && Ayar.TeraziPort.StartsWith("COM") && barkoddan == false) {
                        frmTartim frm = new frmTartim(urunid, urunfiyat, urunAdi, true);
                        frm.ShowDialog();
                    }
                    else if (kg && Ayar.TartimTutarPenceresi && barkoddan == false) {
                        frmNumerik frm = new frmNumerik(Numerik.Tutar, 0, urunid);
                        frm.ShowDialog();
                    }
                    else {
                        frUrun urun = VT.UrunBilgi(db.con(), urunid);
                        if (urun == null) {
                            return false;
                        }
                        bool tepsiyiYakala = false;
                        frTepsi tepsi = new frTepsi();
                        if (Ayar.TepsiKoli) {
                            List<frTepsi> tepsiler = new List<frTepsi>();
                            // A barcode with prefix "66" is looked up as a tray. If that tray
                            // already has a FisId, it was sold before: the sale is skipped through
                            // tepsiyiYakala and the barcode box is cleared.
                            if (tkbarkod.StartsWith("66")) {
                                tepsi = VT.BarkodCekTepsi(db.con(), tkbarkod);
                                if (tepsi != null) {
                                    if (tepsi.FisId > 0) {
                                        Msj.UyariGoster(string.Format("Bu ürün {0} fiş numarasıyla satılmıştır. Tekrar satışı yapılamaz!", tepsi.FisNo));
                                        txtBarkod.Clear();
                                        tepsiyiYakala = true;
                                    }
                                }
                            }
                        }

                        // A 13-character special barcode carries the quantity in characters 7 to
                        // 11. For a non-kg unit, "00250" parses to 250. For kg, it is split as
                        // "00" and "250" and joined as "00,250". In a culture whose decimal
                        // separator is a comma, this gives 0.250. If parsing fails, mik keeps its
                        // passed value.
                        if (barkoddan && tkbarkod.StartsWith(Ayar.OzelBarkodBaslangic) && Ayar.OzelBarkodKullanimi) {
                            decimal mikYakala = 1;
                            if (tkbarkod.Length == 13) {
                                if (urun.Birim.ToLower() != "kg") {
                                    string miktarStr = tkbarkod.Substring(7, 5);
                                    bool ok = decimal.TryParse(miktarStr, out mikYakala);
                                    if (ok) {
                                        mik = mikYakala;
                                    }
                                }
                                else {
                                    string tamSayi = tkbarkod.Substring(7, 2);
                                    string kusurat = tkbarkod.Substring(9, 3);

                                    string miktarStr = tamSayi + "," + kusurat;

                                    bool ok = decimal.TryParse(miktarStr, out mikYakala);
                                    if (ok) {
                                        mik = mikYakala;
                                    }
                                }
                            }
                        }



                        if (!tepsiyiYakala) {
                            if (Ayar.KritikSeviyeUyarisi) {
                                if (urun.MinSeviye > 0) {
                                    decimal stok = VT.StokKac(db.con(), Ayar.SubeId, urun.Id);
                                    // A warning is shown but the sale continues. The "n3" format
                                    // with ",000" removed turns 5 into "5" in a comma-decimal
                                    // culture, while 5.5 stays "5,500".
                                    if (stok < urun.MinSeviye) {
                                        Msj.UyariGoster("Bilgi ! - " + urun.UrunAdi + ", stokta " + stok.ToString("n3").Replace(",000", "") + " " + urun.Birim + " kaldı. ");
                                    }
                                }
                            }

                            if (Ayar.MasadaUstuneEkleme) {
                                if (masaId > 0) {
                                    var masa = VT.MasaBilgi(db.con(), masaId);
                                    if (masa != null) {
                                        // Tables in a salon named "ARABA" always get a new line
                                        // instead of increasing the quantity of an existing one.
                                        if (masa.Salon == "ARABA") {
                                            ustuneEkle = false;
                                        }
                                    }
                                }
                            }

                            var input = new { urunId = urunid, urunFiyat = urunfiyat, fisNo = fisNo, masaId = masaId, kullaniciId = Login.KullaniciId, ustuneEkle = ustuneEkle, miktar = mik, tkbarkod = tkbarkod, subeId = Ayar.SubeId };

                            // VT.Sat returns the new receipt line id. A value of 0 or less skips
                            // the add-on, tray, kitchen and refresh steps, but the barcode box is
                            // still cleared.
                            fisIcerikId = VT.Sat(db.con(), input);
                            if (fisIcerikId > 0) {

                                // The add-on picker opens only for products whose add-ons are
                                // mandatory and only when the product has add-ons.
                                if (urun.IlaveZorunlu) {
                                    var liste = VT.FisIlaveleri(db.con(), urun.Id);
                                    if (liste.Count > 0) {
                                        frmIlaveSec fil = new frmIlaveSec(fisIcerikId, urun.Id, fisNo, urun.IlaveZorunlu);
                                        fil.ShowDialog();
                                    }
                                }

                                if (Ayar.TepsiKoli) {
                                    if (tkbarkod.StartsWith("66")) {
                                        if (tepsi != null) {
                                            // The tray is tied to the receipt line id (FisId) and
                                            // number, and then saved. The sold-before check above
                                            // relies on this FisId.
                                            tepsi.FisId = fisIcerikId;
                                            tepsi.FisNo = fisNo;
                                            DB.EkleTepsi(db.con(), tepsi);
                                        }
                                    }
                                }

                                // Kitchen tickets are queued only when tray/box mode is off.
                                // MutfakFisEkle also checks this setting itself.
                                if (!Ayar.TepsiKoli) {
                                    MutfakFisEkle(fisIcerikId, 1, false);
                                }

                                // For tray barcodes the grid is not refreshed after each sale.
                                if (!tkbarkod.StartsWith("66")) {
                                    SatisListele(0);
                                    
                                }
                            }
                            txtBarkod.Clear();

                            if (!Ayar.TepsiKoli) {
                                LabelTazele();
                            }
                        }
                    }
                }


                return true;
            } catch (Exception ex) {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Product button handler with extra product arguments. It sells one unit as a new line,
        /// not from a barcode, with no tray barcode.
        /// </summary>
        private void btnUrun_Click(object sender, EventArgs e, int urunid, string urunAdi, decimal urunfiyat, bool kg, bool mikSor) {
            UrunSat(urunid, urunAdi, urunfiyat, false, 1, kg, false, mikSor, "", 0);
        }

        /// <summary>
        /// Disposes the clock timer, so it cannot run again. It is called just before this form
        /// closes to hand over to another screen.
        /// </summary>
        bool saatDurdur() {
            try {
                tmrSaat.Enabled = false;
                tmrSaat.Stop();
                tmrSaat.Dispose();
                return true;
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Writes the given reason into Aciklama on every cancelled row of the current receipt, one
        /// update per row. It does nothing when there is no receipt.
        /// </summary>
        public bool iptalAciklamaYakala(string aciklama) {
            try {
                if (fisNo > 0) {
                    List<frFis> fisler = VT.IptallerByFisNo(db.con(), fisNo, Ayar.SubeId);
                    foreach (var fis in fisler) {
                        VT.Exec(db.con(), string.Format("update frFis set Aciklama = {0} where Id = {1}", Format.Str(aciklama), fis.Id));
                    }
                }
                    return false;
            }catch(Exception ex) {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }


        /// <summary>
        /// Handles the back button. It returns false when the user declines the weight question or
        /// an exception is logged, and true otherwise.
        /// </summary>
        bool BackTikla() {
            try {
                // When any kg line on the receipt has a quantity above 0.500, the user must
                // confirm the tare. Declining leaves everything unchanged, including the kitchen
                // queue.
                if (Ayar.AlsGramUyari) {
                    if (fisNo > 0) {
                        int kacKiloVarSay = VT.ExecInt(db.con(), string.Format(@"select
                                                                        isnull((count(f.Id)),0)
                                                                        from frFis f 
                                                                        inner join frUrun u on u.Id = f.UrunId
                                                                        inner join frBirim b on b.Id = u.BirimId
                                                                        where f.FisNo = {0} and Miktar > 0.500 and b.Birim = 'Kg'
                                                                        and f.SubeId = {1}", fisNo, Ayar.SubeId));

                        if (kacKiloVarSay > 0) {
                            bool kiloVarDevam = Msj.Soru("500gramdan büyük şeyler var, tabağın darasını aldınız inşallah? emin misiniz??");
                            if (kiloVarDevam == false) {
                                return false;
                            }
                        }
                    }
                }

                Genel.GelAl = false;
                var beklet = Dil.Beklet;
                // Four paths follow. The first is a table or confirm flow, when the caption is not
                // Beklet and there is no package. The second is a new package receipt, the third
                // is editing a package receipt, and the last puts the receipt on hold.
                if (btnBack.Text != beklet && paketFisId == 0) {
                    if (mutfakFisler.Count > 0) {
                        {
                            // Cancellation reasons are asked for only when the queue holds a
                            // cancelled entry. A single configured reason is applied without
                            // asking, no reasons opens the keyboard for free text, and several
                            // reasons open the selection dialog.
                            if (Ayar.IptaldeAciklamaSor) {
                                if (fisNo > 0 && mutfakFisler.Where(u => u.Iptal).Count() > 0) {
                                    List<frIptalSebep> sebepler = VT.ListIptalSebep(db.con());
                                    if (sebepler.Count == 1) {
                                        iptalAciklamaYakala(sebepler.FirstOrDefault().Ad);
                                    }
                                    else {
                                        if (sebepler.Count == 0) {
                                            Msj.UyariGoster("İptaller için  açıklama yazın!");
                                            frmKlavye frm = new frmKlavye(Klavye.Hesapla, "");
                                            frm.ShowDialog();
                                        }
                                        else {
                                            frmIptalSebepSec frm = new frmIptalSebepSec();
                                            frm.ShowDialog();
                                        }
                                    }

                                }
                            }


                            Loader.Ac("Mutfağa Gönderiliyor...", "Lütfen Bekleyiniz..");
                            bool geldi = Yazdir.Mutfak(mutfakFisler);
                            // The queue is cleared after printing whether or not printing reported
                            // success, so the same tickets are not sent twice.
                            mutfakFisler.Clear();
                            Loader.Kapat();
                        }
                    }
                    // If a table tracking form is already open, it only reloads its salons and
                    // this form stays open. Otherwise a new one is shown and this form closes with
                    // SatisList reset.
                    frmMasaTakibi openMasalar = (frmMasaTakibi)Application.OpenForms["frmMasaTakibi"];
                    if (openMasalar == null) {
                        saatDurdur();
                        frmMasaTakibi frm = new frmMasaTakibi();
                        frm.Show();
                        MusteriEkranTetikle(0);
                        Close();
                        Genel.SatisList = new List<frFis>();
                    }
                    else openMasalar.SalonlariGetir();
                }
                else if (paketFisId > 0 && paketDuzenle == false) {
                    // Links the package record to the current receipt number before handing back
                    // to the package screen.
                    VT.Exec(db.con(), string.Format("update frPaketFis set FisNo = {0} where Id = {1} and SubeId = {2}", fisNo, paketFisId, Ayar.SubeId));
                    frmPaketBeklet openPaket = (frmPaketBeklet)Application.OpenForms["frmPaketBeklet"];
                    if (openPaket != null)
                        openPaket.Close();
                    // After kitchen printing, the package waiting screen is reopened with
                    // paketciId and this form closes.
                    if (Ayar.TransferFisiOtomatik) {
                        Yazdir.Adisyon(fisNo, true, false, 0);
                    }
                    if (mutfakFisler.Count > 0) {
                        Loader.Ac("Mutfağa Gönderiliyor...", "Lütfen Bekleyiniz..");
                        bool geldi = Yazdir.Mutfak(mutfakFisler);
                        mutfakFisler.Clear();
                        Loader.Kapat();
                    }
                    saatDurdur();
                    frmPaketBeklet frm = new frmPaketBeklet(false, paketciId);
                    frm.Show();
                    MusteriEkranTetikle(0);
                    Close();
                }
                else if (paketFisId > 0 && paketDuzenle == true) {
                    // Editing an existing package skips the receipt number update, since the link
                    // already exists, but otherwise follows the same print and return steps.
                    frmPaketBeklet openPaket = (frmPaketBeklet)Application.OpenForms["frmPaketBeklet"];
                    if (openPaket != null)
                        openPaket.Close();
                    if (Ayar.TransferFisiOtomatik) {
                        Yazdir.Adisyon(fisNo, true, false, 0);
                    }
                    if (mutfakFisler.Count > 0) {
                        Loader.Ac("Mutfağa Gönderiliyor...", "Lütfen Bekleyiniz..");
                        bool geldi = Yazdir.Mutfak(mutfakFisler);
                        mutfakFisler.Clear();
                        Loader.Kapat();
                    }
                    saatDurdur();
                    frmPaketBeklet frm = new frmPaketBeklet(false, paketciId);
                    frm.Show();
                    MusteriEkranTetikle(0);
                    Close();
                    Genel.SatisList = new List<frFis>();
                }
                else {
                    // Hold path, for a receipt with rows only. The salesperson dialog replaces the
                    // direct hold call when BeklettePlasiyerSec is on.
                    if (fisNo > 0 && gridView1.RowCount > 0) {

                        if (Ayar.BeklettePlasiyerSec) {
                            frmBekletPlasiyerSec frm = new frmBekletPlasiyerSec();
                            frm.ShowDialog();
                        }
                        else {
                            // A successful hold optionally prints the receipt for masaId and then
                            // calls Yenilen. The hold counter is refreshed either way.
                            bool geldi = VT.ExecFisiBeklet(db.con(), fisNo, cariId, "");
                            if (geldi) {
                                if (Ayar.BekletOtomatikYazdir) {
                                    Loader.Ac("Yazdırılıyor...", "Bekleyiniz..");
                                    Yazdir.Adisyon(fisNo, false, true, masaId);
                                    Loader.Kapat();
                                }
                                Yenilen();
                            }
                        }
                        BekletSay();
                    }
                    btnBack.Text = Dil.Masalar;
                }
                return true;
            } catch (Exception ex) {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Puts the current receipt on hold with the chosen salesperson name, the same steps as the
        /// direct hold path in BackTikla. It returns the hold result.
        /// </summary>
        public bool BekletPlasiyerSecYakala(int plasiyerId, string plasiyerAdi) {
            try {
                bool geldi = VT.ExecFisiBeklet(db.con(), fisNo, cariId, plasiyerAdi);
                if (geldi) {
                    if (Ayar.BekletOtomatikYazdir) {
                        Loader.Ac("Yazdırılıyor...", "Bekleyiniz..");
                        Yazdir.Adisyon(fisNo, false, true, masaId);
                        Loader.Kapat();
                    }
                    Yenilen();
                }
                return geldi;
            }catch(Exception ex) {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// The button stays disabled while BackTikla runs its dialogs, so it cannot be pressed
        /// again until the method returns.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e) {
            btnBack.Enabled = false;
            BackTikla();
            btnBack.Enabled = true;
        }

        private void btnTemizle_Click(object sender, EventArgs e) {
            // Deleting a grid line requires the YazdirilanUrunuSilme permission.
            if (Yetki.YazdirilanUrunuSilme) {
                GridTetikle(GridIslemTipi.Sil);
            }
            else {
                Msj.UyariGoster("Bu işlem yetki gerektirir !");
            }
        }

        /// <summary>
        /// With true, the button is restored to its Masalar caption, image and colours. With false,
        /// it shows Onayla with the green image for a table or package, and otherwise only the
        /// caption changes to Beklet.
        /// </summary>
        bool BackMasalar(bool masalar) {
            try {
                if (masalar) {
                    btnBack.Text = Dil.Masalar;
                    btnBack.BackgroundImage = Properties.Resources.back;
                    btnBack.Appearance.BackColor = Color.Gainsboro;
                    btnBack.ForeColor = Color.MidnightBlue;
                }
                else {
                    if (masaId > 0 || paketFisId > 0) {
                        btnBack.Text = Dil.Onayla;
                        btnBack.BackgroundImage = Properties.Resources.ovalYesilYatay;
                    }
                    else {
                        btnBack.Text = Dil.Beklet;
                    }
                }
                return true;
            } catch (Exception ex) {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Quantity changes have no permission check, unlike price and delete.
        /// </summary>
        private void btnMiktar_Click(object sender, EventArgs e) {
            GridTetikle(GridIslemTipi.Miktar);
        }

        private void btnFiyat_Click(object sender, EventArgs e) {
            if (Yetki.FiyatDegistirme) {
                GridTetikle(GridIslemTipi.Fiyat);
            }
            else {
                Msj.UyariGoster("Bu işlem yetki gerektirir!");
            }
        }

        /// <summary>
        /// Sets the note on the first queued kitchen entry for the line. Removing and re-adding it
        /// moves that entry to the end of the queue.
        /// </summary>
        public void MutfakFisNotGuncelle(int fisId, string not) {
            var liste = mutfakFisler.Where(u => u.FisId == fisId).FirstOrDefault();
            if (liste != null) {
                mutfakFisler.Remove(liste);
                liste.Aciklama = not;
                mutfakFisler.Add(liste);
            }
        }

        /// <summary>
        /// Queues kitchen rows for a receipt line. It returns true only when VT.FisUrunEkle
        /// returned at least one row, and false when tray/box mode is on, when no rows came back,
        /// or on a logged exception.
        /// </summary>
        public bool MutfakFisEkle(int fisId, decimal mik, bool iptal) {
            try {
                if (Ayar.TepsiKoli == false) {
                    // For a cancellation, the first queued entry for the line is flagged Iptal and
                    // moved to the end. The rows from the database are then added as cancelled
                    // too, so BackTikla sees a cancellation when it asks for reasons.
                    if (iptal) {
                        var liste = mutfakFisler.Where(u => u.FisId == fisId).FirstOrDefault();
                        if (liste != null) {
                            mutfakFisler.Remove(liste);
                            liste.Iptal = true;
                            mutfakFisler.Add(liste);
                        }

                        var gelen = VT.FisUrunEkle(db.con(), fisId, mik, iptal);
                        if (gelen != null) {
                            if (gelen.Count > 0) {
                                foreach (var xliste in gelen) {
                                    if (xliste != null) {
                                        xliste.Iptal = iptal;
                                        mutfakFisler.Add(xliste);
                                    }
                                }
                                return true;
                            }
                        }
                    }
                    else {
                        var gelen = VT.FisUrunEkle(db.con(), fisId, mik, iptal);
                        if (gelen != null) {
                            if (gelen.Count > 0) {
                                foreach (var xliste in gelen) {
                                    if (xliste != null) {
                                        xliste.Iptal = iptal;
                                        mutfakFisler.Add(xliste);
                                    }
                                }
                                return true;
                            }
                        }
                    }
                }
                return false;

            } catch (Exception ex) {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }

        }
    }
}
