using Lib;
using System;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// Opened by the start when this machine has no valid licence. It shows the machine's request
    /// code and asks the licence server for the machine's licence; only the server's answer can
    /// lead to a licence being written.
    /// </summary>
    public partial class frmLisans : Form
    {
        public frmLisans()
        {
            InitializeComponent();
        }

        private void frmLisans_Load(object sender, EventArgs e)
        {
            Text = Dil.LisansHatasi + " | " + Devex.ProgramAdi;
            txtTalepKodu.Text = Lisans.Uret();
            lblDestek.Text = "Müşteri hizmetleri: " + Devex.MusteriHizmetleri;
        }

        private void btnLisansAl_Click(object sender, EventArgs e)
        {
            LisansIste();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A licence the server gives as active and not expired is written through Lisans.Ver,
        /// which checks this machine's parts again; the program then starts over. Anything else,
        /// the server not answering included, is a refusal.
        /// </summary>
        public bool LisansIste()
        {
            lblDurum.Text = "Lisans sunucusuna soruluyor...";
            lblDurum.Refresh();
            frLic lic = Lic.LicSorgula(Lic.DonanimKimligiAl());
            if (lic != null && lic.Aktif && lic.SKT > DateTime.Today
                && Lisans.Ver(lic.SKT.ToString("dd"), lic.SKT.ToString("MM"), lic.SKT.ToString("yy")))
            {
                lblDurum.Text = Dil.LisanslamaBasarili;
                Msj.BilgiGoster(Dil.LisanslamaBasarili);
                Application.Restart();
                return true;
            }
            lblDurum.Text = "Lisans sunucusu bu bilgisayara lisans vermedi.";
            Msj.UyariGoster("Lisans alınamadı. Talep kodunu müşteri hizmetlerine bildiriniz: " + txtTalepKodu.Text);
            return false;
        }
    }
}
