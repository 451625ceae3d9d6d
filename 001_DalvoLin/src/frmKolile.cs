/*
 * Scanned tray barcodes are checked against the database and gathered in the in-memory tepsiler
 * list, which is the only state kept between calls. BarkodYakala adds to that list, btnCikar
 * removes from it, and KoliKapat turns it into a stored box. KoliKapat then starts a new list and
 * prints a label. Each change ends in Listele, which redraws both grids from the list and from
 * today's boxes in the database.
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
    /// Boxing trays into a carton: tray barcodes are scanned (or typed on frmNumerik,
    /// Numerik.KolileBarkod) into the box being filled; closing it stores a frKoli with a "77"
    /// barcode, links its trays (frKoliDetay) and prints the box label. A tray sold or already
    /// boxed is refused. The lower list holds today's boxes.
    /// </summary>
    public partial class frmKolile : Form
    {
        dbHelper db = new dbHelper();
        List<frTepsi> tepsiler = new List<frTepsi>();

        public frmKolile()
        {
            InitializeComponent();
        }

        private void frmKolile_Load(object sender, EventArgs e)
        {
            Listele();
        }

        void Listele()
        {
            gridControl1.DataSource = null;
            // The grid is cleared first so that it picks up the change when the same list object
            // is bound again after an Add or RemoveAt.
            gridControl1.DataSource = tepsiler;
            // Under a culture whose decimal separator is a comma, a whole total such as 4 prints
            // as "4" and not "4,000"; 1.5 stays "1,500".
            lblToplam.Text = tepsiler.Count + " tepsi  " + tepsiler.Sum(u => u.Miktar).ToString("n3").Replace(",000", "");
            gridControl2.DataSource = VT.ListKoli(db.con(), DateTime.Today, DateTime.Today);
        }

        public bool BarkodYakala(string barkod)
        {
            try
            {
                barkod = (barkod ?? "").Trim();
                // The box is cleared before any check, so it is ready for the next scan even when
                // this one is refused.
                txtBarkod.Clear();
                if (barkod == "") return false;
                // The EAN-13 check digit printed on the label is not stored.
                if (barkod.Length > 12) barkod = barkod.Substring(0, barkod.Length - 1);
                // A 13-character scan is looked up by its first 12 characters; 12 or fewer are
                // used as they are.
                frTepsi t = VT.BarkodCekTepsi(db.con(), barkod);
                if (t == null)
                {
                    Msj.UyariGoster(Dil.UrunBulunamadi);
                    return false;
                }
                if (t.FisId > 0 || t.FisNo > 0)
                {
                    Msj.UyariGoster("Bu tepsi " + t.FisNo + " numaralı fiş ile satılmıştır. Kolilenemez!");
                    return false;
                }
                if (!string.IsNullOrEmpty(t.Koli))
                {
                    Msj.UyariGoster("Bu tepsi " + t.Koli + " barkod numarasıyla kolilenmiştir!");
                    return false;
                }
                // Scanning the same tray twice into one box is refused without a message.
                if (tepsiler.Any(u => u.Id == t.Id)) return false;
                tepsiler.Add(t);
                Listele();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and counts as a refusal.
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Stores the box with the scanned trays and prints its label; the barcode is "77" and the
        /// box's id in ten digits.
        /// </summary>
        public bool KoliKapat()
        {
            try
            {
                if (tepsiler.Count == 0) return false;
                // The box takes the first tray's DepoId. Its barcode is left empty because the id
                // is not known until the insert returns it.
                frKoli k = new frKoli { Barkod = "", DepoId = tepsiler[0].DepoId, SubeId = Ayar.SubeId, Tarih = DateTime.Today };
                k.Id = DB.EkleKoli(db.con(), k);
                // An id of 0 means the insert failed, and no trays are linked.
                if (k.Id == 0) return false;
                // For example, id 42 gives "770000000042", which is 12 characters.
                k.Barkod = "77" + k.Id.ToString("D10");
                // The record is passed again, now carrying its id and barcode.
                DB.EkleKoli(db.con(), k);
                foreach (frTepsi t in tepsiler)
                {
                    DB.EkleKoliDetay(db.con(), new frKoliDetay { KoliId = k.Id, TepsiId = t.Id });
                }
                // The label is built from the old list before it is replaced. SonKullanimTarihi is
                // the earliest SKT among the trays.
                decimal toplam = tepsiler.Sum(u => u.Miktar);
                TepsiBarkodModel md = new TepsiBarkodModel
                {
                    UrunAdi = string.Join(", ", tepsiler.Select(u => u.UrunAdi).Distinct()),
                    Miktar = toplam,
                    MiktarBirimli = tepsiler.Count + " TEPSİ  " + toplam.ToString("n3").Replace(",000", ""),
                    UretimTarihi = DateTime.Today,
                    SonKullanimTarihi = tepsiler.Min(u => u.SKT),
                    BarkodNo = k.Id,
                    Barkod = k.Barkod
                };
                // The list is reset before printing, so a print exception leaves the box stored
                // and the form empty, but KoliKapat still returns false.
                tepsiler = new List<frTepsi>();
                Listele();
                Yazdir.TepsiBarkod(md);
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        private void txtBarkod_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) BarkodYakala(txtBarkod.Text);
        }

        private void txtBarkod_Click(object sender, EventArgs e)
        {
            // The numeric keypad opens only on touch setups; otherwise a click does nothing.
            if (!Ayar.Dokunmatik) return;
            frmNumerik fn = new frmNumerik(Numerik.KolileBarkod, 0);
            fn.ShowDialog();
        }

        private void btnKoliKapat_Click(object sender, EventArgs e)
        {
            KoliKapat();
        }

        private void btnCikar_Click(object sender, EventArgs e)
        {
            int i = gridView1.FocusedRowHandle;
            // A negative handle means no data row is focused. The handle is used as an index into
            // tepsiler.
            if (i < 0 || i >= tepsiler.Count) return;
            tepsiler.RemoveAt(i);
            Listele();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
