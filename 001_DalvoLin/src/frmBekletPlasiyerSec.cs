/*
 * Shows one touch button for each staff member that VT.Garsonlar returns. A press passes that
 * member's id and name to the open frmSatis screen through BekletPlasiyerSecYakala, then closes
 * this window whatever the result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lib;
using DevExpress.XtraEditors;

namespace DalvoLin
{
    /// <summary>
    /// Touch list of the counter staff; the chosen one holds the sales screen's receipt under
    /// their name.
    /// </summary>
    public class frmBekletPlasiyerSec : Form
    {
        dbHelper db = new dbHelper();
        private FlowLayoutPanel flpPlasiyerler;
        private SimpleButton btnVazgec;

        public frmBekletPlasiyerSec()
        {
            InitializeComponent();
        }

        private void frmBekletPlasiyerSec_Load(object sender, EventArgs e)
        {
            // Each lambda captures its own loop variable k, so each button passes its own member's
            // id and name.
            foreach (frKullanici k in VT.Garsonlar(db.con()))
            {
                Button b = Element.PaketciButton(k.Ad, 150, 70);
                b.Tag = k.Id;
                b.Click += (s, a) => PlasiyerSec(k.Id, k.Ad);
                flpPlasiyerler.Controls.Add(b);
            }
        }

        public bool PlasiyerSec(int plasiyerId, string plasiyerAdi)
        {
            bool sonuc = false;
            // When no form named frmSatis is open, nothing is held and the result is false.
            if (Application.OpenForms["frmSatis"] is frmSatis satis)
                sonuc = satis.BekletPlasiyerSecYakala(plasiyerId, plasiyerAdi);
            Close();
            return sonuc;
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.flpPlasiyerler = new FlowLayoutPanel();
            this.btnVazgec = new SimpleButton();
            this.SuspendLayout();
            this.flpPlasiyerler.Dock = DockStyle.Fill;
            this.flpPlasiyerler.AutoScroll = true;
            this.flpPlasiyerler.Padding = new Padding(5);
            this.flpPlasiyerler.Name = "flpPlasiyerler";
            this.btnVazgec.Dock = DockStyle.Bottom;
            this.btnVazgec.Height = 55;
            this.btnVazgec.Text = Dil.Vazgec;
            this.btnVazgec.Name = "btnVazgec";
            this.btnVazgec.Click += new EventHandler(this.btnVazgec_Click);
            this.ClientSize = new Size(500, 400);
            this.Controls.Add(this.flpPlasiyerler);
            this.Controls.Add(this.btnVazgec);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "frmBekletPlasiyerSec";
            this.Text = "Tezgahtar Seç";
            this.Load += new EventHandler(this.frmBekletPlasiyerSec_Load);
            this.ResumeLayout(false);
        }
    }
}
