using Lib;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// The login screen: a password typed on the touch pad or a keyboard, or a staff card swiped
    /// into the same box. The user found opens the sales screen, or the table map when he starts
    /// at the tables, and this form hides itself.
    /// </summary>
    public partial class frmLogin : Form
    {
        dbHelper db = new dbHelper();

        public frmLogin()
        {
            InitializeComponent();
            TuslariOlustur();
            // Lib opens these program forms (Devex.KuverKontrol, Devex.MusteriEkrani).
            Devex.KuverFormu = () => new frmNumerik(Numerik.Kuver, 0);
            Devex.MusteriEkraniFormu = () => new frmMusteriEkrani();
        }

        /// <summary>
        /// Digits 1-9, clear, 0 and enter, as on frmNumerik.
        /// </summary>
        void TuslariOlustur()
        {
            string[] tuslar = { "7", "8", "9", "4", "5", "6", "1", "2", "3", "C", "0", Dil.Giris.ToUpper() };
            foreach (string tus in tuslar)
            {
                var b = new DevExpress.XtraEditors.SimpleButton { Text = tus, Dock = DockStyle.Fill, AllowFocus = false, Margin = new Padding(3) };
                b.Appearance.Font = new Font("Calibri", tus.Length > 1 ? 18F : 30F);
                b.Appearance.Options.UseFont = true;
                if (tus == "C")
                    b.Click += (s, e) => txtParola.Clear();
                else if (tus.Length > 1)
                    b.Click += (s, e) => Giris();
                else
                    b.Click += (s, e) => txtParola.AppendText(tus);
                tlpTuslar.Controls.Add(b);
            }
        }

        private void frmLogin_Load(object sender, EventArgs e)
        {
            // The start's wait screen is still open.
            Loader.Kapat();
            Text = Dil.Giris + " | " + Devex.ProgramAdi;
            lblBaslik.Text = Devex.ProgramAdi;
            pnlGiris.Dock = Ayar.LoginKonum == "SAG" ? DockStyle.Right : DockStyle.Left;
            if (Ayar.LoginKonum == "ORTA")
            {
                pnlGiris.Dock = DockStyle.None;
                pnlGiris.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
                pnlGiris.SetBounds((ClientSize.Width - pnlGiris.Width) / 2, 0, pnlGiris.Width, ClientSize.Height);
            }
            if (int.TryParse(Ayar.LoginSeffaflik, out int seffaflik) && seffaflik >= 0 && seffaflik < 100)
                pnlGiris.BackColor = Color.FromArgb(255 * seffaflik / 100, pnlGiris.BackColor);
            if (File.Exists(Ayar.GirisArkaplan ?? ""))
                BackgroundImage = Image.FromFile(Ayar.GirisArkaplan);
            if (File.Exists(Ayar.LoginLogo ?? ""))
                pbLogo.Image = Image.FromFile(Ayar.LoginLogo);
            txtParola.Focus();
        }

        private void txtParola_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                Giris();
            }
        }

        private void btnCikis_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Finds the user by what was entered: a card swipe carries 'ş' before the card number,
        /// anything else is a password. The user and his rights are set where the program reads
        /// them; a wrong entry is refused.
        /// </summary>
        public bool GirisYap(string giris)
        {
            if (giris == "") return false;
            frKullanici kullanici = giris.Contains('ş') ? VT.KartNodanKullanici(db.con(), giris) : VT.ParoladanKullanici(db.con(), giris);
            if (kullanici == null)
            {
                txtParola.Clear();
                Msj.UyariGoster("Şifreniz hatalı!");
                return false;
            }
            Login.Kullanicim = kullanici;
            Login.KullaniciId = kullanici.Id;
            Login.Kullanici = kullanici.Ad;
            Devex.Yetki = kullanici.YetkiTipi;
            Yetki.YetkiCek(db.con(), kullanici.Id);
            return true;
        }

        /// <summary>
        /// A user whose opening screen is the tables (AcilisForm 1), and a waiter, start at the
        /// table map; the others at the counter's sales screen.
        /// </summary>
        void Giris()
        {
            if (!GirisYap(txtParola.Text.Trim())) return;
            Ac(Login.Kullanicim.AcilisForm == 1 || Login.Kullanicim.YetkiTipi == 4 ? (Form)new frmMasaTakibi() : new frmSatis());
        }

        /// <summary>
        /// The back office instead of the sales screen, for a user whose rights let him into the
        /// settings.
        /// </summary>
        private void btnYonetim_Click(object sender, EventArgs e)
        {
            if (!GirisYap(txtParola.Text.Trim())) return;
            if (!Yetki.AyarlaraGiris)
            {
                txtParola.Clear();
                Msj.UyariGoster(Dil.BuIslemYetkiGerektirir);
                return;
            }
            Ac(new frmBackMain());
        }

        void Ac(Form sonraki)
        {
            txtParola.Clear();
            sonraki.FormClosed += SonrakiKapandi;
            sonraki.Show();
            Hide();
        }

        /// <summary>
        /// This form stays hidden as the program's main form; when the screen it opened closes and
        /// nothing else is shown (a lock shows a new login first), the program ends.
        /// </summary>
        void SonrakiKapandi(object sender, FormClosedEventArgs e)
        {
            if (!Application.OpenForms.Cast<Form>().Any(f => f != sender && f.Visible))
                Application.Exit();
        }
    }
}
