/*
 * Lists reservations in a grid and lets the user delete one or open frmRezervasyon for a new one.
 * Listele joins the two VT.ListRezervasyon results, for flag false and flag true, into liste.
 * liste is both the grid's source and the list the delete button indexes by the focused row
 * handle.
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
    /// Active reservations, those on a table and those without one (hotel mode), newest first.
    /// </summary>
    public partial class frmListRezervasyon : Form
    {
        dbHelper db = new dbHelper();
        List<frRezervasyon> liste = new List<frRezervasyon>();

        public frmListRezervasyon()
        {
            InitializeComponent();
        }

        private void frmListRezervasyon_Load(object sender, EventArgs e)
        {
            Listele();
        }

        /// <summary>
        /// Also called by frmRezervasyon after a save.
        /// </summary>
        public bool Listele()
        {
            try
            {
                // OrderBy sorts ascending, so the earliest Tarih comes first.
                liste = VT.ListRezervasyon(db.con(), false).Concat(VT.ListRezervasyon(db.con(), true)).OrderBy(u => u.Tarih).ToList();
                gridControl1.DataSource = liste;
                return true;
            }
            catch (Exception ex)
            {
                // A failure is logged with this class and method name, and false is returned.
                // liste and the grid keep their previous contents.
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        private void btnYeni_Click(object sender, EventArgs e)
        {
            frmRezervasyon f = new frmRezervasyon();
            f.ShowDialog();
        }

        private void btnSil_Click(object sender, EventArgs e)
        {
            int i = gridView1.FocusedRowHandle;
            // A negative handle or one past the end of liste ends the click before anything is
            // asked.
            if (i < 0 || i >= liste.Count) return;
            // The question names the reservation by AdSoyad, and a no answer leaves the row
            // untouched.
            if (!Msj.Soru(liste[i].AdSoyad + " rezervasyonu silinsin mi?")) return;
            DB.SilEntity(db.con(), "frRezervasyon", liste[i].Id);
            // Reloading after the delete keeps liste and the grid in step, so the next delete
            // indexes the right row.
            Listele();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
