/*
 * Checks two groups of Lib screen helpers: grid layout saved and loaded under a screen key, and
 * the combos frmKioskUrun fills when it loads. The layout test builds the same one-row grid on two
 * separate forms, so the second form can only see what the first one saved. It resets the key
 * first, so a layout saved by an earlier run cannot make the first load succeed. The kiosk test
 * seeds a category and a subcategory into a database created by ScriptVeritabani, then calls the
 * private Load handler by reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DalvoLin;
using Dapper;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Lib;
using Xunit;
using static Tests.Yansima;

namespace Tests
{
    /// <summary>
    /// Lib's Devex helpers as the program's screens use them: a grid keeps the layout the user left
    /// it in until he resets it, and the quick product form's combos list the rows by Id.
    /// </summary>
    [Collection("SqlServer")]
    public class DevexTests
    {
        /// <summary>
        /// Fixture from the SqlServer collection; only the kiosk test uses it, to create its
        /// database.
        /// </summary>
        readonly SqlServerFixture fixture;

        public DevexTests(SqlServerFixture fixture) { this.fixture = fixture; }

        /// <summary>
        /// Row type bound to the grid. The test looks up a column named Ad, the property it later
        /// hides.
        /// </summary>
        class Satir { public int Id { get; set; } public string Ad { get; set; } public decimal Tutar { get; set; } }

        /// <summary>
        /// Each call makes a new grid and view, so layout can carry over between forms only through
        /// the Devex save and load.
        /// </summary>
        static GridView Izgara(Form form)
        {
            var grid = new GridControl { Dock = DockStyle.Fill };
            var view = new GridView(grid);
            grid.MainView = view;
            form.Controls.Add(grid);
            grid.DataSource = new List<Satir> { new Satir { Id = 1, Ad = "a", Tutar = 2 } };
            return view;
        }

        [Fact]
        public void GridLayout_IsKeptPerScreenUntilReset()
        {
            using (var form = new Form())
            {
                var view = Izgara(form);
                // Clears anything saved under this key before, so the first load must report that
                // no layout was found.
                Devex.DevexYerlesimiSifirla(view, "DevexTest");
                Assert.False(Devex.DevexDuzenYukle(view, "DevexTest"));
                view.Columns["Ad"].Visible = false;
                Devex.DevexDuzenKaydet(view, "DevexTest");
            }
            using (var form = new Form())
            {
                var view = Izgara(form);
                Assert.True(Devex.DevexDuzenYukle(view, "DevexTest"));
                Assert.False(view.Columns["Ad"].Visible);
                // Reset both restores visibility on the live view and deletes the stored layout,
                // as the next two asserts show.
                Devex.DevexYerlesimiSifirla(view, "DevexTest");
                Assert.True(view.Columns["Ad"].Visible);
                Assert.False(Devex.DevexDuzenYukle(view, "DevexTest"));
            }
        }

        [Fact]
        public void KioskUrun_CombosListByIdAndSubCategoriesFollowTheCategory()
        {
            using (new ScriptVeritabani(fixture, "DevexKiosk", false))
            using (var form = new frmKioskUrun(0))
            {
                var con = new dbHelper().con();
                con.Execute("insert into frKategori (Kategori, SiraNo, Aktif) values ('ICECEK', 1, 1)");
                int kategId = con.ExecuteScalar<int>("select Id from frKategori where Kategori = 'ICECEK'");
                con.Execute("insert into frAltKategori (AltKategori, KategoriId, SiraNo, Aktif) values ('SICAK', @k, 1, 1)", new { k = kategId });
                // The handler is private, so reflection calls it with null sender and args. The
                // seeded rows must exist before it runs.
                typeof(frmKioskUrun).GetMethod("frmKioskUrun_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });

                Assert.Equal(kategId, Alan<ComboBox>(form, "cbbKateg").SelectedValue);
                Assert.Equal("SICAK", Alan<ComboBox>(form, "cbbAltKateg").Text);
                Assert.Equal(4, Alan<ComboBox>(form, "cbbKdv").Items.Count);
                // An int SelectedValue shows the combo is bound to Id values rather than to text.
                Assert.IsType<int>(Alan<ComboBox>(form, "cbbBirim").SelectedValue);
            }
        }
    }
}
