using System;
using System.Reflection;
using System.Windows.Forms;
using Lib;

namespace DalvoLin
{
    /// <summary>
    /// The product list (or the material list): new, edit and delete open or act on the product
    /// card; the card refreshes this list through Listele after a save or delete.
    /// </summary>
    public partial class frmListUrun : Form
    {
        dbHelper db = new dbHelper();
        // 1 products, 2 materials (frUrun.Tipi), as the card's umTipi.
        int umTipi = 1;

        public frmListUrun(int _umTipi = 1)
        {
            InitializeComponent();
            umTipi = _umTipi;
            Text = umTipi == 1 ? "Ürünler" : "Malzemeler";
        }

        private void frmListUrun_Load(object sender, EventArgs e)
        {
            // Choosing the filter lists the products.
            rgAktif.SelectedIndex = 0;
        }

        /// <summary>
        /// Reloads the list with the chosen active / passive / all filter and focuses the given row.
        /// </summary>
        public bool Listele(int focused)
        {
            try
            {
                // 1 active, 2 passive, 0 all, as VT.ListUrun filters.
                int apTip = rgAktif.SelectedIndex == 2 ? 0 : rgAktif.SelectedIndex + 1;
                gridControl1.DataSource = VT.ListUrun(db.con(), umTipi, apTip);
                gridView1.FocusedRowHandle = focused;
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        private void rgAktif_SelectedIndexChanged(object sender, EventArgs e)
        {
            Listele(0);
        }

        private void btnYeni_Click(object sender, EventArgs e)
        {
            frmUrun f = new frmUrun(0, "", umTipi, false, gridView1.FocusedRowHandle);
            f.ShowDialog();
        }

        private void btnDuzenle_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount == 0) return;
            int id = Convert.ToInt32(gridView1.GetFocusedRowCellValue(colId));
            string ad = Convert.ToString(gridView1.GetFocusedRowCellValue(colUrunAdi));
            frmUrun f = new frmUrun(id, ad, umTipi, false, gridView1.FocusedRowHandle);
            f.ShowDialog();
        }

        private void btnSil_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount == 0) return;
            int id = Convert.ToInt32(gridView1.GetFocusedRowCellValue(colId));
            string ad = Convert.ToString(gridView1.GetFocusedRowCellValue(colUrunAdi));
            if (Msj.Sor(ad + Environment.NewLine + Dil.SilmekIstediginizdenEminMisiniz + "?") == DialogResult.Yes)
            {
                // A product with sales or invoices is made passive instead of deleted (DB.SilEntity).
                if (DB.SilEntity(db.con(), "frUrun", id))
                    Msj.BilgiGoster(Dil.UrunBasariylaSilindi);
                Listele(0);
            }
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            btnDuzenle_Click(sender, e);
        }
    }
}
