using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lib;

namespace DalvoLin
{
    /// <summary>
    /// A product's recipe: which ingredients, how much of each, for how much of the product. Each
    /// line's cost is the ingredient's last purchase price for its share (VT.ListReceteDetay,
    /// dbo.getMaliyet); their sum is the cost of one unit of the product.
    /// </summary>
    public partial class frmRecete : Form
    {
        dbHelper db = new dbHelper();
        int urunId = 0;
        frUrun urun;
        List<frReceteDetay> satirlar = new List<frReceteDetay>();

        public frmRecete(int _urunId)
        {
            InitializeComponent();
            urunId = _urunId;
            txtOrjMiktar.KeyPress += Devex.Dec_KeyPress;
            txtMiktar.KeyPress += Devex.Dec_KeyPress;
        }

        private void frmRecete_Load(object sender, EventArgs e)
        {
            urun = VT.UrunBilgi(db.con(), urunId);
            if (urun == null) return;
            Text = "Reçete - " + urun.UrunAdi;
            lblUrun.Text = urun.UrunAdi + " (" + urun.Birim + ")";
            Devex.Combo(cbbMalzeme, DoldurTipi.Urunler);
            cbbMalzeme.SelectedIndex = -1;
            txtOrjMiktar.Text = "1";
            txtMiktar.Text = "0";
            Listele();
        }

        /// <summary>
        /// Reloads the lines with their costs as of today in this branch and shows the total.
        /// </summary>
        public decimal Listele()
        {
            try
            {
                var liste = VT.ListReceteDetay(db.con(), Ayar.SubeId, urunId, DateTime.Today);
                satirlar = liste;
                gridControl1.DataSource = liste;
                // A saved recipe keeps the quantity it is written for.
                if (liste.Count > 0) txtOrjMiktar.Text = liste[0].OrjMiktar.ToString("0.###");
                decimal toplam = liste.Sum(u => u.BirimMaliyet);
                lblMaliyet.Text = "Maliyet: " + toplam.ToString("n2") + " " + Devex.ParaSimge;
                return toplam;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }

        private void cbbMalzeme_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen ingredient's unit and last purchase price.
            lblSonAlis.Text = "";
            if (cbbMalzeme.SelectedValue is int malzemeId)
            {
                frUrun m = VT.UrunBilgi(db.con(), malzemeId);
                decimal sonAlis = VT.SonAlisBul(db.con(), Ayar.SubeId, malzemeId);
                if (m != null) lblSonAlis.Text = m.Birim + "  Son alış: " + sonAlis.ToString("n2");
            }
        }

        private void btnEkle_Click(object sender, EventArgs e)
        {
            Ekle();
        }

        public bool Ekle()
        {
            try
            {
                if (!(cbbMalzeme.SelectedValue is int malzemeId))
                {
                    Msj.UyariGoster("Malzeme seçiniz!");
                    return false;
                }
                if (malzemeId == urunId)
                {
                    Msj.UyariGoster("Ürün kendi reçetesinde kullanılamaz!");
                    return false;
                }
                Devex.TxtSifirYap(txtMiktar);
                Devex.TxtSifirYap(txtOrjMiktar);
                decimal miktar = decimal.Parse(txtMiktar.Text);
                decimal orjMiktar = decimal.Parse(txtOrjMiktar.Text);
                if (miktar <= 0 || orjMiktar <= 0)
                {
                    Msj.UyariGoster("Miktar sıfırdan büyük olmalıdır!");
                    return false;
                }
                frUrun m = VT.UrunBilgi(db.con(), malzemeId);
                frReceteDetay d = new frReceteDetay
                {
                    OrjUrunId = urunId,
                    OrjBirimId = urun.BirimId,
                    OrjMiktar = orjMiktar,
                    KullanilanUrunId = malzemeId,
                    KullanilanBirimId = m == null ? 0 : m.BirimId,
                    KullanilanMiktar = miktar
                };
                if (DB.EkleReceteDetay(db.con(), d) <= 0)
                {
                    Msj.HataGoster(Dil.BirSorunOlustu);
                    return false;
                }
                // Every line of a recipe is written for the same quantity of the product.
                foreach (var s in satirlar.Where(u => u.OrjMiktar != orjMiktar))
                {
                    s.OrjMiktar = orjMiktar;
                    DB.EkleReceteDetay(db.con(), s);
                }
                txtMiktar.Text = "0";
                cbbMalzeme.SelectedIndex = -1;
                Listele();
                Yenile();
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        private void rpSil_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (gridView1.RowCount == 0) return;
            int id = Convert.ToInt32(gridView1.GetFocusedRowCellValue(colId));
            if (id > 0 && Msj.Sor("Reçete hareketini silmek istediğinizden emin misiniz?") == DialogResult.Yes)
            {
                DB.SilEntity(db.con(), "frReceteDetay", id);
                Listele();
                Yenile();
            }
        }

        // The card shows the recipe too.
        void Yenile()
        {
            frmUrun f = (frmUrun)Application.OpenForms["frmUrun"];
            if (f != null) f.receteCek(urunId);
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
