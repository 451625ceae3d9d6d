using Lib;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// The calls of a day that the console (IxdaTia) writes to frCallerLog, each with the customer
    /// its number belongs to. The list refreshes itself while the form is open; a call opens a
    /// delivery order for its customer, or can be taken off the list.
    /// </summary>
    public partial class frmCallerId : Form
    {
        dbHelper db = new dbHelper();

        public frmCallerId()
        {
            InitializeComponent();
        }

        private void frmCallerId_Load(object sender, EventArgs e)
        {
            dtTarih.Value = DateTime.Today;
            Listele();
            tmrYenile.Start();
        }

        public bool Listele()
        {
            try
            {
                gridControl1.DataSource = VT.ListCallerLog(db.con(), dtTarih.Value);
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        CallerIdListModel Secili()
        {
            if (gridView1.RowCount == 0) return null;
            var liste = gridControl1.DataSource as System.Collections.Generic.List<CallerIdListModel>;
            int i = gridView1.FocusedRowHandle;
            return liste != null && i >= 0 && i < liste.Count ? liste[i] : null;
        }

        private void dtTarih_ValueChanged(object sender, EventArgs e)
        {
            Listele();
        }

        private void tmrYenile_Tick(object sender, EventArgs e)
        {
            // Only today's list gets new calls.
            if (dtTarih.Value.Date == DateTime.Today) Listele();
        }

        /// <summary>
        /// Opens a delivery order for the caller; the order form finds the customer by the number.
        /// </summary>
        private void btnSiparis_Click(object sender, EventArgs e)
        {
            var c = Secili();
            if (c == null) return;
            frmPaketSiparis f = new frmPaketSiparis(0, 0, 0, c.Telefon);
            f.Show();
            Close();
        }

        /// <summary>
        /// Takes the call off the list (frCallerLog.Aktif = 0); the row stays in the table.
        /// </summary>
        private void btnSil_Click(object sender, EventArgs e)
        {
            var c = Secili();
            if (c == null) return;
            DB.EkleCallerLog(db.con(), new frCallerLog { Id = c.Id, Aktif = false });
            Listele();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmCallerId_FormClosed(object sender, FormClosedEventArgs e)
        {
            tmrYenile.Stop();
        }
    }
}
