using Lib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// Picks the account an invoice is offset against; the choice goes back to the open
    /// frmFaturaIrsaliye through cariSectim, which asks for confirmation.
    /// </summary>
    public partial class frmCariSec : Form
    {
        dbHelper db = new dbHelper();
        List<frCari> cariler = new List<frCari>();

        public frmCariSec()
        {
            InitializeComponent();
        }

        private void frmCariSec_Load(object sender, EventArgs e)
        {
            try
            {
                cariler = VT.ListCari(db.con()).Where(u => u.Aktif).OrderBy(u => u.Ad).ToList();
                Filtrele();
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
        }

        void Filtrele()
        {
            string ara = txtAra.Text.Trim();
            gridControl1.DataSource = cariler.Where(u => ara == "" || (u.Ad ?? "").IndexOf(ara, StringComparison.CurrentCultureIgnoreCase) >= 0).ToList();
        }

        private void txtAra_TextChanged(object sender, EventArgs e)
        {
            Filtrele();
        }

        private void btnSec_Click(object sender, EventArgs e)
        {
            int cariId = Convert.ToInt32(gridView1.GetFocusedRowCellValue("Id"));
            if (cariId == 0) return;
            frmFaturaIrsaliye f = (frmFaturaIrsaliye)Application.OpenForms["frmFaturaIrsaliye"];
            // The form stays open when the invoice form declines the account.
            if (f != null && f.cariSectim(cariId)) Close();
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
