/*
 * Collects an option's name, price and order number for the product id given at construction, and
 * stores it with Ekle.Opsiyon. On success any open frmUrun reloads that product's options and this
 * dialog closes. On a validation or save failure it stays open.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lib;

namespace DalvoLin
{
    /// <summary>
    /// Adds a QR-menu option (name, price, order) to a product; the card's option list is refreshed.
    /// </summary>
    public partial class frmOpsiyonEkle : Form
    {
        dbHelper db = new dbHelper();
        int urunId = 0;

        public frmOpsiyonEkle(int _urunId)
        {
            InitializeComponent();
            urunId = _urunId;
            // The key filters are attached here, after InitializeComponent has created the boxes.
            txtFiyat.KeyPress += Devex.Dec_KeyPress;
            txtSiraNo.KeyPress += Devex.Int_KeyPress;
        }

        private void frmOpsiyonEkle_Load(object sender, EventArgs e)
        {
            // A new option goes after the product's others.
            var liste = Liste.Opsiyon(db.con(), urunId);
            // Proposes one past the highest existing order number. Options numbered 1, 2 and 5
            // give 6, and a product with no options gives 1.
            txtSiraNo.Text = (liste.Count == 0 ? 1 : liste.Max(u => u.SiraNo) + 1).ToString();
            txtFiyat.Text = "0";
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            Kaydet();
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            Close();
        }

        public bool Kaydet()
        {
            try
            {
                if (txtOpsiyonAdi.Text.Trim() == "")
                {
                    Msj.UyariGoster("Opsiyon adı boş bırakılamaz!");
                    return false;
                }
                // These calls run before parsing. decimal.Parse then uses the current culture, and
                // a value that still fails lands in the catch, is logged, and returns false with
                // the form left open.
                Devex.TxtSifirYap(txtFiyat);
                Devex.TxtSifirYap(txtSiraNo);
                frOpsiyon fr = new frOpsiyon
                {
                    UrunId = urunId,
                    OpsiyonAdi = txtOpsiyonAdi.Text.Trim(),
                    Fiyat = decimal.Parse(txtFiyat.Text),
                    SiraNo = Convert.ToInt32(txtSiraNo.Text)
                };
                // A result of zero or less counts as not saved.
                if (Ekle.Opsiyon(db.con(), fr) <= 0)
                {
                    Msj.HataGoster(Dil.BirSorunOlustu);
                    return false;
                }
                // The product card is looked up by form name; when it is not open, nothing is
                // refreshed.
                frmUrun f = (frmUrun)Application.OpenForms["frmUrun"];
                if (f != null) f.OpsiyonlarGetir(urunId);
                Close();
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }
    }
}
