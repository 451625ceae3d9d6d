/*
 * Edits one received cheque. Load fills the account lookup and the default dates, and for an
 * existing cekId it then overwrites them from VT.CekBilgi. Kaydet checks the account and the
 * amount, copies every field onto the loaded cheque or a new frCek, and saves it. When the save
 * returns an id above zero, it refreshes an open frmListCek and closes.
 */
using Lib;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// A received cheque or note (cekId 0: a new one of type tip, in the portfolio). Saved through
    /// DB.EkleCek; the account's statement reads it from frCek.
    /// </summary>
    public partial class frmAlinanCek : Form
    {
        dbHelper db = new dbHelper();
        int cekId = 0;
        int tip = 1;

        public frmAlinanCek(int _cekId, int _tip)
        {
            InitializeComponent();
            cekId = _cekId;
            tip = _tip;
        }

        private void frmAlinanCek_Load(object sender, EventArgs e)
        {
            Devex.ComboEdit(cbbCari, cekId > 0 ? DoldurTipi.CariId : DoldurTipi.CariAd);
            // Defaults for a new cheque: due one month after today. AddMonths keeps the day, or
            // moves it to the last day of a shorter month, so a 31st becomes a 30th.
            dtpAlinanTarih.EditValue = DateTime.Today;
            dtpVadeTarih.EditValue = DateTime.Today.AddMonths(1);
            if (cekId > 0)
            {
                frCek c = VT.CekBilgi(db.con(), cekId);
                if (c == null) return;
                cbbCari.EditValue = c.CariId;
                txtNumara.Text = c.Numara.ToString();
                txtTutar.Text = c.Tutar.ToString("n2");
                dtpAlinanTarih.EditValue = c.AlinanTarih;
                dtpVadeTarih.EditValue = c.VadeTarih;
                txtAlinanBanka.Text = c.AlinanBanka;
                txtAlinanSube.Text = c.AlinanSube;
                txtKeside.Text = c.Keside;
            }
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty lookup gives null, which is read as 0 and stops the save with the
                // account warning.
                int cariId = Convert.ToInt32(cbbCari.EditValue ?? 0);
                decimal tutar = Cevir.StringToDecimal(txtTutar.Text);
                if (cariId == 0) { Msj.UyariGoster("Cari seçiniz..."); return; }
                if (tutar <= 0) { Msj.UyariGoster("Tutar giriniz..."); return; }

                // A new cheque starts in the portfolio (status 1); an edit keeps status and endorsement.
                frCek c = cekId > 0 ? VT.CekBilgi(db.con(), cekId) : new frCek { DurumId = 1, TipId = tip, SubeId = Ayar.SubeId };
                c.CariId = cariId;
                c.Numara = Cevir.StringToInt(txtNumara.Text);
                c.Tutar = tutar;
                c.AlinanTarih = Convert.ToDateTime(dtpAlinanTarih.EditValue);
                c.VadeTarih = Convert.ToDateTime(dtpVadeTarih.EditValue);
                c.AlinanBanka = txtAlinanBanka.Text;
                c.AlinanSube = txtAlinanSube.Text;
                c.Keside = txtKeside.Text;
                int id = DB.EkleCek(db.con(), c);
                // An id of 0 or less leaves the form open with its values.
                if (id > 0)
                {
                    cekId = id;
                    // The list is found by its form name; when it is not open, nothing is
                    // refreshed.
                    frmListCek l = (frmListCek)Application.OpenForms["frmListCek"];
                    if (l != null) l.Listele();
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and the form stays open.
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
