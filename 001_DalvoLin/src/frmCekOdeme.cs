/*
 * Records one instalment payment on a cheque. The form loads the cheque with its paid total,
 * proposes the remaining amount, and on save inserts a frCekOdeme row numbered after the existing
 * ones. Each handler reloads the cheque through Cek() instead of keeping it, so the remaining
 * amount is checked against the database at the moment of saving. When the instalment covers the
 * rest, the cheque is saved again with its new status, and an open cheque list is refreshed before
 * the form closes.
 */
using Dapper;
using Lib;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// Pays an issued, endorsed cheque from its bank, in one or more instalments (frCekOdeme).
    /// When the payments reach the amount the cheque goes to status 4, where the cash report
    /// (VT.CekOdemelerForKasa) and the bank's statement read its payments.
    /// </summary>
    public partial class frmCekOdeme : Form
    {
        dbHelper db = new dbHelper();
        int cekId = 0;

        public frmCekOdeme(int _cekId)
        {
            InitializeComponent();
            cekId = _cekId;
        }

        /// <summary>
        /// Reads the cheque, then looks for it in the list of its type and branch. When that list
        /// has no row with this id, the single record from CekBilgi is returned instead. Null means
        /// the cheque was not found.
        /// </summary>
        frCek Cek()
        {
            // ListCek fills Odenen, the sum of the payments so far.
            frCek c = VT.CekBilgi(db.con(), cekId);
            if (c == null) return null;
            return VT.ListCek(db.con(), 0, c.TipId, 0, 0, c.SubeId).FirstOrDefault(u => u.Id == cekId) ?? c;
        }

        private void frmCekOdeme_Load(object sender, EventArgs e)
        {
            dtpTarih.EditValue = DateTime.Today;
            frCek c = Cek();
            if (c == null) return;
            lblCek.Text = c.Numara + " numaralı çek  " + c.Tutar.ToString("n2") + "  Ödenen: " + c.Odenen.ToString("n2");
            // Proposes the unpaid rest: a cheque of 1,000.00 with 400.00 paid gives 600.00.
            txtTutar.Text = (c.Tutar - c.Odenen).ToString("n2");
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            try
            {
                frCek c = Cek();
                decimal tutar = Cevir.StringToDecimal(txtTutar.Text);
                if (c == null) return;
                // Only amounts above zero and up to the rest are accepted. With 1,000.00 and
                // 400.00 paid, 600.00 passes and 600.01 is refused.
                if (tutar <= 0 || tutar > c.Tutar - c.Odenen) { Msj.UyariGoster("Tutar, kalan " + (c.Tutar - c.Odenen).ToString("n2") + " tutarını aşamaz!"); return; }
                // The instalment number is one more than the payments already stored, so the first
                // payment gets 1.
                int taksit = db.con().ExecuteScalar<int>("select count(Id) from frCekOdeme where CekId = @CekId", new { CekId = cekId }) + 1;
                DateTime trh = Convert.ToDateTime(dtpTarih.EditValue);
                // A failed insert leaves the form open and the cheque unchanged.
                if (DB.EkleCekOdeme(db.con(), new frCekOdeme { CekId = cekId, Tutar = tutar, Tarih = trh, Taksit = taksit }) <= 0) return;
                // Only a payment that reaches the full amount changes the cheque, as 400.00 +
                // 600.00 = 1,000.00 does. A partial payment leaves the status as it was.
                if (c.Odenen + tutar >= c.Tutar)
                {
                    c.DurumId = 4;
                    DB.EkleCek(db.con(), c);
                }
                frmListCek l = (frmListCek)Application.OpenForms["frmListCek"];
                if (l != null) l.Listele();
                Close();
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
