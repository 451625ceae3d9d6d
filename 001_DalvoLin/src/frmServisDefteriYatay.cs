/*
 * Pivots one salesman's route-book lines for the day and branch into a DataTable with one row per
 * account, one decimal column per product and a trailing total row, and builds the grid's product
 * columns to match. Doldur rebuilds both the table and the columns, and ToplamYaz refills the last
 * row from liste. The cell handler finds the edited line through the row's CariId and the column's
 * "U"+UrunId name, then saves it with frmServisDefteri.MiktarYaz. The oynama flag makes the
 * handler return at once while the form is writing columns or cells itself.
 */
using Lib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// The service book in the wide layout: one row per account on the route, one column per
    /// product, and a total row. A cell is empty where the account has no price for the product.
    /// Quantities are saved as in frmServisDefteri.
    /// </summary>
    public partial class frmServisDefteriYatay : Form
    {
        dbHelper db = new dbHelper();
        DateTime trh;
        int plasiyerId;
        List<frSevkiyat> liste = new List<frSevkiyat>();
        /// <summary>
        /// Account rows follow the order in which accounts first appear in liste, and the total row
        /// comes after them; ToplamYaz relies on it being last.
        /// </summary>
        DataTable tablo;
        bool oynama = false;
        /// <summary>
        /// Caption of the total row, whose CariId is 0.
        /// </summary>
        const string Toplam = "TOPLAM";

        public frmServisDefteriYatay(DateTime _trh, int _plasiyerId)
        {
            InitializeComponent();
            trh = Tarih.GunBasi(_trh);
            plasiyerId = _plasiyerId;
        }

        private void frmServisDefteriYatay_Load(object sender, EventArgs e)
        {
            Text = "Servis Defteri - " + trh.ToString("dd.MM.yyyy");
            Doldur();
        }

        public bool Doldur()
        {
            try
            {
                liste = VT.ListSevkiyat(db.con(), trh, plasiyerId, 0, true, Ayar.SubeId);
                // One line per UrunId stands in for its product, and ordering by its UrunSiraNo
                // sets the column order.
                var urunler = liste.GroupBy(u => u.UrunId).OrderBy(g => g.First().UrunSiraNo).Select(g => g.First()).ToList();
                tablo = new DataTable();
                tablo.Columns.Add("CariId", typeof(int));
                tablo.Columns.Add("Cari", typeof(string));
                // The handler reads the id back with Substring(1), so the prefix must stay one
                // character long. Cells that are never set stay DBNull and show empty.
                foreach (var u in urunler) tablo.Columns.Add("U" + u.UrunId, typeof(decimal));
                foreach (var c in liste.GroupBy(u => u.CariId))
                {
                    DataRow r = tablo.NewRow();
                    r["CariId"] = c.Key;
                    r["Cari"] = c.First().Cari;
                    // For example, an account with lines for products 3 and 5 gets U3 and U5; its
                    // other product cells stay DBNull.
                    foreach (var s in c) r["U" + s.UrunId] = s.Miktar;
                    tablo.Rows.Add(r);
                }
                DataRow t = tablo.NewRow();
                t["CariId"] = 0;
                t["Cari"] = Toplam;
                tablo.Rows.Add(t);
                // The total row is filled before the table is bound.
                ToplamYaz();

                oynama = true;
                // The columns are rebuilt on every load because the set of products can differ
                // from one day to the next; CariId stays in the table but gets no column.
                gridView1.Columns.Clear();
                var cari = new DevExpress.XtraGrid.Columns.GridColumn { FieldName = "Cari", Caption = "Cari", Name = "colCari", Visible = true, Width = 180 };
                cari.OptionsColumn.AllowEdit = false;
                gridView1.Columns.Add(cari);
                foreach (var u in urunler)
                {
                    var k = new DevExpress.XtraGrid.Columns.GridColumn { FieldName = "U" + u.UrunId, Caption = u.Urun, Name = "colU" + u.UrunId, Visible = true, Width = 90 };
                    k.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    k.DisplayFormat.FormatString = "n2";
                    gridView1.Columns.Add(k);
                }
                gridControl1.DataSource = tablo;
                oynama = false;
                return true;
            }
            catch (Exception ex)
            {
                // Clearing the flag here keeps a failed load from silencing the cell handler.
                oynama = false;
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        void ToplamYaz()
        {
            DataRow t = tablo.Rows[tablo.Rows.Count - 1];
            // Sums are taken from liste rather than from the cells, so they follow what MiktarYaz
            // stored. For example, lines of 2 and 3.5 for product 5 give U5 = 5.5.
            foreach (var g in liste.GroupBy(u => u.UrunId)) t["U" + g.Key] = g.Sum(u => u.Miktar);
        }

        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Changes to the Cari column and to rows outside the table are ignored.
            if (oynama || e.Column == null || !e.Column.FieldName.StartsWith("U") || e.RowHandle < 0 || e.RowHandle >= tablo.Rows.Count) return;
            DataRow r = tablo.Rows[e.RowHandle];
            int cariId = Convert.ToInt32(r["CariId"]);
            int urunId = Convert.ToInt32(e.Column.FieldName.Substring(1));
            var s = liste.FirstOrDefault(u => u.CariId == cariId && u.UrunId == urunId);
            // Set before the row is written below, so those writes do not re-enter this handler.
            oynama = true;
            // The total row and cells without a line take no quantity; a refused value goes back.
            if (s == null || !frmServisDefteri.MiktarYaz(s, Convert.ToDecimal(e.Value == DBNull.Value ? 0 : e.Value ?? 0)))
                r[e.Column.FieldName] = s == null ? (object)DBNull.Value : s.Miktar;
            // A value typed into the total row is replaced by the recomputed sum.
            if (cariId == 0) r[e.Column.FieldName] = liste.Where(u => u.UrunId == urunId).Sum(u => u.Miktar);
            ToplamYaz();
            oynama = false;
        }
    }
}
