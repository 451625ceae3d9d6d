/*
 * Moves chosen lines of one receipt to another table. On Load the receipt's lines that are not
 * cancelled fill a grid with every line ticked, each product name read one by one. One button
 * appears for each Tip 1 hall of the branch, and the first hall's tables are listed. Touching a
 * table runs Tasi: it picks the target receipt number, rewrites the line rows and their extras
 * (and, for a whole receipt joining another, payments and discounts), then refreshes an open sales
 * screen and closes.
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
    /// Moves the chosen lines of a receipt to another table: onto its open receipt when it has one,
    /// otherwise the table takes them under the same receipt (all lines) or a new one (some).
    /// </summary>
    public class frmMasayaTasi : Form
    {
        dbHelper db = new dbHelper();
        int fisNo = 0;
        int salonId = 0;
        /// <summary>
        /// The grid is bound to this list; Tasi reads the Secili ticks made in the grid. Each Id is
        /// the frFis row id of one line.
        /// </summary>
        List<MasaTasiModel> satirlar = new List<MasaTasiModel>();
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colSecili;
        private DevExpress.XtraGrid.Columns.GridColumn colUrunAdi;
        private DevExpress.XtraGrid.Columns.GridColumn colMiktar;
        private FlowLayoutPanel flpSalonlar;
        private FlowLayoutPanel flpMasalar;
        private SimpleButton btnVazgec;

        public frmMasayaTasi(int _fisNo)
        {
            InitializeComponent();
            fisNo = _fisNo;
        }

        private void frmMasayaTasi_Load(object sender, EventArgs e)
        {
            // Cancelled lines are left out, so they stay on the source receipt, and "all lines" in
            // Tasi means all lines that are not cancelled. A product that is not found gives a
            // null name.
            satirlar = Liste.FisDetayByFisNo(db.con(), fisNo, Ayar.SubeId).Where(u => !u.Iptal)
                .Select(u => new MasaTasiModel { Id = u.Id, Secili = true, Miktar = u.Miktar, UrunAdi = VT.UrunBilgi(db.con(), u.UrunId)?.UrunAdi })
                .ToList();
            gridControl1.DataSource = satirlar;
            var salonlar = VT.Salonlar(db.con(), new { Tip = 1, SubeId = Ayar.SubeId });
            foreach (frSalon salon in salonlar)
            {
                SimpleButton b = Element.SalonButton(salon.Salon, salon.Id, 130);
                b.Click += (s, a) => MasalariGetir(salon.Id);
                flpSalonlar.Controls.Add(b);
            }
            // With no halls, no tables are listed; only cancel is left.
            if (salonlar.Count > 0) MasalariGetir(salonlar[0].Id);
        }

        private void MasalariGetir(int _salonId)
        {
            salonId = _salonId;
            flpMasalar.Controls.Clear();
            // Tables that show this same receipt are left out, so lines cannot be moved onto their
            // own receipt.
            foreach (frMasa m in VT.Masalar(db.con(), Ayar.SubeId, salonId).Where(u => u.FisNo != fisNo))
            {
                SimpleButton b = Element.MasaButton(new MasaButtonModel { Id = m.Id, masaId = m.Id, masaNo = m.Masa, masaTutar = m.FisTutar.ToString("n2"), FisNo = m.FisNo, _masaSure = "" });
                b.Click += (s, a) => Tasi(m.Id);
                flpMasalar.Controls.Add(b);
            }
        }

        public bool Tasi(int hedefMasaId)
        {
            try
            {
                var idler = satirlar.Where(u => u.Secili).Select(u => u.Id).ToList();
                // If no line is ticked, the user is warned and nothing is written.
                if (idler.Count == 0)
                {
                    Msj.UyariGoster("Taşınacak ürün seçin!");
                    return false;
                }
                frMasa hedef = Bilgi.Masa(db.con(), hedefMasaId);
                if (hedef == null) return false;
                // The target's open receipt is found by reading its hall's tables again and taking
                // this table's row with FisNo > 0; null means the table is free.
                frMasa acik = VT.Masalar(db.con(), Ayar.SubeId, hedef.SalonId).FirstOrDefault(u => u.Id == hedefMasaId && u.FisNo > 0);
                bool hepsi = idler.Count == satirlar.Count;
                // Examples: target open on receipt 42 gives 42; a free target taking all lines
                // keeps this receipt's number; a free target taking only some lines gets a new
                // number from VT.YeniFis.
                int hedefFisNo = acik != null ? acik.FisNo : hepsi ? fisNo : VT.YeniFis(db.con());
                var p = new { hedefFisNo, hedefMasaId, fisNo, idler, SubeId = Ayar.SubeId };
                using (var con = db.con())
                {
                    // The line rows take the new number and table. The frFisIlave rows that belong
                    // to the moved line ids follow them; both updates are limited to this branch.
                    con.Execute("update frFis set FisNo = @hedefFisNo, MasaId = @hedefMasaId where Id in @idler and SubeId = @SubeId", p);
                    con.Execute("update frFisIlave set FisNo = @hedefFisNo where FisId in @idler and SubeId = @SubeId", p);
                    // A whole receipt joining another one takes its payments and discounts along.
                    if (hepsi && hedefFisNo != fisNo)
                    {
                        // A partial move, or a whole receipt that keeps its number, leaves
                        // payments and discounts where they are.
                        con.Execute("update frOdeme set FisNo = @hedefFisNo where FisNo = @fisNo and SubeId = @SubeId", p);
                        con.Execute("update frFisIskonto set FisNo = @hedefFisNo where FisNo = @fisNo and SubeId = @SubeId", p);
                    }
                }
                if (Application.OpenForms["frmSatis"] is frmSatis satis)
                {
                    // After a whole move the open sales screen follows the receipt to the target
                    // table; after a partial move it is reloaded with SatisListele(0).
                    if (hepsi)
                    {
                        satis.masaId = hedefMasaId;
                        satis.SatisListeleQr(hedefFisNo);
                    }
                    else satis.SatisListele(0);
                }
                Close();
                return true;
            }
            catch (Exception ex)
            {
                // A failure is logged, false is returned and the dialog stays open.
                Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSecili = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUrunAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMiktar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.flpSalonlar = new FlowLayoutPanel();
            this.flpMasalar = new FlowLayoutPanel();
            this.btnVazgec = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            this.gridControl1.Dock = DockStyle.Left;
            this.gridControl1.Width = 330;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.colSecili.FieldName = "Secili";
            this.colSecili.Caption = " ";
            this.colSecili.Width = 40;
            this.colSecili.Visible = true;
            this.colUrunAdi.FieldName = "UrunAdi";
            this.colUrunAdi.Caption = Dil.Urun;
            this.colUrunAdi.OptionsColumn.AllowEdit = false;
            this.colUrunAdi.Width = 200;
            this.colUrunAdi.Visible = true;
            this.colMiktar.FieldName = "Miktar";
            this.colMiktar.Caption = Dil.Miktar;
            this.colMiktar.OptionsColumn.AllowEdit = false;
            this.colMiktar.Width = 70;
            this.colMiktar.Visible = true;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colSecili, this.colUrunAdi, this.colMiktar });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.flpSalonlar.Dock = DockStyle.Top;
            this.flpSalonlar.Height = 80;
            this.flpSalonlar.Name = "flpSalonlar";
            this.flpMasalar.Dock = DockStyle.Fill;
            this.flpMasalar.AutoScroll = true;
            this.flpMasalar.Name = "flpMasalar";
            this.btnVazgec.Dock = DockStyle.Bottom;
            this.btnVazgec.Height = 55;
            this.btnVazgec.Text = Dil.Vazgec;
            this.btnVazgec.Name = "btnVazgec";
            this.btnVazgec.Click += new EventHandler(this.btnVazgec_Click);
            this.ClientSize = new Size(900, 560);
            this.Controls.Add(this.flpMasalar);
            this.Controls.Add(this.flpSalonlar);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.btnVazgec);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "frmMasayaTasi";
            this.Text = "Masaya Taşı";
            this.Load += new EventHandler(this.frmMasayaTasi_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
