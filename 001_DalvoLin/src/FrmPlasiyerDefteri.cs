/*
 * Shows the delivery rows of one day for the plasiyer and servis picked in the bar editors, saves
 * each cell edit back to the database, and issues or clears irsaliye numbers in bulk. On Load, the
 * saved grid layout is restored and the date is set, and then VeriDoldur fills both lookups and
 * picks default values. Cek is the single reload path: each selector change, and each bulk action
 * that changed something, goes through it, and it finishes by refreshing the irsaliye caption
 * through IrsCek. Three bool fields coordinate the events: servisOynama and plasiyerOynama stop
 * code-driven selector changes from reloading, and degistirmeLutfen stops
 * gridView1_CellValueChanged from re-entering itself while it writes its computed cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lib;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraBars;

namespace DalvoLin
{
    public partial class frmPlasiyerDefteri : System.Windows.Forms.Form
    {
        /// <summary>
        /// The date handed to the constructor. It is applied to the date editor only in Load, not
        /// in the constructor.
        /// </summary>
        DateTime trh;
        /// <summary>
        /// Every database call in this form gets its connection through db.con().
        /// </summary>
        dbHelper db = new dbHelper();

        /// <summary>
        /// Layout handlers all use the key "PlasiyerDefteri", so the layout saved on FormClosed is
        /// the one DevexDuzenYukle restores in Load.
        /// </summary>
        public frmPlasiyerDefteri(DateTime _trh)
        {
            InitializeComponent();
            this.mnYerlesimiSifirla.Click += (sender2, e2) => Devex.DevexYerlesimiSifirla(gridView1, "PlasiyerDefteri");
            this.mnYedekle.Click += (sender2, e2) => Devex.DevexYedekle(gridView1);
            this.mnGeriYukle.Click += (sender2, e2) => Devex.DevexGeriYukle(gridView1);
            this.FormClosed += (sender2, e2) => Devex.DevexDuzenKaydet(gridView1, "PlasiyerDefteri");
            trh = _trh;
        }

        /// <summary>
        /// Returns false, after logging, if any lookup or query throws. Callers in this form ignore
        /// the result.
        /// </summary>
        public bool VeriDoldur()
        {
            try
            {
                Devex.RepoCombo(cbbPlasiyer, Lib.DoldurTipi.Plasiyer, "");
                Devex.RepoCombo(cbbServis, Lib.DoldurTipi.Servis, "");

                // The servis defaults to the smallest Id among the active frPlasiyerServis rows.
                int sId = Lib.VT.Min(db.con(), "frPlasiyerServis where Aktif = 1");
                // The flag makes cbbServisMenu_EditValueChanged skip Cek for this assignment. No
                // plasiyer is chosen yet, so a reload would find nothing to load.
                servisOynama = true;
                cbbServisMenu.EditValue = sId;
                servisOynama = false;

                int pSay = Lib.VT.Say(db.con(), "select count(Id) from frKullanici where Aktif = 1 and YetkiTipi = 6");
                // A plasiyer is preselected only when exactly one active user has YetkiTipi 6.
                // With zero or several such users, the grid stays empty until the user picks one.
                if (pSay == 1)
                {
                    plasiyerOynama = true;
                    cbbPlasiyerMenu.EditValue = Lib.VT.Min(db.con(), "frKullanici where Aktif = 1 and YetkiTipi = 6");
                    // Cek is called directly because plasiyerOynama is still true here, so the
                    // editor's change handler skips the reload.
                    Cek();
                    plasiyerOynama = false;
                }

                return true;
            }
            catch (Exception hata)
            {
                Lib.Log.Yzdb(db.con(), hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Resets the stored IrsaliyeSeri and IrsaliyeSira parameters and the matching Ayar values
        /// to "A" and 1. Only the result of the series write is returned.
        /// </summary>
        bool irsParamBas()
        {
            bool irsS = Lib.VT.ParamYaz(db.con(), "IrsaliyeSeri", "A");
            bool irsSr = Lib.VT.ParamYaz(db.con(), "IrsaliyeSira", "1");
            Lib.Ayar.IrsaliyeSeri = "A";
            Lib.Ayar.IrsaliyeSira = 1;
            return irsS;
        }

        /// <summary>
        /// Normalises the current irsaliye series and number, writes them back to Ayar and shows
        /// them on btnBilgiIrsaliye. For example, an empty series and a number of 0 become the
        /// caption "İrsaliye | Seri : A Sıra : 1".
        /// </summary>
        public bool IrsCek()
        {
            try
            {
                string ss = "A";
                ss = Lib.Ayar.IrsaliyeSeri;
                if (ss == "") { ss = "A"; }
                int ss2 = Lib.Ayar.IrsaliyeSira;
                if (ss2 == 0) { ss2 = 1; }
                string irsTxt = string.Format("İrsaliye | Seri : {0} Sıra : {1}", ss, ss2.ToString());
                btnBilgiIrsaliye.Caption = irsTxt;
                Lib.Ayar.IrsaliyeSeri = ss;
                Lib.Ayar.IrsaliyeSira = ss2;
                return true;
            }
            catch (System.Exception hata)
            {
                // On failure, both stored parameters and the Ayar values are reset to "A" and 1,
                // and the method returns false.
                Console.WriteLine(hata.Message.ToString());
                bool ssOkuma = Lib.VT.ParamYaz(db.con(), "IrsaliyeSeri", "A");
                bool ss2Okuma = Lib.VT.ParamYaz(db.con(), "IrsaliyeSira", "1");
                Lib.Ayar.IrsaliyeSeri = "A";
                Lib.Ayar.IrsaliyeSira = 1;
                return false;
            }
        }

        /// <summary>
        /// Loads only when the plasiyer, servis and date are all set. Otherwise it returns false
        /// and leaves the current grid contents in place.
        /// </summary>
        public bool Cek()
        {
            try
            {
                List<Lib.frSevkiyat> liste = new List<Lib.frSevkiyat>();
                if (cbbPlasiyerMenu.EditValue != null)
                {
                    if (cbbServisMenu.EditValue != null)
                    {
                        if (dtpTarihMenu.EditValue != null)
                        {
                            // The casts unbox EditValue, so the lookups must hold int values. The
                            // query always starts from the start of the selected day.
                            liste = Lib.VT.ListSevkiyat(db.con(), Lib.Tarih.GunBasi(Convert.ToDateTime(dtpTarihMenu.EditValue)), (int)cbbPlasiyerMenu.EditValue, (int)cbbServisMenu.EditValue, true, Lib.Ayar.SubeId);
                            // The list is bound straight to the grid, replacing the designer's
                            // BindingSource. Later reads therefore go through gridView1 cells, not
                            // the binding source.
                            gridControl1.DataSource = liste;
                            // A successful load returns the result of IrsCek, so a failed caption
                            // refresh also makes Cek return false.
                            return IrsCek();
                        }
                    }
                }
                return false;
            }
            catch (System.Exception hata)
            {
                Lib.Log.Yzdb(db.con(), hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        private void frmPlasiyerDefteri_Load(object sender, EventArgs e)
        {
            bool _DevexDuzenYukle = Devex.DevexDuzenYukle(gridView1, "PlasiyerDefteri");
            // If assigning the date raises dtpTarihMenu_EditValueChanged, Cek finds no plasiyer
            // yet and loads nothing. The real load comes from VeriDoldur.
            dtpTarihMenu.EditValue = trh;
            Devex.TarihMenuAyar(dtpTarih);
                       
            VeriDoldur();
        }


        private void cbbPlasiyerMenu_EditValueChanged(object sender, EventArgs e)
        {
            // Only a change made by the user reloads the grid, with the loader shown around the
            // query.
            if (!plasiyerOynama)
            {
                Loader.Ac();
                Cek();
                Loader.Kapat();
                plasiyerOynama = false;
            }
        }

        /// <summary>
        /// Set by VeriDoldur while it assigns the default servis, so the change handler does not
        /// reload.
        /// </summary>
        bool servisOynama = false;
        private void cbbServisMenu_EditValueChanged(object sender, EventArgs e)
        {
            if (!servisOynama)
            {
                Loader.Ac();
                Cek();
                Loader.Kapat();
                servisOynama = false;
            }
        }

        /// <summary>
        /// Set by VeriDoldur while it assigns the single plasiyer, so the change handler does not
        /// reload.
        /// </summary>
        bool plasiyerOynama = false;

        /// <summary>
        /// Set to true before the computed cells are written, because each SetRowCellValue raises
        /// this handler again. It is cleared only after the save returns a positive id.
        /// </summary>
        bool degistirmeLutfen = false;
        /// <summary>
        /// On each user edit, the handler rereads the whole row, recomputes the iade, sale and KDV
        /// amounts, saves the edited fields to the stored frSevkiyat record, and then refreshes the
        /// cari balance on every row of that cari.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (!degistirmeLutfen)
            {
                if (gridView1.RowCount == 0) return;

                try
                {
                    int id = Convert.ToInt32(gridView1.GetRowCellValue(e.RowHandle, colId));
                    int cariId = Convert.ToInt32(gridView1.GetRowCellValue(e.RowHandle, colCariId));
                    decimal bakiye = Convert.ToDecimal(gridView1.GetRowCellValue(e.RowHandle, colBakiye));
                    decimal fiyat = Convert.ToDecimal(gridView1.GetRowCellValue(e.RowHandle, colFiyat));
                    decimal miktar = Convert.ToDecimal(gridView1.GetRowCellValue(e.RowHandle, colMiktar));
                    decimal iade = Convert.ToDecimal(gridView1.GetRowCellValue(e.RowHandle, colIade));
                    decimal tahsilat = Convert.ToDecimal(gridView1.GetRowCellValue(e.RowHandle, colTahsilat));
                    string irsaliyeSeri = Convert.ToString(gridView1.GetRowCellValue(e.RowHandle, colIrsaliyeSeri));
                    string irsaliyeSira = Convert.ToString(gridView1.GetRowCellValue(e.RowHandle, colIrsaliyeSira));
                    bool kdvDurumu = Convert.ToBoolean(gridView1.GetRowCellValue(e.RowHandle, colKdvDurumu));
                    int kdvOran = Convert.ToInt32(gridView1.GetRowCellValue(e.RowHandle, colKdvOran));

                    // Negative values and an IrsaliyeSeri longer than 2 characters end the handler
                    // without saving. The cell keeps the typed value, but nothing is recomputed or
                    // stored.
                    if (miktar < 0) { return; }
                    if (fiyat < 0) { return; }
                    if (iade < 0) { return; }
                    if (tahsilat < 0) { return; }
                    if (irsaliyeSeri.Length > 2) { return; }

                    // kdvBolunen is 1 + rate/100. For example, KdvOran 18 gives 1.18.
                    decimal kdvOranInt = Convert.ToDecimal(kdvOran);
                    decimal kdvBirInt = 1;
                    decimal kdvBolunen = kdvBirInt + (kdvOranInt / 100);

                    // Worked example with iade 2, fiyat 59 and KDV 18: tutar is 118 and kdvTutar
                    // is 100. When KdvDurumu is true, the price already includes KDV and tutar
                    // stays 118. When it is false, kdvTutar becomes the original 118 and tutar
                    // becomes 118 × 1.18 = 139.24.
                    decimal tutar = iade * fiyat;
                    decimal kdvTutar = tutar / kdvBolunen;
                    kdvTutar = Math.Round(kdvTutar, 5);
                    if (!kdvDurumu)
                    {
                        kdvTutar = kdvTutar + (tutar - kdvTutar);
                        tutar = tutar * kdvBolunen;
                    }
                    decimal tutarRound = Math.Round(tutar, 2);

                    // The same calculation is applied to the sold quantity. After the branch,
                    // kdvTutar2 holds the amount without KDV, and tutar2 holds the amount with
                    // KDV.
                    decimal tutar2 = miktar * fiyat;
                    decimal kdvTutar2 = tutar2 / kdvBolunen;
                    kdvTutar2 = Math.Round(kdvTutar2, 5);
                    if (!kdvDurumu)
                    {
                        kdvTutar2 = kdvTutar2 + (tutar2 - kdvTutar2);
                        tutar2 = tutar2 * kdvBolunen;
                    }
                    decimal tutarRound2 = Math.Round(tutar2, 2);

                    // The three cells below are written while the flag is set, so their change
                    // events fall through the guard.
                    degistirmeLutfen = true;
                    gridView1.SetRowCellValue(e.RowHandle, colIadeTutari, tutarRound);
                    // SatisTutari is the rounded sale minus the rounded iade. For example, Miktar
                    // 10 with the figures above gives 590 − 118 = 472 when KdvDurumu is true.
                    gridView1.SetRowCellValue(e.RowHandle, colSatisTutari, tutarRound2 - tutarRound);
                    // KdvTutari is taken from the sale side only: 590 − 500 = 90 in the example
                    // above, with iade not deducted.
                    gridView1.SetRowCellValue(e.RowHandle, colKdvTutari, Math.Round(tutar2 - kdvTutar2, 2));

                    // The stored record is reloaded by Id, and only the user-editable fields are
                    // copied onto it. All other columns keep their database values, not the grid
                    // values.
                    Lib.frSevkiyat sev = Lib.VT.SevkiyatBilgi(db.con(), id);
                    if (sev != null)
                    {
                        sev.Fiyat = fiyat;
                        sev.Miktar = miktar;
                        sev.Iade = iade;
                        sev.Tahsilat = tahsilat;
                        sev.IrsaliyeSeri = irsaliyeSeri;
                        sev.IrsaliyeSira = irsaliyeSira;
                        // A positive id returned by EkleSevkiyat is taken as a successful save.
                        int hid = Lib.DB.EkleSevkiyat(db.con(), sev);

                        if (hid > 0)
                        {
                            // The balance covers everything from Ezel to the end of today,
                            // whatever date is selected. It is written to every visible row with
                            // the same CariId, because colBakiye merges across those rows.
                            decimal cBakiye = Lib.VT.CariBilgiBakiyeli(db.con(), cariId, Lib.Tarih.Ezel(), Lib.Tarih.GunSonu(DateTime.Today)).Bakiye;
                            for (int i = 0; i < gridView1.RowCount; i++)
                            {
                                int _cariId = Convert.ToInt32(gridView1.GetRowCellValue(i, colCariId));
                                if (_cariId == cariId)
                                {
                                    gridView1.SetRowCellValue(i, colBakiye, Math.Round(cBakiye, 2));
                                }
                            }

                            degistirmeLutfen = false;
                        }
                    }
                }
                catch (System.Exception hata)
                {
                    Lib.Log.Yzdb(db.con(), hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                    // Any conversion or database error is logged and also shown to the user.
                    Msj.HataGoster("Bir hata oluştu : " + Environment.NewLine + hata.Message.ToString(), hata);
                }
            }
        }

        /// <summary>
        /// A date change always reloads. Unlike the selectors, it has no suppression flag.
        /// </summary>
        private void dtpTarihMenu_EditValueChanged(object sender, EventArgs e)
        {
            Loader.Ac();
            Cek();
            Loader.Kapat();
        }

        private void gridControl1_DoubleClick(object sender, EventArgs e)
        {
            // Opens frmCari modally for the cari of the focused row.
            if (gridView1.RowCount == 0) return;

            int cId = Convert.ToInt32(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colCariId));
            string cAd = Convert.ToString(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colCari));
            frmCari fCari = new frmCari(cId, cAd, 4, false, false);
            fCari.ShowDialog();
        }

        private void bbtnGunOzeti_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This local trh hides the field and is taken from the editor, so the summary uses the
            // date currently shown.
            DateTime trh = Convert.ToDateTime(dtpTarihMenu.EditValue);
            frmHesapBagla hbagla = new frmHesapBagla(trh);
            hbagla.ShowDialog();
        }

        private void btnBilgiIrsaliye_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmIrsaliye frm = new frmIrsaliye();
            frm.ShowDialog();
        }

        /// <summary>
        /// Returns a message for MesajKutusu rather than throwing. miktarli keeps rows with Miktar
        /// &gt; 0 (true) or Miktar == 0 (false). cari narrows the rows to the focused row's CariId,
        /// and urun narrows them to the focused row itself, by Id. For example, (false, true,
        /// false) prints only the zero-quantity rows of the focused cari.
        /// </summary>
        public string TopluIrsKes(bool miktarli, bool cari, bool urun)
        {
            string donen;
            // The check for a configured printer comes before the empty-grid check, so a missing
            // printer is reported even when the grid has no rows.
            if (Lib.Ayar.FaturaYazici.Length < 1) donen = "Yazıcı tanımlanmamış!";
            else if (gridView1.RowCount == 0) { donen = "Hiç kayıt yok!"; }
            else
            {
                try
                {
                    // The focused row's ids are read before filtering, even when neither cari nor
                    // urun is set.
                    int cid = Convert.ToInt32(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colCariId));
                    int sevkId = Convert.ToInt32(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colId));
                    DateTime trh = Convert.ToDateTime(dtpTarihMenu.EditValue);
                    List<Lib.frSevkiyat> liste = Lib.VT.ListSevkiyatForIrsaliye(db.con(), Lib.Tarih.GunBasi(trh), (int)cbbPlasiyerMenu.EditValue, (int)cbbServisMenu.EditValue).Where(u => miktarli ? u.Miktar > 0 : u.Miktar == 0).ToList();
                    if (cari) liste = liste.Where(u => u.CariId == cid).ToList();
                    if (urun) liste = liste.Where(u => u.Id == sevkId).ToList();
                    if (liste.Count == 0)
                    {
                        donen = "Kesilecek kayıt bulunamadı!";
                        return donen;
                    }

                    // Yazdir.Irsaliye returns how many irsaliye were printed. The grid is reloaded
                    // only when that number is positive, so newly assigned numbers appear at once.
                    int x = Yazdir.Irsaliye(miktarli, liste, Lib.Tarih.GunBasi(trh));
                    if (x > 0)
                    {
                        Cek();
                        donen = x.ToString() + " irsaliye kesildi.";
                        return donen;
                    }
                    donen = "Kesilecek kayıt bulunamadı!";
                }
                catch (Exception hata)
                {
                    Lib.Log.Yzdb(db.con(), hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                    donen = "Bir hata oluştu.";
                }
            }
            return donen;
        }
        /// <summary>
        /// The bar buttons print every row of the day, in the Miktar &gt; 0 or Miktar == 0 group,
        /// with no cari or row filter.
        /// </summary>
        private void btnIrsaliye_ItemClick(object sender, ItemClickEventArgs e)
        {
            MesajKutusu.Goster(TopluIrsKes(true, false, false));
        }

        private void btnMiktarsizIrsaliye_ItemClick(object sender, ItemClickEventArgs e)
        {
            MesajKutusu.Goster(TopluIrsKes(false, false, false));
        }

        /// <summary>
        /// Clears irsaliye numbers on the day's rows that have any irsaliye number. Rows that also
        /// carry a fatura number are counted but left untouched. For example, 5 numbered rows of
        /// which 2 are invoiced give "3 hareketin irsaliyesi silindi, 2 hareketin faturası
        /// bulunduğu için silinemez!".
        /// </summary>
        string IrsaliyeTemizle()
        {
            List<Lib.frSevkiyat> liste;
            int ttemizlenen, tFatKayit;
            string donen;
            try
            {
                // Unlike Cek, this query passes false as the fourth argument. A row counts as
                // numbered when either the series or the number is non-empty.
                liste = Lib.VT.ListSevkiyat(db.con(), Lib.Tarih.GunBasi(Convert.ToDateTime(dtpTarihMenu.EditValue)), (int)cbbPlasiyerMenu.EditValue, (int)cbbServisMenu.EditValue, false, Lib.Ayar.SubeId).Where(u => u.IrsaliyeSeri != "" || u.IrsaliyeSira != "").ToList();
                if (liste.Count == 0)
                {
                    donen = "Silinecek kayıt bulunamadı!";
                    return donen;
                }
                ttemizlenen = 0;
                tFatKayit = 0;
                foreach (var item in liste)
                {
                    if (item.FaturaSeri != "" || item.FaturaSira != "")
                    {
                        tFatKayit = tFatKayit + 1;
                    }
                    else
                    {
                        // Each row is cleared by its own update keyed on the integer Id. A failed
                        // update is not counted, and processing continues with the next row.
                        bool sQ = Lib.VT.Exec(db.con(), String.Format("update frSevkiyat set IrsaliyeSeri = '', IrsaliyeSira = '' where Id = {0}", item.Id));
                        if (sQ) ttemizlenen = ttemizlenen + 1;
                    }
                }
                // The grid is reloaded only when at least one row actually changed.
                if (ttemizlenen > 0) Cek();

                if (ttemizlenen > 0 && tFatKayit > 0)
                {
                    donen = ttemizlenen + " hareketin irsaliyesi silindi, " + tFatKayit + " hareketin faturası bulunduğu için silinemez!";
                    return donen;
                }
                if (ttemizlenen == 0 && tFatKayit > 0)
                {
                    donen = tFatKayit + " hareketin faturası olduğu için silinemedi!";
                    return donen;
                }
                if (tFatKayit == 0 && ttemizlenen > 0)
                {
                    donen = ttemizlenen + " hareketin irsaliyesi silindi!";
                    return donen;
                }
                // Reached when nothing was cleared and no invoiced row was found, for example when
                // every update returned false.
                donen = "Silinecek kayıt bulunamadı!";
            }
            catch (Exception hata)
            {
                Lib.Log.Yzdb(db.con(), hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                donen = "Bir hata oluştu";
            }
            return donen;
        }

        private void smiIrsaliyeleriSil_Click(object sender, EventArgs e)
        {
            // On an empty grid, no message is shown at all.
            if (gridView1.RowCount == 0) return;
            MesajKutusu.Goster(IrsaliyeTemizle());
        }

        /// <summary>
        /// The context-menu items map to TopluIrsKes flags: the Miktarli items pass true and the
        /// Miktarsiz items pass false, and SeciliCari and SeciliUrun select the cari or single-row
        /// filter.
        /// </summary>
        private void smiMiktarliTumu_Click(object sender, EventArgs e)
        {
            MesajKutusu.Goster(TopluIrsKes(true, false, false));
        }

        private void smiMiktarsizTumu_Click(object sender, EventArgs e)
        {
            MesajKutusu.Goster(TopluIrsKes(false, false, false));
        }

        private void smiMiktarliSeciliCari_Click(object sender, EventArgs e)
        {
            MesajKutusu.Goster(TopluIrsKes(true, true, false));
        }

        private void smiMiktarliSeciliUrun_Click(object sender, EventArgs e)
        {
            MesajKutusu.Goster(TopluIrsKes(true, false, true));
        }

        private void smiMiktarsizSeciliCari_Click(object sender, EventArgs e)
        {
            MesajKutusu.Goster(TopluIrsKes(false, true, false));
        }

        private void smiMiktarsizSeciliUrun_Click(object sender, EventArgs e)
        {
            MesajKutusu.Goster(TopluIrsKes(false, false, true));
        }

        private void btnTopluFatura_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Delegates to the main form, found by its name in OpenForms. If that form is not
            // open, nothing happens.
            frmBackMain aMain = (frmBackMain)Application.OpenForms["frmBackMain"];
            if (aMain != null) aMain.SevkiyatFaturasi();
        }

        private void btnKasa_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmBackMain aMain = (frmBackMain)Application.OpenForms["frmBackMain"];
            if (aMain != null) aMain.Kasa();
        }

        /// <summary>
        /// Blocks edits to colMiktar, colIade and colSiraNo on any row that already has an irsaliye
        /// or fatura number. Setting Valid to false raises gridView1_InvalidValueException.
        /// </summary>
        private void gridView1_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            ColumnView view = sender as ColumnView;
            // When the edit form is used, the column comes from its event args. For in-place
            // editing, it falls back to the focused column.
            GridColumn column = (e as EditFormValidateEditorEventArgs)?.Column ?? view.FocusedColumn;

            // The match is on column Name strings, so renaming these columns would silently remove
            // the guard.
            if (column.Name == "colMiktar" || column.Name == "colIade" || column.Name == "colSiraNo")
            {
                string irsaliyeSeri = "";
                string irsaliyeSira = "";
                string faturaSeri = "";
                string faturaSira = "";

                if (gridView1.GetFocusedRowCellValue(colIrsaliyeSeri) != null)
                {
                    irsaliyeSeri = gridView1.GetFocusedRowCellValue(colIrsaliyeSeri).ToString();
                }
                if (gridView1.GetFocusedRowCellValue(colIrsaliyeSira) != null)
                {
                    irsaliyeSira = gridView1.GetFocusedRowCellValue(colIrsaliyeSira).ToString();
                }
                if (gridView1.GetFocusedRowCellValue(colFaturaSeri) != null)
                {
                    faturaSeri = gridView1.GetFocusedRowCellValue(colFaturaSeri).ToString();
                }
                if (gridView1.GetFocusedRowCellValue(colFaturaSira) != null)
                {
                    faturaSira = gridView1.GetFocusedRowCellValue(colFaturaSira).ToString();
                }
                if (irsaliyeSeri != "" || irsaliyeSira != "" || faturaSeri != "" || faturaSira != "")
                {
                    e.Valid = false;
                }
            }
        }

        private void gridView1_InvalidValueException(object sender, InvalidValueExceptionEventArgs e)
        {
            ColumnView view = sender as ColumnView;
            if (view == null) return;

            // Shows the "Evrak numarası olan hareket değiştirilemez!" message. Hiding the editor
            // then drops the rejected value, so the cell keeps its old one.
            e.ExceptionMode = ExceptionMode.DisplayError;
            e.WindowCaption = "Dikkat!";
            e.ErrorText = "Evrak numarası olan hareket değiştirilemez!";
            view.HideEditor();
        }

        /// <summary>
        /// Opens the servis defteri non-modally for the selected plasiyer, and only when its id is
        /// positive. The date passed is the start of the day after the selected date: the 10th
        /// gives the 11th at 00:00. Every path returns false.
        /// </summary>
        bool cekServisDefteri(bool yatay)
        {
            try
            {
                DateTime tarih = Lib.Tarih.GunBasi(Convert.ToDateTime(dtpTarihMenu.EditValue)).AddDays(1);
                if (cbbPlasiyerMenu.EditValue != null)
                {
                    int plsId = (int)cbbPlasiyerMenu.EditValue;
                    if (plsId > 0)
                    {
                        if (!yatay)
                        {
                            frmServisDefteri frmServis = new frmServisDefteri(tarih, plsId);
                            frmServis.Show();
                        }
                        else
                        {
                            frmServisDefteriYatay frmPlssDfters = new frmServisDefteriYatay(tarih, plsId);
                            frmPlssDfters.Show();
                        }
                    }
                }
                return false;
            }
            catch (System.Exception hata)
            {
                Lib.Log.Yzdb(db.con(), hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        private void bbtnServisDefteri_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The horizontal variant opens only when MerkezSqlSunucu equals "YTY". Any other value
            // opens frmServisDefteri.
            cekServisDefteri(Lib.Ayar.MerkezSqlSunucu == "YTY");
        }
    }
}
