/*
 * Saves one nutrition-table row for the product id given at construction, refreshes the open
 * frmUrun's table through besinOgeCek, and closes. On an empty kind, a failed insert or an
 * exception, it stays open and returns false.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Lib;

namespace DalvoLin
{
    /// <summary>
    /// Adds a row of a product's nutrition table (kind, per 100 g, percent of daily value); the
    /// card's table is refreshed.
    /// </summary>
    public partial class frmBesinOgesiEkle : Form
    {
        dbHelper db = new dbHelper();
        int urunId = 0;

        public frmBesinOgesiEkle(int _urunId)
        {
            InitializeComponent();
            urunId = _urunId;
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
                // Only the kind is required. The per-100 g and percent values are stored as
                // trimmed text without checks, so either may be empty.
                if (txtCinsi.Text.Trim() == "")
                {
                    Msj.UyariGoster("Besin öğesi boş bırakılamaz!");
                    return false;
                }
                frBesinOgeTablosu fr = new frBesinOgeTablosu
                {
                    UrunId = urunId,
                    Cinsi = txtCinsi.Text.Trim(),
                    Per100g = txtPer100g.Text.Trim(),
                    Yuzde = txtYuzde.Text.Trim()
                };
                // A result of zero or less from the insert counts as a failure.
                if (DB.EkleBesinOgeTablosu(db.con(), fr) <= 0)
                {
                    Msj.HataGoster(Dil.BirSorunOlustu);
                    return false;
                }
                // The refresh is skipped when no form named frmUrun is open.
                frmUrun f = (frmUrun)Application.OpenForms["frmUrun"];
                if (f != null) f.besinOgeCek(urunId);
                Close();
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged with this class and method name, and no message is shown
                // here.
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }
    }
}
