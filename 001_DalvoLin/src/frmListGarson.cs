/*
 * Lists staff accounts in a grid, active ones first and then by name, and opens frmGarson to add
 * or edit one. Listele keeps the full frKullanici objects in liste and binds a projected copy to
 * the grid in the same order. The edit button uses the focused row handle as an index into liste.
 * Both buttons reload the list after the dialog closes.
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
    /// Staff (frKullanici) with their role; a row opens frmGarson to edit it.
    /// </summary>
    public partial class frmListGarson : Form
    {
        dbHelper db = new dbHelper();
        List<frKullanici> liste = new List<frKullanici>();

        public frmListGarson()
        {
            InitializeComponent();
        }

        private void frmListGarson_Load(object sender, EventArgs e)
        {
            Listele();
        }

        public bool Listele()
        {
            try
            {
                // Ordering by Aktif descending puts true before false, so active staff come first.
                // Each group is then sorted by Ad. The 0 argument is passed as is.
                liste = VT.ListKullanici(db.con(), 0).OrderByDescending(u => u.Aktif).ThenBy(u => u.Ad).ToList();
                // The grid gets only Id, name, the role text from frmGarson.YetkiTipiAdi and an
                // Aktif/Pasif label. liste keeps the frKullanici objects that the edit button
                // reads.
                gridControl1.DataSource = liste.Select(u => new { u.Id, u.Ad, Gorev = frmGarson.YetkiTipiAdi(u.YetkiTipi), Durum = u.Aktif ? "Aktif" : "Pasif" }).ToList();
                return true;
            }
            catch (Exception ex)
            {
                // On any exception the error is logged with this class and method name, and false
                // is returned. The grid's previous data source stays in place.
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        private void btnYeni_Click(object sender, EventArgs e)
        {
            frmGarson f = new frmGarson();
            f.ShowDialog();
            Listele();
        }

        private void btnDuzenle_Click(object sender, EventArgs e)
        {
            int i = gridView1.FocusedRowHandle;
            // A negative handle means no row is focused, and a handle past the end of liste also
            // returns before any dialog opens.
            if (i < 0 || i >= liste.Count) return;
            frmGarson f = new frmGarson(liste[i].Id);
            f.ShowDialog();
            Listele();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
