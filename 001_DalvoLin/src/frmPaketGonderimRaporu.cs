/*
 * Lists unpaid delivery and pickup orders for a chosen day range in a read-only grid, and prints
 * or previews the same range. The listing and both print paths read the range through Bas and Bit,
 * so the grid and the printout always cover the same days. On opening, the form sets both pickers
 * to today and lists that day.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lib;
using DevExpress.XtraEditors;

namespace DalvoLin
{
    /// <summary>
    /// The delivery report of a date range: the unpaid delivery and pickup orders with their
    /// customer, courier and products, printed (or previewed) on the receipt printer.
    /// </summary>
    public class frmPaketGonderimRaporu : Form
    {
        dbHelper db = new dbHelper();
        private DateTimePicker dtBas;
        private DateTimePicker dtBit;
        private SimpleButton btnListele;
        private SimpleButton btnOnizle;
        private SimpleButton btnYazdir;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public frmPaketGonderimRaporu()
        {
            InitializeComponent();
        }

        private void frmPaketGonderimRaporu_Load(object sender, EventArgs e)
        {
            dtBas.Value = DateTime.Today;
            dtBit.Value = DateTime.Today;
            // The first list comes from the Load handler, after both pickers are set, so it covers
            // today only.
            Listele();
        }

        private DateTime Bas => dtBas.Value.Date;
        /// <summary>
        /// Ends the range at the last second of the end day: an end date of 5 March gives 5 March
        /// 23:59:59, so the whole day is included whatever time the picker holds.
        /// </summary>
        private DateTime Bit => dtBit.Value.Date.AddDays(1).AddSeconds(-1);

        public List<PaketGonderimExcel> Listele()
        {
            // The grid is bound to the returned list itself, and the same list goes back to any
            // caller.
            List<PaketGonderimExcel> liste = Liste.PaketGonderimExcel(db.con(), Bas, Bit);
            gridControl1.DataSource = liste;
            return liste;
        }

        private void btnListele_Click(object sender, EventArgs e)
        {
            Listele();
        }

        private void btnOnizle_Click(object sender, EventArgs e)
        {
            Yazdir.PaketGonderimRaporu(Bas, Bit, true);
        }

        private void btnYazdir_Click(object sender, EventArgs e)
        {
            // The wait message stays up only while the printout is produced, not while a preview
            // is open.
            Loader.Ac("Paket Gönderim Raporu", "Yazdırılıyor...");
            Yazdir.PaketGonderimRaporu(Bas, Bit, false);
            Loader.Kapat();
        }

        private void InitializeComponent()
        {
            this.dtBas = new DateTimePicker { Name = "dtBas", Format = DateTimePickerFormat.Short, Width = 130, Dock = DockStyle.Left };
            this.dtBit = new DateTimePicker { Name = "dtBit", Format = DateTimePickerFormat.Short, Width = 130, Dock = DockStyle.Left };
            this.btnListele = new SimpleButton { Name = "btnListele", Text = "Listele", Width = 110, Dock = DockStyle.Left };
            this.btnOnizle = new SimpleButton { Name = "btnOnizle", Text = "Önizle", Width = 110, Dock = DockStyle.Right };
            this.btnYazdir = new SimpleButton { Name = "btnYazdir", Text = "Yazdır", Width = 110, Dock = DockStyle.Right };
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            this.btnListele.Click += new EventHandler(this.btnListele_Click);
            this.btnOnizle.Click += new EventHandler(this.btnOnizle_Click);
            this.btnYazdir.Click += new EventHandler(this.btnYazdir_Click);
            var pnlUst = new Panel { Dock = DockStyle.Top, Height = 40, Padding = new Padding(4) };
            pnlUst.Controls.Add(this.btnListele);
            pnlUst.Controls.Add(this.dtBit);
            pnlUst.Controls.Add(this.dtBas);
            pnlUst.Controls.Add(this.btnOnizle);
            pnlUst.Controls.Add(this.btnYazdir);
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.ClientSize = new Size(1000, 560);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(pnlUst);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "frmPaketGonderimRaporu";
            this.Text = "Paket Gönderim Raporu";
            this.Load += new EventHandler(this.frmPaketGonderimRaporu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
