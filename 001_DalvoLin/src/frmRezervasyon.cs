using Lib;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// A new reservation: table (or none), date and time, name, phone and note. On a touch screen a
    /// box opens frmKlavye (Analizlist), which sends each key it gets through KlavyeTetikle.
    /// </summary>
    public partial class frmRezervasyon : Form
    {
        dbHelper db = new dbHelper();
        TextBox aktifTxt;

        public frmRezervasyon()
        {
            InitializeComponent();
            aktifTxt = txtAdSoyad;
        }

        private void frmRezervasyon_Load(object sender, EventArgs e)
        {
            var masalar = VT.ListMasaTum(db.con(), Ayar.SubeId);
            foreach (var m in masalar) m.Masa = m.SalonAdi + " / " + m.Masa;
            // Id 0: a reservation with no table.
            masalar.Insert(0, new frMasa { Id = 0, Masa = "-" });
            cbbMasa.DisplayMember = "Masa";
            cbbMasa.ValueMember = "Id";
            cbbMasa.DataSource = masalar;
            dtTarih.Value = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
        }

        /// <summary>
        /// One character from the touch keyboard, appended to the box last touched.
        /// </summary>
        public void KlavyeTetikle(string s)
        {
            aktifTxt.Text += s;
        }

        private void txt_Click(object sender, EventArgs e)
        {
            aktifTxt = (TextBox)sender;
            if (Ayar.Dokunmatik && !(Application.OpenForms["frmKlavye"] is frmKlavye))
            {
                frmKlavye fk = new frmKlavye(Klavye.Analizlist);
                fk.Show();
            }
        }

        private void btnSilHarf_Click(object sender, EventArgs e)
        {
            if (aktifTxt.Text.Length > 0) aktifTxt.Text = aktifTxt.Text.Substring(0, aktifTxt.Text.Length - 1);
        }

        public bool KaydetBas()
        {
            try
            {
                if (txtAdSoyad.Text.Trim() == "")
                {
                    Msj.UyariGoster("Ad soyad giriniz!");
                    return false;
                }
                if (dtTarih.Value < DateTime.Now.AddMinutes(-1))
                {
                    Msj.UyariGoster(Dil.GecmisTarihliRezervasyonYapilamaz);
                    return false;
                }
                frRezervasyon r = new frRezervasyon
                {
                    MasaId = cbbMasa.SelectedValue == null ? 0 : (int)cbbMasa.SelectedValue,
                    Tarih = dtTarih.Value,
                    AdSoyad = txtAdSoyad.Text.Trim(),
                    Telefon = txtTelefon.Text.Trim(),
                    Aciklama = txtAciklama.Text.Trim()
                };
                if (VT.EkleRezervasyon(db.con(), r) == 0) return false;
                if (Application.OpenForms["frmListRezervasyon"] is frmListRezervasyon fl) fl.Listele();
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            if (KaydetBas()) Close();
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmRezervasyon_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Application.OpenForms["frmKlavye"] is frmKlavye fk) fk.Close();
        }
    }
}
