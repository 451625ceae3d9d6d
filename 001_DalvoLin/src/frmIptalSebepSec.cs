/*
 * Lists each cancel reason from VT.ListIptalSebep as a button; a press hands that reason's name to
 * the open sales screen and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lib;
using DevExpress.XtraEditors;

namespace DalvoLin
{
    /// <summary>
    /// Touch list of the cancel reasons; the chosen one is written on the cancelled lines of the
    /// sales screen's receipt.
    /// </summary>
    public class frmIptalSebepSec : Form
    {
        dbHelper db = new dbHelper();
        private FlowLayoutPanel flpSebepler;
        private SimpleButton btnVazgec;

        public frmIptalSebepSec()
        {
            InitializeComponent();
        }

        private void frmIptalSebepSec_Load(object sender, EventArgs e)
        {
            foreach (frIptalSebep sebep in VT.ListIptalSebep(db.con()))
            {
                SimpleButton b = Element.IptalSebepButon(sebep.Ad);
                b.Click += (s, a) => SebepSec(sebep.Ad);
                flpSebepler.Controls.Add(b);
            }
        }

        public bool SebepSec(string sebep)
        {
            // If the sales screen is not open, the choice is dropped but the dialog closes anyway;
            // Vazgec closes without passing any reason.
            if (Application.OpenForms["frmSatis"] is frmSatis satis)
                satis.iptalAciklamaYakala(sebep);
            Close();
            return true;
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.flpSebepler = new FlowLayoutPanel();
            this.btnVazgec = new SimpleButton();
            this.SuspendLayout();
            this.flpSebepler.Dock = DockStyle.Fill;
            this.flpSebepler.AutoScroll = true;
            this.flpSebepler.Padding = new Padding(5);
            this.flpSebepler.Name = "flpSebepler";
            this.btnVazgec.Dock = DockStyle.Bottom;
            this.btnVazgec.Height = 55;
            this.btnVazgec.Text = Dil.Vazgec;
            this.btnVazgec.Name = "btnVazgec";
            this.btnVazgec.Click += new EventHandler(this.btnVazgec_Click);
            this.ClientSize = new Size(420, 420);
            this.Controls.Add(this.flpSebepler);
            this.Controls.Add(this.btnVazgec);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "frmIptalSebepSec";
            this.Text = "İptal Sebebi";
            this.Load += new EventHandler(this.frmIptalSebepSec_Load);
            this.ResumeLayout(false);
        }
    }
}
