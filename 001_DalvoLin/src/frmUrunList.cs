/*
 * Loads the product list with stock once and shows it in a grid, narrowing it as the search text
 * changes. The full list stays in tumu and the shown subset in liste, and every filter pass
 * rebuilds liste from tumu. Double-clicking a row opens that product in a modal window, then
 * reloads tumu and reapplies the current search.
 */
using Lib;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// The till's product list with stock (DB.ListUrun), narrowed by the name typed on the touch
    /// keyboard (Klavye.UrunAdi); a product opens in frmKioskUrun.
    /// </summary>
    public partial class frmUrunList : Form
    {
        dbHelper db = new dbHelper();
        List<frUrunList> tumu = new List<frUrunList>();
        List<frUrunList> liste = new List<frUrunList>();

        public frmUrunList()
        {
            InitializeComponent();
        }

        private void frmUrunList_Load(object sender, EventArgs e)
        {
            // The filter later only narrows this in-memory list, so new stock figures appear only
            // after a reload.
            tumu = DB.ListUrun(db.con());
            KeywordListele("");
            if (Ayar.Dokunmatik)
            {
                frmKlavye fk = new frmKlavye(Klavye.UrunAdi);
                fk.Show();
            }
        }

        public void KeywordListele(string s)
        {
            var tr = new CultureInfo("tr-TR");
            // With the tr-TR culture, "i" upper-cases to "İ", so typing "şişe" gives "ŞİŞE" and
            // matches names upper-cased the same way. Null or blank input gives "", which keeps
            // every product.
            string k = (s ?? "").Trim().ToUpper(tr);
            liste = tumu.Where(u => k == "" || (u.UrunAdi ?? "").ToUpper(tr).Contains(k)).ToList();
            gridControl1.DataSource = liste;
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // The focused row handle is used as an index into liste. A negative handle or one past
            // the end leaves the dialog unopened.
            int i = gridView1.FocusedRowHandle;
            if (i < 0 || i >= liste.Count) return;
            if (Application.OpenForms["frmKlavye"] is frmKlavye fk) fk.Close();
            frmKioskUrun f = new frmKioskUrun(liste[i].Id);
            f.ShowDialog();
            // Reloads from the database after the dialog closes, then filters again with the text
            // still in the box.
            tumu = DB.ListUrun(db.con());
            KeywordListele(txtAra.Text);
        }

        private void txtAra_TextChanged(object sender, EventArgs e)
        {
            KeywordListele(txtAra.Text);
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms["frmKlavye"] is frmKlavye fk) fk.Close();
            Close();
        }
    }
}
