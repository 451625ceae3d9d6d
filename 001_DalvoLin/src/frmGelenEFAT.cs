/*
 * Shows incoming e-invoices in a DevExpress grid whose column layout is stored under the key
 * "GelenEfat". The constructor wires the layout reset, backup and restore menu items and saves the
 * layout when the form closes. Load reads that layout back and calls cek only when
 * Lib.Ayar.eFatura is true.
 */
using DevExpress.XtraEditors.Controls;
using Lib;
using System;
using System.Windows.Forms;

namespace DalvoLin {
    public partial class frmGelenEFAT : Form {
        /// <summary>
        /// Supplies the connection that cek passes to the error log.
        /// </summary>
        dbHelper db = new dbHelper();
        public frmGelenEFAT() {
            InitializeComponent();
            // Reset and save share the "GelenEfat" key with Load, so they all act on one stored
            // layout.
            this.mnYerlesimiSifirla.Click += (sender2, e2) => {
                Devex.DevexYerlesimiSifirla(this.gridView1, "GelenEfat");
            };
            this.mnYedekle.Click += (sender2, e2) => {
                Devex.DevexYedekle(this.gridView1);
            };
            this.mnGeriYukle.Click += (sender2, e2) => {
                Devex.DevexGeriYukle(this.gridView1);
            };
            // Saving on close keeps the user's column changes for the next Load.
            this.FormClosed += (sender2, e2) => {
                Devex.DevexDuzenKaydet(this.gridView1, "GelenEfat");
            };
        }
        private void frmGelenEFAT_Load(object sender, EventArgs e) {
            Devex.DevexDuzenYukle(this.gridView1, "GelenEfat");
            if (Lib.Ayar.eFatura)
                cek();
        }

        bool cek() {
            try {
                return false;
            } catch (Exception hata) {
                // The class and method names come from reflection, so the log entry names
                // frmGelenEFAT and cek.
                Log.Yzdb(db.con(), hata, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }


        private void btnGetPDF_ButtonClick(object sender, ButtonPressedEventArgs e) {

        }

        private void xmlToolStripMenuItem_Click(object sender, EventArgs e) {
            // With no rows there is nothing to act on, so the handler returns at once.
            if (this.gridView1.RowCount == 0) return;
            
        }

        private void pdfToolStripMenuItem_Click(object sender, EventArgs e) {
            if (this.gridView1.RowCount == 0) return;
        }

        private void uBLToolStripMenuItem_Click(object sender, EventArgs e) {
            Lib.Msj.BilgiGoster("Bu özellik çok yakında!");
        }

        private void reddetToolStripMenuItem_Click(object sender, EventArgs e) {
            if (this.gridView1.RowCount == 0) return;
            
        }

        private void işlendiOlarakİşaretleToolStripMenuItem_Click(object sender, EventArgs e) {
            Lib.Msj.BilgiGoster("Bu özellik çok yakında!");
        }
    }
}
