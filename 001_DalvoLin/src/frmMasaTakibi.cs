/*
 * Builds the table map and keeps it current: on Load it hides the package button unless
 * Modul.Paket is set, builds the map and starts a timer that rebuilds it every 30 seconds. The
 * chosen hall is kept in the shared Genel.seciliSalonId, so it is still chosen when the map is
 * opened again. Each hall button stores its id there and rebuilds the whole map. Each table
 * button, and the counter, package and exit buttons, stop the timer, show the next screen and then
 * close the map.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lib;
using DevExpress.XtraEditors;

namespace DalvoLin
{
    /// <summary>
    /// The table map: one button per hall of tables (Tip 1) and the tables of the chosen hall, each
    /// showing its open receipt. A table opens its receipt on the sales screen.
    /// </summary>
    public class frmMasaTakibi : Form
    {
        dbHelper db = new dbHelper();
        private FlowLayoutPanel flpSalonlar;
        private FlowLayoutPanel flpMasalar;
        private Panel pnlAlt;
        private SimpleButton btnTezgah;
        private SimpleButton btnPaket;
        private SimpleButton btnYenile;
        private SimpleButton btnCikis;
        /// <summary>
        /// Runs SalonlariGetir on every tick (Interval 30000 ms). Every handler that leaves the map
        /// stops it first.
        /// </summary>
        private Timer tmrYenile;
        private System.ComponentModel.IContainer components = null;

        public frmMasaTakibi()
        {
            InitializeComponent();
        }

        private void frmMasaTakibi_Load(object sender, EventArgs e)
        {
            btnPaket.Visible = Modul.Paket;
            SalonlariGetir();
            tmrYenile.Start();
        }

        /// <summary>
        /// Rebuilds the hall buttons and the tables of the chosen hall (the first one when none is
        /// chosen yet).
        /// </summary>
        public void SalonlariGetir()
        {
            try
            {
                flpSalonlar.Controls.Clear();
                var salonlar = VT.Salonlar(db.con());
                // A stored hall that is no longer listed falls back to the first hall, or to 0
                // when there are no halls. Example: stored 7, halls 3 and 5, becomes 3; with no
                // halls, 0 leaves the table area empty.
                if (!salonlar.Any(u => u.Id == Genel.seciliSalonId))
                    Genel.seciliSalonId = salonlar.Count > 0 ? salonlar[0].Id : 0;
                foreach (frSalon salon in salonlar)
                {
                    SimpleButton b = Element.SalonButton(salon.Salon, salon.Id, 150);
                    // Only the chosen hall's button gets the highlight image.
                    if (salon.Id == Genel.seciliSalonId)
                        b.Appearance.Image = Properties.Resources._70sari;
                    // Stores the hall and rebuilds everything, so the highlight moves and that
                    // hall's tables load.
                    b.Click += (s, a) =>
                    {
                        Genel.seciliSalonId = salon.Id;
                        SalonlariGetir();
                    };
                    flpSalonlar.Controls.Add(b);
                }
                MasalariGetir(Genel.seciliSalonId);
            }
            catch (Exception ex)
            {
                // A failure is logged with this class and method name; the map keeps whatever was
                // built before the failure.
                Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        private void MasalariGetir(int salonId)
        {
            // The table buttons are disposed before the list is cleared. The list is copied first,
            // because disposing a control removes it from the collection being looped over.
            foreach (Control c in flpMasalar.Controls.Cast<Control>().ToList())
                c.Dispose();
            flpMasalar.Controls.Clear();
            // Salon id 0 (no halls) leaves the table area empty.
            if (salonId == 0) return;
            foreach (frMasa m in VT.Masalar(db.con(), Ayar.SubeId, salonId))
            {
                var model = new MasaButtonModel
                {
                    Id = m.Id,
                    masaId = m.Id,
                    masaNo = m.Masa,
                    masaTutar = m.FisTutar.ToString("n2"),
                    garsonAdi = m.Garson,
                    _masaSure = m.FisNo > 0 ? m.FisAcilisZamani.ToString("HH:mm") : "",
                    FisNo = m.FisNo,
                    masaFisId = m.FisId,
                    Rezervasyon = m.Rezervasyon,
                    AdisyonBasildiMi = m.AdisyonBasildiMi,
                    Kilitli = m.Kilitli,
                    DurumId = m.DurumId
                };
                SimpleButton b = Element.MasaButton(model);
                // Passes the receipt number read at the last rebuild; a free table passes 0.
                b.Click += (s, a) => MasaAc(m.Id, m.FisNo);
                flpMasalar.Controls.Add(b);
            }
        }

        /// <summary>
        /// Opens the table's open receipt (or a new one for a free table) on the sales screen and
        /// closes the map; the sales screen brings it back.
        /// </summary>
        public bool MasaAc(int masaId, int fisNo)
        {
            tmrYenile.Stop();
            frmSatis satis = new frmSatis();
            // Table and receipt are set on the sales screen before it is shown.
            satis.masaId = masaId;
            satis.fisNo = fisNo;
            // The sales screen is shown before the map closes. frmLogin's close handler ends the
            // program when no other visible form remains when the map closes.
            satis.Show();
            Close();
            return true;
        }

        private void btnTezgah_Click(object sender, EventArgs e)
        {
            tmrYenile.Stop();
            new frmSatis().Show();
            Close();
        }

        private void btnPaket_Click(object sender, EventArgs e)
        {
            tmrYenile.Stop();
            new frmPaketBeklet(false, 0).Show();
            Close();
        }

        private void btnYenile_Click(object sender, EventArgs e)
        {
            SalonlariGetir();
        }

        private void btnCikis_Click(object sender, EventArgs e)
        {
            tmrYenile.Stop();
            // Leaving goes to a fresh login form, again shown before this one closes.
            new frmLogin().Show();
            Close();
        }

        private void tmrYenile_Tick(object sender, EventArgs e)
        {
            SalonlariGetir();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private SimpleButton AltButon(string metin, EventHandler tik)
        {
            // Each bottom button is docked left at 150 px, added to pnlAlt and wired to its
            // handler; InitializeComponent calls this only after pnlAlt exists.
            var b = new SimpleButton { Text = metin, Dock = DockStyle.Left, Width = 150, Font = Devex.font(14, true) };
            b.Click += tik;
            pnlAlt.Controls.Add(b);
            return b;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flpSalonlar = new FlowLayoutPanel();
            this.flpMasalar = new FlowLayoutPanel();
            this.pnlAlt = new Panel();
            this.tmrYenile = new Timer(this.components);
            this.SuspendLayout();
            this.flpSalonlar.Dock = DockStyle.Top;
            this.flpSalonlar.Height = 80;
            this.flpSalonlar.Padding = new Padding(5);
            this.flpSalonlar.Name = "flpSalonlar";
            this.flpMasalar.Dock = DockStyle.Fill;
            this.flpMasalar.AutoScroll = true;
            this.flpMasalar.Padding = new Padding(5);
            this.flpMasalar.Name = "flpMasalar";
            this.pnlAlt.Dock = DockStyle.Bottom;
            this.pnlAlt.Height = 65;
            this.pnlAlt.Padding = new Padding(5);
            this.pnlAlt.Name = "pnlAlt";
            this.btnCikis = AltButon("ÇIKIŞ", this.btnCikis_Click);
            this.btnYenile = AltButon("YENİLE", this.btnYenile_Click);
            this.btnPaket = AltButon(Dil.Paket.ToUpper(), this.btnPaket_Click);
            this.btnTezgah = AltButon("TEZGAH", this.btnTezgah_Click);
            this.tmrYenile.Interval = 30000;
            this.tmrYenile.Tick += new EventHandler(this.tmrYenile_Tick);
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(1024, 700);
            this.Controls.Add(this.flpMasalar);
            this.Controls.Add(this.flpSalonlar);
            this.Controls.Add(this.pnlAlt);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.WindowState = FormWindowState.Maximized;
            this.Name = "frmMasaTakibi";
            this.Text = Dil.Masalar + " | " + Devex.ProgramAdi;
            this.Load += new EventHandler(this.frmMasaTakibi_Load);
            this.ResumeLayout(false);
        }
    }
}
