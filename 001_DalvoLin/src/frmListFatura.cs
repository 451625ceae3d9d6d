using Lib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// Invoices and dispatch notes of a period; new purchase or sales invoices, edit and delete
    /// through frmFaturaIrsaliye.
    /// </summary>
    public partial class frmListFatura : Form
    {
        dbHelper db = new dbHelper();
        List<FaturaListeModel> liste = new List<FaturaListeModel>();

        public frmListFatura()
        {
            InitializeComponent();
        }

        private void frmListFatura_Load(object sender, EventArgs e)
        {
            // The period starts on the first day of the month.
            dtpBas.EditValue = DateTime.Today.AddDays(1 - DateTime.Today.Day);
            dtpBit.EditValue = DateTime.Today;
            rgTip.EditValue = 0;
            Doldur();
        }

        /// <summary>
        /// Also called by frmFaturaIrsaliye after a save. Tip 0 lists both purchases and sales.
        /// </summary>
        public bool Doldur()
        {
            try
            {
                DateTime bas = Tarih.GunBasi(Convert.ToDateTime(dtpBas.EditValue));
                liste = Liste.Fatura(db.con(), bas, Convert.ToDateTime(dtpBit.EditValue), true, 0, Convert.ToInt32(rgTip.EditValue)).OrderBy(u => u.Tarih).ToList();
                gridControl1.DataSource = liste;
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        FaturaListeModel Secili()
        {
            int id = Convert.ToInt32(gridView1.GetFocusedRowCellValue("Id"));
            return liste.FirstOrDefault(u => u.Id == id);
        }

        void Ac(bool isGiris, int evrakTipi, bool iade, int ftId)
        {
            // One invoice form at a time, as the other back-office screens do.
            frmFaturaIrsaliye acik = (frmFaturaIrsaliye)Application.OpenForms["frmFaturaIrsaliye"];
            if (acik != null) acik.Close();
            frmFaturaIrsaliye f = new frmFaturaIrsaliye(isGiris, evrakTipi, iade, ftId);
            f.Show();
        }

        private void btnListele_Click(object sender, EventArgs e)
        {
            Doldur();
        }

        private void btnAlis_Click(object sender, EventArgs e)
        {
            Ac(true, 3, false, 0);
        }

        private void btnSatis_Click(object sender, EventArgs e)
        {
            Ac(false, 3, false, 0);
        }

        private void btnDuzenle_Click(object sender, EventArgs e)
        {
            var f = Secili();
            // Tip 1 is a purchase; the form takes the rest from the saved invoice.
            if (f != null) Ac(f.Tip == 1, f.EvrakTipi, f.Iade, f.Id);
        }

        private void btnSil_Click(object sender, EventArgs e)
        {
            var f = Secili();
            if (f == null) return;
            if (!Msj.Soru(f.SeriNo + " " + f.SiraNo + " numaralı " + f.CariAdi + " faturası silinsin mi?")) return;
            DB.FaturaSil(db.con(), f.Id, f.SeriNo, f.SiraNo, Ayar.SubeId);
            Doldur();
        }
    }
}
