/*
 * Runs in one of two modes chosen at construction. In held mode it lists held receipts as buttons,
 * and a click reopens one in frmSatis. In delivery mode it shows a button per courier plus an all
 * button, with the selected courier's orders below, led by a new-order button. paketciId carries
 * the selection across rebuilds, and 0 means all. Leaving the screen always opens the next form
 * before closing this one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lib;
using DevExpress.XtraEditors;

namespace DalvoLin
{
    /// <summary>
    /// With beklet the board of held receipts (hall Tip 3), each reopened whole on the sales
    /// screen; otherwise the delivery board: the couriers (tables of the Tip 2 halls) and the
    /// orders of the chosen one, a new order, and marking orders as sent.
    /// </summary>
    public class frmPaketBeklet : Form
    {
        dbHelper db = new dbHelper();
        bool beklet = false;
        /// <summary>
        /// id has two uses: it is the fallback customer in BekletAc and the preferred courier in
        /// PaketcileriGetir.
        /// </summary>
        int id = 0;
        int paketciId = 0;
        private FlowLayoutPanel flpPaketciler;
        private FlowLayoutPanel flpFisler;
        private Panel pnlAlt;
        private SimpleButton btnKapat;
        private SimpleButton btnYeni;
        private CheckBox chbGonder;

        public frmPaketBeklet(bool _beklet, int _id)
        {
            InitializeComponent();
            beklet = _beklet;
            id = _id;
        }

        private void frmPaketBeklet_Load(object sender, EventArgs e)
        {
            Text = (beklet ? Dil.Beklet : Dil.Paket) + " | " + Devex.ProgramAdi;
            flpPaketciler.Visible = !beklet;
            chbGonder.Visible = !beklet;
            btnYeni.Visible = beklet;
            if (beklet) BekletListele();
            else PaketcileriGetir();
        }

        public List<frMasa> BekletListele()
        {
            flpFisler.Controls.Clear();
            List<frMasa> fisler = VT.BekletPaketler(db.con(), 3, Ayar.SubeId);
            foreach (frMasa m in fisler)
            {
                Button b = Element.BekletFisButton(m.FisNo, m.FisTutar, m.Garson);
                b.Tag = m.FisNo;
                // Each iteration has its own m, so every button opens its own receipt.
                b.Click += (s, a) => BekletAc(m.FisNo, m.FisId);
                flpFisler.Controls.Add(b);
            }
            return fisler;
        }

        /// <summary>
        /// Reopens a held receipt on the sales screen with its customer.
        /// </summary>
        public bool BekletAc(int fisNo, int fisId)
        {
            frFis ilk = VT.FisIdToFis(db.con(), fisId);
            // The receipt's own customer wins. When the receipt has none or is not found, id is
            // used: CariId 0 with id 12 opens for customer 12.
            new frmSatis(fisNo, ilk != null && ilk.CariId > 0 ? ilk.CariId : id, false).Show();
            Close();
            return true;
        }

        private List<frMasa> Paketciler()
        {
            var liste = new List<frMasa>();
            foreach (frSalon salon in VT.Salonlar(db.con(), new { Tip = 2, SubeId = Ayar.SubeId }))
                liste.AddRange(VT.PaketciMasalar(db.con(), salon.Id, Ayar.SubeId));
            return liste;
        }

        private void PaketcileriGetir()
        {
            flpPaketciler.Controls.Clear();
            var paketciler = Paketciler();
            // A selection that no longer exists falls back to id if id is a courier, and otherwise
            // to all. For example, if courier 7 is gone and id 3 is listed, the selection becomes
            // 3.
            if (!paketciler.Any(u => u.Id == paketciId))
                paketciId = paketciler.Any(u => u.Id == id) ? id : 0;
            var tumu = Element.PaketciButton(Dil.Tumu, 130, 60);
            // Clicks rebuild the whole courier bar through this same method, which also reloads
            // the orders.
            tumu.Click += (s, a) => { paketciId = 0; PaketcileriGetir(); };
            flpPaketciler.Controls.Add(tumu);
            foreach (frMasa m in paketciler)
            {
                Button b = Element.PaketciButton(m.Masa, 130, 60);
                b.Tag = m.Id;
                if (m.Id == paketciId) b.BackgroundImage = Properties.Resources.ovalTuruncuYatay;
                b.Click += (s, a) => { paketciId = m.Id; PaketcileriGetir(); };
                flpPaketciler.Controls.Add(b);
            }
            if (paketciId == 0) tumu.BackgroundImage = Properties.Resources.ovalTuruncuYatay;
            PaketListele();
        }

        public List<frPaketFis> PaketListele()
        {
            flpFisler.Controls.Clear();
            Button yeni = Element.YeniSiparisButton();
            Boyutla(yeni);
            yeni.Click += btnYeni_Click;
            flpFisler.Controls.Add(yeni);
            // paketciId is 0 here when the all button is selected.
            List<frPaketFis> siparisler = DB.PaketFisDoldur(db.con(), paketciId, Ayar.SubeId, 0);
            foreach (frPaketFis pf in siparisler)
            {
                Button b = Element.SiparisFisBolgeButton(pf.FisNo, pf.Musteri, pf.Odeme, pf.GonderimTarihi, pf.strGonderimSaat, pf.GelAl, pf.Gonderildi);
                Boyutla(b);
                b.Click += (s, a) => SiparisTikla(pf);
                flpFisler.Controls.Add(b);
            }
            return siparisler;
        }

        private static void Boyutla(Button b)
        {
            // Only buttons narrower than 50 or lower than 30 are enlarged to 150 by 80; larger
            // ones keep their size.
            if (b.Width < 50 || b.Height < 30) b.Size = new Size(150, 80);
        }

        /// <summary>
        /// In send mode the order is marked sent; otherwise it opens on the sales screen (a new
        /// order still without lines continues as new).
        /// </summary>
        public bool SiparisTikla(frPaketFis pf)
        {
            // Send mode saves the order with Gonderildi set, redraws the list and keeps the form
            // open.
            if (chbGonder.Checked)
            {
                pf.Gonderildi = true;
                DB.EklePaketFis(db.con(), pf);
                PaketListele();
                return true;
            }
            // An order with a receipt number opens that receipt; one without a number opens by its
            // order id.
            if (pf.FisNo > 0) new frmSatis(true, pf.FisNo, pf.PaketciId).Show();
            else new frmSatis(pf.Id, pf.PaketciId).Show();
            Close();
            return true;
        }

        private void btnYeni_Click(object sender, EventArgs e)
        {
            if (beklet)
            {
                new frmSatis().Show();
                Close();
                return;
            }
            // With no courier selected, the first courier is used; with no couriers at all,
            // FirstOrDefault gives 0.
            int paketci = paketciId > 0 ? paketciId : Paketciler().Select(u => u.Id).FirstOrDefault();
            new frmPaketSiparis(0, 0, paketci, "").ShowDialog();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            // Delivery mode returns to the table screen when any hall exists. Held mode, or no
            // halls, goes to frmSatis.
            if (!beklet && VT.Salonlar(db.con()).Count > 0) new frmMasaTakibi().Show();
            else new frmSatis().Show();
            Close();
        }

        /// <summary>
        /// The Fill panel is added before Top and Bottom because WinForms docks the last-added
        /// controls first. This leaves flpFisler the space between the other two.
        /// </summary>
        private void InitializeComponent()
        {
            this.flpPaketciler = new FlowLayoutPanel();
            this.flpFisler = new FlowLayoutPanel();
            this.pnlAlt = new Panel();
            this.btnKapat = new SimpleButton();
            this.btnYeni = new SimpleButton();
            this.chbGonder = new CheckBox();
            this.SuspendLayout();
            this.flpPaketciler.Dock = DockStyle.Top;
            this.flpPaketciler.Height = 75;
            this.flpPaketciler.Padding = new Padding(5);
            this.flpPaketciler.Name = "flpPaketciler";
            this.flpFisler.Dock = DockStyle.Fill;
            this.flpFisler.AutoScroll = true;
            this.flpFisler.Padding = new Padding(5);
            this.flpFisler.Name = "flpFisler";
            this.pnlAlt.Dock = DockStyle.Bottom;
            this.pnlAlt.Height = 65;
            this.pnlAlt.Padding = new Padding(5);
            this.pnlAlt.Controls.Add(this.chbGonder);
            this.pnlAlt.Controls.Add(this.btnYeni);
            this.pnlAlt.Controls.Add(this.btnKapat);
            this.btnKapat.Dock = DockStyle.Left;
            this.btnKapat.Width = 150;
            this.btnKapat.Text = Dil.Kapat.ToUpper();
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Click += new EventHandler(this.btnKapat_Click);
            this.btnYeni.Dock = DockStyle.Left;
            this.btnYeni.Width = 150;
            this.btnYeni.Text = Dil.Yeni.ToUpper();
            this.btnYeni.Name = "btnYeni";
            this.btnYeni.Click += new EventHandler(this.btnYeni_Click);
            this.chbGonder.Appearance = Appearance.Button;
            this.chbGonder.Dock = DockStyle.Left;
            this.chbGonder.Width = 150;
            this.chbGonder.Text = "GÖNDERİLDİ";
            this.chbGonder.TextAlign = ContentAlignment.MiddleCenter;
            this.chbGonder.Name = "chbGonder";
            this.ClientSize = new Size(1024, 700);
            this.Controls.Add(this.flpFisler);
            this.Controls.Add(this.flpPaketciler);
            this.Controls.Add(this.pnlAlt);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.WindowState = FormWindowState.Maximized;
            this.Name = "frmPaketBeklet";
            this.Load += new EventHandler(this.frmPaketBeklet_Load);
            this.ResumeLayout(false);
        }
    }
}
