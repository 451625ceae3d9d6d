/*
 * Shows one touch button per extra defined for the product, green when the receipt line already
 * has it, and keeps the picks in the frIlave objects' Secili flags. Each click flips a flag
 * through IlaveSec and repaints its button from the returned state. Kaydet compares those flags
 * with the stored line extras read at load: new picks are inserted, dropped ones deleted and
 * unchanged ones left alone. It then refreshes the open sales screen and closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dapper;
using Lib;
using DevExpress.XtraEditors;

namespace DalvoLin
{
    /// <summary>
    /// Picks the extras of one receipt line among those defined for its product; a priced "plus"
    /// extra adds its price to the line. With zorunlu at least one must be picked.
    /// </summary>
    public class frmIlaveSec : Form
    {
        dbHelper db = new dbHelper();
        int fisIcerikId = 0;
        int urunId = 0;
        int fisNo = 0;
        bool zorunlu = false;
        List<frIlave> ilaveler = new List<frIlave>();
        /// <summary>
        /// The line's extras as stored when the form loaded; Kaydet compares the current picks
        /// against this list.
        /// </summary>
        List<frFisIlave> mevcut = new List<frFisIlave>();
        private FlowLayoutPanel flpIlaveler;
        private SimpleButton btnTamam;
        private SimpleButton btnVazgec;

        public frmIlaveSec(int _fisIcerikId, int _urunId, int _fisNo, bool _zorunlu)
        {
            InitializeComponent();
            fisIcerikId = _fisIcerikId;
            urunId = _urunId;
            fisNo = _fisNo;
            zorunlu = _zorunlu;
        }

        private void frmIlaveSec_Load(object sender, EventArgs e)
        {
            ilaveler = VT.FisIlaveleri(db.con(), urunId);
            mevcut = VT.FisIlaveBilgi(db.con(), fisIcerikId);
            foreach (frIlave ilave in ilaveler)
            {
                ilave.Secili = mevcut.Any(u => u.IlaveId == ilave.Id);
                // A priced extra gets a second line with its price to two decimals, prefixed with
                // + for a plus extra, so a plus extra of 2.5 shows its name over +2.50; a free one
                // shows its name alone.
                Button b = Element.SubeButton(ilave.IlaveAdi + (ilave.Fiyat > 0 ? Environment.NewLine + (ilave.Arti ? "+" : "") + ilave.Fiyat.ToString("n2") : ""), 180, 70);
                b.Tag = ilave.Id;
                Boya(b, ilave.Secili);
                b.Click += (s, a) => Boya(b, IlaveSec(ilave.Id));
                flpIlaveler.Controls.Add(b);
            }
        }

        private static void Boya(Button b, bool secili)
        {
            b.BackgroundImage = secili ? Properties.Resources.ovalYesilYatay : Properties.Resources.ovalMorYatay;
            b.FlatAppearance.BorderSize = secili ? 3 : 0;
            b.FlatAppearance.BorderColor = Color.LimeGreen;
        }

        /// <summary>
        /// Toggles an extra and returns whether it is now picked.
        /// </summary>
        public bool IlaveSec(int ilaveId)
        {
            frIlave ilave = ilaveler.FirstOrDefault(u => u.Id == ilaveId);
            // An id not in the list changes nothing and reports not picked.
            if (ilave == null) return false;
            ilave.Secili = !ilave.Secili;
            return ilave.Secili;
        }

        /// <summary>
        /// Writes the picked extras of the line and removes the unpicked ones.
        /// </summary>
        public bool Kaydet()
        {
            if (zorunlu && !ilaveler.Any(u => u.Secili))
            {
                Msj.UyariGoster(Dil.Ilaveler + " ?");
                return false;
            }
            using (var con = db.con())
            {
                foreach (frIlave ilave in ilaveler)
                {
                    frFisIlave kayit = mevcut.FirstOrDefault(u => u.IlaveId == ilave.Id);
                    if (ilave.Secili && kayit == null)
                        DB.EkleFisIlave(con, new frFisIlave { FisId = fisIcerikId, FisNo = fisNo, UrunId = urunId, Fiyat = ilave.Fiyat, IlaveId = ilave.Id, SubeId = Ayar.SubeId, IlaveUrunId = ilave.IlaveUrunId });
                    else if (!ilave.Secili && kayit != null)
                        con.Execute("delete from frFisIlave where Id = @Id", new { kayit.Id });
                }
            }
            if (Application.OpenForms["frmSatis"] is frmSatis satis) satis.SatisListele(0);
            Close();
            return true;
        }

        private void btnTamam_Click(object sender, EventArgs e)
        {
            Kaydet();
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            // With zorunlu, cancelling is refused while the line has no stored extras, and the
            // form shows no control box.
            if (zorunlu && !mevcut.Any()) Msj.UyariGoster(Dil.Ilaveler + " ?");
            else Close();
        }

        private void InitializeComponent()
        {
            this.flpIlaveler = new FlowLayoutPanel();
            this.btnTamam = new SimpleButton();
            this.btnVazgec = new SimpleButton();
            this.SuspendLayout();
            this.flpIlaveler.Dock = DockStyle.Fill;
            this.flpIlaveler.AutoScroll = true;
            this.flpIlaveler.Padding = new Padding(5);
            this.flpIlaveler.Name = "flpIlaveler";
            this.btnTamam.Dock = DockStyle.Right;
            this.btnTamam.Width = 200;
            this.btnTamam.Text = Dil.Ok;
            this.btnTamam.Name = "btnTamam";
            this.btnTamam.Click += new EventHandler(this.btnTamam_Click);
            this.btnVazgec.Dock = DockStyle.Left;
            this.btnVazgec.Width = 200;
            this.btnVazgec.Text = Dil.Vazgec;
            this.btnVazgec.Name = "btnVazgec";
            this.btnVazgec.Click += new EventHandler(this.btnVazgec_Click);
            var pnlAlt = new Panel { Dock = DockStyle.Bottom, Height = 60, Padding = new Padding(5) };
            pnlAlt.Controls.Add(this.btnTamam);
            pnlAlt.Controls.Add(this.btnVazgec);
            this.ClientSize = new Size(600, 420);
            this.Controls.Add(this.flpIlaveler);
            this.Controls.Add(pnlAlt);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "frmIlaveSec";
            this.Text = Dil.Ilaveler;
            this.Load += new EventHandler(this.frmIlaveSec_Load);
            this.ResumeLayout(false);
        }
    }
}
