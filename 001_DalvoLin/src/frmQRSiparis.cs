/*
 * Shows the QR-menu order lines of one table with a tick column, and approves or refuses the
 * ticked lines. Approval sells each line through the open sales screen's UrunSat; only the lines
 * it accepts are marked, stored and taken off the list. Refusal marks, stores and takes off every
 * ticked line. The list passed in is used itself, so its removals show in the caller's list too.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lib;
using DevExpress.XtraEditors;

namespace DalvoLin
{
    /// <summary>
    /// The QR-menu orders waiting on a table: the chosen ones are sold on the sales screen's
    /// receipt and marked approved, or marked refused.
    /// </summary>
    public class frmQRSiparis : Form
    {
        dbHelper db = new dbHelper();
        List<frQRSiparis> siparisler;
        int masaId = 0;
        int fisNo = 0;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private SimpleButton btnOnayla;
        private SimpleButton btnReddet;
        private SimpleButton btnKapat;

        public frmQRSiparis(List<frQRSiparis> _siparisler, int _masaId, int _fisNo)
        {
            InitializeComponent();
            // A null list becomes an empty one, so the grid and Isle need no null checks.
            siparisler = _siparisler ?? new List<frQRSiparis>();
            masaId = _masaId;
            fisNo = _fisNo;
        }

        private void frmQRSiparis_Load(object sender, EventArgs e)
        {
            frMasa m = Bilgi.Masa(db.con(), masaId);
            Text = "QR Sipariş | " + (m != null ? m.Masa : "");
            // Every line starts ticked, so one press handles them all.
            siparisler.ForEach(u => u.Secili = true);
            Listele();
        }

        private void Listele()
        {
            // Clearing the source first makes the grid rebind to the same list after removals.
            gridControl1.DataSource = null;
            gridControl1.DataSource = siparisler;
        }

        /// <summary>
        /// Approves (sells) or refuses the chosen orders; the window closes when none is left.
        /// </summary>
        public bool Isle(bool onayla)
        {
            // A copy is iterated, so removing from siparisler inside the loop is allowed.
            var secili = siparisler.Where(u => u.Secili).ToList();
            frmSatis satis = Application.OpenForms["frmSatis"] as frmSatis;
            foreach (frQRSiparis s in secili)
            {
                if (onayla)
                {
                    // With no sales screen open, or a sale it refuses, the line is skipped: it is
                    // not stored and stays listed for another try.
                    if (satis == null || !satis.UrunSat(s.UrunId, s.UrunAdi, s.Fiyat, false, s.Miktar)) continue;
                    s.Onaylandi = true;
                    s.OnayTarih = DateTime.Now;
                }
                else s.Vazgecildi = true;
                // Approved and refused lines alike are stored with their flags before leaving the
                // list.
                Ekle.QRSiparis(db.con(), s);
                siparisler.Remove(s);
            }
            // The sales list is refreshed once, after all lines are handled.
            if (satis != null) satis.SatisListele(0);
            Listele();
            if (siparisler.Count == 0) Close();
            return true;
        }

        private void btnOnayla_Click(object sender, EventArgs e)
        {
            Isle(true);
        }

        private void btnReddet_Click(object sender, EventArgs e)
        {
            if (Msj.Soru("Seçili siparişler reddedilsin mi?")) Isle(false);
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Kolon(string alan, string baslik, int genislik, bool duzenle = false)
        {
            var c = new DevExpress.XtraGrid.Columns.GridColumn { FieldName = alan, Caption = baslik, Width = genislik, Visible = true };
            // Only the tick column is editable; Kolon is called with duzenle only for Secili.
            c.OptionsColumn.AllowEdit = duzenle;
            gridView1.Columns.Add(c);
        }

        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnOnayla = new SimpleButton { Name = "btnOnayla", Text = Dil.Onayla, Dock = DockStyle.Right, Width = 180 };
            this.btnReddet = new SimpleButton { Name = "btnReddet", Text = "Reddet", Dock = DockStyle.Left, Width = 180 };
            this.btnKapat = new SimpleButton { Name = "btnKapat", Text = Dil.Kapat, Dock = DockStyle.Left, Width = 180 };
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            Kolon("Secili", " ", 40, true);
            Kolon("UrunAdi", Dil.Urun, 300);
            Kolon("Miktar", Dil.Miktar, 80);
            Kolon("Birim", "Birim", 80);
            Kolon("Fiyat", Dil.Fiyat, 90);
            this.btnOnayla.Click += new EventHandler(this.btnOnayla_Click);
            this.btnReddet.Click += new EventHandler(this.btnReddet_Click);
            this.btnKapat.Click += new EventHandler(this.btnKapat_Click);
            var pnlAlt = new Panel { Dock = DockStyle.Bottom, Height = 60, Padding = new Padding(5) };
            pnlAlt.Controls.Add(this.btnOnayla);
            pnlAlt.Controls.Add(this.btnReddet);
            pnlAlt.Controls.Add(this.btnKapat);
            this.ClientSize = new Size(640, 420);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(pnlAlt);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "frmQRSiparis";
            this.Load += new EventHandler(this.frmQRSiparis_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
