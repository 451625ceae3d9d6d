/*
 * Endorses a cheque. The form fills the account picker and shows the cheque's number, amount and
 * due date. On save it reloads the cheque, sets the endorsement fields and writes the cheque back.
 * The open cheque list is refreshed and the form closes only when the save reports a positive
 * result; otherwise the form stays open with the choices kept.
 */
using Lib;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// Endorses a cheque to an account: status 2 (Ciro), the account and the date. The endorsed
    /// account's statement reads it as a cheque given (VT.ListCekForEkstre).
    /// </summary>
    public partial class frmCiroEt : Form
    {
        dbHelper db = new dbHelper();
        int cekId = 0;

        public frmCiroEt(int _cekId)
        {
            InitializeComponent();
            cekId = _cekId;
        }

        private void frmCiroEt_Load(object sender, EventArgs e)
        {
            Devex.ComboEdit(cbbCari, DoldurTipi.CariAd);
            dtpTarih.EditValue = DateTime.Today;
            frCek c = VT.CekBilgi(db.con(), cekId);
            // The label stays empty when the cheque cannot be found.
            if (c != null) lblCek.Text = c.Numara + " numaralı çek  " + c.Tutar.ToString("n2") + "  Vade: " + c.VadeTarih.ToString("dd.MM.yyyy");
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty picker gives null, which is read as 0 and stops the save with a warning
                // before the cheque is read.
                int cariId = Convert.ToInt32(cbbCari.EditValue ?? 0);
                if (cariId == 0) { Msj.UyariGoster("Cari seçiniz..."); return; }
                frCek c = VT.CekBilgi(db.con(), cekId);
                // A cheque that no longer exists ends the save without a message.
                if (c == null) return;
                c.DurumId = 2;
                c.CiroCariId = cariId;
                c.CiroTarih = Convert.ToDateTime(dtpTarih.EditValue);
                if (DB.EkleCek(db.con(), c) > 0)
                {
                    frmListCek l = (frmListCek)Application.OpenForms["frmListCek"];
                    if (l != null) l.Listele();
                    Close();
                }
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
