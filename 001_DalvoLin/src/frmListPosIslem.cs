/*
 * Shows one chosen day's stock and account operations in a read-only grid, with a row count below
 * it. Load sets the picker to today and lists. LİSTELE lists again for the picked day, and Liste
 * exposes the rows loaded last.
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
    /// The stock and account operations made from the sales screen on a day (VT.ListelePosIslem):
    /// waste, production, staff use, stock counts, sales sent to accounts and complimentary lines.
    /// </summary>
    public class frmListPosIslem : Form
    {
        dbHelper db = new dbHelper();
        public List<PosIslemDetayModel> Liste { get; private set; } = new List<PosIslemDetayModel>();

        public frmListPosIslem()
        {
            InitializeComponent();
        }

        private void frmListPosIslem_Load(object sender, EventArgs e)
        {
            dtTarih.Value = DateTime.Today;
            Listele();
        }

        public void Listele()
        {
            // The picker's Value is passed as is. After Load it is DateTime.Today, which has no
            // time part.
            Liste = VT.ListelePosIslem(db.con(), dtTarih.Value);
            gridControl1.DataSource = Liste;
            // The footer counts rows, so twelve operations show as "12 işlem" and an empty day as
            // "0 işlem".
            lblSayi.Text = Liste.Count + " işlem";
        }

        private void btnListele_Click(object sender, EventArgs e)
        {
            Listele();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Tasarım
        private Panel pnlUst, pnlAlt;
        private DateTimePicker dtTarih;
        private Label lblSayi;
        private GridControl gridControl1;
        private GridView gridView1;
        private SimpleButton btnListele, btnKapat;

        /// <summary>
        /// The fill grid is added before the two panels. That lets the panels claim the top and
        /// bottom edges first, and the grid takes the rest. Every column is made read-only.
        /// </summary>
        private void InitializeComponent()
        {
            pnlUst = new Panel { Dock = DockStyle.Top, Height = 52, Padding = new Padding(6) };
            dtTarih = new DateTimePicker { Format = DateTimePickerFormat.Short, Dock = DockStyle.Left, Width = 180, Font = new Font("Calibri", 14F) };
            btnListele = new SimpleButton { Dock = DockStyle.Left, Width = 130, Text = "LİSTELE" };
            btnListele.Click += btnListele_Click;
            pnlUst.Controls.AddRange(new Control[] { btnListele, dtTarih });

            gridControl1 = new GridControl { Dock = DockStyle.Fill, Name = "gridControl1" };
            gridView1 = new GridView { GridControl = gridControl1, Name = "gridView1" };
            gridView1.Columns.AddRange(new[] {
                new GridColumn { FieldName = "Tarih", Visible = true, VisibleIndex = 0, Width = 150 },
                new GridColumn { FieldName = "Islem", Caption = "İşlem", Visible = true, VisibleIndex = 1, Width = 120 },
                new GridColumn { FieldName = "UrunAdi", Caption = "Ürün", Visible = true, VisibleIndex = 2, Width = 220 },
                new GridColumn { FieldName = "Miktar", Visible = true, VisibleIndex = 3, Width = 80 },
                new GridColumn { FieldName = "Fiyat", Visible = true, VisibleIndex = 4, Width = 90 },
                new GridColumn { FieldName = "Hedef", Visible = true, VisibleIndex = 5, Width = 160 },
                new GridColumn { FieldName = "FisNo", Caption = "Fiş No", Visible = true, VisibleIndex = 6, Width = 80 } });
            foreach (GridColumn c in gridView1.Columns) c.OptionsColumn.AllowEdit = false;
            gridView1.Columns["Tarih"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            gridView1.Columns["Tarih"].DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
            gridView1.Columns["Fiyat"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridView1.Columns["Fiyat"].DisplayFormat.FormatString = "n2";
            gridView1.OptionsView.ShowGroupPanel = false;
            gridControl1.MainView = gridView1;
            gridControl1.ViewCollection.Add(gridView1);

            pnlAlt = new Panel { Dock = DockStyle.Bottom, Height = 64 };
            lblSayi = new Label { Dock = DockStyle.Fill, Font = new Font("Calibri", 16F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft };
            btnKapat = new SimpleButton { Dock = DockStyle.Right, Width = 150, Text = "KAPAT" };
            btnKapat.Click += btnKapat_Click;
            pnlAlt.Controls.AddRange(new Control[] { lblSayi, btnKapat });

            Controls.Add(gridControl1);
            Controls.Add(pnlAlt);
            Controls.Add(pnlUst);
            Name = "frmListPosIslem";
            Text = "İşlem Listesi";
            ClientSize = new Size(960, 560);
            StartPosition = FormStartPosition.CenterScreen;
            Load += frmListPosIslem_Load;
        }
        #endregion
    }
}
