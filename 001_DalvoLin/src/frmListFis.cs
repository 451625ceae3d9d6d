/*
 * Lists receipts between two days from one of three sources: this branch's receipts, the deleted
 * ones when Silinenler is ticked, or the transfers sent by other branches. The grid's columns are
 * rebuilt on every load, and Liste holds whichever list was loaded, so the code that reads the
 * selection checks the element type. Calling a receipt hands its number to the open sales screen,
 * and this form closes only if that screen accepts it. In cashier mode the pickers and Silinenler
 * are locked and only today is listed.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Lib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// Sales receipts of a period (of one customer when cariId is set), deleted receipts, or the
    /// receipts other branches sent to this one (gelenTransfer). Opened with the cashier code
    /// (kasiyer) it lists only the day's paid receipts. A receipt is reopened on the sales screen
    /// through frmSatis.FisCagirKarsila.
    /// </summary>
    public class frmListFis : Form
    {
        dbHelper db = new dbHelper();
        int cariId;
        bool gelenTransfer, kasiyer;
        /// <summary>
        /// Typed as IList because it holds frFis rows or GelenTransferListModel rows, depending on
        /// gelenTransfer.
        /// </summary>
        public IList Liste { get; private set; } = new List<frFis>();

        public frmListFis(bool silinen, int _cariId, bool _gelenTransfer, bool _kasiyer)
        {
            InitializeComponent();
            // This is set before the form is visible, and chbSilinen_CheckedChanged checks
            // Visible, so it does not start a query before Load runs.
            chbSilinen.Checked = silinen;
            cariId = _cariId;
            gelenTransfer = _gelenTransfer;
            kasiyer = _kasiyer;
        }

        private void frmListFis_Load(object sender, EventArgs e)
        {
            dtBas.Value = DateTime.Today;
            dtBit.Value = DateTime.Today;
            // The cashier sees only today; transfers cannot be reopened here.
            dtBas.Enabled = dtBit.Enabled = chbSilinen.Enabled = !kasiyer;
            chbSilinen.Visible = btnCagir.Visible = !gelenTransfer;
            Text = gelenTransfer ? "Gelen Transferler" : "Satış Fişleri";
            // If the customer lookup returns null, the title ends with the dash.
            if (cariId > 0) Text += " - " + VT.CariBilgi(db.con(), cariId)?.Ad;
            Listele();
        }

        /// <summary>
        /// Fills the list for the chosen days (whole days, from the start of the first to the end of
        /// the last) and shows the count and total.
        /// </summary>
        public void Listele()
        {
            // The range runs from the start of the first day to the end of the last, so when both
            // pickers show the same day, the whole day is covered.
            DateTime bas = Tarih.GunBasi(dtBas.Value), bit = Tarih.GunSonu(dtBit.Value);
            if (gelenTransfer)
            {
                var l = VT.ListGelenTransfer(db.con(), bas, bit, Ayar.SubeId);
                Kolonlar("Tarih", "Gonderen", "FisNo", "Tutar");
                lblToplam.Text = l.Count + " fiş   " + Dil.Toplam + " : " + l.Sum(u => u.Tutar).ToString("n2");
                Liste = l;
            }
            else
            {
                List<frFis> l;
                // The deleted list is checked before cashier mode; cashier mode ignores the
                // pickers and always asks for today.
                if (chbSilinen.Checked) l = VT.ListeleFisSilinen(db.con(), bas, bit, Ayar.SubeId, cariId);
                else if (kasiyer) l = VT.ListGununSatislari(db.con(), Tarih.GunBasi(DateTime.Today), Tarih.GunSonu(DateTime.Today), Ayar.SubeId, cariId);
                else l = VT.ListeleFis(db.con(), bas, bit, Ayar.SubeId, cariId);
                // Deleted receipts show a Garson column and no payment columns.
                if (chbSilinen.Checked) Kolonlar("FisNo", "Tarih", "Masa", "Cari", "Garson", "Tutar");
                else Kolonlar("FisNo", "Tarih", "Masa", "Cari", "Tutar", "Nakit", "Pos", "Odenen");
                lblToplam.Text = l.Count + " fiş   " + Dil.Toplam + " : " + l.Sum(u => u.Tutar).ToString("n2");
                Liste = l;
            }
            gridControl1.DataSource = Liste;
        }

        void Kolonlar(params string[] alanlar)
        {
            // The columns are cleared and created again because the sources have different fields.
            gridView1.Columns.Clear();
            for (int i = 0; i < alanlar.Length; i++)
            {
                var c = new GridColumn { FieldName = alanlar[i], Visible = true, VisibleIndex = i, Width = alanlar[i] == "Tarih" ? 150 : 110 };
                c.OptionsColumn.AllowEdit = false;
                if (alanlar[i] == "Tarih") { c.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime; c.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm"; }
                if (alanlar[i] == "Tutar" || alanlar[i] == "Nakit" || alanlar[i] == "Pos" || alanlar[i] == "Odenen") { c.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; c.DisplayFormat.FormatString = "n2"; }
                gridView1.Columns.Add(c);
            }
        }

        int SeciliFisNo()
        {
            int i = gridView1.FocusedRowHandle;
            // The focused row handle is used as an index into Liste; a negative handle or one past
            // the end gives 0, which callers treat as no receipt.
            if (i < 0 || i >= Liste.Count) return 0;
            return Liste[i] is frFis f ? f.FisNo : ((GelenTransferListModel)Liste[i]).FisNo;
        }

        /// <summary>
        /// Loads the focused receipt on the sales screen and closes; the sales screen refuses while
        /// a receipt is in progress.
        /// </summary>
        public bool FisCagir()
        {
            int fisNo = SeciliFisNo();
            // Transfers and deleted receipts are never called.
            if (fisNo == 0 || gelenTransfer || chbSilinen.Checked) return false;
            // If no sales screen is open, or it declines the receipt, this form stays open and
            // returns false.
            if (Application.OpenForms["frmSatis"] is frmSatis satis && satis.FisCagirKarsila(fisNo))
            {
                this.Close();
                return true;
            }
            return false;
        }

        private void btnListele_Click(object sender, EventArgs e)
        {
            Listele();
        }

        private void chbSilinen_CheckedChanged(object sender, EventArgs e)
        {
            if (Visible) Listele();
        }

        private void btnCagir_Click(object sender, EventArgs e)
        {
            FisCagir();
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            FisCagir();
        }

        private void btnYazdir_Click(object sender, EventArgs e)
        {
            int fisNo = SeciliFisNo();
            if (fisNo > 0 && !gelenTransfer && !chbSilinen.Checked)
            {
                // The cast holds because transfers were excluded above, so Liste contains frFis
                // rows.
                var f = (frFis)Liste[gridView1.FocusedRowHandle];
                Yazdir.Adisyon(fisNo, false, f.MasaTip == 0, 0);
            }
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Tasarım
        private Panel pnlUst, pnlAlt;
        private DateTimePicker dtBas, dtBit;
        private CheckBox chbSilinen;
        private Label lblToplam;
        private GridControl gridControl1;
        private GridView gridView1;
        private SimpleButton btnListele, btnCagir, btnYazdir, btnKapat;

        /// <summary>
        /// Docked controls are laid out in the reverse of the order they are added. The grid, added
        /// first, fills the space the two panels leave, and the top panel shows dtBas, dtBit,
        /// Silinenler and LİSTELE from the left.
        /// </summary>
        private void InitializeComponent()
        {
            var yazi = new Font("Calibri", 14F);
            pnlUst = new Panel { Dock = DockStyle.Top, Height = 52, Padding = new Padding(6) };
            dtBas = new DateTimePicker { Format = DateTimePickerFormat.Short, Dock = DockStyle.Left, Width = 180, Font = yazi };
            dtBit = new DateTimePicker { Format = DateTimePickerFormat.Short, Dock = DockStyle.Left, Width = 180, Font = yazi };
            chbSilinen = new CheckBox { Dock = DockStyle.Left, Width = 130, Text = "Silinenler", Font = yazi };
            chbSilinen.CheckedChanged += chbSilinen_CheckedChanged;
            btnListele = new SimpleButton { Dock = DockStyle.Left, Width = 130, Text = "LİSTELE" };
            btnListele.Click += btnListele_Click;
            pnlUst.Controls.AddRange(new Control[] { btnListele, chbSilinen, dtBit, dtBas });

            gridControl1 = new GridControl { Dock = DockStyle.Fill, Name = "gridControl1" };
            gridView1 = new GridView { GridControl = gridControl1, Name = "gridView1" };
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.DoubleClick += gridView1_DoubleClick;
            gridControl1.MainView = gridView1;
            gridControl1.ViewCollection.Add(gridView1);

            pnlAlt = new Panel { Dock = DockStyle.Bottom, Height = 64 };
            lblToplam = new Label { Dock = DockStyle.Fill, Font = new Font("Calibri", 16F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft };
            btnKapat = new SimpleButton { Dock = DockStyle.Right, Width = 150, Text = "KAPAT" };
            btnKapat.Click += btnKapat_Click;
            btnYazdir = new SimpleButton { Dock = DockStyle.Right, Width = 150, Text = "YAZDIR" };
            btnYazdir.Click += btnYazdir_Click;
            btnCagir = new SimpleButton { Dock = DockStyle.Right, Width = 150, Text = "FİŞİ ÇAĞIR" };
            btnCagir.Click += btnCagir_Click;
            pnlAlt.Controls.AddRange(new Control[] { lblToplam, btnCagir, btnYazdir, btnKapat });

            Controls.Add(gridControl1);
            Controls.Add(pnlAlt);
            Controls.Add(pnlUst);
            Name = "frmListFis";
            Text = "Satış Fişleri";
            ClientSize = new Size(1000, 600);
            StartPosition = FormStartPosition.CenterScreen;
            Load += frmListFis_Load;
        }
        #endregion
    }
}
