/*
 * Drives the back office's forms without a user. Each test builds a database through
 * ScriptVeritabani, creates a form, reaches its controls by field name through Alan and raises its
 * private load and click handlers by reflection. It then checks what the form lists or what the
 * database holds. Rows the forms do not make themselves are written straight through Ekle, DB, VT
 * and Dapper on dbHelper connections, and Cari seeds an account whose balance is known in advance.
 * The balance report goes down a real print path: Onizlemeden presses through the preview and
 * print dialog from a timer while the report blocks, and Basilan reads the printed PDF back.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dapper;
using DalvoLin;
using Lib;
using Xunit;
using Reg = DalvoLin.Reg;
using static Tests.Yansima;

namespace Tests
{
    /// <summary>
    /// The back office's screens through their own handlers against a database from script.sql:
    /// the account card and list, the constants screen, the stock count list, the menu and the
    /// balance list report.
    /// </summary>
    [Collection("SqlServer")]
    public class BackOfficeTests
    {
        /// <summary>
        /// Injected by xUnit for the SqlServer collection; each test hands it to ScriptVeritabani
        /// together with its own database name.
        /// </summary>
        readonly SqlServerFixture fixture;
        /// <summary>
        /// Source of the connections through which tests seed and query rows directly, beside the
        /// forms under test.
        /// </summary>
        readonly dbHelper db = new dbHelper();

        public BackOfficeTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
            // Static settings read by every form: the tests run as branch 1 and user 1, matching
            // the SubeId = 1 given to every seeded row, and Subem is set to null.
            Ayar.SubeId = 1;
            Ayar.Subem = null;
            Login.KullaniciId = 1;
        }

        /// <summary>
        /// Raises a private instance handler by name, with the form as sender and EventArgs.Empty.
        /// A name that does not exist makes GetMethod return null, and the call then fails with
        /// NullReferenceException.
        /// </summary>
        static void Cagir(object form, string ad) =>
            form.GetType().GetMethod(ad, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });

        /// <summary>
        /// Seeds an active type-2 account on branch 1 with one sale line of quantity 1 at satis,
        /// plus one incoming cash movement of tahsilat if that is above zero. The tests read its
        /// balance as satis minus tahsilat: 120 and 70 give 50. Returns the new account's id.
        /// </summary>
        int Cari(string ad, decimal satis, decimal tahsilat)
        {
            int id = Ekle.Cari(db.con(), new frCari { Ad = ad, Tip = 2, Aktif = true, SubeId = 1, Tarih = DateTime.Now });
            // Receipt number 700 + id keeps each seeded account's receipt number distinct within
            // one database.
            DB.EkleFis(db.con(), new frFis { FisNo = 700 + id, UrunId = 1, Miktar = 1, SatisFiyat = satis, CariId = id, SubeId = 1, Tarih = DateTime.Now });
            // A zero payment writes no cash movement at all.
            if (tahsilat > 0)
                DB.EkleKasaHareket(db.con(), new frKasaHareket { KaynakId = id, Tutar = tahsilat, IsGiris = true, FisTipiId = 2, SubeId = 1, Tarih = DateTime.Now, Aciklama = "" });
            return id;
        }

        [Fact]
        public void Cari_SavedThroughTheCard_IsListedWithTheBalanceOfItsSalesAndPayments()
        {
            using (new ScriptVeritabani(fixture, "BackCari", false))
            using (var kart = new frmCari(0, "", 2, false, false))
            {
                // Load runs first so the card's controls are filled before fields are typed and
                // Kaydet is called.
                Cagir(kart, "frmCari_Load");
                Alan<TextBox>(kart, "txtAd").Text = "Müşteri H16";
                Alan<TextBox>(kart, "txtRiskLimiti").Text = "500";
                // Kaydet returns the saved account's id; the first call inserts, so the id must be
                // positive.
                int id = kart.Kaydet();
                Assert.True(id > 0);
                // A second save edits the same account.
                Alan<TextBox>(kart, "txtUnvan").Text = "H16 Ltd";
                Assert.Equal(id, kart.Kaydet());

                // Sales of 3 × 50 = 150 less the payment of 40 give the 110 asserted below in both
                // Bakiye and BorcBakiye.
                DB.EkleFis(db.con(), new frFis { FisNo = 901, UrunId = 1, Miktar = 3, SatisFiyat = 50, CariId = id, SubeId = 1, Tarih = DateTime.Now });
                DB.EkleKasaHareket(db.con(), new frKasaHareket { KaynakId = id, Tutar = 40, IsGiris = true, FisTipiId = 2, SubeId = 1, Tarih = DateTime.Now, Aciklama = "" });

                using (var liste = new frmListCari(2))
                {
                    // Liste is filled by the load handler, so the handler is raised before the
                    // account is looked up.
                    Cagir(liste, "frmListCari_Load");
                    frCari c = liste.Liste.Single(u => u.Id == id);
                    Assert.Equal("H16 Ltd", c.Unvan);
                    Assert.Equal(500m, c.RiskLimiti);
                    Assert.Equal(110m, c.Bakiye);
                    Assert.Equal(110m, c.BorcBakiye);
                    // Another type's list does not hold it.
                    using (var tedarikciler = new frmListCari(1))
                    {
                        Cagir(tedarikciler, "frmListCari_Load");
                        Assert.DoesNotContain(tedarikciler.Liste, u => u.Id == id);
                    }
                }
            }
        }

        [Fact]
        public void Sabitler_CategoryAndUnitAdded_AreWhatTheSalesScreenAndProductCardRead()
        {
            using (new ScriptVeritabani(fixture, "BackSabit", false))
            using (var sabitler = new frmSabitler())
            {
                Cagir(sabitler, "frmSabitler_Load");
                Alan<TextBox>(sabitler, "txtKategori").Text = "Çorbalar H16";
                Cagir(sabitler, "btnKategoriYeni_Click");
                Alan<TextBox>(sabitler, "txtBirim").Text = "Porsiyon H16";
                Cagir(sabitler, "btnBirimYeni_Click");

                // Ids are read back by name because the add buttons return nothing; Single also
                // fails if the name was stored twice.
                int kategori = VT.ListKateg(db.con()).Single(u => u.Kategori == "Çorbalar H16").Id;
                int birim = VT.ListBirim(db.con()).Single(u => u.Birim == "Porsiyon H16").Id;
                // The sales screen lists a category once it holds an active product.
                Assert.DoesNotContain(VT.KategDoldur(db.con()), u => u.Id == kategori);
                // An active Pos product under the category is what makes KategDoldur include the
                // category on the next call.
                int urun = DB.EkleUrun(db.con(), new frUrun { UrunAdi = "Mercimek H16", KategoriId = kategori, BirimId = birim, KdvId = 3, Aktif = true, Pos = true, UrunKodu = "H16" });
                Assert.Contains(VT.KategDoldur(db.con()), u => u.Id == kategori && u.Kategori == "Çorbalar H16");
                // The product card is read back by id and carries the names of its unit and
                // category, so the new constants show by name.
                frUrun kart = VT.UrunBilgi(db.con(), urun);
                Assert.Equal("Porsiyon H16", kart.Birim);
                Assert.Equal("Çorbalar H16", kart.Kategori);

                // A deleted unit leaves the product card's unit list.
                var gvBirim = Alan<DevExpress.XtraGrid.Views.Grid.GridView>(sabitler, "gvBirim");
                // The delete button acts on the focused grid row, so the row whose Id cell equals
                // the new unit's id is focused.
                gvBirim.FocusedRowHandle = Enumerable.Range(0, gvBirim.RowCount).Single(i => (int)gvBirim.GetRowCellValue(i, "Id") == birim);
                // The delete asks for confirmation; Kutular.Calistir runs the click with Yes as
                // the answer.
                Kutular.Calistir(() => Cagir(sabitler, "btnBirimSil_Click"), DialogResult.Yes);
                Assert.DoesNotContain(VT.ListBirim(db.con()), u => u.Id == birim);
            }
        }

        [Fact]
        public void StokSayim_EnteredCount_IsWhatTheCountListReturnsForItsDay()
        {
            using (new ScriptVeritabani(fixture, "BackSayim", false))
            using (var sayim = new frmListStokSay())
            {
                // A fresh category and product, so the count list holds only the row this test
                // enters.
                int kategori = DB.EkleKategori(db.con(), new frKategori { Kategori = "Un", Aktif = true });
                int urun = DB.EkleUrun(db.con(), new frUrun { UrunAdi = "Un H16", KategoriId = kategori, BirimId = 2, KdvId = 3, Aktif = true, Pos = true, UrunKodu = "UN16" });
                Cagir(sayim, "frmListStokSay_Load");
                // SelectedValue picks the product by id, which needs the combo already filled by
                // the load handler.
                Alan<ComboBox>(sayim, "cbbUrun").SelectedValue = urun;
                Alan<TextBox>(sayim, "txtMiktar").Text = "7";
                Cagir(sayim, "btnSayimGir_Click");

                // After the entry the list holds exactly one row, for today, with the product's
                // name and the quantity typed as text.
                var satir = Assert.Single(sayim.Liste);
                Assert.Equal("Un H16", satir.UrunAdi);
                Assert.Equal(7m, satir.SayimMiktar);
                // Reloading for yesterday gives no rows, so the count is stored under the day it
                // was entered.
                sayim.ListeyiCek(DateTime.Today.AddDays(-1));
                Assert.Empty(sayim.Liste);
            }
        }

        [Fact]
        public void BackMain_MenuShowsItsSubButtonsAndASubButtonOpensItsList()
        {
            using (new ScriptVeritabani(fixture, "BackMenu", false))
            using (var arka = new frmBackMain())
            {
                // Shown, so the screens put in it load as they do for the user.
                arka.Show();
                // Each menu button's Tag holds its MenuTipi and each sub-button's Tag its
                // AltMenuTipi; buttons are picked by Tag here, and the sub-menu's order is checked
                // through those Tags.
                var menu = Alan<FlowLayoutPanel>(arka, "pnlMenu");
                menu.Controls.Cast<Button>().Single(b => (MenuTipi)b.Tag == MenuTipi.Cariler).Tikla();
                var alt = Alan<FlowLayoutPanel>(arka, "pnlAltMenu").Controls.Cast<Button>().ToList();
                Assert.Equal(new[] { AltMenuTipi.CariEkle, AltMenuTipi.CariTedarikci, AltMenuTipi.CariMusteri, AltMenuTipi.CariBayi }, alt.Select(b => (AltMenuTipi)b.Tag).ToArray());

                int id = Cari("Bayi H16", 80, 0);
                // Cari always makes type 2; changing Tip to 4 moves the account into the list that
                // the CariBayi button opens, with the balance 80 from its single sale.
                db.con().Execute("update frCari set Tip = 4 where Id = " + id);
                alt.Single(b => (AltMenuTipi)b.Tag == AltMenuTipi.CariBayi).Tikla();
                // Ekran is the screen currently placed in the back office.
                var liste = Assert.IsType<frmListCari>(arka.Ekran);
                Assert.Equal(80m, liste.Liste.Single(u => u.Id == id).Bakiye);

                // The reports menu has no sub-buttons: it opens its screen.
                menu.Controls.Cast<Button>().Single(b => (MenuTipi)b.Tag == MenuTipi.Raporlar).Tikla();
                Assert.Empty(Alan<FlowLayoutPanel>(arka, "pnlAltMenu").Controls);
                Assert.IsType<frmRaporlar>(arka.Ekran);
                // Opening another screen disposes the one it replaces.
                Assert.True(liste.IsDisposed);

                // An invoice screen that saves asks the back office for its invoice list.
                arka.FaturaListesi();
                Assert.IsType<frmListFatura>(arka.Ekran);
            }
        }

        [Fact]
        public void CariBakiyeList_PrintsTheAccountsAboveTheMinimumBalance()
        {
            using (new ScriptVeritabani(fixture, "BackBakiye", false))
            using (var raporlar = new frmRaporlar())
            {
                // Registers the queue named Pos as the receipt printer and reads it back into
                // Ayar.PosYazici, the name Onizlemeden selects on the print dialog.
                Reg.KaydetYazici(Lib.Yazici.PosFisi.ToString(), "Pos");
                Ayar.PosYazici = Reg.OkuYazici(Lib.Yazici.PosFisi.ToString());
                // Both the formatting and UI culture of the test thread become Turkish for the
                // rest of the run.
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("tr-TR");
                // Balances: 150 for the first account and 120 - 70 = 50 for the second, so with a
                // minimum of 100 only the first may be printed.
                Cari("Yüksek H16B", 150, 0);
                Cari("Düşük H16B", 120, 70);

                Cagir(raporlar, "frmRaporlar_Load");
                Alan<ComboBox>(raporlar, "cbbBakiyeTipi").SelectedItem = "Özel";
                Alan<NumericUpDown>(raporlar, "nmMinBakiye").Value = 100;
                // The click blocks while the preview is open, so Onizlemeden's timer presses its
                // print button and then the print dialog's OK.
                Onizlemeden(() => Cagir(raporlar, "btnCariBakiyeList_Click"));

                // Waits for a printed PDF that holds the first account's name, then checks that
                // the same text lacks the second's.
                string pdf = Basilan.Metin("Yüksek H16B");
                Assert.DoesNotContain("Düşük H16B", pdf);
            }
        }

        /// <summary>
        /// Runs code that shows a report preview and prints from it as the user would: the
        /// preview's print button, then the receipt printer chosen and OK on the print dialog.
        /// </summary>
        static void Onizlemeden(Action is_)
        {
            // A Windows Forms timer ticks on the UI thread, and the preview and print dialog
            // opened by is_ run their own message loops, so ticks keep arriving while is_ blocks;
            // disposing the timer stops them.
            using (var zamanlayici = new System.Windows.Forms.Timer { Interval = 200 })
            {
                zamanlayici.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Tag == null).ToList())
                    {
                        // The preview is recognised by a top-level ToolStrip item labelled Yazdır,
                        // the print dialog by an OK button anywhere among its descendants.
                        var yazdir = f.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).FirstOrDefault(i => i.Text == "Yazdır");
                        var ok = Altlar(f).OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                        // A form with neither control, such as the back office, stays unmarked and
                        // is looked at again on every tick.
                        if (yazdir == null && ok == null) continue;
                        // Marks the form as handled so that a later tick firing before it closes
                        // does not press it a second time.
                        f.Tag = 1;
                        // Posted, so the tick returns and the next one finds the dialog it opens.
                        if (yazdir != null) f.BeginInvoke((Action)(() => { yazdir.PerformClick(); f.Close(); }));
                        else
                        {
                            // Every combo that lists the receipt printer's name gets it selected
                            // before OK prints.
                            foreach (var c in Altlar(f).OfType<ComboBox>().Where(c => c.Items.Contains(Ayar.PosYazici))) c.SelectedItem = Ayar.PosYazici;
                            ok.PerformClick();
                        }
                    }
                };
                zamanlayici.Start();
                is_();
            }
        }

        /// <summary>
        /// Flattens a control tree depth first, each child followed by all of its own descendants,
        /// so nested buttons and combos are found at any depth.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Altlar(Control c) => c.Controls.Cast<Control>().SelectMany(a => new[] { a }.Concat(Altlar(a)));
    }

    /// <summary>
    /// Holds the Tikla extension that the menu test calls on the back office's buttons; it invokes
    /// Button's protected OnClick by reflection.
    /// </summary>
    static class Dugmeler
    {
        // A click as the user's: the button's Click handlers run (PerformClick needs a shown form).
        public static void Tikla(this Button b) =>
            typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(b, new object[] { EventArgs.Empty });
    }
}
