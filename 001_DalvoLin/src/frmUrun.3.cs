/*
 * Handles barcode printing, barcode, nutrient and option grid edits, keyboard shortcuts and
 * disposal for the product form. The print button picks a print method from the configured barcode
 * type. The print methods shown here read the current product from the database, fill a
 * TepsiBarkodModel with today as the production date and today plus the shelf life as the expiry
 * date, and open frmBarkodMiktarSor without waiting for it. Most handlers act only when the shared
 * urunId is positive. Grid edits and delete buttons write to the database through db.con(), then
 * remove the grid row or reload the list.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Lib;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalvoLin.Classes;
using Lib;

namespace DalvoLin
{
    public partial class frmUrun : Form
    {
        /// <summary>
        /// Compares Ayar.BarkodTipi with five fixed strings, exactly and case-sensitively, and runs
        /// the print method for the one that matches. Any other value, including "mini" or empty,
        /// prints nothing. The result each print method returns is discarded.
        /// </summary>
        private void bbtnBarkodBas_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (Ayar.BarkodTipi != "")
            {
                if (Ayar.BarkodTipi == "Standart")
                {
                    standartBarkodBas();
                }

                if (Ayar.BarkodTipi == "Mini")
                {
                    miniBarkodBas();
                }

                if (Ayar.BarkodTipi == "8x5")
                {
                    sekizxbesBarkodBas();
                }

                if (Ayar.BarkodTipi == "Özel")
                {
                    ozelBarkodBas();
                }

                if (Ayar.BarkodTipi == "Üretim")
                {
                    uretimBarkodBas();
                }
            }
        }

        private void rpSilBarkod_Click(object sender, EventArgs e)
        {
            // Checking for an empty grid first means no focused row is read when there is none.
            if (gridView4.RowCount == 0) return;
            if (urunId > 0)
            {
                // Convert.ToInt32 turns a null id cell into 0, which the next check skips.
                int barkodId = Convert.ToInt32(gridView4.GetFocusedRowCellValue(colIdBarkod));
                if (barkodId > 0)
                {
                    bool sor = Msj.Soru("Seçili barkodu silmek istediğinizden emin misiniz?");
                    if (sor)
                    {
                        bool bariz = Sil.Barkod(db.con(), barkodId, urunId);
                        if (bariz)
                        {
                            // The grid row is removed only when Sil.Barkod reports success, so the
                            // grid keeps matching the database without a reload.
                            gridView4.DeleteRow(gridView4.FocusedRowHandle);
                        }
                    }
                }
            }
        }

        private void gridView4_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (gridView4.RowCount == 0) return;
            if (urunId > 0)
            {
                // The id and barcode come from the focused row, not from e.RowHandle, so this
                // assumes the edited cell is in the focused row.
                int barkodId = (int)gridView4.GetFocusedRowCellValue(colIdBarkod);
                string barkod = Convert.ToString(gridView4.GetFocusedRowCellValue(colBarkod));

                frBarkod fr = new frBarkod
                {
                    Id = barkodId,
                    Barkod = barkod,
                    UrunId = urunId
                };
                // Saves the edited barcode under the row's id for this product; the returned value
                // is not checked.
                int sonuc = DB.EkleBarkod(db.con(), fr);
            }
        }

        /// <summary>
        /// Mini differs from the other print methods by also loading the product's unit through
        /// BirimId and passing that unit's name and id to the quantity form. If the product or unit
        /// lookup returns null, no form opens and the method still returns true.
        /// </summary>
        bool miniBarkodBas()
        {
            try
            {
                if (urunId > 0)
                {
                    frUrun f_select = VT.UrunBilgi(db.con(), urunId);
                    if (f_select != null)
                    {
                        frBirim bm = VT.BirimBilgi(db.con(), f_select.BirimId);
                        if (bm != null)
                        {
                            TepsiBarkodModel tbm = new TepsiBarkodModel();
                            tbm.UretimTarihi = DateTime.Today;
                            tbm.Birim = bm.Birim;
                            tbm.UrunAdi = f_select.UrunAdi;
                            DateTime thesedate = DateTime.Today;                            
                            // DateTime.Today has no time part, so with RafOmru 7 the expiry date
                            // is midnight seven days from today.
                            thesedate = thesedate.AddDays(f_select.RafOmru);
                            tbm.SonKullanimTarihi = thesedate;
                            // The flag is the inverse of Tartim, so a product marked as weighed
                            // passes false.
                            bool tartDurum = !f_select.Tartim;
                            frmBarkodMiktarSor frm = new frmBarkodMiktarSor(bm.Birim, tbm, tartDurum, f_select.Id, bm.Id, f_select.TezgahFiyat,  BarkodTipi.Mini);
                            // Show returns at once, so true here means only that the form was
                            // opened, not that a label was printed.
                            frm.Show();

                        }
                    }
                }
                else
                {
                    // Without a saved product id, the method calls KaydetBas(true) instead of
                    // printing.
                    KaydetBas(true);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged with this class and method name, and the method returns
                // false.
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Same flow as the mini print but without a unit lookup: the unit text is empty, the unit
        /// id is 0 and the type is SekizXBes.
        /// </summary>
        bool sekizxbesBarkodBas()
        {
            try
            {
                if (urunId > 0)
                {
                    frUrun f_select = VT.UrunBilgi(db.con(), urunId);
                    if (f_select != null)
                    {
                        TepsiBarkodModel tbm = new TepsiBarkodModel();
                        tbm.UretimTarihi = DateTime.Today;
                        tbm.Birim = "";
                        tbm.UrunAdi = f_select.UrunAdi;
                        DateTime thesedate = DateTime.Today;                        
                        thesedate = thesedate.AddDays(f_select.RafOmru);
                        tbm.SonKullanimTarihi = thesedate;
                        bool tartDurum = !f_select.Tartim;
                        frmBarkodMiktarSor frm = new frmBarkodMiktarSor("", tbm, tartDurum, f_select.Id, 0, f_select.TezgahFiyat, BarkodTipi.SekizXBes);
                        frm.Show();
                    }
                }
                else
                {
                    KaydetBas(true);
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
        /// Identical to the 8x5 print except that it passes BarkodTipi.Ozel.
        /// </summary>
        bool ozelBarkodBas()
        {
            try
            {
                if (urunId > 0)
                {
                    frUrun f_select = VT.UrunBilgi(db.con(), urunId);
                    if (f_select != null)
                    {
                        TepsiBarkodModel tbm = new TepsiBarkodModel();
                        tbm.UretimTarihi = DateTime.Today;
                        tbm.Birim = "";
                        tbm.UrunAdi = f_select.UrunAdi;
                        DateTime thesedate = DateTime.Today;                        
                        thesedate = thesedate.AddDays(f_select.RafOmru);
                        tbm.SonKullanimTarihi = thesedate;
                        bool tartDurum = !f_select.Tartim;
                        frmBarkodMiktarSor frm = new frmBarkodMiktarSor("", tbm, tartDurum, f_select.Id, 0, f_select.TezgahFiyat,BarkodTipi.Ozel);
                        frm.Show();
                    }
                }
                else
                {
                    KaydetBas(true);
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
        /// Unlike the other print methods, this one derives the weighing flag from the product's
        /// unit text and also fills the unit and the storage condition.
        /// </summary>
        bool uretimBarkodBas()
        {
            try
            {
                if (urunId > 0)
                {
                    frUrun f_select = VT.UrunBilgi(db.con(), urunId);
                    if (f_select != null)
                    {
                        TepsiBarkodModel tbm = new TepsiBarkodModel();
                        tbm.UretimTarihi = DateTime.Today;
                        tbm.Birim = "";
                        tbm.UrunAdi = f_select.UrunAdi;
                        DateTime thesedate = DateTime.Today;
                        thesedate = thesedate.AddDays(f_select.RafOmru);
                        tbm.SonKullanimTarihi = thesedate;
                        // StartsWith is case-sensitive, so a unit of "Kg" or "Kg/Adet" gives false
                        // and "kg" gives true. A null Birim throws here, and the catch logs it and
                        // returns false.
                        bool tartDurum = !f_select.Birim.StartsWith("Kg");
                        // Replaces the empty unit set a few lines earlier with the product's own
                        // unit text.
                        tbm.Birim = f_select.Birim;
                        tbm.SaklamaKosulu = f_select.SaklamaDerecesi;
                        frmBarkodMiktarSor frm = new frmBarkodMiktarSor("", tbm, tartDurum, f_select.Id, 0, f_select.TezgahFiyat, BarkodTipi.Uretim);
                        frm.Show();
                    }
                }
                else
                {
                    KaydetBas(true);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        private void bbtnMiniBarkod_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            miniBarkodBas();
        }

        /// <summary>
        /// Enter saves with false, Escape closes the form and Delete calls silTikla. The checks are
        /// independent ifs, but a key event has one KeyCode, so at most one runs.
        /// </summary>
        private void frmUrun_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                KaydetBas(false);
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }

            if (e.KeyCode == Keys.Delete)
            {
                silTikla();
            }
        }

        private void btnBesinOgeEkle_Click(object sender, EventArgs e)
        {
            if (urunId > 0)
            {
                // Opens the nutrient editor modally for this product; the nutrient grid is not
                // reloaded here.
                frmBesinOgesiEkle frm = new frmBesinOgesiEkle(urunId);
                frm.ShowDialog();
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void rpSilBesinOge_Click(object sender, EventArgs e)
        {
            if (gridView5.RowCount == 0) return;
            if (urunId > 0)
            {
                // A direct cast, so the id cell must hold a boxed int.
                int frBesinOgeId = (int)gridView5.GetFocusedRowCellValue(colIdBesinOge);
                // Msj.Sor returns a DialogResult, unlike Msj.Soru in the barcode delete, which
                // returns a bool.
                DialogResult dr = Msj.Sor("Besin öğesini silmek istediğinizden emin misiniz?");
                if (dr == DialogResult.Yes)
                {
                    bool s = DB.SilEntity(db.con(), "frBesinOgeTablosu", frBesinOgeId);
                    // Reloads the nutrient list whatever SilEntity returned, so the grid shows
                    // what is actually in the table.
                    besinOgeCek(urunId);
                }
            }
        }

        private void tabNavigationPage1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (gridView1.RowCount == 0) return;
            if (urunId > 0)
            {
                int ilaveId = (int)gridView1.GetFocusedRowCellValue(colId);
                // Opens the add-on editor for the focused row's id and waits for it to close.
                frmIlaveEkle frm = new frmIlaveEkle(urunId, ilaveId);
                frm.ShowDialog();
            }
        }

        private void gvOpsiyon_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (gvOpsiyon.RowCount == 0) return;
            if (urunId > 0)
            {
                int opsiyonId = (int)gvOpsiyon.GetFocusedRowCellValue(colIdOpsiyon);
                // The price and name come from the edited row (e.RowHandle), while the id and
                // order number come from the focused row. A null price becomes 0, and a null name
                // throws on ToString.
                decimal fiyat = Convert.ToDecimal(gvOpsiyon.GetRowCellValue(e.RowHandle, colFiyatOpsiyon));
                string ad = gvOpsiyon.GetRowCellValue(e.RowHandle, colOpsiyonAdi).ToString();
                int siraNo = (int)gvOpsiyon.GetFocusedRowCellValue(colSiraNoOpsiyon);
                // Loads the stored option first, so the fields not overwritten below keep their
                // saved values. If it is not found, nothing is saved.
                frOpsiyon fr = Bilgi.Opsiyon(db.con(), opsiyonId);
                if (fr != null)
                {
                    fr.OpsiyonAdi = ad;
                    fr.SiraNo = siraNo;
                    fr.Fiyat = fiyat;
                    fr.UrunId = urunId;
                    int sonuc = Ekle.Opsiyon(db.con(), fr);
                }
            }
        }

        private void btnOpsiyonEkle_Click(object sender, EventArgs e)
        {
            if (urunId > 0)
            {
                frmOpsiyonEkle frm = new frmOpsiyonEkle(urunId);
                frm.ShowDialog();
            }
        }

        private void txtUrunAdi_TextChanged(object sender, EventArgs e)
        {
            // ToUpper uses the current culture, so under Turkish culture "i" becomes "İ".
            txtUrunAdi.Text = txtUrunAdi.Text.ToUpper();
            // Replacing Text moves the caret, so it is put back at the end to let typing continue.
            txtUrunAdi.SelectionStart = txtUrunAdi.Text.Length;
            txtUrunAdi.SelectionLength = 0;
        }

        private void rpSilOpsiyon_Click(object sender, EventArgs e)
        {
            if (gvOpsiyon.RowCount == 0) return;
            if (urunId > 0)
            {
                int opsiyonId = Convert.ToInt32(gvOpsiyon.GetFocusedRowCellValue(colIdOpsiyon));
                if (opsiyonId > 0)
                {
                    // The id is an int, so the interpolated SQL text holds only a number; the
                    // option list is reloaded afterwards.
                    VT.Exec(db.con(), $"delete from frOpsiyon where Id = {opsiyonId}");
                    OpsiyonlarGetir(urunId);
                }
            }
        }

        /// <summary>
        /// Disposes the designer's components container before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
