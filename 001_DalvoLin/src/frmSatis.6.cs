/*
 * Runs the sales screen's button, menu and grid handlers. They take payments, apply discounts,
 * edit line notes, open report, customer and package forms, and print shelf-label barcodes. Most
 * handlers read the open receipt from the shared fields fisNo, masaId and cariId and call VT for
 * database work. Several reset those fields or the toolbar buttons afterwards, so later handlers
 * see the new state. Before opening a dialog, many handlers close any open instance of the same
 * form, found through Application.OpenForms, so only one copy is shown. Failures are written to
 * the database log with Log.Yzdb and reported as a false return instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lib;
using DevExpress.XtraEditors;
using System.Drawing;
using System.IO.Compression;
using System.Reflection;
using System.Media;
using Dapper;

namespace DalvoLin
{
    public partial class frmSatis : Form
    {
        /// <summary>
        /// When Ayar.YonTuslariYerineIskontoVeKK is set, this arrow button is reused. On a table
        /// sale with table notes on, it opens the table-name dialog; otherwise it calls yuvarlaIsk.
        /// When the setting is off, a table sale opens the table-name dialog and a counter sale
        /// starts the closing-choice grid action.
        /// </summary>
        private void btnAsagi_Click(object sender, EventArgs e)
        {
            if (Ayar.YonTuslariYerineIskontoVeKK)
            {
                if (masaId > 0 && Ayar.MasaNot)
                {
                    // The on-screen keyboard and any table-name dialog already open are closed
                    // first, so the new modal table-name dialog is the only one showing.
                    frmKlavye fk = (frmKlavye)Application.OpenForms["frmKlavye"];
                    if (fk != null)
                    {
                        fk.Close();
                    }
                    frmMasaAdi fe = (frmMasaAdi)Application.OpenForms["frmMasaAdi"];
                    if (fe != null)
                    {
                        fe.Close();
                    }
                    frmMasaAdi f = new frmMasaAdi(masaId);
                    f.ShowDialog();
                }
                else
                {
                    // Focus goes back to the barcode box before and after yuvarlaIsk, so the
                    // scanner keeps typing into it whatever that call opens or changes.
                    txtBarkod.Focus();
                    yuvarlaIsk();
                    txtBarkod.Focus();
                }
            }
            else
            {
                if (masaId > 0)
                {
                    frmKlavye fk = (frmKlavye)Application.OpenForms["frmKlavye"];
                    if (fk != null)
                    {
                        fk.Close();
                    }
                    frmMasaAdi fe = (frmMasaAdi)Application.OpenForms["frmMasaAdi"];
                    if (fe != null)
                    {
                        fe.Close();
                    }
                    frmMasaAdi f = new frmMasaAdi(masaId);
                    f.ShowDialog();
                }
                else
                {
                    GridTetikle(GridIslemTipi.KapatmaSecimi);
                }
            }
        }

        /// <summary>
        /// Pays the rest of the receipt in one step with the given payment type, then sends it to
        /// the fiscal devices, prints and resets the screen. It returns true whenever no exception
        /// is thrown, even if nothing was recorded, and false only after logging an exception.
        /// </summary>
        private bool PratikOdemeAl(int odemeTipiId)
        {
            try
            {
                decimal fisTutar = 0;
                List<frFis> fl = VT.SatisBilgi(db.con(), fisNo, cariId, Ayar.SubeId,false);
                if (fl != null)
                {
                    decimal isk = VT.IskontoSor(db.con(), fisNo, Ayar.SubeId);
                    List<frOdeme> od = VT.OdemeBilgi(db.con(), fisNo, Ayar.SubeId);
                    decimal toplam = fl.Sum(u => u.Tutar);
                    // Amount still owed is the line total minus the receipt discount minus
                    // payments already recorded. For example, lines of 100, a discount of 10 and
                    // 30 already paid leave 60 to collect.
                    fisTutar = fl.Sum(a => a.Tutar) - isk - od.Sum(u => u.Tutar);
                    bool ret = VT.OdemeAl(db.con(), fisNo, odemeTipiId, 1, kuver, fisTutar, cariId, new List<int>(), Ayar.SubeId,chbNakitResmi.Value);
                    if (ret)
                    {                        
                        // Hugin.Gonder gets the open amount as its cash argument when the payment
                        // type id is 0, and as its second amount argument for any other type; the
                        // other argument is zero.
                        Hugin.Gonder(db.con(), fl, odemeTipiId == 0 ? fisTutar : decimal.Zero, odemeTipiId == 0 ? decimal.Zero : fisTutar, isk);
                        if (cariId == 0)
                        {
                            // PavoKontrol.Bak runs only for a walk-in sale with no customer
                            // selected. It is given the full line total less the discount, not the
                            // amount still owed.
                            PavoKontrol.Bak(db.con(), fisNo, fl, decimal.Zero, fl.Sum(u => u.Tutar) - isk, isk, odemeTipiId,false);
                        }
                        if (Ayar.SatisOtomatikYazdir)
                        {
                            Yazdir.Adisyon(fisNo, false, masaId==0, masaId);
                        }
                        Yenilen();
                        // Tray and crate quantities and the selected customer are cleared after a
                        // successful payment so the next sale starts empty. Clearing the customer
                        // also lists the sales again with SatisListele(0).
                        tepsiMik = 0;
                        koliMik = 0;
                        if (cariId > 0)
                        {
                            cariId = 0;
                            SatisListele(0);
                        }
                        btnBack.Text = Dil.Masalar;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// With Ayar.YonTuslariYerineIskontoVeKK set, this arrow button becomes a one-touch card
        /// payment through PratikOdemeAl. It uses the first entry returned by VT.OdemeTipleri and,
        /// if the setting asks, a confirmation first. Without the setting it starts the payment
        /// grid action.
        /// </summary>
        private void btnYukari_Click(object sender, EventArgs e)
        {
            if (Ayar.YonTuslariYerineIskontoVeKK)
            {
                List<frCari> kkTipler = VT.OdemeTipleri(db.con());
                if (kkTipler.Count>0)
                {
                    if (Ayar.OdemeTipindeOnayAl)
                    {
                        bool onay = Msj.Soru("Kredi kartı çekimi yapıyorsunuz. Emin misiniz?");
                        if (onay)
                        {
                            // The cash button stays disabled while the payment runs so a second
                            // payment can't be started. PratikOdemeAl catches its own exceptions,
                            // so the button is re-enabled and the loader closed in every case.
                            Loader.Ac("Kredi Kartı ile", "Satılıyor..");
                            btnNakit.Enabled = false;
                            frCari ct1 = kkTipler.FirstOrDefault();
                            if (ct1 != null)
                            {
                                PratikOdemeAl(ct1.Id);
                            }
                            btnNakit.Enabled = true;
                            Loader.Kapat();
                        }
                    }
                    else
                    {
                        Loader.Ac("Kredi Kartı ile", "Satılıyor..");
                        btnNakit.Enabled = false;
                        frCari ct = kkTipler.FirstOrDefault();
                        if (ct != null)
                        {
                            PratikOdemeAl(ct.Id);
                        }
                        btnNakit.Enabled = true;
                        Loader.Kapat();
                    }
                }
                else
                {
                    // An empty payment-type list stops here with a warning that a card account
                    // must be defined.
                    Msj.UyariGoster("KK Hesabı tanımlamalısınız!");
                }
            }
            else
            {
                GridTetikle(GridIslemTipi.OdemeYap);
            }
        }

        private void btnIlave_Click(object sender, EventArgs e)
        {
            GridTetikle(GridIslemTipi.Ilave);
        }

        private void btnIkram_Click(object sender, EventArgs e)
        {
            GridTetikle(GridIslemTipi.Ikram);
        }

        
        /// <summary>
        /// In touch mode, tapping the barcode box clears it and opens the numeric pad in barcode
        /// mode instead of waiting for a scanner.
        /// </summary>
        private void txtBarkod_Click(object sender, EventArgs e)
        {
            if (Ayar.Dokunmatik)
            {
                txtBarkod.Clear();
                frmNumerik fm = new frmNumerik(Numerik.Barkod, 0);
                fm.ShowDialog();
            }
        }

        /// <summary>
        /// Shows details for the focused line in a non-modal info window: product, price, time
        /// added, staff name, note, extras and branch stock. It stops silently if the grid is
        /// empty, no receipt is open, or the line, receipt row or product can't be found.
        /// </summary>
        private void btnInfo_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount == 0) return;
            string ozelNo = "";
            int Id = Convert.ToInt32(gridView1.GetFocusedRowCellValue(colId));
            if (fisNo > 0)
            {
                if (Id>0)
                {
                    frFis fis = VT.FisIdToFis(db.con(), Id);
                    if (fis!=null)
                    {
                        frUrun urun = VT.UrunBilgi(db.con(), fis.UrunId);
                        if (urun!=null)
                        {
                            decimal stok = VT.StokKac(db.con(), Ayar.SubeId ,fis.UrunId);
                            string garson = "";                            
                            frKullanici fk = VT.KullaniciBilgi(db.con(), fis.GarsonId);
                            if (fk!=null)
                            {
                                garson = fk.Ad;
                            }
                            string ilaveler = "";

                            List<frFisIlave> fis_ilaveler = VT.FisIlaveBilgi(db.con(), Id);
                            // Extras are joined with no separator between them, and a priced extra
                            // gets " + price TL". With comma decimals, a price of 5.00 formats as
                            // "5,00", the ",00" is dropped and "5 TL" is shown.
                            foreach (frFisIlave item in fis_ilaveler)
                            {
                                frIlave i = VT.IlaveBilgi(db.con(), item.IlaveId);
                                ilaveler += i.IlaveAdi;
                                if (i.Fiyat>decimal.Zero)
                                {
                                    ilaveler = ilaveler + " + " + i.Fiyat.ToString("n2").Replace(",00", "") + " TL";
                                }
                            }

                            // The stock figure uses three decimals with ",000" removed, so 12
                            // shows as "12" while 2.5 stays "2,500".
                            frmKioskBilgi kb = new frmKioskBilgi(urun.Id, urun.UrunAdi,urun.OzelFiyat1.ToString("n2")+" TL", fis.Tarih.ToString("dd.MM.yyyy HH:mm:ss"), garson, fis.Aciklama,ilaveler,stok.ToString("n3").Replace(",000", ""));
                            kb.Show();
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Opens the on-screen keyboard in receipt-note mode, pre-filled with the focused line's
        /// current note. It returns false for an empty grid or when Ayar.TepsiKoli is on, and true
        /// otherwise even if the line isn't found. The button and the grid double-click both call
        /// it.
        /// </summary>
        private bool FisNotKlavye()
        {
            try
            {
                // Focus goes to the barcode box first, so it is there again once the keyboard
                // dialog closes.
                txtBarkod.Focus();
                if (gridView1.RowCount == 0) return false;
                if (Ayar.TepsiKoli) return false;
                int id = Convert.ToInt32(gridView1.GetFocusedRowCellValue("Id"));
                frFis fis = VT.FisUrunBilgi(db.con(), id);
                if (fis != null)
                {
                    frmKlavye fk = new frmKlavye(Klavye.FisMetin, fis.Aciklama);
                    fk.ShowDialog();
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
                return false;
            }
       
        }

        private void btnNot_Click(object sender, EventArgs e)
        {
            FisNotKlavye();
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            FisNotKlavye();
        }
        

        /// <summary>
        /// Clicking the grid sends focus back to the barcode box so scanning keeps working.
        /// </summary>
        private void gridControl1_Click(object sender, EventArgs e)
        {
            txtBarkod.Focus();
        }

        private void btnIskonto_Click(object sender, EventArgs e)
        {
            IskTikla(true);
        }

        /// <summary>
        /// Starts a receipt discount: a percentage one when yuzde is true, a fixed-amount one
        /// otherwise. A receipt can carry only one kind of discount.
        /// </summary>
        private bool IskTikla(bool yuzde)
        {
            try
            {
                txtBarkod.Focus();
                if (gridView1.RowCount == 0) return false;
                if (fisNo > 0)
                {
                    // The lookup passes !yuzde, so it asks whether the other kind of discount
                    // already exists. If one is found, the request is refused with a warning.
                    frFisIskonto iskonto = VT.FisIskontoBilgi(db.con(), fisNo, !yuzde, Ayar.SubeId);
                    if (iskonto == null)
                    {
                        // A percentage discount for a user with a positive discount limit goes
                        // through NumerikTetikle with that limit and then returns false. All other
                        // cases open the numeric pad directly and return true. The amount pad
                        // starts from tpl and the percentage pad from zero.
                        if (Login.Kullanicim.IskontoLimiti>0 & yuzde==true)
                        {
                            NumerikTetikle(NumerikTetik.IskontoSatis, Login.Kullanicim.IskontoLimiti);
                        }
                        else
                        {
                            frmNumerik f = new frmNumerik(yuzde == true ? Numerik.YuzdeIskonto : Numerik.TutarIskonto, yuzde == true ? decimal.Zero : tpl);
                            f.ShowDialog();
                            return true;
                        }
                    }
                    else
                    {
                        if (yuzde) Msj.UyariGoster("Tutar iskonto uygulanmış fişe, yüzde iskonto uygulanamaz!"); else Msj.UyariGoster("Yüzde iskonto uygulanmış fişe, tutar iskonto uygulanamaz!");
                        return false;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
                return false;
            }
    
        }

        
        private void btnTIskonto_Click(object sender, EventArgs e)
        {
            IskTikla(false);
        }
        
        /// <summary>
        /// Colours each grid row while it is drawn: purple with white text when colAlindi is true,
        /// orange with white text for treat rows. Orange is set after purple, so a row that is both
        /// shows orange.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (gridView1.RowCount == 0) return;
            if (fisNo>0)
            {   
                if (e.RowHandle >= 0)
                {
                    DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                    try
                    {
                        string ikram = view.GetRowCellDisplayText(e.RowHandle, colIkram);
                        bool sicakMutfak = Convert.ToBoolean(view.GetRowCellValue(e.RowHandle, colAlindi));
                        decimal fyt = Convert.ToDecimal(view.GetRowCellValue(e.RowHandle, colSatisFiyat));
                        decimal tutar = Convert.ToDecimal(view.GetRowCellValue(e.RowHandle, colTutar));
                        decimal miktar = Convert.ToInt32(view.GetRowCellValue(e.RowHandle, colMiktar));
                        if (miktar == 1)
                        {
                            if (fyt != tutar)
                            {
                            }
                        }
                        if (sicakMutfak)
                        {
                            e.Appearance.BackColor = Color.Purple;
                            e.Appearance.ForeColor = Color.White;
                        }
                        // A row counts as a treat when the checkbox's display text is none of the
                        // three unchecked captions listed here.
                        if (ikram != "Unchecked" && ikram != "Неотмечено" && ikram != "Seçili değil")
                        {
                            e.Appearance.BackColor = Color.Orange;
                            e.Appearance.ForeColor = Color.White;
                            string name = view.GetRowCellDisplayText(e.RowHandle, colUrunAdi);
                            // The Contains check stops the treat prefix being added again each
                            // time the row is redrawn, because this handler runs for every cell
                            // draw.
                            if (!name.Contains(Dil.Ikram)) view.SetRowCellValue(e.RowHandle, colUrunAdi, "(" + Dil.Ikram + ") " + name);
                        }
                    }
                    catch (Exception)
                    {
                        // If a cell value can't be converted, the handler returns and the row
                        // keeps its default look.
                        return;
                    }
                }
            }
        }

        private void btnAra_Click(object sender, EventArgs e)
        {
            frmUrunAra f = new frmUrunAra();
            f.ShowDialog();
        }

        /// <summary>
        /// Works only when the receipt has no lines. It stops the clock, opens the waiting-package
        /// list and closes this form.
        /// </summary>
        private void btnBeklet_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount > 0) return;
            saatDurdur();
            frmPaketBeklet p = new frmPaketBeklet(true,cariId);
            p.Show();
            Close();
        }

        /// <summary>
        /// With lines on the receipt, this opens a package order for the current receipt. With
        /// none, it switches to the package list the same way as btnBeklet_Click, but passes false
        /// as the first argument.
        /// </summary>
        private void btnPaket_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                frmPaketSiparis f = new frmPaketSiparis(0, fisNo, 0, "");
                f.ShowDialog();
            }
            else
            {
                saatDurdur();
                frmPaketBeklet p = new frmPaketBeklet(false, cariId);
                p.Show();
                Close();
            }
        }
        
        private void btnMenu_Click(object sender, EventArgs e)
        {
            MenuYerlestir();
        }

        private void gridView1_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            // Returns early only when all three are true: the grid is empty, no receipt is open
            // and the row handle is 0 or below. A click changes the quantity only when the focused
            // column's caption equals Dil.Miktar.
            if (gridView1.RowCount == 0 && fisNo==0 && e.RowHandle<=0) return;
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            string fc = view.FocusedColumn.Caption;
            if (fc == Dil.Miktar) GridTetikle(GridIslemTipi.MiktarDegistir);
        }

        private void bbtnAyarlar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (Yetki.AyarlaraGiris)
            {
                Loader.Ac("Ayarlar", "Açılıyor...");                
                frmAyarlar a = new frmAyarlar(false);
                a.ShowDialog();
                Loader.Kapat();
                             
            }
            else
            {
                Msj.UyariGoster("Bu işlem yetki gerektirir!");
            }
        }

        /// <summary>
        /// Opens the receipt list after a password check. A password of 9999 opens it right away
        /// with the last argument true. Any other value must match the password of a user from
        /// VT.ListKullanici whose YetkiTipi is 3. The local clock is then checked against the time
        /// from Ftp.TarihOnayla.
        /// </summary>
        public bool SatisFisSifreTetikle(int sifre)
        {
            try
            {
                bool kasiyer = sifre == 9999;
                if (kasiyer)
                {
                    frmListFis lf = new frmListFis(false, cariId, false, true);
                    lf.Show();
                }
                else
                {
                    frKullanici k = VT.ListKullanici(db.con(), 1).Where(u => u.Parola == sifre.ToString() && u.YetkiTipi == 3).FirstOrDefault();
                    if (k == null)
                    {
                        Msj.UyariGoster("Kasiyer şifreniz hatalı!");
                    }
                    else
                    {
                        string tarihSaat = Ftp.TarihOnayla();
                        if (tarihSaat != "")
                        {
                            // ts is the local time minus the remote time, and it must lie between
                            // -5 and 5 hours. For example, a local 14:00 against a remote 08:00
                            // gives 6 and is refused, and a local 08:00 against 14:00 gives -6 and
                            // is also refused. An empty remote time is reported as no internet
                            // connection.
                            TimeSpan ts = DateTime.Now - Convert.ToDateTime(tarihSaat);
                            if (ts.TotalHours > 5)
                            {
                                Msj.UyariGoster("Bilgisayar tarihiniz hatalı!");
                            }
                            else
                            {
                                int saatDiff = -5;
                                if (ts.TotalHours < saatDiff)
                                {
                                    Msj.UyariGoster("Bilgisayar tarihiniz hatalı!");
                                }
                                else
                                {
                                    frmListFis lf = new frmListFis(false, cariId, false, false);
                                    lf.Show();
                                }
                            }
                        }
                        else
                        {
                            Msj.UyariGoster("İnternet bağlantısı sağlanmadı");
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
                return false;
            }
          
           
        }
        /// <summary>
        /// Checks a password the same way as SatisFisSifreTetikle but without the clock check, then
        /// opens the Z report. kasiyer, true only for 9999, is passed on to the report form. Both
        /// branches open the same forms.
        /// </summary>
        public bool RaporSifreTetikle(int sifre)
        {
            try
            {
                bool kasiyer = sifre == 9999;
                if (kasiyer)
                {
                    // With Ayar.ZRaporundaTarihSor the date-picking preview opens, after closing
                    // any copy already open. Otherwise today's report opens directly, from
                    // midnight to Tarih.GunSonu of today.
                    if (Ayar.ZRaporundaTarihSor)
                    {
                        frmMiniZOnizle fm = (frmMiniZOnizle)Application.OpenForms["frmMiniZOnizle"];
                        if (fm != null)
                        {
                            fm.Close();
                        }
                        frmMiniZOnizle okz = new frmMiniZOnizle(kasiyer);
                        okz.ShowDialog();
                    }
                    else
                    {
                        frmZ f = new frmZ(DateTime.Today, Lib.Tarih.GunSonu(DateTime.Today), kasiyer);
                        f.ShowDialog();
                    }
                }
                else
                {
                    frKullanici k = VT.ListKullanici(db.con(), 1).Where(u => u.Parola == sifre.ToString() && u.YetkiTipi == 3).FirstOrDefault();
                    if (k == null)
                    {
                        Msj.UyariGoster("Kasiyer şifreniz hatalı!");
                    }
                    else
                    {
                        if (Ayar.ZRaporundaTarihSor)
                        {
                            frmMiniZOnizle fm = (frmMiniZOnizle)Application.OpenForms["frmMiniZOnizle"];
                            if (fm != null)
                            {
                                fm.Close();
                            }
                            frmMiniZOnizle okz = new frmMiniZOnizle(kasiyer);
                            okz.ShowDialog();
                        }
                        else
                        {
                            frmZ f = new frmZ(DateTime.Today, Lib.Tarih.GunSonu(DateTime.Today), kasiyer);
                            f.ShowDialog();
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {

                Log.Yzdb(db.con(), ex, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Opens the Z report if the user has Yetki.ZRaporu. When Ayar.RaporSifreSor is set, it
        /// only opens the numeric pad in KasiyerSifreZRaporu mode. Otherwise it opens the report
        /// with kasiyer false. The preview is shown modeless here, unlike in RaporSifreTetikle.
        /// </summary>
        private bool ZRapor()
        {
            try
            {
                if (Yetki.ZRaporu)
                {
                    if (Ayar.RaporSifreSor)
                    {
                        frmNumerik fm = (frmNumerik)Application.OpenForms["frmNumerik"];
                        if (fm != null)
                        {
                            fm.Close();
                        }
                        frmNumerik f = new frmNumerik(Numerik.KasiyerSifreZRaporu, 0);
                        f.ShowDialog();
                    }
                    else
                    {
                        if (Ayar.ZRaporundaTarihSor)
                        {
                            frmMiniZOnizle fm = (frmMiniZOnizle)Application.OpenForms["frmMiniZOnizle"];
                            if (fm != null)
                            {
                                fm.Close();
                            }
                            frmMiniZOnizle okz = new frmMiniZOnizle(false);
                            okz.Show();
                        }
                        else
                        {
                            frmZ f = new frmZ(DateTime.Today, Lib.Tarih.GunSonu(DateTime.Today), false);
                            f.ShowDialog();
                        }
                    }
                }
                else
                {
                    Msj.UyariGoster("Bu işlem yetki gerektirir!");
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
                return false;
            }
        }

        private void bbtnZRaporu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ZRapor();
           
        }

       

        private void bbtnRezervasyonlar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            frmListRezervasyon rp = new frmListRezervasyon();
            rp.Show();
        }

        private void bbtnKasa_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the cash form for the SiparisPeşin receipt type at the current time.
            frmKasiyerKasa fk = new frmKasiyerKasa(FisTipiId.SiparisPeşin,true, DateTime.Now, 0);
            fk.ShowDialog();
        }

        private void frmSatis_FormClosing(object sender, FormClosingEventArgs e)
        {
           
        }

        private void bbtnCagriListesi_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // When caller ID is set up, an open caller-ID window is shown again instead of opening
            // a second one.
            if (Ayar.CallerId || Ayar.CallerIdServis)
            {
                frmCallerId fm = (frmCallerId)Application.OpenForms["frmCallerId"];
                if (fm!=null)
                {
                    fm.Show();
                }
                else
                {
                    frmCallerId fc = new frmCallerId();
                    fc.Show();
                }
            }
            else
            {
                Msj.UyariGoster("CallerID cihazı bulunamadı");
            }
        }

        /// <summary>
        /// Only users whose YetkiTipi is below 4 can list sales receipts, and any open list is
        /// closed first. With a customer selected, the list is limited to that customer after a
        /// notice. Otherwise Ayar.RaporSifreSor decides whether the numeric pad asks for the
        /// password first.
        /// </summary>
        private void bbtnSatisFisleri_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (Login.Kullanicim.YetkiTipi < 4)
            {
                frmListFis fif = (frmListFis)Application.OpenForms["frmListFis"];
                if (fif != null) fif.Close();
                if (cariId > 0)
                {
                    frCari c1 = VT.CariBilgi(db.con(), cariId);
                    if (c1 != null)
                    {
                        Msj.BilgiGoster(c1.Ad + " hesabına ait tüm fişler listelenecek!");
                    }
                    frmListFis f = new frmListFis(false, cariId, false,false);
                    f.Show();
                }
                else
                {
                    if (Ayar.RaporSifreSor)
                    {
                        frmNumerik fn = (frmNumerik)Application.OpenForms["frmNumerik"];
                        if (fn != null)
                        {
                            fn.Close();
                        }
                        frmNumerik fm = new frmNumerik(Numerik.SatisFisRaporu, 0);
                        fm.ShowDialog();
                    }
                    else
                    {
                        frmListFis f = new frmListFis(false, cariId,false,false);
                        f.Show();
                    }
                }
            }
            else
            {
                Msj.HataGoster("Kasiyer/Yönetici yetkisi gerekir.");
            }
        }

        private void bbtnMasayaTasi_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Table transfer opens only when a receipt is open and at least one salon of Tip 1
            // exists for this branch. With no such salon, nothing happens and no message is shown.
            if (fisNo>0)
            {
                var args = new { Tip = 1, SubeId = Ayar.SubeId };
                List<frSalon> sl = VT.Salonlar(db.con(), args);
                if (sl.Count>0)
                {
                    frmMasayaTasi fm = new frmMasayaTasi(fisNo);
                    fm.ShowDialog();
                }
            }
            else
            {
                Msj.HataGoster("Aktarılacak ürün bulunamadı!");
            }
          
        }

        /// <summary>
        /// Makes the given customer the active one for this sale and updates the labels, the back
        /// button and the cash button image. A zero id only refreshes the button image for the
        /// current cariId. An id the database can't find resets the sale to walk-in (PERAKENDE). It
        /// returns false on both success and failure.
        /// </summary>
        public bool CariSecTetikle(int _cariId, bool gonder)
        {
            try
            {
                if (_cariId>0)
                {
                    cariId = _cariId;
                    // The balance is taken over the whole history, from Tarih.Ezel() to now. The
                    // label is shown only when the balance isn't zero, for example "1.250,00TL" in
                    // comma-decimal formatting.
                    frCari c = VT.CariBilgiBakiyeli(db.con(),cariId, Tarih.Ezel(),DateTime.Now);
                    if (c!=null)
                    {
                     
                        lblCari.Text = c.Ad;
                        if (c.Bakiye != 0)
                        {
                            lblCariBakiye.Visible = true;
                            lblCariBakiye.Text = c.Bakiye.ToString("n2") + "TL";
                        }
                        btnBack.Text = Dil.Beklet;
                        if (fisNo > 0) {
                            SatisListele(0);
                            // If a receipt is already open, the lines are listed again under the
                            // new customer, and when gonder is true the cash action nakitBas runs
                            // right away.
                            if (gonder) nakitBas();
                        }
                    }
                    else
                    {
                        cariId = 0;
                        lblCari.Text = "PERAKENDE";
                        lblCariBakiye.Visible = false;
                        lblCari.BackColor = Color.Transparent;
                    }
                }
                // The cash button shows the cash image for a walk-in sale and the send image when
                // a customer is selected.
                if (cariId == 0)
                {
                    btnNakit.Image = Properties.Resources.btnNakit;
                    
                }
                else
                {
                    btnNakit.Image = Properties.Resources.btnGonder;
                }
                return false;
            }
            catch (Exception ex)
            {

                Log.Yzdb(db.con(), ex, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
                return false;
            }
        }

        private void bbtnMusteriSec_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            frmCariAra fm = new frmCariAra(false);
            fm.ShowDialog();
        }

        private void btnCariSec_Click(object sender, EventArgs e)
        {
            frmCariAra fm = new frmCariAra(false);
            fm.ShowDialog();
        }

        /// <summary>
        /// Goes back to a walk-in sale and lists the sales again.
        /// </summary>
        private void btnCariTemizle_Click(object sender, EventArgs e)
        {
            cariId = 0;
            lblCari.Text = "PERAKENDE";
            lblCariBakiye.Visible = false;
            SatisListele(0);
        }
        
        private void bbtnUretim_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (Yetki.KullaniciYonetimi)
            {
                frmListGarson g = new frmListGarson();
                g.ShowDialog();
            }
            else
            {
                Msj.UyariGoster("Bu işlem için yetkiniz yok!");
            }
        }

        /// <summary>
        /// Switches to the production barcode screen only when the receipt has no lines. It stops
        /// the clock, closes any open copy of that screen and closes this form.
        /// </summary>
        private void btnUretimEkraninaGec_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount == 0)
            {
                saatDurdur();
                frmUretimBarkod urt = (frmUretimBarkod)Application.OpenForms["frmUretimBarkod"];
                if (urt != null) urt.Close();
                frmUretimBarkod f = new frmUretimBarkod();
                f.Show();
                Close();
            }
        }

        /// <summary>
        /// Builds a 12-character in-store barcode, saves it for the product with DB.BarkodEkle,
        /// puts it in md.Barkod and prints barkodSayisi labels. It returns true only if printing
        /// reports a count above zero. A null model, a wrong length or a failed save returns false.
        /// </summary>
        private bool BasTikla(TepsiBarkodModel md, bool adetli, int urunId, decimal fyt, decimal mk, decimal barkodSayisi, bool raf)
        {
            try
            {
                if (md != null)
                {
                    md.MiktarBirimli = mk.ToString("n3").Replace(",000", "");
                    string bs = Ayar.OzelBarkodBaslangic;
                    // The prefix is Ayar.OzelBarkodBaslangic when it has exactly two characters;
                    // otherwise "88" is used.
                    if (bs.Length != 2)
                    {
                        bs = "88";
                    }
                    string urunNo = "";
                    // The product id is zero-padded to five digits. An id of 42 becomes "00042",
                    // so with the default prefix the code so far is "8800042". An id with six or
                    // more digits leaves urunNo empty, so the length check below fails.
                    int ulen = urunId.ToString().Length;
                    if (ulen == 1) urunNo = "0000" + urunId.ToString();
                    if (ulen == 2) urunNo = "000" + urunId.ToString();
                    if (ulen == 3) urunNo = "00" + urunId.ToString();
                    if (ulen == 4) urunNo = "0" + urunId.ToString();
                    if (ulen == 5) urunNo = urunId.ToString();
                    bs = bs + urunNo;
                    if (adetli)
                    {
                        string miktar = "";
                        // For count items, the quantity has its separators removed and is padded
                        // to five digits. A quantity of 3 becomes "00003", giving "880004200003".
                        // A quantity of 2.5 becomes "25" and then "00025".
                        string val = mk.ToString().Replace(",", "").Replace(".", "");
                        int len = val.Length;
                        if (len == 1) miktar = "0000" + val;
                        if (len == 2) miktar = "000" + val;
                        if (len == 3) miktar = "00" + val;
                        if (len == 4) miktar = "0" + val;
                        if (len == 5) miktar = val;
                        bs = bs + miktar;
                    }
                    else
                    {
                        // For other items, the quantity is taken with three decimals and its
                        // separators removed. In comma-decimal formatting 1.25 becomes "1,250",
                        // then "1250", then "01250". A result longer than five digits makes the
                        // total length wrong.
                        string miktar = mk.ToString("n3").Replace(",", "").Replace(".", "");
                        if (miktar.Length == 4) miktar = "0" + miktar;
                        bs = bs + miktar;
                    }
                    // Only a code of exactly 12 characters is saved and printed; any other length
                    // falls through to return false.
                    if (bs.Length == 12)
                    {
                        bool kayit = DB.BarkodEkle(db.con(), urunId, bs);
                        if (kayit)
                        {
                            md.Barkod = bs;
                            int sonuc = 0;
                            RafEtiketBaski b = new RafEtiketBaski()
                            {
                                Barkod = bs,
                                Fiyat = fyt,
                                UrunAdi = md.UrunAdi
                            };
                            sonuc = Yazdir.OzelBarkod(b, (int)barkodSayisi, raf);
                            return sonuc > 0;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
                return false;
            }
        }

        
    }
}
