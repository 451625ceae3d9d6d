/*
 * Shows purchase invoices for a date range in the upper grid and the lines of the focused invoice
 * in the lower one. The lower grid is refreshed after each listing and after each click on the
 * upper grid. Choosing passes the focused invoice's id and the focused line's quantity to an open
 * invoice form, then closes. Double-clicking a line does the same as the choose button.
 */
using Lib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// Picks the purchase invoice a sales line comes from (e-invoice with SatistaMustahsilSor).
    /// The invoice and the quantity of the chosen line go back through
    /// frmFaturaIrsaliye.FaturaSecTetikle.
    /// </summary>
    public partial class frmFaturaSec : Form
    {
        dbHelper db = new dbHelper();
        /// <summary>
        /// Holds the last listing bound to the upper grid, newest first.
        /// </summary>
        List<FaturaListeModel> faturalar = new List<FaturaListeModel>();

        public frmFaturaSec()
        {
            InitializeComponent();
        }

        private void frmFaturaSec_Load(object sender, EventArgs e)
        {
            // The first listing covers one month back up to today.
            dtpBas.EditValue = DateTime.Today.AddMonths(-1);
            dtpBit.EditValue = DateTime.Today;
            Listele();
        }

        bool Listele()
        {
            try
            {
                // Tip 1: purchase invoices only.
                faturalar = Liste.Fatura(db.con(), Tarih.GunBasi(Convert.ToDateTime(dtpBas.EditValue)), Convert.ToDateTime(dtpBit.EditValue), true, 0, 1).OrderByDescending(u => u.Tarih).ToList();
                // The start date is moved to the start of its day by Tarih.GunBasi, while the end
                // date is passed as picked. The rows are sorted newest first before binding.
                gridControl1.DataSource = faturalar;
                // Lines are reloaded at once so the lower grid matches the row focused after
                // rebinding.
                SatirlariGoster();
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        void SatirlariGoster()
        {
            // With no focused row, the cell value is null and Convert.ToInt32 gives 0. This shows
            // an empty line list instead of running a query.
            int id = Convert.ToInt32(gridView1.GetFocusedRowCellValue("Id"));
            var duzen = id > 0 ? VT.FaturaDuzenle(db.con(), id) : null;
            gridControl2.DataSource = duzen?.FaturaDetayList ?? new List<frFaturaDetay>();
        }

        private void btnListele_Click(object sender, EventArgs e)
        {
            Listele();
        }

        private void gridView1_Click(object sender, EventArgs e)
        {
            SatirlariGoster();
        }

        private void btnSec_Click(object sender, EventArgs e)
        {
            int id = Convert.ToInt32(gridView1.GetFocusedRowCellValue("Id"));
            // With no invoice focused, nothing is sent and the form stays open.
            if (id == 0) return;
            // Without a chosen line the quantity is 0, and the typed quantity stays.
            decimal miktar = Convert.ToDecimal(gridView2.GetFocusedRowCellValue("Miktar"));
            frmFaturaIrsaliye f = (frmFaturaIrsaliye)Application.OpenForms["frmFaturaIrsaliye"];
            // Without an open invoice form the choice is dropped, but this form still closes.
            if (f != null) f.FaturaSecTetikle(id, miktar);
            Close();
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
