using Lib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// Product search for the sales screen. The touch keyboard (Klavye.PaketFisAdres) sends each
    /// change to KeywordListele and OK to UrunSec; the chosen product's quantity is asked with
    /// frmNumerik (KuyrukMiktar), which hands it to frmSatis.UrunAraMiktarTetikle.
    /// </summary>
    public partial class frmUrunAra : Form
    {
        dbHelper db = new dbHelper();
        List<frUrun> urunler = new List<frUrun>();

        public frmUrunAra()
        {
            InitializeComponent();
        }

        private void frmUrunAra_Load(object sender, EventArgs e)
        {
            Location = new System.Drawing.Point((Screen.GetBounds(new System.Drawing.Rectangle()).Width - Width) / 2, 10);
            if (Ayar.Dokunmatik)
            {
                frmKlavye fk = new frmKlavye(Klavye.PaketFisAdres);
                fk.Show();
            }
        }

        public void KeywordListele(string s)
        {
            try
            {
                urunler = s.Trim() == "" ? new List<frUrun>() : VT.UrunAra(db.con(), s.Trim());
                gridControl1.DataSource = urunler;
                lblSonuc.Text = urunler.Count + " ürün";
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
        }

        public int SonucSayisi()
        {
            return urunler.Count;
        }

        /// <summary>
        /// The focused product (the first when none is focused) goes to the sales screen with the
        /// quantity asked next.
        /// </summary>
        public void UrunSec()
        {
            if (urunler.Count == 0) return;
            int i = gridView1.FocusedRowHandle;
            frUrun u = i >= 0 && i < urunler.Count ? urunler[i] : urunler[0];
            Close();
            frmNumerik fn = new frmNumerik(Numerik.KuyrukMiktar, 1, u.Id);
            fn.ShowDialog();
        }

        private void txtAra_TextChanged(object sender, EventArgs e)
        {
            KeywordListele(txtAra.Text);
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (Application.OpenForms["frmKlavye"] is frmKlavye fk) fk.Close();
            UrunSec();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms["frmKlavye"] is frmKlavye fk) fk.Close();
            Close();
        }
    }
}
