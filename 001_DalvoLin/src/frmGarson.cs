/*
 * Sets up and saves one staff member. On load the role list and the fixed right names are filled
 * in; with a nonzero user id the stored user and the rights whose Yazma is set are copied onto the
 * controls. On a touch screen, clicking the name or password box opens a keyboard or number pad,
 * whose result comes back through GarsonAdiTetikle or GarsonParolaTetikle. Saving checks the
 * input, writes the user, then brings each stored right row in line with the ticked list.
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
    /// A staff member (frKullanici): name, numeric password, role (YetkiTipi) and the rights that
    /// Yetki.YetkiCek reads from frKullaniciYetki. On a touch screen the name comes from frmKlavye
    /// (GarsonAdi) and the password from frmNumerik (GarsonParola).
    /// </summary>
    public partial class frmGarson : Form
    {
        dbHelper db = new dbHelper();
        /// <summary>
        /// Zero means a new user; KaydetBas replaces it with the saved id, so a second save updates
        /// that row instead of adding another.
        /// </summary>
        int kullaniciId = 0;

        // The right names Yetki.YetkiCek looks for.
        static readonly string[] yetkiler = { "Masa Taşıma", "Yazdırılan Ürünü Silme", "Ayarlara Giriş", "Fiyat Değiştirme", "Z Raporu", "Satış Fişi",
            "Kalıcı Fiyat Değiştirme", "Şube Değiştirme", "Kullanıcı Yönetimi", "Satış Ekranında Ürün Düzenle", "Satış Ekranında Ürün Sil" };

        // frKullanici.YetkiTipi: 3 manager/cashier, 4 waiter, 6 salesman, 7 courier.
        static readonly Dictionary<int, string> tipler = new Dictionary<int, string> { { 3, "Yönetici / Kasiyer" }, { 4, "Garson" }, { 6, "Plasiyer" }, { 7, "Kurye" } };

        public static string YetkiTipiAdi(int tip)
        {
            // A type missing from the table shows as its number, e.g. 5 gives "5".
            return tipler.TryGetValue(tip, out string ad) ? ad : tip.ToString();
        }

        public frmGarson(int _kullaniciId = 0)
        {
            InitializeComponent();
            kullaniciId = _kullaniciId;
        }

        private void frmGarson_Load(object sender, EventArgs e)
        {
            cbbYetkiTipi.DisplayMember = "Value";
            cbbYetkiTipi.ValueMember = "Key";
            // Display and value members are set before the data source, so items show the role
            // name and SelectedValue is the int key; 4 is the default for a new user.
            cbbYetkiTipi.DataSource = tipler.ToList();
            cbbYetkiTipi.SelectedValue = 4;
            clbYetki.Items.AddRange(yetkiler);
            if (kullaniciId > 0)
            {
                frKullanici k = VT.KullaniciBilgi(db.con(), kullaniciId);
                if (k != null)
                {
                    txtAd.Text = k.Ad;
                    txtParola.Text = k.Parola;
                    cbbYetkiTipi.SelectedValue = k.YetkiTipi;
                    chbAktif.Checked = k.Aktif;
                    foreach (var y in VT.ListYetki(db.con(), kullaniciId).Where(u => u.Yazma))
                    {
                        // A stored right whose name is not in the list gives -1 and is left
                        // unticked.
                        int i = clbYetki.Items.IndexOf(y.YetkiAdi);
                        if (i >= 0) clbYetki.SetItemChecked(i, true);
                    }
                }
            }
        }

        public void GarsonAdiTetikle(string s)
        {
            txtAd.Text = s;
        }

        public void GarsonParolaTetikle(int p)
        {
            // An int has no leading zeros, so a pad entry of 0042 is written as "42".
            txtParola.Text = p.ToString();
        }

        private void txtAd_Click(object sender, EventArgs e)
        {
            if (!Ayar.Dokunmatik) return;
            frmKlavye fk = new frmKlavye(Klavye.GarsonAdi, txtAd.Text);
            fk.ShowDialog();
        }

        private void txtParola_Click(object sender, EventArgs e)
        {
            if (!Ayar.Dokunmatik) return;
            // The pad opens at 0, not at the current password.
            frmNumerik fn = new frmNumerik(Numerik.GarsonParola, 0);
            fn.ShowDialog();
        }

        /// <summary>
        /// The password is the login key, so no other active user may hold it. A right is read
        /// and written together; the logged-in user's rights are reloaded when they change.
        /// </summary>
        public bool KaydetBas()
        {
            try
            {
                string parola = txtParola.Text.Trim();
                if (txtAd.Text.Trim() == "" || parola == "")
                {
                    Msj.UyariGoster("Ad ve parola giriniz!");
                    return false;
                }
                frKullanici ayni = VT.ParoladanKullanici(db.con(), parola);
                // The user's own id is excluded, so re-saving with an unchanged password passes.
                if (ayni != null && ayni.Id != kullaniciId)
                {
                    Msj.UyariGoster("Bu parola başka bir kullanıcıda kayıtlı!");
                    return false;
                }
                frKullanici k = kullaniciId > 0 ? VT.KullaniciBilgi(db.con(), kullaniciId) : null;
                // A new user gets language 1 and the current branch.
                if (k == null) k = new frKullanici { DilTercih = 1, SubeId = Ayar.SubeId };
                k.Ad = txtAd.Text.Trim();
                k.Parola = parola;
                k.YetkiTipi = (int)cbbYetkiTipi.SelectedValue;
                k.Aktif = chbAktif.Checked;
                int id = DB.EkleKullanici(db.con(), k);
                // An id of 0 is taken as failure, and no rights are written.
                if (id == 0) return false;
                kullaniciId = id;
                // Only right rows already returned for this user are updated; a ticked name with
                // no row is not added here.
                foreach (frKullaniciYetki y in VT.ListYetki(db.con(), id))
                {
                    bool acik = clbYetki.CheckedItems.Contains(y.YetkiAdi);
                    // A row whose read and write flags both already match the tick is not written
                    // again.
                    if (y.Yazma == acik && y.Okuma == acik) continue;
                    y.Okuma = acik;
                    y.Yazma = acik;
                    DB.EkleYetki(db.con(), y);
                }
                if (id == Login.KullaniciId) Yetki.YetkiCek(db.con(), id);
                return true;
            }
            catch (Exception ex)
            {
                // The error is logged and false returned, so the form stays open.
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
    }
}
