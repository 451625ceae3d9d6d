using Lib;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// Quick add of a delivery customer (frCari Tip 2, phone in Gsm1) from the till. On a touch
    /// screen each box opens frmKlavye (Klavye.Kargo), which writes back through AciklamaTetikle.
    /// A saved customer is set on the open sales screen.
    /// </summary>
    public partial class frmKioskCariEkle : Form
    {
        dbHelper db = new dbHelper();

        public frmKioskCariEkle()
        {
            InitializeComponent();
        }

        public void AciklamaTetikle(TextBox t, string s)
        {
            if (t != null) t.Text = s;
        }

        private void txt_Click(object sender, EventArgs e)
        {
            if (!Ayar.Dokunmatik) return;
            TextBox t = (TextBox)sender;
            frmKlavye fk = new frmKlavye(Klavye.Kargo, t, t.Text);
            fk.ShowDialog();
        }

        /// <summary>
        /// Returns the new customer's id, or 0 when nothing was saved. A phone number already on
        /// an account is refused.
        /// </summary>
        public int KaydetBas()
        {
            try
            {
                string ad = txtAd.Text.Trim().ToUpper();
                string tel = txtTelefon.Text.Trim();
                if (ad == "" || tel == "")
                {
                    Msj.UyariGoster("Ad ve telefon giriniz!");
                    return 0;
                }
                if (VT.TelefondanCari(db.con(), tel) != null)
                {
                    Msj.UyariGoster("Bu telefon numarası kayıtlı!");
                    return 0;
                }
                frCari c = new frCari { Ad = ad, Unvan = ad, Adres = txtAdres.Text.Trim().ToUpper(), Gsm1 = tel, Tip = 2, Aktif = true, SubeId = Ayar.SubeId };
                int id = DB.EkleCari(db.con(), c);
                if (id > 0 && Application.OpenForms["frmSatis"] is frmSatis fs) fs.CariSecTetikle(id, false);
                return id;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            if (KaydetBas() > 0) Close();
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
