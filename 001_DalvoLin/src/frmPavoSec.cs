/*
 * Lets the user pick one Pavo terminal for a sale, then either hands the sale to the customer form
 * (official sale) or sends it straight away. The sale data is kept only to pass on unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lib;

namespace DalvoLin
{
    /// <summary>
    /// Chooses the Pavo terminal for a sale when more than one is set up. An official sale (resmi) goes on
    /// to the customer form; any other is sent straight to the chosen terminal.
    /// </summary>
    public class frmPavoSec : Form
    {
        private ListBox lstPavo;
        private DevExpress.XtraEditors.SimpleButton btnSec, btnVazgec;

        dbHelper db = new dbHelper();
        int fisNo;
        List<frFis> fis;
        decimal nakit, kart, iskonto;
        bool resmi;

        public frmPavoSec(int _fisNo, List<frFis> _fis, decimal _nakit, decimal _kart, decimal _iskonto, bool _resmi)
        {
            InitializeComponent();
            fisNo = _fisNo; fis = _fis; nakit = _nakit; kart = _kart; iskonto = _iskonto; resmi = _resmi;
        }

        private void frmPavoSec_Load(object sender, EventArgs e)
        {
            // The same terminals PavoKontrol counts: an address with a port and a serial number.
            lstPavo.DataSource = Liste.Pavo(db.con()).Where(u => u.IpNo.Contains(":") && u.SeriNo != "").ToList();
        }

        private void btnSec_Click(object sender, EventArgs e)
        {
            frPavo p = lstPavo.SelectedItem as frPavo;
            // With nothing selected, for example a double-click on an empty list, the click does
            // nothing.
            if (p == null) return;
            // Hidden rather than closed so the customer dialog shows alone; the form closes after
            // either branch, whatever the outcome.
            Hide();
            if (resmi)
            {
                using (frmPavoMusteri frm = new frmPavoMusteri(0, p, fisNo, fis, nakit, kart, iskonto))
                    frm.ShowDialog();
            }
            else
            {
                Loader.Ac("Pavo", "bağlanıyor..");
                // A non-official sale goes out with empty customer fields.
                string cevap = Pavo.Sat(db.con(), p, fisNo, fis, nakit, kart, iskonto, "", "", "", "");
                Loader.Kapat();
                if (cevap.StartsWith("Hata")) Msj.HataGoster(cevap);
            }
            Close();
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            var font = new Font("Trebuchet MS", 14F);
            lstPavo = new ListBox { Font = font, Location = new Point(15, 15), Size = new Size(300, 200), DisplayMember = "TakmaAd" };
            lstPavo.DoubleClick += new EventHandler(btnSec_Click);
            btnVazgec = new DevExpress.XtraEditors.SimpleButton { Text = "Vazgeç", Font = font, Location = new Point(15, 225), Size = new Size(120, 50), DialogResult = DialogResult.Cancel };
            btnVazgec.Click += new EventHandler(btnVazgec_Click);
            btnSec = new DevExpress.XtraEditors.SimpleButton { Text = "Seç", Font = font, Location = new Point(195, 225), Size = new Size(120, 50) };
            btnSec.Click += new EventHandler(btnSec_Click);
            Controls.Add(lstPavo);
            Controls.Add(btnVazgec);
            Controls.Add(btnSec);
            AcceptButton = btnSec;
            CancelButton = btnVazgec;
            BackColor = Color.Gold;
            ClientSize = new Size(330, 290);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "frmPavoSec";
            Text = "Pavo Seç";
            Load += new EventHandler(frmPavoSec_Load);
        }
    }
}
