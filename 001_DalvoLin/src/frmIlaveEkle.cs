/*
 * Edits or creates one add-on record of a product. Load reads the stored add-on when ilaveId is
 * above 0, or starts a new frIlave for urunId otherwise, and fills the boxes. Kaydet checks the
 * input, copies every box back onto that same object and passes it to DB.EkleUrunIlave, so one
 * call serves both insert and update. After a good save the open product form is told to reload
 * its add-ons, and the dialog closes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Lib;

namespace DalvoLin
{
    /// <summary>
    /// A product's add-on (ilave): its name, price, whether it is fixed, an extra (artı) or left out
    /// (eksi), and the printer its kitchen line goes to. ilaveId 0 adds a new one.
    /// </summary>
    public partial class frmIlaveEkle : Form
    {
        dbHelper db = new dbHelper();
        int urunId = 0;
        int ilaveId = 0;
        frIlave ilave;

        public frmIlaveEkle(int _urunId, int _ilaveId)
        {
            InitializeComponent();
            urunId = _urunId;
            ilaveId = _ilaveId;
            txtFiyat.KeyPress += Devex.Dec_KeyPress;
            txtFiyat.Click += (sender2, e2) => Devex.TxtSec(sender2, e2, txtFiyat);
        }

        private void frmIlaveEkle_Load(object sender, EventArgs e)
        {
            Devex.Combo(cbbYazici, DoldurTipi.Yazici);
            // No printer is preselected; the box stays empty for a new add-on or for one stored
            // with YaziciId 0.
            cbbYazici.SelectedIndex = -1;
            ilave = ilaveId > 0 ? VT.IlaveBilgi(db.con(), ilaveId) : null;
            if (ilave != null)
            {
                txtIlaveAdi.Text = ilave.IlaveAdi;
                // Format "0.##" drops trailing zeros, so 12.50 shows as 12.5 and 10.00 as 10.
                txtFiyat.Text = ilave.Fiyat.ToString("0.##");
                chbSabit.Checked = ilave.Sabit;
                chbArti.Checked = ilave.Arti;
                chbEksi.Checked = ilave.Eksi;
                if (ilave.YaziciId > 0) cbbYazici.SelectedValue = ilave.YaziciId;
            }
            else
            {
                ilave = new frIlave { UrunId = urunId };
                txtFiyat.Text = "0";
            }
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
                if (txtIlaveAdi.Text.Trim() == "")
                {
                    Msj.UyariGoster("İlave adı boş bırakılamaz!");
                    return false;
                }
                // As in the card's grid: an add-on is not both an extra and left out.
                if (chbArti.Checked && chbEksi.Checked)
                {
                    Msj.UyariGoster("Bir ilave hem artı hem eksi olamaz!");
                    return false;
                }
                Devex.TxtSifirYap(txtFiyat);
                ilave.UrunId = urunId;
                ilave.IlaveAdi = txtIlaveAdi.Text.Trim();
                // A price that still fails to parse throws; the catch logs it and returns false
                // with the dialog open.
                ilave.Fiyat = decimal.Parse(txtFiyat.Text);
                ilave.Sabit = chbSabit.Checked;
                ilave.Arti = chbArti.Checked;
                ilave.Eksi = chbEksi.Checked;
                // An empty printer choice is stored as 0.
                ilave.YaziciId = cbbYazici.SelectedValue == null ? 0 : (int)cbbYazici.SelectedValue;
                int sonuc = DB.EkleUrunIlave(db.con(), ilave);
                // On a result of 0 or less the dialog stays open so the user can try again.
                if (sonuc <= 0)
                {
                    Msj.HataGoster(Dil.BirSorunOlustu);
                    return false;
                }
                frmUrun f = (frmUrun)Application.OpenForms["frmUrun"];
                // Lets the open product form refresh the add-ons of urunId.
                if (f != null) f.IlaveTetikle(urunId);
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
