/*
 * Searches customers as the user types and lets one be handed to the open sales screen. Each text
 * change queries VT.CariAra again with the trimmed text, type 2 and the Bakiyeli box. The result
 * is kept in Sonuclar and also bound to the grid, so a focused row handle is used directly as an
 * index into that list. The Seç button and a double click both go through Sec, while Ekstre opens
 * a mini statement for the focused row.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Lib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// Customer search for the sales screen. The text typed here or on the touch keyboard
    /// (Klavye.CariAra) lists matching customers; the one chosen goes to frmSatis.CariSecTetikle,
    /// with gonder set when the receipt is to be sent to his account at once.
    /// </summary>
    public class frmCariAra : Form
    {
        dbHelper db = new dbHelper();
        bool gonder;
        /// <summary>
        /// Sonuclar is the grid's data source, and it is replaced on every search.
        /// </summary>
        public List<frCari> Sonuclar { get; private set; } = new List<frCari>();

        public frmCariAra(bool _gonder)
        {
            InitializeComponent();
            gonder = _gonder;
        }

        private void frmCariAra_Load(object sender, EventArgs e)
        {
            // The form opens with an empty keyword, before anything is typed.
            KeywordListele("", chbBakiyeli.Checked);
            txtAra.Focus();
        }

        /// <summary>
        /// Lists the active customers whose name, address or a phone holds the keyword, with their
        /// balance when bakiyeli is set.
        /// </summary>
        public void KeywordListele(string keyword, bool bakiyeli)
        {
            // The 2 limits the search to Tip 2, the customer type.
            Sonuclar = VT.CariAra(db.con(), keyword, 2, bakiyeli);
            gridControl1.DataSource = Sonuclar;
        }

        /// <summary>
        /// Hands the focused customer to the sales screen and closes. Returns false with no choice.
        /// </summary>
        public bool Sec()
        {
            int i = gridView1.FocusedRowHandle;
            // A negative handle (no focused row) or a handle past the list means there is nothing
            // to choose.
            if (i < 0 || i >= Sonuclar.Count) return false;
            // When no sales screen is open, the form still closes and Sec returns true.
            if (Application.OpenForms["frmSatis"] is frmSatis satis)
                satis.CariSecTetikle(Sonuclar[i].Id, gonder);
            this.Close();
            return true;
        }

        private void txtAra_TextChanged(object sender, EventArgs e)
        {
            KeywordListele(txtAra.Text.Trim(), chbBakiyeli.Checked);
        }

        private void btnKlavye_Click(object sender, EventArgs e)
        {
            // The touch keyboard is modal and starts from the current text and balance flag.
            new frmKlavye(Klavye.CariAra, txtAra.Text.Trim(), chbBakiyeli.Checked).ShowDialog();
        }

        private void btnSec_Click(object sender, EventArgs e)
        {
            Sec();
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            Sec();
        }

        private void btnEkstre_Click(object sender, EventArgs e)
        {
            int i = gridView1.FocusedRowHandle;
            // The same row check as in Sec, so Ekstre does nothing without a focused customer.
            if (i < 0 || i >= Sonuclar.Count) return;
            new frmMiniEkstreOnizle(Sonuclar[i].Id).Show();
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Tasarım
        private Panel pnlUst, pnlAlt;
        private TextBox txtAra;
        private CheckBox chbBakiyeli;
        private GridControl gridControl1;
        private GridView gridView1;
        private SimpleButton btnKlavye, btnSec, btnEkstre, btnVazgec;

        private void InitializeComponent()
        {
            pnlUst = new Panel { Dock = DockStyle.Top, Height = 56, Padding = new Padding(8) };
            txtAra = new TextBox { Dock = DockStyle.Fill, Font = new Font("Calibri", 20F) };
            txtAra.TextChanged += txtAra_TextChanged;
            chbBakiyeli = new CheckBox { Dock = DockStyle.Right, Width = 110, Text = "Bakiyeli", Font = new Font("Calibri", 12F) };
            btnKlavye = new SimpleButton { Dock = DockStyle.Right, Width = 110, Text = "KLAVYE", Image = Properties.Resources.qwer };
            btnKlavye.Click += btnKlavye_Click;
            pnlUst.Controls.AddRange(new Control[] { txtAra, chbBakiyeli, btnKlavye });

            gridControl1 = new GridControl { Dock = DockStyle.Fill, Name = "gridControl1" };
            gridView1 = new GridView { GridControl = gridControl1, Name = "gridView1" };
            gridView1.Columns.AddRange(new[] {
                new GridColumn { FieldName = "Ad", Caption = "Müşteri", Visible = true, VisibleIndex = 0, Width = 260 },
                new GridColumn { FieldName = "Gsm1", Caption = "Telefon", Visible = true, VisibleIndex = 1, Width = 130 },
                new GridColumn { FieldName = "Adres", Visible = true, VisibleIndex = 2, Width = 260 },
                new GridColumn { FieldName = "Bakiye", Visible = true, VisibleIndex = 3, Width = 100 } });
            foreach (GridColumn c in gridView1.Columns) c.OptionsColumn.AllowEdit = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.DoubleClick += gridView1_DoubleClick;
            gridControl1.MainView = gridView1;
            gridControl1.ViewCollection.Add(gridView1);

            pnlAlt = new Panel { Dock = DockStyle.Bottom, Height = 64 };
            btnVazgec = Buton(Dil.Vazgec.ToUpper(), btnVazgec_Click);
            btnEkstre = Buton("EKSTRE", btnEkstre_Click);
            btnSec = Buton("SEÇ", btnSec_Click);
            pnlAlt.Controls.AddRange(new Control[] { btnSec, btnEkstre, btnVazgec });

            Controls.Add(gridControl1);
            Controls.Add(pnlAlt);
            Controls.Add(pnlUst);
            Name = "frmCariAra";
            Text = "Müşteri Ara";
            ClientSize = new Size(800, 560);
            StartPosition = FormStartPosition.CenterScreen;
            Load += frmCariAra_Load;
        }

        /// <summary>
        /// All bottom buttons dock right and are 150 wide; they are added Seç, Ekstre, Vazgeç, and
        /// the first one added sits rightmost.
        /// </summary>
        SimpleButton Buton(string metin, EventHandler tikla)
        {
            var b = new SimpleButton { Text = metin, Dock = DockStyle.Right, Width = 150 };
            b.Appearance.Font = new Font("Calibri", 14F);
            b.Click += tikla;
            return b;
        }
        #endregion
    }
}
