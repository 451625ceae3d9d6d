using Lib;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// The branch's stock at the till: for each product the stock, what stands on open receipts
    /// and what remains (VT.ListStoklarPos over sp_ListStokSay).
    /// </summary>
    public partial class frmStoklarPos : Form
    {
        dbHelper db = new dbHelper();

        public frmStoklarPos()
        {
            InitializeComponent();
        }

        private void frmStoklarPos_Load(object sender, EventArgs e)
        {
            Listele();
        }

        public bool Listele()
        {
            try
            {
                gridControl1.DataSource = VT.ListStoklarPos(db.con(), Ayar.SubeId);
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        private void btnYenile_Click(object sender, EventArgs e)
        {
            Listele();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
