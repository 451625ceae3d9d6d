/*
 * Lists products in a grid and turns each weight or piece count into a stored tray and a printed
 * label. Load fills the urunler list and binds it to the grid in the same order, so Secili can
 * treat the focused row handle as a list index. The two Yakala entry points and the buttons all
 * need a focused product, and TepsiBas checks for one again itself. Saving a tray writes it twice:
 * once to get its id, then again with the barcode built from that id.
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
    /// The production screen: pick a product, enter a tray's weight (Numerik.Tartim) or piece count
    /// (Numerik.TepsiMiktar); each entry stores a tray (frTepsi) with a "66" barcode and prints its
    /// label through Yazdir.TepsiBarkod. Trays are boxed in frmKolile.
    /// </summary>
    public partial class frmUretimBarkod : Form
    {
        dbHelper db = new dbHelper();
        List<frUrun> urunler = new List<frUrun>();

        public frmUretimBarkod()
        {
            InitializeComponent();
        }

        private void frmUretimBarkod_Load(object sender, EventArgs e)
        {
            var tumu = VT.TSTumUrun(db.con());
            // Products marked for production; all active ones when none is marked.
            urunler = tumu.Where(u => u.Uretim).ToList();
            if (urunler.Count == 0) urunler = tumu;
            // Sorted before binding, so row handle i in the grid is urunler[i].
            urunler = urunler.OrderBy(u => u.UrunAdi).ToList();
            gridControl1.DataSource = urunler;
        }

        frUrun Secili()
        {
            int i = gridView1.FocusedRowHandle;
            // The handle is negative when no data row is focused, which gives null.
            return i >= 0 && i < urunler.Count ? urunler[i] : null;
        }

        public void TartimYakala(decimal d)
        {
            TepsiBas(d);
        }

        public void TepsiMiktarYakala(decimal d)
        {
            TepsiBas(d);
        }

        /// <summary>
        /// Stores one tray of the focused product and prints its label. The barcode is "66" and the
        /// tray's id in ten digits; the label adds the EAN-13 check digit, which the scanning screens
        /// strip again.
        /// </summary>
        public bool TepsiBas(decimal miktar)
        {
            try
            {
                frUrun u = Secili();
                if (u == null)
                {
                    Msj.UyariGoster("Ürün seçiniz!");
                    return false;
                }
                // A zero or negative amount is rejected without a message.
                if (miktar <= 0) return false;
                frTepsi t = new frTepsi
                {
                    UrunId = u.Id,
                    BirimId = u.BirimId,
                    Miktar = miktar,
                    Barkod = "",
                    SKT = DateTime.Today.AddDays(u.RafOmru),
                    DepoId = u.SatisDepoId > 0 ? u.SatisDepoId : 1,
                    SubeId = Ayar.SubeId,
                    Tarih = DateTime.Now
                };
                // The first insert has an empty barcode and is used only for its id. An id of 0
                // counts as a failed insert.
                t.Id = DB.EkleTepsi(db.con(), t);
                if (t.Id == 0) return false;
                // For example, id 123 gives "66" + "0000000123" = "660000000123".
                t.Barkod = "66" + t.Id.ToString("D10");
                // Passes the same tray again, now with both Id and Barkod filled in.
                DB.EkleTepsi(db.con(), t);

                frBirim b = VT.BirimBilgi(db.con(), u.BirimId);
                string birim = b == null ? "" : b.Birim;
                TepsiBarkodModel md = new TepsiBarkodModel
                {
                    UrunAdi = u.UrunAdi,
                    UrunAdiEng = u.UrunAdiEng,
                    Gs1 = u.Gs1,
                    Miktar = miktar,
                    Birim = birim,
                    MiktarBirimli = miktar.ToString("n3").Replace(",000", "") + " " + birim,
                    UretimTarihi = DateTime.Today,
                    SonKullanimTarihi = t.SKT,
                    BarkodNo = t.Id,
                    Barkod = t.Barkod,
                    SaklamaKosulu = u.SaklamaDerecesi,
                    Icindekiler = u.Icindekiler,
                    AlerjiUyarisi = u.AlerjiUyarisi,
                    DepolamaKosullari = u.DepolamaKosullari,
                    TuketimOnerisi = u.TuketimOnerisi,
                    Per = u.Per,
                    GDAPer = u.GDAPer,
                    BesinOgeBaslik = u.BesinOgeBaslik,
                    BesinOgeTablosu = VT.BesinOgeleri(db.con(), u.Id)
                };
                // Shows the tray before printing, so it appears even if the print fails. The print
                // result becomes the return value.
                lblSon.Text = t.Barkod + "  " + u.UrunAdi + "  " + md.MiktarBirimli;
                return Yazdir.TepsiBarkod(md);
            }
            catch (Exception ex)
            {
                // Any exception, including one from printing, is logged under this class and
                // method and reported as false.
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        private void btnTartim_Click(object sender, EventArgs e)
        {
            if (Secili() == null) return;
            frmNumerik fn = new frmNumerik(Numerik.Tartim, 0);
            fn.ShowDialog();
        }

        private void btnAdet_Click(object sender, EventArgs e)
        {
            if (Secili() == null) return;
            frmNumerik fn = new frmNumerik(Numerik.TepsiMiktar, 0);
            fn.ShowDialog();
        }

        private void btnKolile_Click(object sender, EventArgs e)
        {
            // Closes an already open frmKolile so that only one new instance is shown.
            if (Application.OpenForms["frmKolile"] is frmKolile fk) fk.Close();
            frmKolile f = new frmKolile();
            f.Show();
        }

        private void btnSatis_Click(object sender, EventArgs e)
        {
            frmSatis f = new frmSatis();
            f.Show();
            // Opens the sales screen and closes this one.
            Close();
        }
    }
}
